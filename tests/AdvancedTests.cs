/*
 * Exercises the advanced tab of the main form against a simulated box. Each test opens the form
 * and brings it either to the scan step or straight into run mode, then drives buttons, grid cells
 * and event handlers by name. The order is open, choose the standard model, detect the box, then
 * select the advanced tab; selecting the tab before detection yields only a prompt and keeps the
 * standard tab. Values are checked by grid row, with row 0 expected at 600 and row 21 at 400 after
 * a read.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LS_Tool.Tests
{
    public class AdvancedTests
    {
        /// <summary>
        /// Checks both sides of the gate on the advanced tab. Before detection, the prompt asks to
        /// execute all the steps and the standard tab stays selected. After detection, the tab
        /// opens and all 22 values arrive. The help shown is the user text, with no figure
        /// references and no embedded pictures.
        /// </summary>
        [Fact]
        public void AdvancedTabOpensAfterDetectionAndReadsTheValuesInRunMode()
        {
            Ui.Run(async () =>
            {
                using (Box box = new Box())
                {
                    MainForm form = await Wizard.Open();
                    await Wizard.ToScanStep(form, Wizard.Standard);
                    Wizard.SelectTab(form, "tabPageAdvanced");
                    Assert.True(Ui.Said("Execute all the steps"));
                    Assert.Same(form.Get<TabPage>("tabPageStandard"), form.Get<TabControl>("_tabs").SelectedTab);
                    await Wizard.Detect(form, box);
                    Wizard.SelectTab(form, "tabPageAdvanced");
                    Assert.True(Ui.Said("enter the advanced mode"));
                    // Row 21 is the last of the 22 rows, so waiting for its value means the whole
                    // read has finished before the full line is compared; the wait gives up after
                    // 30 seconds.
                    await Ui.Until(() => Wizard.Value(form, 21) == "400", 30, "the values");
                    // The 22 values are joined with single spaces, rows 0 to 21 in order; rows 6
                    // to 9 are the four values shown with three decimals.
                    Assert.Equal("600 450 200 750 6000 3000 0.000 0.000 0.000 0.000 300 200 4000 1000 3000 3000 6000 6000 83 83 300 400",
                        string.Join(" ", Enumerable.Range(0, 22).Select(row => Wizard.Value(form, row))));
                    // Green in value column 2 of row 0 marks a value that matches what was read
                    // from the box.
                    Assert.Equal(Color.Green, Wizard.Grid(form).Rows[0].Cells[2].Style.ForeColor);
                    AdvRichTextBox help = form.Get<AdvRichTextBox>("richTextBoxAdvanced");
                    Assert.Contains("PRTM:", help.Text);
                    Assert.DoesNotContain("_Figref", help.Text);
                    Assert.Empty(help.Controls.OfType<PictureBox>());
                }
            });
        }

        /// <summary>
        /// A box reporting an older application is detected but not put into run mode. The advanced
        /// tab still opens with a request to update, and both Get and a click on the grid repeat
        /// that request instead of reading.
        /// </summary>
        [Fact]
        public void AnOldBoxIsNotRunAndGetAndGridClicksAskForTheUpdate()
        {
            Ui.Run(async () =>
            {
                using (Box box = new Box())
                {
                    MainForm form = await Wizard.Open();
                    await Wizard.ToScanStep(form, Wizard.Standard);
                    await Wizard.Detect(form, box, "--box", "\"Jun 22 2018 18:09:45\"");
                    Wizard.SelectTab(form, "tabPageAdvanced");
                    Assert.True(Ui.Said("enter the advanced mode"));
                    Assert.True(Ui.Said("must be updated first"));
                    // Messages are cleared here so the count below covers only the two clicks.
                    Ui.Messages.Clear();
                    form.Press("buttonGet");
                    form.Call("DataGridView1Click", null, EventArgs.Empty);
                    // Exactly two messages, one per click, which shows that neither action started
                    // a read.
                    Assert.Equal(2, Ui.Messages.Count(m => m.Contains("must be updated first")));
                    // The half-second pause leaves room for any delayed start to show up in
                    // Running or in the grid before they are checked; a dash in row 0 means
                    // nothing was read.
                    await Ui.Wait(0.5);
                    Assert.False(form.Get<bool>("Running"));
                    Assert.Equal("-", Wizard.Value(form, 0));
                }
            });
        }

        /// <summary>
        /// Get first replaces a value with a question mark shown in red, then the read fills it
        /// again, so the 1 typed into row 0 is overwritten by the box's 600.
        /// </summary>
        [Fact]
        public void GetReadsTheValuesAgain()
        {
            Ui.Run(async () =>
            {
                using (Box box = new Box())
                {
                    MainForm form = await Wizard.Running(box);
                    Wizard.Grid(form).Rows[0].Cells[2].Value = "1";
                    form.Press("buttonGet");
                    Assert.Equal("?", Wizard.Value(form, 0));
                    Assert.Equal(Color.Red, Wizard.Grid(form).Rows[0].Cells[2].Style.ForeColor);
                    await Ui.Until(() => Wizard.Value(form, 0) == "600", 30, "the values read again");
                    Assert.Equal("400", Wizard.Value(form, 21));
                    Assert.Equal(Color.Green, Wizard.Grid(form).Rows[21].Cells[2].Style.ForeColor);
                }
            });
        }

        /// <summary>
        /// The saved file holds the 22 values, six lines of information and a last CRC line: 29
        /// lines in all.
        /// </summary>
        [Fact]
        public void SaveWritesValuesInformationAndCrc()
        {
            Ui.Run(async () =>
            {
                using (Box box = new Box())
                {
                    MainForm form = await Wizard.Running(box);
                    Ui.FileName = Path.Combine(Path.GetTempPath(), "ls_params_" + Guid.NewGuid().ToString("N") + ".txt");
                    form.Press("buttonSave");
                    string[] lines = File.ReadAllLines(Ui.FileName);
                    byte[] bytes = File.ReadAllBytes(Ui.FileName);
                    File.Delete(Ui.FileName);
                    Assert.Equal(22 + 6 + 1, lines.Length);
                    Assert.Equal("600", lines[0]);
                    Assert.Equal("400", lines[21]);
                    Assert.Equal(form.Text, lines[22]);
                    Assert.Equal("20261201 10:00:00", lines[23]);
                    Assert.Equal("Now Mar 02 2021 09:30:00", lines[24]);
                    // The assertion expects the CRC to cover every byte up to the start of its own
                    // text, which holds only if nothing follows the CRC digits; the CRC is
                    // compared as a decimal string.
                    Assert.Equal(XModem.CRC16.CRC16_ccitt(bytes, 0, bytes.Length - lines[28].Length).ToString(), lines[28]);
                }
            });
        }

        /// <summary>
        /// Hovering each button scrolls the advanced help so the selection starts at that button's
        /// entry, named by the upper-cased button text plus a colon, except Reset, whose entry is
        /// RST:.
        /// </summary>
        [Fact]
        public void HoversAndRowsScrollTheHelpAndLeavingAsksForRestart()
        {
            Ui.Run(async () =>
            {
                using (Box box = new Box())
                {
                    MainForm form = await Wizard.Running(box);
                    AdvRichTextBox help = form.Get<AdvRichTextBox>("richTextBoxAdvanced");
                    foreach (string button in new[] { "Get", "Set", "WLA", "Reset", "Save", "Load" })
                    {
                        form.Call("Button" + button + "MouseHover", null, EventArgs.Empty);
                        // For example, WLA looks up WLA: and Reset looks up RST:.
                        string entry = button == "Reset" ? "RST:" : button.ToUpperInvariant() + ":";
                        Assert.Equal(help.Text.IndexOf(entry, StringComparison.Ordinal), help.SelectionStart);
                    }
                    // Selecting the parameter column of row 10 scrolls the help to that row's
                    // entry and moves the current cell over to value column 2.
                    Wizard.Grid(form).CurrentCell = Wizard.Grid(form)[1, 10];
                    Assert.Equal(help.Text.IndexOf("HFR:", StringComparison.Ordinal), help.SelectionStart);
                    Assert.Equal(2, Wizard.Grid(form).CurrentCell.ColumnIndex);
                    // Every prompt is answered Cancel, so leaving the advanced tab is refused and
                    // the advanced page stays selected.
                    Ui.Answer = text => "Cancel";
                    Wizard.SelectTab(form, "tabPageStandard");
                    Assert.True(Ui.Said("leave the advanced mode"));
                    Assert.Same(form.Get<TabPage>("tabPageAdvanced"), form.Get<TabControl>("_tabs").SelectedTab);
                }
            });
        }
    }
}
