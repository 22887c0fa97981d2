// Test helpers: one UI thread for every test, a message pump, answers to message boxes, access to
// MainForm's private members, and a fresh program folder (Conf/, Data/) for each test.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LS_Tool.Tests
{
    public static class Ui
    {
        private static readonly Dictionary<string, byte[]> pristineData = new Dictionary<string, byte[]>();
        private static readonly HashSet<Form> seen = new HashSet<Form>();
        private static SynchronizationContext ui;
        private static Exception failure;   // the first exception an event handler let escape

        public static string Dir { get { return Application.StartupPath; } }

        /// <summary>Text of each message box in the order shown, and its button captions.</summary>
        public static readonly List<string> Messages = new List<string>();
        public static readonly List<string> Captions = new List<string>();

        /// <summary>Picks the caption of the button to click for a message; null clicks the first.</summary>
        public static Func<string, string> Answer;

        /// <summary>The button the production confirm dialog is answered with, and the dialog shown.</summary>
        public static string DialogButton;
        public static ModelForm Dialog;

        /// <summary>The path a file dialog is answered with.</summary>
        public static string FileName;


        // The UI thread runs a real message loop, as the program does, so message boxes run their
        // own loops with idle passes (Application.DoEvents would suppress those).
        private static void StartUiThread()
        {
            string pristine = Path.Combine(Dir, "PristineData");
            foreach (string f in Directory.GetFiles(pristine, "*", SearchOption.AllDirectories))
                pristineData[Path.Combine(Dir, "Data") + f.Substring(pristine.Length)] = File.ReadAllBytes(f);
            SynchronizationContext context = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                context = SynchronizationContext.Current;
                Application.Idle += Idle;
                Application.ThreadException += (sender, e) => { if (failure == null) failure = e.Exception; };
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            ui = context;
        }

        /// <summary>Runs a test on the UI thread with a fresh program folder.</summary>
        public static void Run(Func<Task> test)
        {
            if (ui == null) StartUiThread();
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            ui.Post(async state =>
            {
                try
                {
                    Reset();
                    failure = null;
                    await test();
                    if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
                }
                catch (Exception e) { error = e; }
                finally
                {
                    foreach (Form f in OpenForms()) f.Dispose();
                    Reset();
                    done.Set();
                }
            }, null);
            if (!done.WaitOne(TimeSpan.FromMinutes(3))) throw new TimeoutException("The test did not end; messages: " + string.Join(" / ", Messages));
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        private static void Reset()
        {
            Messages.Clear();
            Captions.Clear();
            Answer = null;
            FileName = null;
            DialogButton = null;
            Dialog = null;
            foreach (string f in Directory.GetFiles(Path.Combine(Dir, "Conf"))) File.Delete(f);
            if (Directory.Exists(Path.Combine(Dir, "Data"))) Directory.Delete(Path.Combine(Dir, "Data"), true);
            foreach (KeyValuePair<string, byte[]> f in pristineData)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(f.Key));
                File.WriteAllBytes(f.Key, f.Value);
            }
        }

        private static List<Form> OpenForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms) forms.Add(f);
            return forms;
        }

        // A message box is answered on the idle pass after the one that first saw it, so that
        // MessageBoxManager has relabelled its buttons by then.
        private static void Idle(object sender, EventArgs e)
        {
            foreach (Form f in OpenForms())
            {
                if (f is ModelForm && seen.Add(f))
                {
                    Dialog = (ModelForm)f;
                    ((Button)f.Controls.Find(DialogButton, true)[0]).PerformClick();
                }
                if (f.GetType().Name == "DialogForm" && seen.Add(f))
                {
                    foreach (Control c in f.Controls)
                        if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) c.Text = FileName;
                    foreach (Control c in f.Controls)
                        if (c is Button && (c.Text == "Save" || c.Text == "Open")) ((Button)c).PerformClick();
                }
                if (f.GetType().Name != "MessageBoxForm") continue;
                if (seen.Add(f)) continue;
                string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                Messages.Add(text);
                List<Button> buttons = new List<Button>();
                foreach (Control c in f.Controls) if (c is Button) buttons.Add((Button)c);
                buttons.Sort((a, b) => a.Left.CompareTo(b.Left));
                Captions.Add(string.Join("|", buttons.ConvertAll(b => b.Text)));
                string wanted = Answer == null ? null : Answer(text);
                (buttons.Find(b => b.Text == wanted) ?? buttons[0]).PerformClick();
            }
        }

        /// <summary>Completes once the condition holds while no dialog is up (so that the test goes
        /// on in the main loop, not in a dialog's); fails after the timeout.</summary>
        public static Task Until(Func<bool> condition, int seconds = 30, string what = "condition")
        {
            TaskCompletionSource<bool> done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Stopwatch watch = Stopwatch.StartNew();
            System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 10 };
            poll.Tick += (s, e) =>
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    done.TrySetException(new TimeoutException("Timed out waiting for " + what + "; messages: " + string.Join(" / ", Messages)));
                else if (OpenForms().Exists(f => f.Modal) || !condition()) return;
                else done.TrySetResult(true);
                poll.Dispose();
            };
            poll.Start();
            return done.Task;
        }

        public static Task Wait(double seconds)
        {
            return Task.Delay(TimeSpan.FromSeconds(seconds));
        }

        public static bool Said(string text) { return Messages.Exists(m => m.Contains(text)); }

        public static void Write(string relative, string text) { File.WriteAllText(Path.Combine(Dir, relative), text); }
        public static string Read(string relative) { return File.ReadAllText(Path.Combine(Dir, relative)); }

        // Private members of MainForm, by name.
        public static T Get<T>(this MainForm form, string name)
        {
            FieldInfo f = typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            return (T)f.GetValue(form);
        }

        public static void Set(this MainForm form, string name, object value)
        {
            typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        public static object Call(this MainForm form, string name, params object[] args)
        {
            return typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(form, args);
        }

        public static void Press(this MainForm form, string button)
        {
            form.Get<Button>(button).PerformClick();
        }

        public static string TextOf(this MainForm form, string control)
        {
            return form.Get<Control>(control).Text;
        }
    }
}
