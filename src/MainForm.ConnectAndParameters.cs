/*
 * Finds FT230X serial adapters on the USB bus, lets the user connect to one of them, and drives
 * the parameter grid that reads, writes, loads and saves the connected unit's settings. dynscan
 * lists FTDI devices, records each matching adapter's serial number and COM port in SNCOM and
 * parts, and fills comboBox1. ButtonCONClick maps the chosen COM port back to a serial number
 * through SNCOM and opens it, and ButtonDISClick closes the shared myFtdiDevice and resets the
 * form. The Get, Set, Load, Save, WLA and Reset handlers act only while Running is true; otherwise
 * each shows one of two messages, picked by comparing yyyymmdd with yyyymmdd_limit. Load and Save
 * share one text format that ends in a decimal CRC-16 line, and the grid edit handlers keep user
 * input inside per-row limits.
 */
using Ionic.Zip;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using FTD2XX_NET;
using System.Linq;

namespace LS_Tool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Each call compares the device count with LastftdiDeviceCount from the previous call. A
        /// changed count resets the port list and the connect controls. The first scan after that
        /// which finds an FT230X fills comboBox1 once and, if checkBox1 is checked, connects at
        /// once. Nothing happens when IsDriverInstalled is false.
        /// </summary>
        private void dynscan()
        {
            FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;

            if (IsDriverInstalled())
            {
                // myFtdiDevice is the same field that ButtonCONClick, ButtonDISClick and the
                // command handlers use, so after this line they work with the object assigned by
                // the latest scan.
                myFtdiDevice = new FTDI();


                // Determine the number of FTDI devices connected to the machine

                UInt32 ftdiDeviceCount = 0;

                FTDI.FT_STATUS ftStatus1 = FTDI.FT_STATUS.FT_OK;

                UInt32 cnt;

                //Ottiene il numero di dispositivi FTDI connessi al PC

                ftStatus1 = myFtdiDevice.GetNumberOfDevices(ref ftdiDeviceCount);

                // Check status

                if (ftStatus1 != FTDI.FT_STATUS.FT_OK)
                {

                    // Returning here skips the update of LastftdiDeviceCount at the end, so the
                    // next scan still compares against the count from the last scan that got this
                    // far.
                    return;
                }

                //Se un dispositivo è connesso, legge la lista dei devices connessi
                //e i numeri seriali dei Drivers FT230X e la porta COM associata 

                if (ftdiDeviceCount != 0)
                {

                    // ftdiDeviceList is a form field; the loop below reads its first
                    // ftdiDeviceCount entries.
                    ftStatus = myFtdiDevice.GetDeviceList(ftdiDeviceList);

                    // Check status

                    if (ftStatus == FTDI.FT_STATUS.FT_OK)
                    {
                        // One slot per listed device; slots of devices that are skipped stay null.
                        string[] comPorts = new string[ftdiDeviceCount];

                        // A changed count, such as 1 device on the last scan and 2 now, puts the
                        // form back into the no-port state: controls grey and disabled, parts and
                        // comboBox1 emptied, LastSN and LastCOM cleared. Setting ImgConnectUSB to
                        // true lets the block after the loop fill the list again once a port is
                        // found.
                        if (ftdiDeviceCount != LastftdiDeviceCount)
                        {
                            progressBar.Value = 0;

                            ImgConnectUSB = true;
                            panel3.BackColor = Color.Cyan;

                            buttonCONtimeout = 0;
                            buttonDIS.Enabled = false;
                            buttonCON.Enabled = false;
                            comboBox1.Enabled = false;
                            buttonDIS.BackColor = Color.White;
                            buttonDIS.FlatAppearance.BorderColor = Color.LightGray;
                            buttonDIS.ForeColor = Color.LightGray;
                            buttonCON.BackColor = Color.White;
                            buttonCON.FlatAppearance.BorderColor = Color.LightGray;
                            buttonCON.ForeColor = Color.LightGray;


                            LastSN = null;
                            LastCOM = null;

                            parts.Clear();
                            comboBox1.DroppedDown = false;
                            comboBox1.Text = "PORT";
                            comboBox1.Items.Clear();
                            comboBox1.Update();

                            buttonCONFlash = false;
                        }
                        else
                        {
                            // The count is the same as last time. Lime, set when a port was listed
                            // after the last change, is kept; any other colour becomes Yellow.
                            if (panel3.BackColor != Color.Lime)
                                panel3.BackColor = Color.Yellow;
                        }

                        // SNCOM row cnt belongs to device cnt of this scan. Both columns are
                        // cleared first, so a row holds a serial number and COM port only for a
                        // device accepted in this pass.
                        for (cnt = 0; cnt < ftdiDeviceCount; cnt++)
                        {
                            comPorts[cnt] = null;
                            SNCOM[cnt, 0] = null;
                            SNCOM[cnt, 1] = null;

                            // Check if Flags for each IC field is = 0. If it is, then only avaolable DEVICE found
                            if (ftdiDeviceList[cnt].Flags == 0)
                            {
                                // Only an X-series device whose description contains "FT230X Basic
                                // UART" is taken. Any other device leaves its SNCOM row null and
                                // is not offered in comboBox1.
                                if
                                   (  // Check if Type is ok && if Description is ok
                                      ftdiDeviceList[cnt].Type.ToString().Contains("FT_DEVICE_X_SERIES") &&
                                      ftdiDeviceList[cnt].Description.Contains("FT230X Basic UART")
                                  )
                                {
                                    // Open nominal selected device
                                    ftStatus = myFtdiDevice.OpenBySerialNumber(ftdiDeviceList[cnt].SerialNumber);     // Open device to get port to be used after...
                                                                                                                     // Check status
                                    if (ftStatus == FTDI.FT_STATUS.FT_OK)
                                    {
                                        // The device is opened only to ask for its COM port name.
                                        // SNCOM then pairs the serial number (column 0) with that
                                        // port (column 1), the pair that ButtonCONClick searches
                                        // later.
                                        myFtdiDevice.GetCOMPort(out comPorts[cnt]);

                                        SNCOM[cnt, 0] = ftdiDeviceList[cnt].SerialNumber;
                                        SNCOM[cnt, 1] = comPorts[cnt];

                                        // List.Contains goes through Part's Equals, so whether a
                                        // device already in parts is found depends on how Part
                                        // compares instances; the probe carries only the serial
                                        // number and an empty name. A new entry adds 10 to the
                                        // progress bar and becomes LastSN and LastCOM.
                                        if (!parts.Contains(new Part() { PartId = SNCOM[cnt, 0], PartName = "" }))
                                        {
                                            // Adding only while the value is 90 or less keeps it
                                            // within 100: 90 becomes 100, and at 100 nothing is
                                            // added.
                                            if (progressBar.Value <= 90) progressBar.Value += 10;

                                            parts.Add(new Part() { PartName = SNCOM[cnt, 1], PartId = SNCOM[cnt, 0] });

                                            // After the loop these hold the last device added in
                                            // list order, and its port is the one preselected in
                                            // comboBox1.
                                            LastSN = SNCOM[cnt, 0];
                                            LastCOM = SNCOM[cnt, 1];
                                            richTextBoxAdvanced.Text = "Wait...";
                                        }
                                    }
                                    // Called after every candidate, whether OpenBySerialNumber
                                    // succeeded or not, so the scan leaves no handle of its own
                                    // open.
                                    myFtdiDevice.Close();

                                }
                            }
                        }

                        // Runs once per count change. LastCOM is non-null only when this scan or
                        // an earlier one since the last reset added a port, and ImgConnectUSB is
                        // cleared on entry, so later scans with the same count skip the list
                        // refill.
                        if (LastCOM != null)
                        {

                            if (ImgConnectUSB == true)
                            {
                                ImgConnectUSB = false;

                                // The USB_03 picture comes from the LS_Tool.Resource00 resources
                                // of this assembly. ReleaseAllResources frees the manager's cached
                                // resource sets once the image has been taken.
                                ResourceManager rm01 = new ResourceManager("LS_Tool.Resource00", Assembly.GetExecutingAssembly());
                                pictureBoxStep.Image = (Image)rm01.GetObject("USB_03");
                                rm01.ReleaseAllResources();

                                panel3.BackColor = Color.Lime;
                                progressBar.Value = 100;


                                // comboBox1 lists the COM port names in the order they were added
                                // to parts, with LastCOM selected.
                                for (int j = 0; j < parts.Count; j++) { comboBox1.Items.Add(parts[j].PartName); }
                                comboBox1.SelectedItem = LastCOM;
                                richTextBoxAdvanced.Text = "";

                                // With checkBox1 checked, the connect handler is called directly,
                                // so connecting needs no click. Otherwise the connect button is
                                // armed and set to flash.
                                if (checkBox1.Checked) { ButtonCONClick(new object(), new EventArgs()); }
                                else
                                {
                                    // With ConfirmFlag set, comboBox1 and the connect button stay
                                    // disabled, though buttonCONFlash is still turned on below.
                                    // The disconnect button is enabled only on the standard tab.
                                    if (!ConfirmFlag)
                                    {
                                        comboBox1.Enabled = true;
                                        buttonCON.Enabled = true;

                                        buttonCON.BackColor = Color.White;
                                        buttonCON.FlatAppearance.BorderColor = Color.Firebrick;
                                        buttonCON.ForeColor = Color.Firebrick;
                                        if (_tabs.SelectedTab == tabPageStandard)
                                        {
                                            buttonDIS.Enabled = true;
                                            buttonDIS.BackColor = Color.White;
                                            buttonDIS.FlatAppearance.BorderColor = Color.Firebrick;
                                            buttonDIS.ForeColor = Color.Firebrick;
                                        }

                                    }

                                    buttonCONFlash = true;
                                }
                            }


                        }

                    }

                }
                else
                { // "SystemToScan" not USB connected
                    // No FTDI device at all: the same reset as for a count change, except that the
                    // panel turns White instead of Cyan.
                    progressBar.Value = 0;

                    ImgConnectUSB = true;

                    panel3.BackColor = Color.White;

                    buttonCONtimeout = 0;
                    buttonDIS.Enabled = false;
                    buttonCON.Enabled = false;
                    comboBox1.Enabled = false;
                    buttonDIS.BackColor = Color.White;
                    buttonDIS.FlatAppearance.BorderColor = Color.LightGray;
                    buttonDIS.ForeColor = Color.LightGray;
                    buttonCON.BackColor = Color.White;
                    buttonCON.FlatAppearance.BorderColor = Color.LightGray;
                    buttonCON.ForeColor = Color.LightGray;

                    LastSN = null;
                    LastCOM = null;

                    parts.Clear();
                    LastftdiDeviceCount = 0;
                    comboBox1.DroppedDown = false;
                    comboBox1.Text = "PORT";
                    comboBox1.Items.Clear();
                    comboBox1.Update();

                    buttonCONFlash = false;
                }


                // Stored for the comparison in the next call. Every path that got past the count
                // query reaches this line.
                LastftdiDeviceCount = ftdiDeviceCount;
            }
        }
        /// <summary>
        /// Connect sequence. It checks that a model is chosen, locks the option checkboxes and port
        /// list, then opens the device whose serial number matches the COM port picked in
        /// comboBox1. On success it resets the session flags and locks model and language choice
        /// until ButtonDISClick undoes this.
        /// </summary>
        private void ButtonCONClick(object sender, EventArgs e)
        {
            if (ModelSelectionFlash)
            {
                MessageBox.Show(STR_COMPLETE_MODEL_SELECTION__);
            }
            else
            {
                buttonDIS.BackColor = Color.White;
                buttonDIS.FlatAppearance.BorderColor = Color.LightGray;
                buttonDIS.ForeColor = Color.LightGray;

                buttonDIS.Enabled = false;
                comboBox1.Enabled = false;


                // With AutoCheck false, clicks leave the checkboxes unchanged. ButtonDISClick sets
                // it back to true when ConfirmFlag is false.
                checkBox1.AutoCheck = false;
                checkBox2.AutoCheck = false;
                checkBox3.AutoCheck = false;
                checkBox4.AutoCheck = false;
                checkBox1.ForeColor = Color.LightGray;
                checkBox2.ForeColor = Color.LightGray;
                checkBox3.ForeColor = Color.LightGray;
                checkBox4.ForeColor = Color.LightGray;

                // The timer is stopped during the connect sequence. Paths that go on, that give
                // up with no port listed, or that stay in advanced mode turn it back on.
                timer.Enabled = false;

                // Tab index 1 is the advanced tab. OK restarts the whole application; Cancel
                // leaves everything as it is apart from the locks set above.
                if (_tabs.SelectedIndex == 1)
                {
                    if (MessageBox.Show(STR_OK_REMAIN_ADVANCED_MODE___, "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                    {
                        Application.Restart();
                    }
                    else
                    {
                        timer.Enabled = true;
                        return;
                    }

                }
                else
                {
                    // ConnectedDeviceChk is set after a successful open and cleared by
                    // ButtonDISClick, so a second connect is refused.
                    if (ConnectedDeviceChk)
                    {
                        MessageBox.Show(STR_ALREADY_CONNECTED_________, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (comboBox1.Items.Count == 0)
                    {
                        MessageBox.Show(STR_COM_PORT_NOT_DETECTED_____, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        timer.Enabled = true;
                        return;
                    }
                }

                // Maps the selected COM port back to its serial number through SNCOM rows 0 to 9.
                // If no row matches, serialLast keeps whatever value it had before.
                for (int i = 0; i < 10; i++)
                {

                    if (comboBox1.SelectedItem.Equals(SNCOM[i, 1]))
                    {
                        serialLast = SNCOM[i, 0];
                        break;
                    }

                }


                // The session starts only when OpenDevice returns true for that serial number.
                if (OpenDevice(serialLast))
                {

                    // buttonCONtimeout goes to 1 here. The reset branches of dynscan and
                    // ButtonDISClick set it back to 0.
                    buttonCONtimeout = 1;

                    progressBar.Value = 0;


                    // ButtonDISClick restores the default cursor on these three controls.
                    Cursor = Cursors.WaitCursor;
                    richTextBoxStep.Cursor = Cursors.WaitCursor;
                    richTextBoxAdvanced.Cursor = Cursors.WaitCursor;


                    ConnectedDeviceChk = true;


                    FT230xFound = true;

                    FT230xOpened = true;

                    // Every programming, update, run and parameter-read flag starts false, so
                    // nothing from an earlier session carries over into this one.
                    BoxProgCmdExecuted = false;
                    BoxProgrammable = false;
                    PanProgCmdExecuted = false;
                    PanProgrammable = false;
                    BoxUpdateSuccess = false;
                    PanUpdateSuccess = false;

                    BoxProgrammed = false;
                    PanProgrammed = false;

                    Running = false;
                    RunCmdExecuted = false;
                    RunCmdSequence = false;

                    GetAllPExecuted = false;

                    if (buttonRun.Enabled)
                        buttonRun.BackColor = Color.White;
                    else
                        buttonRun.BackColor = Color.White;
                    buttonRun.FlatAppearance.BorderColor = Color.Firebrick;
                    buttonRun.ForeColor = Color.Firebrick;
                    buttonRun.Text = "RUN";

                    buttonCONFlash = false;
                    buttonCON.Enabled = false;
                    buttonCON.FlatAppearance.BorderColor = Color.Red;
                    buttonCON.ForeColor = Color.Red;
                    buttonCON.BackColor = Color.Lime;

                    // The model list and language icons are locked while connected. Every icon
                    // except the one for the current language is greyed, so the active one keeps
                    // its colour.
                    listBoxModelEnabled = false;
                    listBoxModel.Enabled = false;
                    pictureBoxLangENG.Enabled = false;
                    pictureBoxLangITA.Enabled = false;
                    pictureBoxLangFRA.Enabled = false;
                    pictureBoxLangGER.Enabled = false;
                    pictureBoxLangNET.Enabled = false;
                    pictureBoxLangESP.Enabled = false;

                    if (lang != "english") pictureBoxLangENG.BackColor = Color.LightGray;
                    if (lang != "italian") pictureBoxLangITA.BackColor = Color.LightGray;
                    if (lang != "french") pictureBoxLangFRA.BackColor = Color.LightGray;
                    if (lang != "german") pictureBoxLangGER.BackColor = Color.LightGray;
                    if (lang != "dutch") pictureBoxLangNET.BackColor = Color.LightGray;
                    if (lang != "spanish") pictureBoxLangESP.BackColor = Color.LightGray;


                    buttonDownloadFlash = false;

                    buttonDownload.Enabled = false;
                    buttonInfo.Enabled = false;
                    buttonDownload.FlatAppearance.BorderColor = Color.LightGray;
                    buttonInfo.FlatAppearance.BorderColor = Color.LightGray;


                    // All four firmware labels get the same tooltip, saying that no programming
                    // has been done yet.
                    toolTip.SetToolTip(this.labelBoxFWversion, "Ultima programmazione ->  Non effettuata");
                    toolTip.SetToolTip(this.labelBoxNewFW, "Ultima programmazione ->  Non effettuata");
                    toolTip.SetToolTip(this.labelPanFWversion, "Ultima programmazione ->  Non effettuata");
                    toolTip.SetToolTip(this.labelPanNewFW, "Ultima programmazione ->  Non effettuata");


                    // The timer is turned back on now that the device is open and the flags are
                    // reset.
                    timer.Enabled = true;

                }
                else
                {
                    // The open failed: the device object is closed, and both buttons stay grey and
                    // disabled. In dynscan the connect button is enabled again only after the
                    // device count changes and a port is listed anew.
                    myFtdiDevice.Close();

                    buttonDIS.BackColor = Color.White;
                    buttonDIS.FlatAppearance.BorderColor = Color.LightGray;
                    buttonDIS.ForeColor = Color.LightGray;


                    buttonCON.BackColor = Color.White;
                    buttonCON.FlatAppearance.BorderColor = Color.LightGray;
                    buttonCON.ForeColor = Color.LightGray;

                    buttonCON.Enabled = false;
                    buttonDIS.Enabled = false;
                    timer.Enabled = true;
                }
            }


        }
        /// <summary>
        /// Disconnect is refused while UpdateInProgress is 1, unless TryToDisconnect is set.
        /// Otherwise it closes the device, clears the connection, run and info flags, sets the LEDs
        /// to Silver, blanks the firmware labels, and unlocks the checkboxes and model list when
        /// ConfirmFlag is false.
        /// </summary>
        private void ButtonDISClick(object sender, EventArgs e)
        {
            if (!TryToDisconnect && UpdateInProgress == 1)
            {
                MessageBox.Show(STR_SYSTEM_UPDATE_IN_PROGRESS_);
            }
            else
            {
                // The cursor, the run flags and the progress bar are reset before the
                // advanced-mode prompt, so they stay reset even when the user cancels there.
                Cursor = Cursors.Default;
                richTextBoxStep.Cursor = Cursors.Default;
                richTextBoxAdvanced.Cursor = Cursors.Default;

                UpdateInProgress = 0;
                InfoRequest = 0;

                buttonRunFlash = false;
                Running = false;
                RunCmdExecuted = false;
                RunCmdSequence = false;

                progressBar.Value = 0;

                // On the advanced tab, if disconnected is set, the form switches to the standard
                // tab and goes on. Otherwise OK restarts the application and Cancel returns before
                // the device is closed.
                if (_tabs.SelectedIndex == 1)
                {
                    if (disconnected)
                    {
                        _tabs.SelectedTab = tabPageStandard;
                    }
                    else
                        if (MessageBox.Show(STR_OK_REMAIN_ADVANCED_MODE___, "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                        return;
                    else
                        Application.Restart();
                }

                timer.Enabled = false;

                // Any exception from Close is discarded, so a failing Close cannot stop the reset
                // below.
                try
                {
                    myFtdiDevice.Close();
                }
                catch (Exception)
                {
                }


                buttonCONtimeout = 0;


                buttonCON.BackColor = Color.Red;

                // Clearing ConnectedDeviceChk lets ButtonCONClick connect again. disconnected is
                // cleared too, so the next disconnect on the advanced tab asks before restarting.
                ConnectedDeviceChk = false;
                disconnected = false;

                buttonLedCom.BackColor = Color.Silver;
                buttonLedErr.BackColor = Color.Silver;
                buttonLedBox.BackColor = Color.Silver;
                buttonLedPan.BackColor = Color.Silver;

                buttonStartFlash = false;
                buttonStart.Text = "START";
                buttonStart.FlatAppearance.BorderColor = Color.LightGray;
                buttonStart.ForeColor = Color.LightGray;
                if (buttonStart.Enabled)
                    buttonStart.BackColor = Color.White;
                else
                    buttonStart.BackColor = Color.White;

                labelBoxFWversion.Text = "...........................";
                labelBoxNewFW.Text = "...........................";
                labelPanFWversion.Text = "...........................";
                labelPanNewFW.Text = "...........................";

                EscCmdExecuted = false;

                InfoCmdExecuted = false;


                BoxDetected = false;
                InfoParsed = false;


                FT230xFound = false;
                FT230xOpened = false;


                // With ConfirmFlag set, the checkboxes keep the locked state set by ButtonCONClick
                // and the model list stays disabled.
                if (!ConfirmFlag)
                {
                    checkBox1.AutoCheck = true;
                    checkBox2.AutoCheck = true;
                    checkBox3.AutoCheck = true;
                    checkBox4.AutoCheck = true;
                    checkBox1.ForeColor = Color.Firebrick;
                    checkBox2.ForeColor = Color.Firebrick;
                    checkBox3.ForeColor = Color.Firebrick;
                    checkBox4.ForeColor = Color.Firebrick;
                    checkBox1.Enabled = true;
                    checkBox2.Enabled = true;
                    checkBox3.Enabled = true;
                    checkBox4.Enabled = true;

                    listBoxModelEnabled = true;
                    listBoxModel.Enabled = true;
                }
                // The step picture is the generic cable image when no model is chosen; otherwise
                // it is the resource whose name is the selected model's text.
                ResourceManager rm01 = new ResourceManager("LS_Tool.Resource00", Assembly.GetExecutingAssembly());

                if (listBoxModel.SelectedItem == null)
                {
                    pictureBoxStep.Image = (Image)rm01.GetObject("USB_CABLE_PC");
                }
                else
                {
                    pictureBoxStep.Image = (Image)rm01.GetObject(listBoxModel.SelectedItem.ToString());
                }
                rm01.ReleaseAllResources();


                // screenN goes back to 1 before RenderScreen draws the form, and the timer is
                // turned on last.
                screenN = 1;
                RenderScreen();
                timer.Enabled = true;

            }

        }
        /// <summary>
        /// Requests all parameters from the device. Every value cell shows a red "?" until new
        /// values are written into it.
        /// </summary>
        private void ButtonGetClick(object sender, EventArgs e)
        {
            if (!Running)
            {
                // When not running, the message depends on the date check. If yyyymmdd is at or
                // past yyyymmdd_limit (for example, both equal), the user is asked to enable run
                // mode; if it is earlier, the message says the system must be updated. Load, Save,
                // Set, WLA and Reset use the same check.
                if (!(yyyymmdd < yyyymmdd_limit))
                {
                    MessageBox.Show(STR_RUN_MODE_MUST_BE_ENABLED__);
                }
                else
                {
                    MessageBox.Show(STR_SYSTEM_MUST_BE_UPDATED____);
                }
            }
            else
            {
                for (int i = 0; i < TotNumPar; i++)
                {
                    dataGridView1.Rows[i].Cells["Value"].Value = "?";
                    dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.Red;
                }
                GetAllPCmd();

                // Both flags are set after GetAllPCmd returns. ButtonCONClick, ButtonWLAClick and
                // ButtonResetClick clear GetAllPExecuted again.
                GetAllPExecuted = true;
                GetAllPCmdParsed = false;
            }
        }
        /// <summary>
        /// Loads parameter values from a text file in the format ButtonSaveClick writes: TotNumPar
        /// value lines, six info lines, and a last line holding the decimal CRC-16 of all the bytes
        /// before it.
        /// </summary>
        private void ButtonLoadClick(object sender, EventArgs e)
        {
            if (!Running)
            {
                if (!(yyyymmdd < yyyymmdd_limit))
                {
                    MessageBox.Show(STR_RUN_MODE_MUST_BE_ENABLED__);
                }
                else
                {
                    MessageBox.Show(STR_SYSTEM_MUST_BE_UPDATED____);
                }
            }
            else
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();

                openFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                openFileDialog.FilterIndex = 1;
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The dialog's stream is kept open around the read; the content itself
                        // comes from ReadAllLines and ReadAllBytes on the same path.
                        using (Stream fileStream = openFileDialog.OpenFile())
                        if (fileStream != null)
                        {
                            string[] lines = System.IO.File.ReadAllLines(openFileDialog.FileName);
                            byte[] Bytes = System.IO.File.ReadAllBytes(openFileDialog.FileName);

                            if (lines == null)
                            {
                                MessageBox.Show(STR_FILE_CORRUPTED_RETRY______);
                            }
                            else
                            {

                                UInt16 crc = 0;
                                UInt16 crc_from_file = 1;

                                try
                                {
                                    // The CRC covers every byte except the characters of the last
                                    // line. ButtonSaveClick appends the CRC with no line break, so
                                    // this is exactly what it hashed: a 500-byte file ending in
                                    // "4660" is checked over its first 496 bytes. For an empty
                                    // file the upper bound is -1, so the index throws and the
                                    // read-error message appears.
                                    crc = XModem.CRC16.CRC16_ccitt(Bytes, 0, Bytes.Length - lines[lines.GetUpperBound(0)].Length);


                                    // A last line that is not a number from 0 to 65535 makes Parse
                                    // throw, which also ends in the read-error message.
                                    crc_from_file = UInt16.Parse(lines[lines.GetUpperBound(0)]);
                                    if (crc != crc_from_file)
                                    {
                                        MessageBox.Show(STR_FILE_CORRUPTED_RETRY______);
                                    }
                                    else
                                    {

                                        // The layout is TotNumPar value lines, six info lines and
                                        // the CRC line. With TotNumPar = 22 that makes 29 lines. A
                                        // file whose CRC matches but whose count differs is
                                        // reported as an old parameter file.
                                        if (lines.Length != TotNumPar + 7)
                                            MessageBox.Show(STR_OLD_PARAMETER_FILE________);
                                        else
                                        {

                                            // Only the first TotNumPar lines go into the grid; the
                                            // six info lines are not used. The values are set as
                                            // text, without the min/max check that
                                            // DataGridView1CellEndEdit applies to user edits.
                                            for (int i = 0; i < TotNumPar; i++)
                                            {
                                                dataGridView1.Rows[i].Cells["Value"].Value = lines[i];
                                                dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.Red;
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(STR_FILE_READ_ERROR___________ + " : " + ex.Message);
                                }

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(STR_FILE_READ_ERROR___________ + " : " + ex.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Writes the TotNumPar values, then the window title, labelDBVer and the four firmware
        /// labels, one per line. It then appends the CRC-16 of that content as decimal text with no
        /// line break, which is the layout ButtonLoadClick checks.
        /// </summary>
        private void ButtonSaveClick(object sender, EventArgs e)
        {
            if (!Running)
            {
                if (!(yyyymmdd < yyyymmdd_limit))
                {
                    MessageBox.Show(STR_RUN_MODE_MUST_BE_ENABLED__);
                }
                else
                {
                    MessageBox.Show(STR_SYSTEM_MUST_BE_UPDATED____);
                }
            }
            else
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();

                saveFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.RestoreDirectory = true;


                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string s = null;
                        Stream fileStream = saveFileDialog.OpenFile();
                        StreamWriter streamWriter = new StreamWriter(fileStream);
                        for (int i = 0; i < TotNumPar; i++)
                        {
                            // A cell with a null value throws here and ends in the message of the
                            // outer catch.
                            s = dataGridView1.Rows[i].Cells["Value"].Value.ToString();
                            streamWriter.WriteLine(s);
                        }
                        s = this.Text;
                        streamWriter.WriteLine(s);
                        s = labelDBVer.Text;
                        streamWriter.WriteLine(s);
                        s = labelBoxFWversion.Text;
                        streamWriter.WriteLine(s);
                        s = labelBoxNewFW.Text;
                        streamWriter.WriteLine(s);
                        s = labelPanFWversion.Text;
                        streamWriter.WriteLine(s);
                        s = labelPanNewFW.Text;
                        streamWriter.WriteLine(s);

                        // The writer has to be disposed before ReadAllBytes so that its buffered
                        // text is in the file; otherwise the CRC would cover only part of the
                        // content.
                        streamWriter.Dispose();
                        streamWriter.Close();


                        byte[] Bytes = System.IO.File.ReadAllBytes(saveFileDialog.FileName);


                        UInt16 crc = 0;
                        try
                        {
                            crc = XModem.CRC16.CRC16_ccitt(Bytes, 0, Bytes.Length);
                            // The CRC is computed over every byte written so far. For example, a
                            // CRC of 4660 appends the four characters "4660", which
                            // ButtonLoadClick reads back as the last line.
                            System.IO.File.AppendAllText(saveFileDialog.FileName, crc.ToString());
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(STR_FILE_READ_ERROR___________ + " : " + ex.Message);
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(STR_FILE_READ_ERROR___________ + " : " + ex.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Starts the parameter-write sequence at step 0. The executed flag of the first command
        /// index in SetParamCmdNumSel is cleared before SetParamCmd is called.
        /// </summary>
        private void ButtonSetClick(object sender, EventArgs e)
        {
            if (!Running)
            {
                if (!(yyyymmdd < yyyymmdd_limit))
                {
                    MessageBox.Show(STR_RUN_MODE_MUST_BE_ENABLED__);
                }
                else
                {
                    MessageBox.Show(STR_SYSTEM_MUST_BE_UPDATED____);
                }
            }
            else
            {
                // ButtonDISClick restores the default cursor on these controls.
                Cursor = Cursors.WaitCursor;
                richTextBoxStep.Cursor = Cursors.WaitCursor;
                richTextBoxAdvanced.Cursor = Cursors.WaitCursor;



                SetParamCmdNum = 0;
                cmdSetParamExecuted[SetParamCmdNumSel[SetParamCmdNum]] = false;
                SetParamCmd();
                progressBar.Value = 0;
            }

        }
        /// <summary>
        /// Blocks edits of read-only rows. For other rows it stores the current text for
        /// DataGridView1CellEndEdit and marks the form as edited through UserEdit.
        /// </summary>
        private void DataGridView1CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {

            // Rows 6 to 9, and rows 14 up to TotNumPar - 3, are read-only. With TotNumPar = 22
            // that is rows 14 to 19, so the last two rows stay editable.
            if ((dataGridView1.CurrentCell.RowIndex > 5 && dataGridView1.CurrentCell.RowIndex < 10) || (dataGridView1.CurrentCell.RowIndex > 13 && dataGridView1.CurrentCell.RowIndex < TotNumPar - 2))
            {
                MessageBox.Show(STR_READ_ONLY_PARAMETER_______, "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // The edit is cancelled: Mono, unlike Windows, goes on editing the cell that is no
                // longer current once this handler has cleared it.
                e.Cancel = true;
                // The row and column go into LastRowEdit and LastColEdit before CurrentCell is
                // cleared, since they can no longer be read from it afterwards. The grid is left
                // disabled.
                dataGridView1.EndEdit();
                LastRowEdit = dataGridView1.CurrentCell.RowIndex;
                LastColEdit = dataGridView1.CurrentCell.ColumnIndex;
                dataGridView1.CurrentCell = null;
                dataGridView1.Enabled = false;
            }
            else
            {


                // Kept so that DataGridView1CellEndEdit can put it back when the new text is not a
                // number. UserEdit = 1 makes MainFormFormClosing ask before closing.
                DataGridBeginEditValue = dataGridView1.CurrentCell.Value.ToString();
                dataGridView1.CurrentRow.Cells[2].Style.ForeColor = Color.Red;

                UserEdit = 1;
            }
        }
        /// <summary>
        /// Checks the edited value against the row's limits in DataGridMinValue and
        /// DataGridMaxValue, all parsed as Int16. With limits "0" and "100", an entry of "150"
        /// shows the maximum message and becomes "100", and "-5" becomes "0".
        /// </summary>
        private void DataGridView1CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (Int16.Parse(dataGridView1.CurrentCell.Value.ToString()) < Int16.Parse(DataGridMinValue[dataGridView1.CurrentCell.RowIndex]))
                {
                    MessageBox.Show(STR_MINIMUM_RANGE_ERROR_______, "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dataGridView1.CurrentCell.Value = DataGridMinValue[dataGridView1.CurrentCell.RowIndex];
                }
                else
                    if (Int16.Parse(dataGridView1.CurrentCell.Value.ToString()) > Int16.Parse(DataGridMaxValue[dataGridView1.CurrentCell.RowIndex]))
                {
                    MessageBox.Show(STR_MAXIMUM_RANGE_ERROR_______, "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dataGridView1.CurrentCell.Value = DataGridMaxValue[dataGridView1.CurrentCell.RowIndex];

                }


            }
            catch (Exception)
            {
                // Text that is not an Int16, such as "abc" or "40000", makes Parse throw, and the
                // value from the start of the edit is restored.
                MessageBox.Show(STR_BAD_INPUT_ERROR___________, "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                dataGridView1.CurrentCell.Value = DataGridBeginEditValue;

            }





        }
        private void DataGridView1SelectionChanged(object sender, EventArgs e)
        {

            // CurrentCell is null after DataGridView1CellBeginEdit clears it for a read-only row,
            // and then nothing is done.
            if (dataGridView1.CurrentCell != null)
            {
                // The value column (2) is always made current, so a click anywhere in a row edits
                // the value. Mono, unlike Windows, moves to a cell that is already current and
                // raises this event again, so the value cell is set only when another one is.
                if (dataGridView1.CurrentCell.ColumnIndex != 2)
                    dataGridView1.CurrentCell = dataGridView1.CurrentRow.Cells[2];


                // Scrolls the advanced text to the "name:" entry of the selected parameter, if
                // that entry occurs in it.
                if (richTextBoxAdvanced.Find(dataGridView1.CurrentRow.Cells[1].Value.ToString() + ":") >= 0)
                {
                    // A zero-length selection at the start of the match moves the caret there, so
                    // ScrollToCaret brings the entry into view.
                    richTextBoxAdvanced.Select(richTextBoxAdvanced.Find(dataGridView1.CurrentRow.Cells[1].Value.ToString() + ":"), 0);
                    richTextBoxAdvanced.ScrollToCaret();
                }



                // Focus goes back to the grid, so keyboard input keeps going to it.
                dataGridView1.Focus();
            }



        }
        /// <summary>
        /// A click on a row header makes that row's value cell (column 2) current and selected.
        /// </summary>
        private void DataGridView1RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            dataGridView1.CurrentCell = dataGridView1.Rows[e.RowIndex].Cells[2];
            dataGridView1.CurrentCell.Selected = true;


        }

        /// <summary>
        /// Asks before closing only when UserEdit is 1 and MustBeClose is false. Both branches show
        /// the same prompt: OK closes without saving the parameters to the BOX or the production
        /// configuration on the PC, and Cancel keeps the form open so they can be saved with SET in
        /// advanced mode.
        /// </summary>
        private void MainFormFormClosing(object sender, FormClosingEventArgs e)
        {
            if (!MustBeClose && 1 == UserEdit)
            {
                if (LicType == "PRODUCTION" && !ConfirmFlag)
                {
                    if (MessageBox.Show("Premere OK per uscire dall'applicazione senza salvare i parametri nel BOX e la configurazione di produzione nel PC, oppure premere Annulla per continuare con l'applicazione e salvare i parametri nel BOX e la configurazione di produzione nel PC con il comando SET in modalità avanzata.", "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                        e.Cancel = true;
                    else
                        e.Cancel = false;
                }
                else
                {
                    if (MessageBox.Show("Premere OK per uscire dall'applicazione senza salvare i parametri nel BOX e la configurazione di produzione nel PC, oppure premere Annulla per continuare con l'applicazione e salvare i parametri nel BOX e la configurazione di produzione nel PC con il comando SET in modalità avanzata.", "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                        e.Cancel = true;
                    else
                        e.Cancel = false;
                }
            }
        }

        /// <summary>
        /// Sends SETWLA followed by a newline to the device through myFtdiDevice. Before that,
        /// every value cell shows a red "!" and the COM LED turns yellow.
        /// </summary>
        private void ButtonWLAClick(object sender, EventArgs e)
        {
            if (!Running)
            {
                if (!(yyyymmdd < yyyymmdd_limit))
                {
                    MessageBox.Show(STR_RUN_MODE_MUST_BE_ENABLED__);
                }
                else
                {
                    MessageBox.Show(STR_SYSTEM_MUST_BE_UPDATED____);
                }
            }
            else
            {
                // The timer stays off during the write. It is turned back on only when Write
                // reports FT_OK; otherwise ComErrorHandler is called.
                timer.Enabled = false;
                buttonLedCom.BackColor = Color.Yellow;
                for (int i = 0; i < TotNumPar; i++)
                {
                    dataGridView1.Rows[i].Cells["Value"].Value = "!";
                    dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.Red;
                }

                string s = "SETWLA\n";
                UInt32 txbytes = 0;
                if (myFtdiDevice.Write(s, s.Length, ref txbytes) != FTDI.FT_STATUS.FT_OK)
                {
                    ComErrorHandler();
                }
                else
                {
                    // GetAllPExecuted is cleared after a successful send.
                    timer.Enabled = true;
                    GetAllPExecuted = false;
                }
            }
        }
        /// <summary>
        /// Same sequence as ButtonWLAClick, with the command RESET followed by a newline.
        /// </summary>
        private void ButtonResetClick(object sender, EventArgs e)
        {
            if (!Running)
            {
                if (!(yyyymmdd < yyyymmdd_limit))
                {
                    MessageBox.Show(STR_RUN_MODE_MUST_BE_ENABLED__);
                }
                else
                {
                    MessageBox.Show(STR_SYSTEM_MUST_BE_UPDATED____);
                }
            }
            else
            {
                timer.Enabled = false;
                buttonLedCom.BackColor = Color.Yellow;
                for (int i = 0; i < TotNumPar; i++)
                {
                    dataGridView1.Rows[i].Cells["Value"].Value = "!";
                    dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.Red;
                }
                // s.Length counts characters; the command is plain ASCII, so the count equals the
                // number of bytes to write.
                string s = "RESET\n";
                UInt32 txbytes = 0;
                if (myFtdiDevice.Write(s, s.Length, ref txbytes) != FTDI.FT_STATUS.FT_OK)
                {
                    ComErrorHandler();
                }
                else
                {
                    timer.Enabled = true;
                    GetAllPExecuted = false;
                }
            }
        }




        /// <summary>
        /// Hover colour: Salmon for the icon of the current language, NavajoWhite for any other.
        /// The other five hover handlers follow the same rule with their own language name.
        /// </summary>
        private void PictureBoxLangENGMouseHover(object sender, EventArgs e)
        {
            if (lang == "english")
                pictureBoxLangENG.BackColor = Color.Salmon;
            else
                pictureBoxLangENG.BackColor = Color.NavajoWhite;
        }
        /// <summary>
        /// Italian icon: Salmon when lang is "italian".
        /// </summary>
        private void PictureBoxLangITAMouseHover(object sender, EventArgs e)
        {
            if (lang == "italian")
                pictureBoxLangITA.BackColor = Color.Salmon;
            else
                pictureBoxLangITA.BackColor = Color.NavajoWhite; ;
        }
        /// <summary>
        /// French icon: Salmon when lang is "french".
        /// </summary>
        private void PictureBoxLangFRAMouseHover(object sender, EventArgs e)
        {
            if (lang == "french")
                pictureBoxLangFRA.BackColor = Color.Salmon;
            else
                pictureBoxLangFRA.BackColor = Color.NavajoWhite;
        }
        /// <summary>
        /// German icon: Salmon when lang is "german".
        /// </summary>
        private void PictureBoxLangGERMouseHover(object sender, EventArgs e)
        {
            if (lang == "german")
                pictureBoxLangGER.BackColor = Color.Salmon;
            else
                pictureBoxLangGER.BackColor = Color.NavajoWhite;
        }
        /// <summary>
        /// The NET icon is tied to lang "dutch".
        /// </summary>
        private void PictureBoxLangNETMouseHover(object sender, EventArgs e)
        {
            if (lang == "dutch")
                pictureBoxLangNET.BackColor = Color.Salmon;
            else
                pictureBoxLangNET.BackColor = Color.NavajoWhite;
        }
        /// <summary>
        /// Spanish icon: Salmon when lang is "spanish".
        /// </summary>
        private void PictureBoxLangESPMouseHover(object sender, EventArgs e)
        {
            if (lang == "spanish")
                pictureBoxLangESP.BackColor = Color.Salmon;
            else
                pictureBoxLangESP.BackColor = Color.NavajoWhite;
        }



    }
}
