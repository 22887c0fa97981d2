// The box stand-in (stubs/box/box.py) started and stopped by a test, and the walk through the
// wizard to the step that scans for the box.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LS_Tool.Tests
{
    public sealed class Box : IDisposable
    {
        private static readonly Dictionary<string, int> adapters = new Dictionary<string, int>();
        public readonly string Serial;
        public readonly int Port;
        private Process process;

        /// <summary>An FT230X adapter that the FTD2XX_NET stand-in lists, with the box behind it.</summary>
        public Box(string serial = "FT230X01")
        {
            Serial = serial;
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            adapters[serial] = Port;
            Publish();
        }

        private static void Publish()
        {
            List<string> list = new List<string>();
            foreach (KeyValuePair<string, int> a in adapters) list.Add(a.Key + "=127.0.0.1:" + a.Value);
            Environment.SetEnvironmentVariable("LS_FTDI_DEVICES", string.Join(";", list));
        }

        public Box PlugIn(params string[] options)
        {
            process = Stub.Start("box.py", "--port " + Port + " " + string.Join(" ", options));
            return this;
        }

        public void Unplug()
        {
            if (process == null) return;
            Stub.Stop(process);
            process = null;
        }

        public void Dispose()
        {
            Unplug();
            adapters.Remove(Serial);
            Publish();
        }
    }

    public static class Stub
    {
        /// <summary>Starts a stand-in script of stubs/ and waits for the line it prints once ready.</summary>
        public static Process Start(string script, string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo("python3", "\"" + Path.Combine(Ui.Dir, script) + "\" " + arguments);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            Process process = Process.Start(psi);
            process.StandardOutput.ReadLine();
            return process;
        }

        public static void Stop(Process process)
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
        }
    }

    public static class Wizard
    {
        public const string Standard = "12V/24V NV5";
        public const string Touch = "12V/24V NV5 TOUCH";

        /// <summary>The main window up, its timer ticking every 50 ms instead of 500.</summary>
        public static async Task<MainForm> Open(bool deviceFound = true)
        {
            if (deviceFound) Ui.Write("Conf/device.ini", "DeviceFound = true");
            MainForm form = new MainForm();
            form.Show();
            form.Get<Timer>("timer").Interval = 50;
            await Ui.Until(() => form.Visible, 30, "the main window");
            return form;
        }

        /// <summary>START up to the model step, the model chosen.</summary>
        public static void ChooseModel(MainForm form, string model)
        {
            form.Press("buttonStart");
            form.Get<ListBox>("listBoxModel").SelectedItem = model;
        }

        /// <summary>START through the steps to the one that scans, until it waits for the box.</summary>
        public static Task ToScanStep(MainForm form, string model)
        {
            ChooseModel(form, model);
            return ToScanStep(form);
        }

        public static Task ToScanStep(MainForm form)
        {
            int scan = form.Get<bool>("FirmwareSTD") ? 7 : 8;
            while (form.Get<int>("screenN") < scan) form.Press("buttonStart");
            // Adapters present before the scan checks for a new one are taken as other boxes.
            return Ui.Until(() => form.TextOf("richTextBoxStep").Contains("control box now") && form.Get<bool>("ConnectedDeviceChk"), 30, "the connect-box text");
        }

        /// <summary>The box plugged in at the scan step and detected.</summary>
        public static Task Detect(MainForm form, Box box, params string[] options)
        {
            box.PlugIn(options);
            return Ui.Until(() => form.IsDisposed || form.TextOf("richTextBoxStep").Contains("System detected"), 30, "the box to be detected");
        }
    
        /// <summary>A tab selected as a click on it selects it.</summary>
        public static void SelectTab(MainForm form, string page)
        {
            form.Get<TabControl>("_tabs").SelectedTab = form.Get<TabPage>(page);
        }

        /// <summary>The box detected, the advanced tab entered (its prompt answered OK) and the
        /// box's values read in run mode.</summary>
        public static async Task<MainForm> Running(Box box, string licence = "USER", params string[] options)
        {
            MainForm form = await Open();
            if (licence != "USER") Licence(form, licence);
            await ToScanStep(form, Standard);
            await Detect(form, box, options);
            SelectTab(form, "tabPageAdvanced");
            await Ui.Until(() => form.Get<bool>("Running") && form.Get<bool>("GetAllPCmdParsed") && form.Cursor == Cursors.Default, 30, "the values");
            Ui.Messages.Remove("Click OK to enter the advanced mode.");
            return form;
        }

        /// <summary>The licence state set in-process, with what the licence check enables for it.</summary>
        public static void Licence(MainForm form, string licence)
        {
            form.Set("LicType", licence);
            form.Call("pictureBoxLangENGClick", null, EventArgs.Empty);
            foreach (string name in new[] { "buttonSet", "buttonReset", "buttonWLA", "buttonLoad" })
                form.Get<Button>(name).Enabled = form.Get<Button>(name).Visible = true;
            form.Get<DataGridView>("dataGridView1").ReadOnly = false;
        }

        public static DataGridView Grid(MainForm form)
        {
            return form.Get<DataGridView>("dataGridView1");
        }

        public static string Value(MainForm form, int row)
        {
            return (string)Grid(form).Rows[row].Cells[2].Value;
        }
    }
}
