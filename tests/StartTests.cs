using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace LS_Tool.Tests
{
    public class StartTests
    {
        // Program.Main as the program starts: the window is checked once it is up, then closed.
        private static void RunMain(Action<MainForm> whileShown)
        {
            Action check = null;
            check = () =>
            {
                MainForm shown = Application.OpenForms.Count > 0 ? Application.OpenForms[0] as MainForm : null;
                if (shown == null || !shown.Visible) { Ui.OnIdle = check; return; }
                whileShown(shown);
                shown.Close();
            };
            Ui.OnIdle = check;
            typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        }

        [Fact]
        public void StartsInEnglishAtStepOneWithModelsAndDatabaseDate()
        {
            Ui.Run(() =>
            {
                string step = null, date = null, start = null;
                int models = 0;
                RunMain(form =>
                {
                    step = form.TextOf("richTextBoxStep");
                    date = form.TextOf("labelDBVer");
                    start = form.TextOf("buttonStart");
                    models = form.Get<ListBox>("listBoxModel").Items.Count;
                });
                Assert.Contains("1/9", step);
                Assert.DoesNotContain("2/9", step);
                Assert.Equal("20261201 10:00:00", date);
                Assert.Equal("START", start);
                Assert.Equal(4, models);
                Assert.Contains("english", Ui.Read("Conf/conf.ini"));
                Assert.Empty(Ui.Messages);
                return Task.CompletedTask;
            });
        }

        [Fact]
        public void CorruptedReleaseFileIsReportedAndTheFormCloses()
        {
            Ui.Run(() =>
            {
                string cfg = Ui.Read("Data/LocalLSRelease.cfg");
                Ui.Write("Data/LocalLSRelease.cfg", cfg.Replace("DatabaseVersion = [1]", "DatabaseVersion = [2]"));
                bool shown = false;
                RunMain(form => shown = true);
                Assert.True(Ui.Said("corrupted"));
                Assert.False(shown);
                return Task.CompletedTask;
            });
        }
    }
}
