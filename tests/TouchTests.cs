using System.Diagnostics;
using Xunit;

namespace LS_Tool.Tests
{
    public class TouchTests
    {
        private static void Panel(string action)
        {
            Stub.Start("panel.py", action).WaitForExit();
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
                        MainForm form = await Wizard.Open();
                        Wizard.ChooseModel(form, Wizard.Touch);
                        form.Press("buttonStart");
                        form.Press("buttonStart");
                        await Ui.Until(() => form.TextOf("richTextBoxStep").Contains("Connect the touch panel"), 30, "the connect-panel text");
                        Panel("plug");
                        await Ui.Until(() => Ui.Said("touch panel has been updated") && form.Get<int>("screenN") == 3, 60, "the panel update");
                        Assert.Equal("Old Jun 15 2024 08:30:00", form.TextOf("labelPanFWversion"));
                        Assert.Equal("New Dec 01 2026 10:00:00", form.TextOf("labelPanNewFW"));
                        Assert.Equal(3, form.Get<int>("screenN"));
                        Assert.Contains("4/9", form.TextOf("richTextBoxStep"));

                        await Wizard.ToScanStep(form);
                        await Wizard.Detect(form, box);
                        form.Press("buttonStart");
                        await Ui.Until(() => form.TextOf("buttonStart") == "100% UPDATED!", 60, "the box update");
                        Assert.Equal("New Dec 01 2026 10:00:00", form.TextOf("labelBoxNewFW"));
                        Assert.Single(Ui.Messages);
                    }
                    finally { Panel("unplug"); }
                }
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
                Assert.Equal("SKIP", form.TextOf("buttonStart"));
                Ui.Answer = text => "Cancel";
                form.Press("buttonStart");
                Assert.Equal(2, form.Get<int>("screenN"));
                Ui.Answer = null;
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
