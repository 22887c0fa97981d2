/*
 * Covers the firmware side of the wizard against a simulated box. The cases are the first
 * connection that records the box in device.ini, a standard update of the box and panel boards,
 * and a critical update forced by an old or missing box application. It also covers the failures
 * reported for a broken transfer or for a box that does not fit the application or the model. Each
 * test opens the form, walks to the scan step, detects the box with options that shape how it
 * answers, then presses START and waits, with limits of 30 or 60 seconds, for a visible end state.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LS_Tool.Tests
{
    public class BoxUpdateTests
    {
        /// <summary>
        /// Without a recorded box, START asks for a first connection. With nothing plugged in, the
        /// wait times out and the not-found prompt is answered Retry. The form stays open until the
        /// box is plugged in; then device.ini records the box and the form closes itself.
        /// </summary>
        [Fact]
        public void FirstConnectionRetriesThenRecordsTheBoxAndCloses()
        {
            Ui.Run(async () =>
            {
                // A device.ini gone or left empty is no found box: START at the model step asks for
                // the first connection, for a touch model and a standard one.
                MainForm touch = await Wizard.Open();
                Wizard.ChooseModel(touch, Wizard.Touch);
                // Deleting the file is the missing case; the empty file written below is the
                // other.
                File.Delete(Path.Combine(Ui.Dir, "Conf/device.ini"));
                touch.Press("buttonStart");
                Assert.Contains("First connection", touch.TextOf("richTextBoxStep"));
                touch.Dispose();
                using (Box box = new Box())
                {
                    Ui.Write("Conf/device.ini", "");
                    MainForm form = await Wizard.Open(deviceFound: false);
                    // Only the not-found prompt is answered, with Retry; every other prompt gets
                    // null.
                    Ui.Answer = text => text.Contains("was not found") ? "Retry" : null;
                    Wizard.ChooseModel(form, Wizard.Standard);
                    form.Press("buttonStart");
                    Assert.Contains("First connection", form.TextOf("richTextBoxStep"));
                    await Ui.Until(() => Ui.Said("was not found"), 30, "the connection timeout");
                    // After the timeout, the Retry answer keeps the form alive, so the later
                    // plug-in is still seen.
                    Assert.False(form.IsDisposed);
                    box.PlugIn();
                    await Ui.Until(() => form.IsDisposed, 30, "the form to close");
                    Assert.Contains("DeviceFound = true", Ui.Read("Conf/device.ini"));
                    Assert.True(Ui.Said("driver is installed"));
                }
            });
        }

        /// <summary>
        /// Before START, both LEDs are lime and both version labels show the version read from the
        /// box. After the update, the old labels carry the prefix Old and the new ones carry New
        /// with the packaged version. The progress bar is full and no message was shown.
        /// </summary>
        [Fact]
        public void StandardUpdateProgramsBoxAndPanel()
        {
            Ui.Run(async () =>
            {
                using (Box box = new Box())
                {
                    MainForm form = await Wizard.Open();
                    await Wizard.ToScanStep(form, Wizard.Standard);
                    await Wizard.Detect(form, box);
                    Assert.Equal(Color.Lime, form.Get<Button>("buttonLedBox").BackColor);
                    Assert.Equal(Color.Lime, form.Get<Button>("buttonLedPan").BackColor);
                    Assert.Equal("Now Mar 02 2021 09:30:00", form.TextOf("labelBoxFWversion"));
                    Assert.Equal("Now Mar 02 2021 09:30:00", form.TextOf("labelPanFWversion"));
                    form.Press("buttonStart");
                    await Ui.Until(() => form.TextOf("buttonStart") == "100% UPDATED!", 60, "the update");
                    Assert.Equal("Old Mar 02 2021 09:30:00", form.TextOf("labelBoxFWversion"));
                    Assert.Equal("New Dec 01 2026 10:00:00", form.TextOf("labelBoxNewFW"));
                    Assert.Equal("Old Mar 02 2021 09:30:00", form.TextOf("labelPanFWversion"));
                    Assert.Equal("New Dec 01 2026 10:00:00", form.TextOf("labelPanNewFW"));
                    Assert.Equal(100, form.Get<ProgressBar>("progressBar").Value);
                    Assert.Empty(Ui.Messages);
                }
            });
        }
    

        /// <summary>
        /// Runs once per old box: one whose application is too old, one with none at all. Both must
        /// end the same way. The form is disabled during the critical update, then enabled again on
        /// the advanced tab with the box's parameters read. Exactly two messages appear, for the
        /// start and the end of the critical update.
        /// </summary>
        [Fact]
        public void CriticalUpdateOfAnOldBoxEndsInTheAdvancedTabWithItsParameters()
        {
            Ui.Run(async () =>
            {
                // A box whose application is too old, and one without any.
                foreach (string[] old in new[] { new[] { "--box", "\"Jun 22 2018 18:09:45\"" }, new[] { "--no-box-app" } })
                using (Box box = new Box())
                {
                    // Cleared on each pass, so the count of two applies to that box alone.
                    Ui.Messages.Clear();
                    MainForm form = await Wizard.Open();
                    await Wizard.ToScanStep(form, Wizard.Standard);
                    await Wizard.Detect(form, box, old);
                    form.Press("buttonStart");
                    Assert.True(Ui.Said("Critical update:"));
                    // Checked right after START, so the form is already disabled while the
                    // critical update is still running.
                    Assert.False(form.Enabled);
                    await Ui.Until(() => Ui.Said("Critical update complete") && form.Enabled, 60, "the end of the critical update");
                    Assert.True(form.Enabled);
                    Assert.Same(form.Get<Control>("tabPageAdvanced"), form.Get<TabControl>("_tabs").SelectedTab);
                    Assert.Equal("New Dec 01 2026 10:00:00", form.TextOf("labelBoxNewFW"));
                    DataGridView grid = form.Get<DataGridView>("dataGridView1");
                    Assert.Equal("600", grid.Rows[0].Cells["Value"].Value);
                    Assert.Equal("400", grid.Rows[21].Cells["Value"].Value);
                    Assert.Equal(Color.Green, grid.Rows[0].Cells["Value"].Style.ForeColor);
                    Assert.Equal(2, Ui.Messages.Count);
                }
            });
        }

        /// <summary>
        /// A transfer that fails partway reports a download error, and START never shows the
        /// finished text. Each mismatched box instead makes the program close itself after naming
        /// the mismatch.
        /// </summary>
        [Fact]
        public void FailedTransferAndMismatchedBoxesAreReported()
        {
            Ui.Run(async () =>
            {
                using (Box box = new Box())
                {
                    MainForm form = await Wizard.Open();
                    await Wizard.ToScanStep(form, Wizard.Standard);
                    await Wizard.Detect(form, box, "--fail-transfer");
                    form.Press("buttonStart");
                    await Ui.Until(() => Ui.Said("Download error"), 60, "the download error");
                    Assert.NotEqual("100% UPDATED!", form.TextOf("buttonStart"));
                }
                // Each row holds an option and its value for the simulated box, then the text the
                // closing message must contain; the empty value for --no-pan is still passed as an
                // argument.
                string[][] mismatches =
                {
                    new[] { "--blm", "\"Jan 01 2017 00:00:00\"", "does not match this application" },
                    new[] { "--blm", "\"Jun 18 2018 10:00:00\"", "does not match this application" },
                    new[] { "--no-pan", "", "does not match the model" },
                };
                foreach (string[] box in mismatches)
                {
                    using (Box mismatched = new Box())
                    {
                        Ui.Messages.Clear();
                        MainForm form = await Wizard.Open();
                        await Wizard.ToScanStep(form, Wizard.Standard);
                        await Wizard.Detect(form, mismatched, box[0], box[1]);
                        await Ui.Until(() => form.IsDisposed, 30, "the program to close");
                        // The option and value form the assertion's message, so a failure shows
                        // which box case broke.
                        Assert.True(Ui.Said(box[2]), box[0] + " " + box[1]);
                    }
                }
            });
        }
    }
}
