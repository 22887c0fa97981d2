/*
 * Drives the production mode, which opens in Italian with the English flag disabled and starts
 * from a dialog about the configuration saved in model.ini. The tests cover reading, confirming,
 * and rejecting a corrupted or changed model.ini. They also cover the automatic scan that connects
 * and programs a plugged-in box, a manual connection of the chosen port, and saving model.ini from
 * the first system of a batch. Finally they cover disconnecting, moving between two boxes, a
 * communication error and the exit prompt. Configuration passes between forms through model.ini in
 * the working folder, so each stage opens a fresh form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace LS_Tool.Tests
{
    // The jobs behind the PRODUCTION licence; the licence state is set in-process (Production.Open).
    public class ProductionTests
    {
        /// <summary>
        /// Walks model.ini through its states: missing, valid, with a changed value, with a CRC
        /// that is not a number, and naming an older firmware package. A valid file with the
        /// current package can be confirmed. The other cases are offered CAMBIA or are flagged as
        /// corrupted or as needing a new configuration.
        /// </summary>
        [Fact]
        public void StartInItalianReadsModelIniAndConfirmsOrChangesTheConfiguration()
        {
            Ui.Run(async () =>
            {
                MainForm form = await Production.Open();
                Assert.True(Ui.Said("File di configurazione non trovato"));
                // Without a configuration file, the confirm button is hidden and the first text
                // box offers CAMBIA; model selection is left open and flashing.
                Assert.False(Ui.Dialog.buttonConfirm.Visible);
                Assert.Contains("CAMBIA", Ui.Dialog.textBoxConfirm1.Text);
                Assert.Equal("Lingua", form.TextOf("groupBoxLang"));
                Assert.False(form.Get<PictureBox>("pictureBoxLangENG").Enabled);
                Assert.Contains("Produzione", form.TextOf("richTextBoxStep"));
                Assert.True(form.Get<bool>("ModelSelectionFlash"));
                Assert.True(form.Get<ListBox>("listBoxModel").Enabled);
                // The default configuration: its values in the grid, its model (a standard one)
                // chosen before CAMBIA cleared the list.
                foreach (int row in new[] { 0, 1, 2, 3, 4, 5, 10, 11, 12, 13, 20, 21 })
                    Assert.Equal(Production.Factory[row], Wizard.Value(form, row));
                Assert.True(form.Get<bool>("FirmwareSTD"));
                form.Dispose();

                // The factory values with row 0 changed to 700, so loading them shows up as a
                // pending edit.
                string[] values = Production.Factory.Select((v, i) => i == 0 ? "700" : v).ToArray();
                Production.WriteModelIni("LS_BOX_20261201.zip", Wizard.Standard, values);
                Ui.Messages.Clear();
                // Opening with buttonConfirm confirms the saved configuration; the model list,
                // download button and port combo box are then locked and the model is preselected.
                form = await Production.Open("buttonConfirm");
                Assert.Empty(Ui.Messages);
                Assert.Contains("MODELLO   = 12V/24V NV5", Ui.Dialog.textBoxConfirm2.Text);
                Assert.Contains("LS_BOX_20261201.zip", Ui.Dialog.textBoxConfirm2.Text);
                Assert.NotNull(Ui.Dialog.pictureBoxConfirm.Image);
                Assert.True(form.Get<bool>("ConfirmFlag"));
                Assert.False(form.Get<ListBox>("listBoxModel").Enabled);
                Assert.False(form.Get<Button>("buttonDownload").Enabled);
                Assert.False(form.Get<ComboBox>("comboBox1").Enabled);
                Assert.Equal(Wizard.Standard, form.Get<ListBox>("listBoxModel").SelectedItem);
                Assert.Equal("700", Wizard.Value(form, 0));
                Assert.Equal(Color.Red, Wizard.Grid(form).Rows[0].Cells[2].Style.ForeColor);
                form.Dispose();

                // Changing the stored value without touching the CRC makes the file corrupted.
                Ui.Write("Conf/model.ini", Ui.Read("Conf/model.ini").Replace("700", "701"));
                form = await Production.Open();
                Assert.False(Ui.Dialog.buttonConfirm.Visible);
                Assert.Contains("corrotto", Ui.Dialog.textBoxConfirm1.Text);
                form.Dispose();

                // A CRC line that is no number: the same corrupted configuration.
                string ini = Ui.Read("Conf/model.ini");
                // Keeps everything up to the last newline and replaces the CRC line with text that
                // is not a number.
                Ui.Write("Conf/model.ini", ini.Substring(0, ini.LastIndexOf('\n') + 1) + "CRC?");
                form = await Production.Open();
                Assert.True(Ui.Said("Errore di lettura del file"));
                Assert.Contains("corrotto", Ui.Dialog.textBoxConfirm1.Text);
                form.Dispose();

                // A different package name in an otherwise valid file reports a firmware change
                // and asks for a new configuration.
                Production.WriteModelIni("LS_BOX_20250101.zip", Wizard.Standard, values);
                Ui.Messages.Clear();
                form = await Production.Open();
                Assert.True(Ui.Said("Variazione FW di configurazione LS_BOX_20250101.zip"));
                Assert.Contains("ATTENZIONE RICHIESTA NUOVA CONFIGURAZIONE", Ui.Dialog.textBoxConfirm2.Text);
            });
        }

        /// <summary>
        /// Choosing a model and plugging the box in is enough. The scan finds the port, connects,
        /// programs box and panel, and enters run mode on the advanced tab without any message.
        /// </summary>
        [Fact]
        public void AdapterScanConnectsAndProgramsByItselfThenRuns()
        {
            Ui.Run(async () =>
            {
                using (Box box = new Box())
                {
                    MainForm form = await Production.Open();
                    Ui.Messages.Clear();
                    Production.ChooseModel(form, Wizard.Standard);
                    box.PlugIn();
                    await Ui.Until(() => form.TextOf("buttonStart") == "100% UPDATED!", 60, "the automatic update");
                    // B and P both chosen: the PAN board too received its package.
                    Assert.Equal("New Dec 01 2026 10:00:00", form.TextOf("labelPanNewFW"));
                    Assert.Contains("COM3", form.Get<ComboBox>("comboBox1").Items.Cast<string>());
                    ToolTip tip = form.Get<ToolTip>("toolTip");
                    Assert.Equal("Ultima programmazione -> LS_BOX_20261201.zip", tip.GetToolTip(form.Get<Label>("labelBoxNewFW")));
                    Assert.Equal("Ultima programmazione -> LS_PAN_20261201.zip", tip.GetToolTip(form.Get<Label>("labelPanNewFW")));
                    // Running, GetAllPExecuted and GetAllPCmdParsed together mean the values were
                    // requested and parsed.
                    await Ui.Until(() => form.Get<bool>("Running") && form.Get<bool>("GetAllPExecuted") && form.Get<bool>("GetAllPCmdParsed"), 30, "the values in run mode");
                    Assert.Same(form.Get<TabPage>("tabPageAdvanced"), form.Get<TabControl>("_tabs").SelectedTab);
                    Assert.Empty(Ui.Messages);

                    // CON on the advanced tab, its restart prompt cancelled: the scan goes on.
                    Ui.Answer = text => "Annulla";
                    // CON prompts to leave the advanced mode; the Annulla answer keeps the scan
                    // running.
                    form.Call("ButtonCONClick", null, EventArgs.Empty);
                    Assert.True(Ui.Said("Premere OK per uscire dalla modalità avanzata"));
                    Ui.Messages.Clear();

                    // The finished box unplugged: back to the standard tab without a prompt.
                    box.Unplug();
                    // The wait also stops on any message, so an unexpected prompt fails the next
                    // assertion instead of running out the time limit.
                    await Ui.Until(() => form.Get<TabControl>("_tabs").SelectedTab == form.Get<TabPage>("tabPageStandard") || Ui.Messages.Count > 0, 30, "the standard tab");
                    Assert.Empty(Ui.Messages);
                    Assert.Same(form.Get<TabPage>("tabPageStandard"), form.Get<TabControl>("_tabs").SelectedTab);
                }
            });
        }

        /// <summary>
        /// With checkBox1, checkBox2 and checkBox4 cleared, CON is used by hand: first with no
        /// port, then once the box's port is listed. A second CON on a connected box reports it is
        /// already connected. The update then programs the box board alone, and the panel tooltip
        /// shows no programming.
        /// </summary>
        [Fact]
        public void ManualConnectionOfTheChosenPortWithTheBoxBoardOnly()
        {
            Ui.Run(async () =>
            {
                using (Box box = new Box())
                {
                    MainForm form = await Production.Open();
                    Production.ChooseModel(form, Wizard.Standard);
                    form.Get<CheckBox>("checkBox1").Checked = false;
                    form.Get<CheckBox>("checkBox2").Checked = false;
                    form.Get<CheckBox>("checkBox4").Checked = false;
                    // CON is reached through its handler because the button is enabled only after
                    // a port is listed, which the next wait checks.
                    form.Call("ButtonCONClick", null, EventArgs.Empty);
                    Assert.True(Ui.Said("Nessuna porta COM rilevata"));
                    box.PlugIn();
                    await Ui.Until(() => form.Get<Button>("buttonCON").Enabled, 30, "the port listed");
                    Assert.Equal("COM3", form.Get<ComboBox>("comboBox1").SelectedItem);
                    form.Press("buttonCON");
                    await Ui.Until(() => form.TextOf("richTextBoxStep").Contains("Sistema rilevato"), 30, "the detection");
                    form.Call("ButtonCONClick", null, EventArgs.Empty);
                    Assert.True(Ui.Said("Già collegato"));
                    form.Press("buttonStart");
                    await Ui.Until(() => form.TextOf("buttonStart") == "100% UPDATED!", 60, "the update");
                    ToolTip tip = form.Get<ToolTip>("toolTip");
                    Assert.Equal("Ultima programmazione -> LS_BOX_20261201.zip", tip.GetToolTip(form.Get<Label>("labelBoxNewFW")));
                    // The expected tooltip has two spaces after the arrow.
                    Assert.Equal("Ultima programmazione ->  Non effettuata", tip.GetToolTip(form.Get<Label>("labelPanNewFW")));
                    Assert.Equal("New Dec 01 2026 10:00:00", form.TextOf("labelBoxNewFW"));
                    // The panel label keeps the version read from the panel, under the New prefix,
                    // because the panel was not programmed.
                    Assert.Equal("New Mar 02 2021 09:30:00", form.TextOf("labelPanNewFW"));
                    Assert.Same(form.Get<TabPage>("tabPageStandard"), form.Get<TabControl>("_tabs").SelectedTab);
                }
            });
        }

        [Fact]
        public void FirstSystemOfABatchSavesModelIniThatTheNextStartReads()
        {
            Ui.Run(async () =>
            {
                using (Box box = new Box())
                {
                    MainForm form = await Production.Open();
                    Production.ChooseModel(form, Wizard.Standard);
                    box.PlugIn();
                    await Ui.Until(() => form.Get<bool>("Running") && form.Get<bool>("GetAllPExecuted") && form.Get<bool>("GetAllPCmdParsed"), 60, "the values in run mode");
                    Wizard.Grid(form).Rows[0].Cells[2].Value = "700";
                    form.Press("buttonSet");
                    await Ui.Until(() => Ui.Said("CONFIGURAZIONE SALVATA"), 30, "the saved configuration");
                    string[] lines = File.ReadAllLines(Path.Combine(Ui.Dir, "Conf/model.ini"));
                    byte[] bytes = File.ReadAllBytes(Path.Combine(Ui.Dir, "Conf/model.ini"));
                    Assert.Equal(28, lines.Length);
                    Assert.Equal("BOX zipFW = LS_BOX_20261201.zip", lines[1]);
                    Assert.Equal(Wizard.Standard, lines[4]);
                    Assert.Equal("700", lines[5]);
                    // As in the saved parameter file, the CRC is over everything before its own
                    // text and is written in decimal.
                    Assert.Equal(XModem.CRC16.CRC16_ccitt(bytes, 0, bytes.Length - lines[27].Length).ToString(), lines[27]);
                    form.Dispose();
                }
                MainForm next = await Production.Open("buttonConfirm");
                Assert.Contains("MODELLO   = 12V/24V NV5", Ui.Dialog.textBoxConfirm2.Text);
                Assert.Equal("700", Wizard.Value(next, 0));
            });
        }

        /// <summary>
        /// Two boxes with different serials are plugged in together, and unplugging whichever was
        /// connected makes the scan connect the other. DIS then drops the connection, greys the box
        /// LED and resets START. Closing asks to confirm the exit, and Annulla keeps the form. A
        /// box started with --off gives a communication error, and answering Annulla to it closes
        /// the program.
        /// </summary>
        [Fact]
        public void DisconnectSerialChangeComErrorAndExitPrompt()
        {
            Ui.Run(async () =>
            {
                using (Box first = new Box("FT230X01"))
                using (Box second = new Box("FT230X02"))
                {
                    MainForm form = await Production.Open();
                    Production.ChooseModel(form, Wizard.Standard);
                    form.Get<CheckBox>("checkBox2").Checked = false;
                    first.PlugIn();
                    second.PlugIn();
                    await Ui.Until(() => form.TextOf("richTextBoxStep").Contains("Sistema rilevato"), 30, "the detection");
                    string connected = form.Get<string>("serialLast");
                    (connected == first.Serial ? first : second).Unplug();
                    await Ui.Until(() => form.Get<bool>("ConnectedDeviceChk") && form.Get<string>("serialLast") != connected
                                         && form.TextOf("richTextBoxStep").Contains("Sistema rilevato"), 30, "the other box");

                    form.Get<CheckBox>("checkBox1").Checked = false;
                    form.Press("buttonDIS");
                    Assert.False(form.Get<bool>("ConnectedDeviceChk"));
                    Assert.Equal(Color.Silver, form.Get<Button>("buttonLedBox").BackColor);
                    Assert.Equal("START", form.TextOf("buttonStart"));

                    Ui.Answer = text => "Annulla";
                    form.Close();
                    Assert.True(Ui.Said("Premere OK per uscire"));
                    Assert.False(form.IsDisposed);
                }
                using (Box off = new Box())
                {
                    Ui.Messages.Clear();
                    MainForm form = await Production.Open();
                    Production.ChooseModel(form, Wizard.Standard);
                    off.PlugIn("--off");
                    // Only the communication error gets Annulla; any other prompt is answered OK.
                    Ui.Answer = text => text.StartsWith("Errore di comunicazione") ? "Annulla" : "OK";
                    await Ui.Until(() => form.IsDisposed, 30, "the communication error to close the program");
                    Assert.True(Ui.Said("Errore di comunicazione"));
                }
            });
        }
    }
}
