// Stand-in for MessageBoxManager, outside code that no package registry serves: once registered,
// the buttons of every MessageBox the program shows carry the captions set here. Mono has no
// Windows hooks, so the message box's form is found among the open forms while it is up.
using System.Collections.Generic;

namespace System.Windows.Forms
{
    public static class MessageBoxManager
    {
        public static string OK = "OK";
        public static string Cancel = "Cancel";
        public static string Retry = "Retry";
        public static string Ignore = "Ignore";
        public static string Abort = "Abort";
        public static string Yes = "Yes";
        public static string No = "No";

        private static bool registered;

        public static void Register()
        {
            if (registered) return;
            registered = true;
            Application.Idle += Relabel;
        }

        // A message box's buttons start with the toolkit's own captions; each form is relabelled once.
        private static void Relabel(object sender, EventArgs e)
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms) forms.Add(f);
            foreach (Form f in forms)
            {
                if (f.GetType().Name != "MessageBoxForm" || f.Tag != null) continue;
                f.Tag = typeof(MessageBoxManager);
                foreach (Control c in f.Controls)
                {
                    if (!(c is Button)) continue;
                    switch (c.Text)
                    {
                        case "OK": c.Text = OK; break;
                        case "Cancel": c.Text = Cancel; break;
                        case "Retry": c.Text = Retry; break;
                        case "Ignore": c.Text = Ignore; break;
                        case "Abort": c.Text = Abort; break;
                        case "Yes": c.Text = Yes; break;
                        case "No": c.Text = No; break;
                    }
                }
            }
        }
    }
}
