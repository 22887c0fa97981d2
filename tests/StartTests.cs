/*
 * Two xUnit tests drive the program inside Ui.Run. The first opens MainForm normally and checks
 * what the first wizard screen shows. The second edits the release file and runs the entry point,
 * checking that start-up reports the file as corrupted and that no form is left open.
 */
using System.Windows.Forms;
using Xunit;

namespace LS_Tool.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsInEnglishAtStepOneWithModelsAndDatabaseDate()
        {
            Ui.Run(async () =>
            {
                MainForm form = new MainForm();
                form.Show();
                await Ui.Until(() => form.Visible, 30, "the main window");
                string step = form.TextOf("richTextBoxStep");
                // Requiring "1/9" and rejecting "2/9" pins the step counter at the first of nine
                // steps.
                Assert.Contains("1/9", step);
                Assert.DoesNotContain("2/9", step);
                Assert.Equal("20261201 10:00:00", form.TextOf("labelDBVer"));
                Assert.Equal("START", form.TextOf("buttonStart"));
                Assert.Equal(4, form.Get<ListBox>("listBoxModel").Items.Count);
                // An index of -1 means no model is selected, so the user must choose one before
                // going on.
                Assert.Equal(-1, form.Get<ListBox>("listBoxModel").SelectedIndex);
                Assert.Contains("english", Ui.Read("Conf/conf.ini"));
                // No message box was raised during a normal start.
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void CorruptedReleaseFileIsReportedAndTheProgramEnds()
        {
            Ui.Run(async () =>
            {
                string cfg = Ui.Read("Data/LocalLSRelease.cfg");
                // Only one value in the release file changes, and that alone is enough for the
                // start-up check to reject it.
                Ui.Write("Data/LocalLSRelease.cfg", cfg.Replace("DatabaseVersion = [1]", "DatabaseVersion = [2]"));
                // Program.Main returns at once: the form closed while it was built and is not run.
                typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
                Assert.True(Ui.Said("corrupted"));
                // No window may be left open after the report.
                Assert.Empty(Application.OpenForms);
                await Ui.Wait(0);
            });
        }
    }
}
