// The program under the PRODUCTION licence, set in-process: the licence state and what the
// licence check enables for it, then the start-up paths that read it.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LS_Tool.Tests
{
    public static class Production
    {
        /// <summary>
        /// Shows MainForm under the PRODUCTION licence. The licence and the enabled controls are
        /// set before LoadConfig and RenderScreen, so both read that state. The method then waits
        /// for the confirm dialog to appear and close again. Ui clicks dialogButton to answer it.
        /// </summary>
        public static async Task<MainForm> Open(string dialogButton = "buttonChange")
        {
            MainForm form = new MainForm();
            // A WinForms timer interval is in milliseconds, so timer-driven steps tick every 50 ms
            // here.
            form.Get<Timer>("timer").Interval = 50;
            form.Set("LicType", "PRODUCTION");
            // The chained assignment sets Visible to true, then Enabled to that same true, for
            // each named control.
            foreach (string name in new[] { "buttonDIS", "buttonCON", "comboBox1", "buttonSet", "buttonGet", "buttonReset", "buttonWLA",
                                            "buttonLoad", "buttonSave", "buttonAR", "checkBox1", "checkBox2", "checkBox3", "checkBox4" })
                form.Get<Control>(name).Enabled = form.Get<Control>(name).Visible = true;
            Wizard.Grid(form).ReadOnly = false;
            form.Call("LoadConfig");
            form.Call("RenderScreen");
            Ui.DialogButton = dialogButton;
            form.Show();
            // Ui.Dialog must exist and no longer be visible, which means the dialog was shown and
            // answered.
            await Ui.Until(() => form.Visible && Ui.Dialog != null && !Ui.Dialog.Visible, 30, "the confirm dialog");
            return form;
        }

        public static void ChooseModel(MainForm form, string model)
        {
            // Setting SelectedItem changes SelectedIndex, which raises the same selection event as
            // a user click.
            form.Get<ListBox>("listBoxModel").SelectedItem = model;
        }

        /// <summary>A model.ini as the program writes it: 27 lines, then their CRC.</summary>
        public static void WriteModelIni(string boxFirmware, string model, IEnumerable<string> values)
        {
            StringBuilder text = new StringBuilder();
            text.Append("BOX programmazione attivata\r\nBOX zipFW = " + boxFirmware + "\r\n");
            // These five fixed lines come first. With the 22 Factory values they make up the 27
            // lines.
            text.Append("PAN programmazione attivata\r\nPAN zipFW = LS_PAN_20261201.zip\r\n" + model + "\r\n");
            foreach (string value in values) text.Append(value + "\r\n");
            // The CRC covers the UTF-8 bytes of every line, including the last CRLF. It is then
            // appended with no newline after it.
            byte[] bytes = Encoding.UTF8.GetBytes(text.ToString());
            Ui.Write("Conf/model.ini", text.ToString() + XModem.CRC16.CRC16_ccitt(bytes, 0, bytes.Length));
        }

        /// <summary>
        /// Splitting on single spaces yields 22 strings, kept in the order written.
        /// </summary>
        public static readonly string[] Factory = "600 450 200 750 6000 3000 0.000 0.000 0.000 0.000 300 200 4000 1000 3000 3000 6000 6000 83 83 300 400".Split(' ');
    }
}
