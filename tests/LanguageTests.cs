/*
 * Checks that a language flag retranslates the form, its grid headers, step text and prompts, and
 * saves the choice for the next form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace LS_Tool.Tests
{
    public class LanguageTests
    {
        /// <summary>
        /// Clicking the Italian flag must translate the labels, the tab, the grid header and the
        /// step text, pick the Italian help document, mark the chosen flag and write the language
        /// to conf.ini. Hovering colours the chosen flag and the others differently.
        /// </summary>
        [Fact]
        public void AFlagSwitchesTextsStepMessagesAndTheSavedLanguage()
        {
            Ui.Run(async () =>
            {
                MainForm form = await Wizard.Open();
                form.Call("pictureBoxLangITAClick", null, EventArgs.Empty);
                Assert.Equal("Lingua", form.TextOf("groupBoxLang"));
                Assert.Equal("Avanzata", form.TextOf("tabPageAdvanced"));
                Assert.Equal("Parametro", Wizard.Grid(form).Columns[1].HeaderText);
                Assert.Contains("Passo 1/9", form.TextOf("richTextBoxStep"));
                Assert.Equal("rtb_adv_ITA_user", form.Get<string>("rtb_adv_doc"));
                Assert.Equal(Color.Firebrick, form.Get<PictureBox>("pictureBoxLangITA").BackColor);
                Assert.Equal(Color.White, form.Get<PictureBox>("pictureBoxLangENG").BackColor);
                Assert.Contains("italian", Ui.Read("Conf/conf.ini"));
                form.Call("PictureBoxLangITAMouseHover", null, EventArgs.Empty);
                form.Call("PictureBoxLangGERMouseHover", null, EventArgs.Empty);
                Assert.Equal(Color.Salmon, form.Get<PictureBox>("pictureBoxLangITA").BackColor);
                Assert.Equal(Color.NavajoWhite, form.Get<PictureBox>("pictureBoxLangGER").BackColor);

                // The touch step, skipped: its confirmation comes in Italian with Italian buttons.
                Wizard.ChooseModel(form, Wizard.Touch);
                form.Press("buttonStart");
                Assert.Contains("Passo 3/9", form.TextOf("richTextBoxStep"));
                form.Press("buttonStart");
                Ui.Answer = text => "Annulla";
                // The third START reaches the touch step; answering Annulla skips it, the button
                // then reads SKIP, and the first recorded captions hold the Italian buttons
                // separated by a bar.
                form.Press("buttonStart");
                Assert.True(Ui.Said("pannello touch"));
                Assert.Equal("OK|Annulla", Ui.Captions[0]);
                Assert.Equal("SKIP", form.TextOf("buttonStart"));

                form.Dispose();
                // A form built directly, without the wizard, reads the saved language, which shows
                // that the choice outlived the first form.
                MainForm next = new MainForm();
                Assert.Equal("Lingua", next.TextOf("groupBoxLang"));
                next.Dispose();
            });
        }
    }
}
