/*
 * These tests cover the wizard's touch-panel step. A Python stub, panel.py, plugs or unplugs a
 * simulated panel. The tests then watch the form's step text, screenN, firmware labels and the
 * messages Ui collects. One test updates the panel and then the box. One covers a port with no
 * panel behind it and a damaged package. One covers skipping the step, which asks for
 * confirmation. Each test that plugs unplugs again in finally, so the next test starts with no
 * panel present.
 */
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace LS_Tool.Tests
{
    public class TouchTests
    {
        private static void Panel(string action)
        {
            // Blocking until the stub exits makes sure the plug or unplug has finished before the
            // test goes on.
            Stub.Start("panel.py", action).WaitForExit();
        }

        /// <summary>
        /// Two presses of START take the touch model from the first screen to the connect-panel
        /// screen.
        /// </summary>
        private static async Task<MainForm> ToTouchStep()
        {
            MainForm form = await Wizard.Open();
            Wizard.ChooseModel(form, Wizard.Touch);
            form.Press("buttonStart");
            form.Press("buttonStart");
            await Ui.Until(() => form.TextOf("richTextBoxStep").Contains("Connect the touch panel"), 30, "the connect-panel text");
            return form;
        }

        [Fact]
        public void TouchPanelUpdateThenTheBoxUpdate()
        {
            Ui.Run(async () =>
            {
                using (Box box = new Box())
                {
                    try
                    {
                        MainForm form = await ToTouchStep();
                        Panel("plug");
                        // Both the success message and screenN reaching 3 are awaited, because the
                        // message alone does not prove the screen has moved on.
                        await Ui.Until(() => Ui.Said("touch panel has been updated") && form.Get<int>("screenN") == 3, 60, "the panel update");
                        Assert.Equal("Old Jun 15 2024 08:30:00", form.TextOf("labelPanFWversion"));
                        Assert.Equal("New Dec 01 2026 10:00:00", form.TextOf("labelPanNewFW"));
                        Assert.Equal(3, form.Get<int>("screenN"));
                        // After the panel update the wizard stands at step 4 of 9.
                        Assert.Contains("4/9", form.TextOf("richTextBoxStep"));

                        await Wizard.ToScanStep(form);
                        await Wizard.Detect(form, box);
                        form.Press("buttonStart");
                        await Ui.Until(() => form.TextOf("buttonStart") == "100% UPDATED!", 60, "the box update");
                        Assert.Equal("New Dec 01 2026 10:00:00", form.TextOf("labelBoxNewFW"));
                        // The only message in the whole run is the panel-updated one; the box
                        // update adds none.
                        Assert.Single(Ui.Messages);
                    }
                    finally { Panel("unplug"); }
                }
            });
        }

        [Fact]
        public void APortWithNoPanelOrADamagedPackageStopsTheTouchUpdate()
        {
            Ui.Run(async () =>
            {
                try
                {
                    // A new port with no panel behind it: each read of the panel reports its failure.
                    MainForm form = await ToTouchStep();
                    Panel("plug --no-panel");
                    // Each failed read adds one message; waiting for exactly two catches both of
                    // them.
                    await Ui.Until(() => Ui.Messages.Count == 2, 60, "the failed reads");
                    Assert.True(Ui.Messages.TrueForAll(m => m.Contains("corrupted")));
                    // The button still reads UPDATING, so the update never completes.
                    Assert.Equal("UPDATING", form.TextOf("buttonStart"));
                    // The first form is disposed before the port is unplugged, so the second run
                    // starts on a fresh form.
                    form.Dispose();
                    Panel("unplug");

                    // A damaged package: the program closes before esptool writes the panel.
                    Ui.Messages.Clear();
                    // Plain text replaces the zip, so the package can no longer be read as an
                    // archive.
                    File.WriteAllText(Path.Combine(Ui.Dir, "Data/LocalLSBin/LS_TAPPL_20261201.zip"), "damaged");
                    form = await ToTouchStep();
                    Panel("plug");
                    await Ui.Until(() => form.IsDisposed, 60, "the form to close");
                    // A short pause leaves time for any late write to reach the port before its
                    // first byte is checked.
                    await Ui.Wait(2);
                    Assert.True(Ui.Said("corrupted"));
                    Assert.Equal(0, File.ReadAllBytes("/dev/ttyUSB7")[0]);
                }
                finally { Panel("unplug"); }
            });
        }

        [Fact]
        public void SkippingTheTouchStepAsksFirst()
        {
            Ui.Run(async () =>
            {
                MainForm form = await Wizard.Open();
                Wizard.ChooseModel(form, Wizard.Touch);
                form.Press("buttonStart");
                form.Press("buttonStart");
                // Until a panel is connected, the touch step offers SKIP in place of START.
                Assert.Equal("SKIP", form.TextOf("buttonStart"));
                // Answering Cancel to the confirmation keeps the wizard on screen 2.
                Ui.Answer = text => "Cancel";
                form.Press("buttonStart");
                Assert.Equal(2, form.Get<int>("screenN"));
                Ui.Answer = null;
                // With Answer cleared, the confirmation is accepted. The two recommendation
                // messages are one from each press.
                form.Press("buttonStart");
                Assert.Equal(2, Ui.Messages.FindAll(m => m.Contains("touch panel is recommended")).Count);
                Assert.Equal(3, form.Get<int>("screenN"));
                Assert.Equal("START", form.TextOf("buttonStart"));
                Assert.Contains("4/9", form.TextOf("richTextBoxStep"));
                await Ui.Wait(0);
            });
        }
    }
}
