/*
 * Covers the parameter jobs of the advanced tab under the professional licence. These are Set
 * writing edited values and checking what the box reads back, Reset and WLA, loading a saved file,
 * and the rules applied when a cell is edited. Each test brings the form into run mode with the
 * licence name and any box options. It then edits value column 2 directly, presses a button and
 * waits for a message or a value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace LS_Tool.Tests
{
    // The jobs behind the PROFESSIONAL licence; each test sets the licence state in-process.
    public class ParameterTests
    {
        /// <summary>
        /// The licence name passed when bringing the form into run mode.
        /// </summary>
        private const string Professional = "PROFESSIONAL";

        /// <summary>
        /// With this licence the help keeps its figure references and shows four pictures. A
        /// successful Set ends with the success message and the default cursor. A fractional value
        /// makes the read-back differ and brings the mismatch message. A box started with
        /// --astm-error reports its laser error once on entering run mode and once more on Set.
        /// </summary>
        [Fact]
        public void SetWritesTheEditableValuesAndChecksTheReadBack()
        {
            Ui.Run(async () =>
            {
                using (Box box = new Box())
                {
                    MainForm form = await Wizard.Running(box, Professional);
                    AdvRichTextBox help = form.Get<AdvRichTextBox>("richTextBoxAdvanced");
                    Assert.Contains("_Figref#004: LEN", help.Text);
                    Assert.Equal(4, help.Controls.OfType<PictureBox>().Count());
                    Wizard.Grid(form).Rows[0].Cells[2].Value = "700";
                    Wizard.Grid(form).Rows[21].Cells[2].Value = "500";
                    form.Press("buttonSet");
                    await Ui.Until(() => Ui.Said("parameters have been updated") && form.Cursor == Cursors.Default, 30, "the success message");
                    Assert.Equal("700", Wizard.Value(form, 0));
                    Assert.Equal("500", Wizard.Value(form, 21));
                    Assert.Equal(Color.Green, Wizard.Grid(form).Rows[0].Cells[2].Style.ForeColor);
                    // The box takes whole numbers only: the value read back differs.
                    Wizard.Grid(form).Rows[10].Cells[2].Value = "3.5";
                    form.Press("buttonSet");
                    await Ui.Until(() => Ui.Said("do not match"), 30, "the parameters error");
                    // After the failed check the box's 300 is shown again, not the 3.5 that was
                    // typed.
                    Assert.Equal("300", Wizard.Value(form, 10));
                }
                using (Box box = new Box())
                {
                    Ui.Messages.Clear();
                    MainForm form = await Wizard.Running(box, Professional, "--astm-error");
                    Assert.True(Ui.Said("laser ASTM"));
                    form.Press("buttonSet");
                    // Two messages in all: one at start and one after Set; the short pause lets
                    // any third arrive before the count is checked.
                    await Ui.Until(() => Ui.Messages.Count(m => m.Contains("laser ASTM")) == 2, 30, "the ASTM error");
                    await Ui.Wait(0.3);
                    Assert.Equal(2, Ui.Messages.Count);
                }
            });
        }

        /// <summary>
        /// Reset and WLA first put an exclamation mark in the value cell, red for Reset, and then
        /// the values are read again. Reset brings row 0 back from 700 to 600, and WLA refills row
        /// 21 with 400 in green.
        /// </summary>
        [Fact]
        public void ResetAndWlaMarkTheValuesAndReadThemAgain()
        {
            Ui.Run(async () =>
            {
                using (Box box = new Box())
                {
                    MainForm form = await Wizard.Running(box, Professional);
                    Wizard.Grid(form).Rows[0].Cells[2].Value = "700";
                    form.Press("buttonSet");
                    await Ui.Until(() => Ui.Said("parameters have been updated") && form.Cursor == Cursors.Default, 30, "the success message");
                    form.Press("buttonReset");
                    Assert.Equal("!", Wizard.Value(form, 0));
                    Assert.Equal(Color.Red, Wizard.Grid(form).Rows[0].Cells[2].Style.ForeColor);
                    await Ui.Until(() => Wizard.Value(form, 0) == "600", 30, "the factory values");
                    form.Press("buttonWLA");
                    Assert.Equal("!", Wizard.Value(form, 21));
                    await Ui.Until(() => Wizard.Value(form, 21) == "400", 30, "the values after WLA");
                    Assert.Equal(Color.Green, Wizard.Grid(form).Rows[21].Cells[2].Style.ForeColor);
                }
            });
        }

        /// <summary>
        /// A file saved from the box loads back its values as edits not yet written, shown in red
        /// and without a message. Changing the first value without updating the CRC is reported as
        /// corrupted and leaves the grid alone. A file with one value line fewer but a valid CRC is
        /// rejected as coming from an older version.
        /// </summary>
        [Fact]
        public void LoadTakesASavedFileAndRejectsABadCrcOrAnotherLength()
        {
            Ui.Run(async () =>
            {
                using (Box box = new Box())
                {
                    MainForm form = await Wizard.Running(box, Professional);
                    string file = Path.Combine(Path.GetTempPath(), "ls_params_" + Guid.NewGuid().ToString("N") + ".txt");
                    Ui.FileName = file;
                    form.Press("buttonSave");
                    string saved = File.ReadAllText(file);
                    Wizard.Grid(form).Rows[0].Cells[2].Value = "1";
                    form.Press("buttonLoad");
                    Assert.Equal("600", Wizard.Value(form, 0));
                    Assert.Equal(Color.Red, Wizard.Grid(form).Rows[0].Cells[2].Style.ForeColor);
                    Assert.Empty(Ui.Messages);

                    // Load leaves the file it read open, so each case gets a file of its own.
                    Ui.FileName = file + ".crc";
                    // Replaces the first three characters, the saved 600, with 700 while the CRC
                    // line stays the same, so the CRC no longer matches.
                    File.WriteAllText(Ui.FileName, "700" + saved.Substring(3));
                    form.Press("buttonLoad");
                    Assert.True(Ui.Said("corrupted"));
                    Assert.Equal("600", Wizard.Value(form, 0));

                    // Row 21's line is dropped along with the last element, and a fresh CRC over
                    // the ASCII bytes of what remains is appended, so only the number of values is
                    // wrong.
                    List<string> lines = saved.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).ToList();
                    lines.RemoveAt(21);
                    lines.RemoveAt(lines.Count - 1);
                    string shorter = string.Join(Environment.NewLine, lines) + Environment.NewLine;
                    byte[] bytes = Encoding.ASCII.GetBytes(shorter);
                    Ui.FileName = file + ".length";
                    File.WriteAllText(Ui.FileName, shorter + XModem.CRC16.CRC16_ccitt(bytes, 0, bytes.Length));
                    form.Press("buttonLoad");
                    Assert.True(Ui.Said("older version"));
                }
            });
        }

        /// <summary>
        /// Row 6, one of the three-decimal rows, refuses editing with a read-only message and keeps
        /// 0.000. In row 0, 5000 is clamped to the maximum 3000, -5 to the minimum 0, and text that
        /// is not a number falls back to 0, each with its own message. The cell ends red as an
        /// unwritten edit.
        /// </summary>
        [Fact]
        public void CellEditsKeepReadOnlyRowsAndClampOrRestoreValues()
        {
            Ui.Run(async () =>
            {
                using (Box box = new Box())
                {
                    MainForm form = await Wizard.Running(box, Professional);
                    DataGridView grid = Wizard.Grid(form);

                    grid.CurrentCell = grid[2, 6];
                    grid.BeginEdit(false);
                    Assert.True(Ui.Said("read-only"));
                    // The grid has to come back enabled with a current cell after the read-only
                    // prompt, within 10 seconds.
                    await Ui.Until(() => grid.Enabled && grid.CurrentCell != null, 10, "the grid back");
                    Assert.Equal("0.000", Wizard.Value(form, 6));

                    foreach (string[] edit in new[] { new[] { "5000", "3000", "above the maximum" }, new[] { "-5", "0", "below the minimum" }, new[] { "abc", "0", "Bad input" } })
                    {
                        grid.CurrentCell = grid[2, 0];
                        grid.BeginEdit(false);
                        grid.EditingControl.Text = edit[0];
                        grid.EndEdit();
                        Assert.True(Ui.Said(edit[2]), edit[0]);
                        Assert.Equal(edit[1], Wizard.Value(form, 0));
                    }
                    Assert.Equal(Color.Red, grid.Rows[0].Cells[2].Style.ForeColor);
                }
            });
        }
    }
}
