/*
 * Runs the database download against a local firmware server script, which is started per case and
 * always stopped in a finally block. One test checks that a newer database replaces the local
 * index and its packages, including those in regional folders, and that a second download then
 * reports it is already up to date. The other checks that cancelling, a newer application version,
 * an unreachable server or a damaged file all leave the index file and the shown database version
 * as they were.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace LS_Tool.Tests
{
    public class DownloadTests
    {
        /// <summary>
        /// Starts the server script with the given command-line options; the default empty string
        /// starts it with none.
        /// </summary>
        private static Process Server(string options = "")
        {
            return Stub.Start("fwserver/serve.py", options);
        }

        [Fact]
        public void NewDatabaseReplacesTheIndexAndThePackagesThenIsAlreadyUpdated()
        {
            Ui.Run(async () =>
            {
                // With --regions, the test expects regional packages to arrive in their own
                // folders as well.
                Process server = Server("--regions");
                try
                {
                    MainForm form = await Wizard.Open();
                    form.Press("buttonDownload");
                    await Ui.Until(() => Ui.Said("database has been updated"), 30, "the database update");
                    Assert.True(Ui.Said("new firmware database is available"));
                    Assert.Equal("20261210 09:00:00", form.TextOf("labelDBVer"));
                    // The index records the new database number and the previous package is
                    // removed, so only the new one remains in the package folder.
                    Assert.Contains("DatabaseVersion = [2]", Ui.Read("Data/LocalLSRelease.cfg"));
                    Assert.True(File.Exists(Path.Combine(Ui.Dir, "Data/LocalLSBin/LS_TAPPL_20261210.zip")));
                    Assert.False(File.Exists(Path.Combine(Ui.Dir, "Data/LocalLSBin/LS_TAPPL_20261201.zip")));
                    // The regional packages keep their folders.
                    Assert.True(File.Exists(Path.Combine(Ui.Dir, "Data/LocalLSBin/AUS/LS_TAPPL_20261210.zip")));
                    Assert.True(File.Exists(Path.Combine(Ui.Dir, "Data/LocalLSBin/NZ/LS_TAPPL_20261210.zip")));
                    Assert.False(Ui.Said("corrupted"));
                    // The package names the form will program switch to the new database's files.
                    Assert.Equal("LS_BOXT_20261210.zip", form.Get<string>("box_fw"));
                    Assert.Equal("LS_TAPPL_20261210.zip", form.Get<string>("pan_touch_APPL_fw"));
                    Assert.Equal(100, form.Get<System.Windows.Forms.ProgressBar>("progressBar").Value);

                    Ui.Messages.Clear();
                    form.Press("buttonDownload");
                    await Ui.Until(() => Ui.Said("already up to date"), 30, "the second check");
                    // A single message means the second check neither downloads again nor asks for
                    // confirmation.
                    Assert.Single(Ui.Messages);
                }
                finally { Stub.Stop(server); }
            });
        }

        [Fact]
        public void CancelNewerApplicationAndErrorsLeaveTheDatabaseAsItIs()
        {
            Ui.Run(async () =>
            {
                // The index is read before anything runs, so the end of the test can prove it
                // never changed.
                string index = Ui.Read("Data/LocalLSRelease.cfg");
                MainForm form = await Wizard.Open();
                Process server = Server();
                try
                {
                    // Cancelling the confirmation must stop the download; the pause then makes
                    // sure no second message follows.
                    Ui.Answer = text => "Cancel";
                    form.Press("buttonDownload");
                    await Ui.Until(() => Ui.Said("new firmware database is available"), 30, "the confirmation");
                    await Ui.Wait(0.5);
                    Assert.Single(Ui.Messages);
                    // The window takes START again.
                    form.Press("buttonStart");
                    // START moving on to step 2 of 9 shows the form left its busy state after the
                    // cancel.
                    Assert.Contains("2/9", form.TextOf("richTextBoxStep"));
                }
                finally { Stub.Stop(server); }

                // With --app-version 105 the server announces a newer application, and the test
                // expects this to end in the message that no web browser was found.
                server = Server("--app-version 105");
                try
                {
                    Ui.Answer = null;
                    form.Press("buttonDownload");
                    await Ui.Until(() => Ui.Said("No web browser found"), 30, "the download page");
                    Assert.True(Ui.Said("new version of this application"));
                }
                finally { Stub.Stop(server); }

                // With no server running the download fails; the flag is cleared first, so seeing
                // it set again shows that the error path set both flash flags.
                form.Set("buttonDownloadFlash", false);
                form.Press("buttonDownload");
                await Ui.Until(() => Ui.Said("Download error") && form.Get<bool>("buttonDownloadFlash"), 30, "the error of an unreachable server");
                Assert.True(form.Get<bool>("buttonDownloadFlash") && form.Get<bool>("buttonStartFlash"));

                server = Server("--damaged");
                try
                {
                    Ui.Messages.Clear();
                    form.Set("buttonDownloadFlash", false);
                    form.Press("buttonDownload");
                    // The wait looks for any message rather than the expected one, so a different
                    // message shows up in the assertion text below.
                    await Ui.Until(() => Ui.Messages.Count > 0 && form.Get<bool>("buttonDownloadFlash"), 30, "the error of a damaged file");
                    Assert.True(Ui.Said("Download error"), string.Join(" / ", Ui.Messages));
                    Assert.True(form.Get<bool>("buttonDownloadFlash"));
                }
                finally { Stub.Stop(server); }
                Assert.Equal(index, Ui.Read("Data/LocalLSRelease.cfg"));
                Assert.Equal("20261201 10:00:00", form.TextOf("labelDBVer"));
            });
        }
    }
}
