/*
 * Drives the main form's language switching, the parameter grid colouring, the advanced help
 * navigation and the touch panel firmware update. LanguageForm loads every display string from a
 * per-language resource set into fields that the other handlers use for messages and captions. The
 * touch panel path runs from ButtonESPClick into ESPprog. ESPprog unpacks three firmware packages
 * into the Data folder, reads a 32-byte flash region into old.txt through ReadTouchGattDateTime,
 * writes all three images with an external esptool process on PrevLastSerialPort, and reads the
 * region again into new.txt. esptool's write output streams into OutputHandler through the shared
 * Output buffer, and the count of "100 %" lines it keeps in TouchCounterFW decides whether
 * ButtonESPClick reports the update as done. Each esptool run is awaited by pumping messages with
 * Application.DoEvents, so the form keeps painting while the panel is flashed.
 */
namespace LS_Tool
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using FTD2XX_NET;
    using Ionic.Zip;
    using Microsoft.Win32;
    using GrayIris.Utilities;

    public partial class MainForm : Form
    {
        #region Language Button Area

        #region Event PictureBoxLangENGMouseLeave

        /// <summary>
        /// When the pointer leaves the English flag, its background is set from lang: Firebrick if
        /// lang is exactly "english", white for any other value. This keeps only the active
        /// language's flag highlighted, and the five handlers below apply the same rule to their
        /// own flag.
        /// </summary>
        void PictureBoxLangENGMouseLeave(object sender, EventArgs e)
        {
            if (lang == "english")
                pictureBoxLangENG.BackColor = Color.Firebrick;
            else
                pictureBoxLangENG.BackColor = Color.White;
        }

        #endregion

        #region Event PictureBoxLangITAMouseLeave

        /// <summary>
        /// The comparison is exact and case-sensitive, so a lang of "Italian" would leave this flag
        /// white.
        /// </summary>
        void PictureBoxLangITAMouseLeave(object sender, EventArgs e)
        {
            if (lang == "italian")
                pictureBoxLangITA.BackColor = Color.Firebrick;
            else
                pictureBoxLangITA.BackColor = Color.White;
        }

        #endregion

        #region Event PictureBoxLangFRAMouseLeave

        void PictureBoxLangFRAMouseLeave(object sender, EventArgs e)
        {
            if (lang == "french")
                pictureBoxLangFRA.BackColor = Color.Firebrick;
            else
                pictureBoxLangFRA.BackColor = Color.White;
        }

        #endregion

        #region Event PictureBoxLangGERMouseLeave

        void PictureBoxLangGERMouseLeave(object sender, EventArgs e)
        {
            if (lang == "german")
                pictureBoxLangGER.BackColor = Color.Firebrick;
            else
                pictureBoxLangGER.BackColor = Color.White;
        }

        #endregion

        #region Event PictureBoxLangNETMouseLeave

        /// <summary>
        /// The NET picture box is matched against "dutch".
        /// </summary>
        void PictureBoxLangNETMouseLeave(object sender, EventArgs e)
        {
            if (lang == "dutch")
                pictureBoxLangNET.BackColor = Color.Firebrick;
            else
                pictureBoxLangNET.BackColor = Color.White;
        }

        #endregion

        #region Event PictureBoxLangESPMouseLeave

        void PictureBoxLangESPMouseLeave(object sender, EventArgs e)
        {
            if (lang == "spanish")
                pictureBoxLangESP.BackColor = Color.Firebrick;
            else
                pictureBoxLangESP.BackColor = Color.White;
        }

        #endregion

        #endregion
        #region LanguageForm

        /// <summary>
        /// Loads all localized strings for one language and pushes them onto captions, tooltips,
        /// grid headers and the message-box button texts. Language becomes the last part of the
        /// embedded resource name, so "eng" looks up "LS_Tool.Resource00.eng" in this assembly. It
        /// writes to controls directly, so it must run after they exist. It must also run before
        /// any handler shows one of the STR_ messages, since those fields are filled only here.
        /// </summary>
        private void LanguageForm(string Language)
        {
            // Each key below is the same as the name of the field it fills. A key missing from the
            // set makes GetString return null for that field. A resource set that cannot be found
            // at all makes GetString throw MissingManifestResourceException.
            ResourceManager rm = new ResourceManager("LS_Tool.Resource00." + Language, Assembly.GetExecutingAssembly());
            STR_OK________________________ = rm.GetString("STR_OK________________________");
            STR_CANCEL____________________ = rm.GetString("STR_CANCEL____________________");
            STR_RETRY_____________________ = rm.GetString("STR_RETRY_____________________");
            STR_IGNORE____________________ = rm.GetString("STR_IGNORE____________________");
            STR_ABORT_____________________ = rm.GetString("STR_ABORT_____________________");
            STR_YES_______________________ = rm.GetString("STR_YES_______________________");
            STR_NO________________________ = rm.GetString("STR_NO________________________");
            STR_START_____________________ = rm.GetString("STR_START_____________________");
            STR_MODEL_SELECTION___________ = rm.GetString("STR_MODEL_SELECTION___________");
            STR_LANGUAGE__________________ = rm.GetString("STR_LANGUAGE__________________");
            STR_STATUS____________________ = rm.GetString("STR_STATUS____________________");
            STR_MODEL_CHOICE______________ = rm.GetString("STR_MODEL_CHOICE______________");
            STR_STANDARD__________________ = rm.GetString("STR_STANDARD__________________");
            STR_ADVANCED__________________ = rm.GetString("STR_ADVANCED__________________");
            STR_CHOOSE_MODEL______________ = rm.GetString("STR_CHOOSE_MODEL______________");
            STR_UPDATES___________________ = rm.GetString("STR_UPDATES___________________");
            STR_INFO______________________ = rm.GetString("STR_INFO______________________");
            STR_HARDWARE_MODEL_MISMATCH___ = rm.GetString("STR_HARDWARE_MODEL_MISMATCH___");
            STR_COMPLETE_MODEL_SELECTION__ = rm.GetString("STR_COMPLETE_MODEL_SELECTION__");
            STR_SYSTEM_NOT_DETECTED_______ = rm.GetString("STR_SYSTEM_NOT_DETECTED_______");
            STR_SYSTEM_UPDATE_IN_PROGRESS_ = rm.GetString("STR_SYSTEM_UPDATE_IN_PROGRESS_");
            STR_SYSTEM_UPDATE_COMPLETE____ = rm.GetString("STR_SYSTEM_UPDATE_COMPLETE____");
            STR_FILE_READ_ERROR___________ = rm.GetString("STR_FILE_READ_ERROR___________");
            STR_BROWSER_NOT_FOUND_________ = rm.GetString("STR_BROWSER_NOT_FOUND_________");
            STR_WARNING___________________ = rm.GetString("STR_WARNING___________________");
            STR_ERROR_____________________ = rm.GetString("STR_ERROR_____________________");
            STR_CANCELLED_________________ = rm.GetString("STR_CANCELLED_________________");
            STR_DOWNLOAD_ERROR____________ = rm.GetString("STR_DOWNLOAD_ERROR____________");
            STR_FILE_CORRUPTED_RETRY______ = rm.GetString("STR_FILE_CORRUPTED_RETRY______");
            STR_RUN_MODE_IS_ENABLED_______ = rm.GetString("STR_RUN_MODE_IS_ENABLED_______");
            STR_IMPORTANT_ISSUE___________ = rm.GetString("STR_IMPORTANT_ISSUE___________");
            STR_QUESTION_DETAILS__________ = rm.GetString("STR_QUESTION_DETAILS__________");
            STR_RUNNING_QUESTION_DETAILS__ = rm.GetString("STR_RUNNING_QUESTION_DETAILS__");
            STR_RUN_MODE_MUST_BE_ENABLED__ = rm.GetString("STR_RUN_MODE_MUST_BE_ENABLED__");
            STR_EXEC_ALL_STEPS_TO_DETECT__ = rm.GetString("STR_EXEC_ALL_STEPS_TO_DETECT__");
            STR_FILE_CORRUPTED_REINST_APP_ = rm.GetString("STR_FILE_CORRUPTED_REINST_APP_");
            STR_CONNECT_BOX_______________ = rm.GetString("STR_CONNECT_BOX_______________");
            STR_CONNECT_BOX_FIRST_TIME____ = rm.GetString("STR_CONNECT_BOX_FIRST_TIME____");
            STR_SYSTEM_DETECT_CLICK_START_ = rm.GetString("STR_SYSTEM_DETECT_CLICK_START_");
            STR_BOX_UPDATE_PROGRESS_______ = rm.GetString("STR_BOX_UPDATE_PROGRESS_______");
            STR_PANEL_UPDATE_PROGRESS_ZERO = rm.GetString("STR_PANEL_UPDATE_PROGRESS_ZERO");
            STR_PANEL_UPDATE_PROGRESS_____ = rm.GetString("STR_PANEL_UPDATE_PROGRESS_____");
            STR_PANEL_NOT_DETECTED________ = rm.GetString("STR_PANEL_NOT_DETECTED________");
            STR_TOTAL_UPDATE_PROGRESS_____ = rm.GetString("STR_TOTAL_UPDATE_PROGRESS_____");
            STR_NEW_APP_VERSION_FOUND_____ = rm.GetString("STR_NEW_APP_VERSION_FOUND_____");
            STR_NEW_DATABASE_VERSION_FOUND = rm.GetString("STR_NEW_DATABASE_VERSION_FOUND");
            STR_DATABASE_UPDATED__________ = rm.GetString("STR_DATABASE_UPDATED__________");
            STR_DATABASE_ALREADY_UPDATED__ = rm.GetString("STR_DATABASE_ALREADY_UPDATED__");
            STR_BOX_CONNECTION_TIMEOUT____ = rm.GetString("STR_BOX_CONNECTION_TIMEOUT____");
            STR_DOWNLOAD_ERROR_RETRY______ = rm.GetString("STR_DOWNLOAD_ERROR_RETRY______");
            STR_DRIVER_UPDATED_REBOOT_____ = rm.GetString("STR_DRIVER_UPDATED_REBOOT_____");
            STR_HW_DETECTED_______________ = rm.GetString("STR_HW_DETECTED_______________");
            STR_PRESS_OK_TO_EXIT__________ = rm.GetString("STR_PRESS_OK_TO_EXIT__________");
            STR_BAD_INPUT_ERROR___________ = rm.GetString("STR_BAD_INPUT_ERROR___________");
            STR_MINIMUM_RANGE_ERROR_______ = rm.GetString("STR_MINIMUM_RANGE_ERROR_______");
            STR_MAXIMUM_RANGE_ERROR_______ = rm.GetString("STR_MAXIMUM_RANGE_ERROR_______");
            STR_READ_ONLY_PARAMETER_______ = rm.GetString("STR_READ_ONLY_PARAMETER_______");
            STR_PARAMETERS_COM_ERROR______ = rm.GetString("STR_PARAMETERS_COM_ERROR______");
            STR_PARAMETERS_SUCCESS_UPDATE_ = rm.GetString("STR_PARAMETERS_SUCCESS_UPDATE_");
            STR_OK_ENTER_ADVANCED_MODE____ = rm.GetString("STR_OK_ENTER_ADVANCED_MODE____");
            STR_OK_REMAIN_ADVANCED_MODE___ = rm.GetString("STR_OK_REMAIN_ADVANCED_MODE___");
            STR_DATABASE_VERSION__________ = rm.GetString("STR_DATABASE_VERSION__________");
            STR_DATAGRID_PARAMETER________ = rm.GetString("STR_DATAGRID_PARAMETER________");
            STR_DATAGRID_VALUE____________ = rm.GetString("STR_DATAGRID_VALUE____________");
            STR_SYSTEM_MUST_BE_UPDATED____ = rm.GetString("STR_SYSTEM_MUST_BE_UPDATED____");
            STR_ERROR_SYSTEM_MISMATCH_____ = rm.GetString("STR_ERROR_SYSTEM_MISMATCH_____");
            STR_COMMUNICATION_ERROR_______ = rm.GetString("STR_COMMUNICATION_ERROR_______");
            STR_ALREADY_CONNECTED_________ = rm.GetString("STR_ALREADY_CONNECTED_________");
            STR_COM_PORT_NOT_DETECTED_____ = rm.GetString("STR_COM_PORT_NOT_DETECTED_____");
            STR_CRITICAL_UPDATE_START_____ = rm.GetString("STR_CRITICAL_UPDATE_START_____");
            STR_CRITICAL_UPDATE_STOP______ = rm.GetString("STR_CRITICAL_UPDATE_STOP______");
            STR_OLD_PARAMETER_FILE________ = rm.GetString("STR_OLD_PARAMETER_FILE________");
            STR_ASTM_PARAMETER_COM_ERROR__ = rm.GetString("STR_ASTM_PARAMETER_COM_ERROR__");
            STR_TOUCH_PAN_RECOMMEN_UPDATE_ = rm.GetString("STR_TOUCH_PAN_RECOMMEN_UPDATE_");
            STR_CONNECT_TOUCH_PANEL_______ = rm.GetString("STR_CONNECT_TOUCH_PANEL_______");
            STR_TOUCH_PANEL_UPDATED_______ = rm.GetString("STR_TOUCH_PANEL_UPDATED_______");

            // These values become the captions that MessageBoxManager gives the standard
            // message-box buttons, so later dialogs can show the translated words.
            MessageBoxManager.OK = STR_OK________________________;
            MessageBoxManager.Cancel = STR_CANCEL____________________;
            MessageBoxManager.Retry = STR_RETRY_____________________;
            MessageBoxManager.Ignore = STR_IGNORE____________________;
            MessageBoxManager.Abort = STR_ABORT_____________________;
            MessageBoxManager.Yes = STR_YES_______________________;
            MessageBoxManager.No = STR_NO________________________;

            // Controls take their text from the fields just loaded, so calling this again with
            // another language relabels the form in place.
            buttonStart.Text = STR_START_____________________;
            groupBoxAntSel.Text = STR_MODEL_SELECTION___________;
            groupBoxLang.Text = STR_LANGUAGE__________________;
            groupBoxStatus.Text = STR_STATUS____________________;
            groupBoxHWdetected.Text = STR_HW_DETECTED_______________;
            groupBoxDBVer.Text = STR_DATABASE_VERSION__________;
            labelModel.Text = STR_MODEL_CHOICE______________;
            tabPageStandard.Text = STR_STANDARD__________________;
            tabPageAdvanced.Text = STR_ADVANCED__________________;
            toolTip.SetToolTip(listBoxModel, STR_CHOOSE_MODEL______________);
            toolTip.SetToolTip(buttonDownload, STR_UPDATES___________________);
            toolTip.SetToolTip(buttonInfo, STR_INFO______________________);
            // Column 0 keeps its header. Columns 1 and 2 hold parameter names and values, and
            // ChkWLA reads its values from column 2.
            dataGridView1.Columns[1].HeaderText = STR_DATAGRID_PARAMETER________;
            dataGridView1.Columns[2].HeaderText = STR_DATAGRID_VALUE____________;

            // ToUpperInvariant keeps the name independent of the user's culture. For example,
            // "eng" with a USER licence gives "rtb_adv_ENG_user".
            if (LicType == "USER")
                rtb_adv_doc = "rtb_adv_" + Language.ToUpperInvariant() + "_user";
            else
                rtb_adv_doc = "rtb_adv_" + Language.ToUpperInvariant();

            // Frees the cached resource sets; the strings already copied into fields stay usable.
            rm.ReleaseAllResources();
        }
        #endregion

        #region PREPARE

        //Configure WL Analog

        private void ChkWLA()
        {
            // Colours the value cells of the limit rows in dataGridView1 from the flags in rows 18
            // and 19. Each flag chooses either its min/max pair of rows or a single row. The
            // chosen cell turns LightGreen and the others turn LightGray. Assumes at least 20
            // rows, each with a value in column 2.
            try
            {
                // Example for the 850 pair: with "67" in row 18, a min of 700 and a max of 900
                // make the min cell (row 14) green. A min of 900 and a max of 700 make the max
                // cell (row 15) green. Equal values count as not greater, so the min wins.
                if (dataGridView1.Rows[18].Cells[2].Value.ToString() == "67")//ASTM is disabled
                {
                    dataGridView1.Rows[5].Cells[2].Style.BackColor = Color.LightGray;//PFT is LightGray
                    if (!(short.Parse(dataGridView1.Rows[14].Cells[2].Value.ToString()) > short.Parse(dataGridView1.Rows[15].Cells[2].Value.ToString())))//850-min is not greater than 850-max
                    {
                        dataGridView1.Rows[15].Cells[2].Style.BackColor = Color.LightGray;//850-max
                        dataGridView1.Rows[14].Cells[2].Style.BackColor = Color.LightGreen;//850-min
                    }
                    else
                    {
                        dataGridView1.Rows[14].Cells[2].Style.BackColor = Color.LightGray;//850-min
                        dataGridView1.Rows[15].Cells[2].Style.BackColor = Color.LightGreen;//850-max
                    }
                }
                else
                {
                    // Any value other than "67" in row 18 greys both limits and marks row 5
                    // instead.
                    dataGridView1.Rows[14].Cells[2].Style.BackColor = Color.LightGray;
                    dataGridView1.Rows[15].Cells[2].Style.BackColor = Color.LightGray;
                    dataGridView1.Rows[5].Cells[2].Style.BackColor = Color.LightGreen;
                }

                // Row 19 drives the 650 pair in rows 16 and 17 and the single row 4 by the same
                // rules as row 18 above.
                if (dataGridView1.Rows[19].Cells[2].Value.ToString() == "67")
                {
                    dataGridView1.Rows[4].Cells[2].Style.BackColor = Color.LightGray;
                    if (!(short.Parse(dataGridView1.Rows[16].Cells[2].Value.ToString()) > short.Parse(dataGridView1.Rows[17].Cells[2].Value.ToString())))//650-min is not greater than 650-max
                    {
                        dataGridView1.Rows[17].Cells[2].Style.BackColor = Color.LightGray;//650-max
                        dataGridView1.Rows[16].Cells[2].Style.BackColor = Color.LightGreen;//650-min
                    }
                    else
                    {
                        dataGridView1.Rows[16].Cells[2].Style.BackColor = Color.LightGray;//650-min
                        dataGridView1.Rows[17].Cells[2].Style.BackColor = Color.LightGreen;//650-max
                    }
                }
                else
                {
                    dataGridView1.Rows[16].Cells[2].Style.BackColor = Color.LightGray;
                    dataGridView1.Rows[17].Cells[2].Style.BackColor = Color.LightGray;
                    dataGridView1.Rows[4].Cells[2].Style.BackColor = Color.LightGreen;
                }
            }
            catch (Exception ex1)
            {
                // A null cell value, non-numeric text or a number outside the short range lands
                // here. Cells coloured before the failure keep their new colour.
                MessageBox.Show(STR_PARAMETERS_COM_ERROR______ + " : " + ex1.Message);
            }
            // Runs whether the colouring succeeded or not, so column widths follow the current
            // text.
            dataGridView1.AutoResizeColumns();
        }

        #region ComErrorHandler
        /// <summary>
        /// Turns the error LED red on every call. Only a PRODUCTION licence is then asked to
        /// choose: OK restarts the application and Cancel closes this form. Other licence types see
        /// only the LED change.
        /// </summary>
        private void ComErrorHandler()
        {
            buttonLedErr.BackColor = Color.Red;
            if (LicType == "PRODUCTION")
            {
                if (MessageBox.Show(STR_COMMUNICATION_ERROR_______, STR_IMPORTANT_ISSUE___________, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    Application.Restart();
                }
                else
                {
                    Close();
                }
            }
        }
        #endregion

        #endregion

        #region ADVANCED

        #region Event ButtonGetMouseHover

        void ButtonGetMouseHover(object sender, EventArgs e)
        {
            try
            {
                // Find returns the index of the first "GET:" in the help text. Selecting zero
                // characters there puts the caret on it, and ScrollToCaret brings that part into
                // view. When the marker is absent, Find gives -1, Select rejects a negative start,
                // and the empty catch leaves the view where it was.
                richTextBoxAdvanced.Select(richTextBoxAdvanced.Find("GET:"), 0);
                richTextBoxAdvanced.ScrollToCaret();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Event ButtonSetMouseHover

        void ButtonSetMouseHover(object sender, EventArgs e)
        {
            try
            {
                // Same navigation as the GET button, jumping to the first "SET:".
                richTextBoxAdvanced.Select(richTextBoxAdvanced.Find("SET:"), 0);
                richTextBoxAdvanced.ScrollToCaret();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Event ButtonWLAMouseHover

        void ButtonWLAMouseHover(object sender, EventArgs e)
        {
            try
            {
                // Jumps to the first "WLA:" in the help text, with the same silent handling when
                // it is absent.
                richTextBoxAdvanced.Select(richTextBoxAdvanced.Find("WLA:"), 0);
                richTextBoxAdvanced.ScrollToCaret();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Event ButtonResetMouseHover

        void ButtonResetMouseHover(object sender, EventArgs e)
        {
            try
            {
                // Jumps to the first "RST:" in the help text.
                richTextBoxAdvanced.Select(richTextBoxAdvanced.Find("RST:"), 0);
                richTextBoxAdvanced.ScrollToCaret();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Event ButtonSaveMouseHover

        void ButtonSaveMouseHover(object sender, EventArgs e)
        {
            try
            {
                // Jumps to the first "SAVE:" in the help text.
                richTextBoxAdvanced.Select(richTextBoxAdvanced.Find("SAVE:"), 0);
                richTextBoxAdvanced.ScrollToCaret();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Event ButtonLoadMouseHover

        void ButtonLoadMouseHover(object sender, EventArgs e)
        {
            try
            {
                // Jumps to the first "LOAD:" in the help text.
                richTextBoxAdvanced.Select(richTextBoxAdvanced.Find("LOAD:"), 0);
                richTextBoxAdvanced.ScrollToCaret();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Event ComboBox1MouseClick

        void ComboBox1MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking an empty port list warns that no COM port was found and clears
            // ConnectedDeviceChk.
            if (comboBox1.Items.Count == 0)
            {
                MessageBox.Show(STR_COM_PORT_NOT_DETECTED_____, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ConnectedDeviceChk = false;
            }
        }

        #endregion

        void ButtonARClick(object sender, EventArgs e)
        {
            // Application.Restart shuts this instance down and starts a new one, so every field of
            // the form starts over.
            Application.Restart();
        }

        #endregion

        #region Event DataGridView1Click
        void DataGridView1Click(object sender, EventArgs e)
        {
            // While Running is true, a click does nothing. Otherwise the message depends on
            // yyyymmdd against yyyymmdd_limit: on or after the limit it asks for run mode, and
            // before the limit it asks for a system update.
            if (!(Running))
            {
                if (yyyymmdd >= yyyymmdd_limit)
                {
                    MessageBox.Show(STR_RUN_MODE_MUST_BE_ENABLED__);
                }
                else
                {
                    MessageBox.Show(STR_SYSTEM_MUST_BE_UPDATED____);
                }
            }
        }
        #endregion

        #region Function IsDriverInstalled

        public bool IsDriverInstalled()
        {
            // Reports whether the Windows loader can find and load FTD2XX.DLL from its usual
            // search path: a non-zero handle means it could. The library is unloaded again right
            // after the check.
            bool installed = false;
            //load ftd2xx.dll
            IntPtr ftD2XXDLL = LoadLibrary("FTD2XX.DLL");
            if (ftD2XXDLL == IntPtr.Zero)
            {
                //driver is not loaded
                installed = false;
            }
            else
            {
                installed = true;
            }
            // Unload the DLL from memory now that we are finished with it
            FreeLibrary(ftD2XXDLL);
            return installed;
        }
        #endregion

        #region Event CheckBox3CheckedChanged

        void CheckBox3CheckedChanged(object sender, EventArgs e)
        {
            // If both checkboxes are cleared, re-enable checkBox3.
            if (!(checkBox3.Checked || checkBox4.Checked))
            {
                // Setting Checked here raises this handler once more, but the condition is then
                // false, so it does not loop. The net rule is that at least one of the two boxes
                // stays checked.
                checkBox3.Checked = true;
            }
        }
        #endregion

        #region Event CheckBox4CheckedChanged

        void CheckBox4CheckedChanged(object sender, EventArgs e)
        {
            // If both checkboxes are cleared, re-enable checkBox3.
            if (!(checkBox3.Checked || checkBox4.Checked))
            {
                // checkBox3 is the box restored even when checkBox4 was the one just cleared.
                checkBox3.Checked = true;
            }
        }
        #endregion

        #region Event RichTextBoxAdvancedMouseEnter

        void RichTextBoxAdvancedMouseEnter(object sender, EventArgs e)
        {
            // Focuses the help box as soon as the pointer enters it, so the mouse wheel and keys
            // act on it without a click first.
            richTextBoxAdvanced.Select();
        }
        #endregion

        #region Event DataGridView1MouseEnter

        void DataGridView1MouseEnter(object sender, EventArgs e)
        {
            // Same focus-on-hover for the parameter grid.
            dataGridView1.Select();
        }
        #endregion

        #region TOUCH PANEL TEST AREA

        #region Event ButtonESPClick

        void ButtonESPClick(object sender, EventArgs e)
        {
            // ESPprog runs on this thread but pumps messages, so this text stays visible while the
            // panel is flashed.
            buttonStart.Text  = "UPDATING";
            ESPprog(pan_touch_BOOT_fw, pan_touch_PART_fw, pan_touch_APPL_fw);

            // Success needs exactly three output lines containing "100 %", as counted by
            // OutputHandler. Any other count leaves the form as it is, with the button still
            // reading "UPDATING". That includes the early return when a firmware package fails.
            if (TouchCounterFW == 3)
            {
                LoopESPscan = false;
                UpdTouch = false;
                PanProgrammed = true;
                MessageBox.Show(STR_TOUCH_PANEL_UPDATED_______);
                progressBar.Value = 0;
                buttonStart.FlatAppearance.BorderColor = Color.Firebrick;
                buttonStart.ForeColor = Color.Firebrick;
                buttonStart.BackColor = Color.White;
                buttonStart.Text = "START";
                richTextBoxStep.Clear();
                progressBar.Value = 100;
                // This resource set has no language suffix. It supplies the step image by the key
                // USB_CABLE_PC and is released right after the bitmap is taken.
                ResourceManager rm = new ResourceManager("LS_Tool.Resource00", Assembly.GetExecutingAssembly());
                pictureBoxStep.Image = (Bitmap)rm.GetObject("USB_CABLE_PC");
                rm.ReleaseAllResources();
                // screenN selects what RenderScreen draws, and the start button is enabled again
                // only after that redraw.
                screenN = 3;
                RenderScreen();
                buttonStart.Enabled = true;

            }
        }

        void OutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {            //https://stackoverflow.com/questions/1097166/readprocessoutputline-equivalent
            // esptool lines arrive on a worker thread. BeginInvoke queues the same call on the UI
            // thread without blocking the reader, and that second pass takes the else branch.
            if (richTextBoxStep.InvokeRequired)
            {   //Chiamo un delegate
                richTextBoxStep.BeginInvoke(new DataReceivedEventHandler(OutputHandler), new object[] { sendingProcess, outLine });
            }
            else
            {
                // Output holds only this one line: it is appended here and cleared at the end, so
                // the checks below never see earlier lines.
                numOutputLines++;
                Output.Append(Environment.NewLine + outLine.Data);
                char[] parenthesis = { '(', ')' };
                char[] percent = { ' ', '%', ')' };
                String temp = "";
                String addSpace = "";
                string[] lines = new string[4];
                // Progress is shown only once two "100 %" lines have been counted. Example line
                // "Writing ... (45 %)": it splits at the first parenthesis into two parts. The
                // second part, "45 %)", loses its trailing spaces, '%' and ')' and becomes "45".
                if (TouchCounterFW == 2 && Output.ToString().Contains("%"))
                {
                    temp = Output.ToString().Split(parenthesis, 2)[1].TrimEnd(percent);
                    try
                    {
                        // Text that is not a ushort, or a number the bar rejects, leaves the bar
                        // at 2 instead.
                        progressBar.Value = ushort.Parse(temp);
                    }
                    catch (Exception)
                    {
                        progressBar.Value = 2;
                    }

                    // Pads the number to three characters so the percent column lines up in the
                    // fixed-width font: "45" gets one space, and "7" gets two.
                    if (temp.Length == 2) //2 cifre
                        addSpace = " ";
                    else if (temp.Length == 1) //1 cifra
                        addSpace = "  ";
                    else
                        addSpace = "";

                    richTextBoxStep.Font = new Font("Courier New", 11);
                    // The box line is fixed at 000% here. The total is half the bar value
                    // formatted to three digits, so a bar of 45 gives 22 and shows "022%".
                    lines[0] = STR_BOX_UPDATE_PROGRESS_______ + " 000%";
                    lines[1] = STR_PANEL_UPDATE_PROGRESS_____ + " " + addSpace + temp + "%";
                    lines[2] = "---------------------------";
                    lines[3] = STR_TOTAL_UPDATE_PROGRESS_____ + " " + (progressBar.Value / 2).ToString("D3") + "%";
                    richTextBoxStep.Lines = lines;
                    richTextBoxStep.ScrollToCaret();
                }
                // Counted on every line, after the display step, whatever TouchCounterFW holds at
                // the time.
                if (Output.ToString().Contains("100 %")) TouchCounterFW++;
                Output.Clear();
            }
        }
        #endregion

        #region ESPscan

        private void ESPscan()
        {
            // availableSerialPorts is replaced only when the list differs. SequenceEqual compares
            // element by element, so a change in order also counts as a difference.
            string[] currentSerialPorts = SerialPort.GetPortNames();
            if (!currentSerialPorts.SequenceEqual(availableSerialPorts))
            {
                availableSerialPorts = currentSerialPorts;
            }
        }

        #endregion

        #region ESPprog

        private void ESPprog(string boot_filename, string part_filename, string appl_filename)
        {
            //clean directory
            string[] files = Directory.GetFiles(Application.StartupPath + "\\Data\\", "*.txt", SearchOption.AllDirectories);
            // Deletes every .txt under Data, in all subfolders, including the old.txt and new.txt
            // of a previous run. The read-only bit is cleared first because File.Delete fails on
            // read-only files.
            foreach (string f in files)
            {
                FileAttributes attributes = File.GetAttributes(f);
                File.SetAttributes(f, attributes & ~FileAttributes.ReadOnly);
                File.Delete(f);
            }
            //end of cleaning

            ReadTouchGattDateTime("old.txt");

            // Reset before the images are written so that only this run's "100 %" lines reach the
            // count of three that ButtonESPClick checks.
            TouchCounterFW = 0;

            //Reading firmware file	//legge i file compressi e li aggiorna a locale	
            // A package that fails its check or its read closes the form, and nothing is flashed.
            if (!UnzipFirmware(Application.StartupPath + "\\Data\\LocalLSBin\\" + boot_filename)
                || !UnzipFirmware(Application.StartupPath + "\\Data\\LocalLSBin\\" + part_filename)
                || !UnzipFirmware(Application.StartupPath + "\\Data\\LocalLSBin\\" + appl_filename))
                return;

            // The bar is set to 0 and then to 100 before esptool starts; OutputHandler takes it
            // over once percentages arrive.
            progressBar.Value = 0;
            String esptool_exe = Application.StartupPath + "\\Driver\\esptool-win64\\esptool";
            // Builds one write_flash call with three address and file pairs, for the port in
            // PrevLastSerialPort at 115200 baud. Replace swaps every "zip" in a name, so
            // "boot.zip" becomes "boot.bin". That name must match a file extracted into Data.
            String esptool_boot = "-p \"" + PrevLastSerialPort + "\" -b 115200 write_flash 0x0 \"" + Application.StartupPath + "\\Data\\" + boot_filename.Replace("zip", "bin") + "\" " +
                                                                                                 "0x8000 \"" + Application.StartupPath + "\\Data\\" + part_filename.Replace("zip", "bin") + "\" " +
                                                                                                 "0x10000 \"" + Application.StartupPath + "\\Data\\" + appl_filename.Replace("zip", "bin") + "\"";
            progressBar.Value = 100;

            // Runs with no shell and no window, with stdout redirected so that each line reaches
            // OutputHandler.
            Process p = new Process();
            ProcessStartInfo psi = new ProcessStartInfo(esptool_exe, esptool_boot);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardOutput = true;
            p.StartInfo = psi;

            // Output is shared with OutputHandler and ReadTouchGattDateTime, so it is replaced
            // before this process starts.
            Output = new StringBuilder();
            p.OutputDataReceived += new DataReceivedEventHandler(OutputHandler);
            p.Start();
            p.BeginOutputReadLine();
            // Busy-waits until esptool exits. DoEvents keeps the UI painting and lets the queued
            // OutputHandler calls run, so the caller resumes only after flashing ends.
            while (!p.HasExited)
            {
                Application.DoEvents();
            }
            p.Close();

            // The second read lands in new.txt, and its value is compared with the one taken from
            // old.txt to colour the version labels.
            ReadTouchGattDateTime("new.txt");
        }
        #endregion

        #region UnzipFirmware + Event buttonCRC_Click

        private bool UnzipFirmware(String filename)
        {
            #region Unzip firmware
            try
            {
                // A failed check shows a message, closes the form and returns false.
                if (ZipFile.CheckZip(filename))
                {
                    // Every entry is extracted under Data, overwriting existing files of the same
                    // name. filename is reused only for the console log.
                    using (ZipFile zip1 = ZipFile.Read(filename))
                    {
                        foreach (ZipEntry e in zip1)
                        {
                            e.Extract(Application.StartupPath + "\\Data\\", ExtractExistingFileAction.OverwriteSilently);
                            filename = e.FileName;
                            Console.WriteLine("FW:" + filename + "...Extracted");
                        }

                    }
                    // true means the whole package passed the check and was extracted.
                    return true;
                }
                else
                {
                    // The form is closed, but the method still returns false, so ESPprog stops
                    // before flashing.
                    MessageBox.Show(STR_FILE_CORRUPTED_RETRY______);
                    this.Close();
                }
            }
            catch (Exception exc1) // Reading failed.
            {
                // A missing file, an unreadable archive or an extraction error ends here with the
                // same result: the form closes and the method returns false.
                MessageBox.Show(STR_FILE_CORRUPTED_REINST_APP_ + " : " + exc1.Message);
                this.Close();
            }
            return false;
            #endregion
        }

        private void ButtonCRCClick(object sender, EventArgs e)
        {
        }
        #endregion

        #region ReadTouchGattDateTime

        private void ReadTouchGattDateTime(String gatt_DateTime_file)
        {
            String esptool_readflash;
            Process p1 = new Process();
            String esptool_exe = Application.StartupPath + "\\Driver\\esptool-win64\\esptool";
            // read_flash copies 32 bytes starting at 0x10070 from the panel on PrevLastSerialPort
            // into the named file under Data.
            esptool_readflash = "-p \"" + PrevLastSerialPort + "\" -b 115200 read_flash 0x10070 32 \"" + Application.StartupPath + "\\Data\\" + gatt_DateTime_file + "\"";
            ProcessStartInfo psi1 = new ProcessStartInfo(esptool_exe, esptool_readflash);
            psi1.UseShellExecute = false;
            psi1.CreateNoWindow = true;
            psi1.RedirectStandardOutput = true;
            p1.StartInfo = psi1;
            Output = new StringBuilder();
            p1.OutputDataReceived += new DataReceivedEventHandler(OutputHandler);
            p1.Start();
            // Waits for esptool while pumping messages, as ESPprog does.
            while (!p1.HasExited)
            {
                Application.DoEvents();
            }
            p1.Close();
            // No file when esptool could not read the panel: the read is reported and nothing is
            // shown.
            string[] lines = File.Exists(Application.StartupPath + "\\Data\\" + gatt_DateTime_file) ? File.ReadAllLines(Application.StartupPath + "\\Data\\" + gatt_DateTime_file) : null;
            if (lines == null)
            {
                MessageBox.Show(STR_FILE_CORRUPTED_RETRY______);
                return;
            }
            else
            {

            }
            // Any name containing "old" takes this branch; the callers pass "old.txt" and
            // "new.txt". The first line must hold at least 27 characters. The value is characters
            // 16 to 26, then a space, then characters 0 to 7.
            if (gatt_DateTime_file.Contains("old"))
            {
                TouchGattDateTimeOld = lines[0].Substring(16, 11) + " " + lines[0].Substring(0, 8);
                labelPanFWversion.Text = "Old " + TouchGattDateTimeOld;
            }
            else
            {
                TouchGattDateTimeNew = lines[0].Substring(16, 11) + " " + lines[0].Substring(0, 8);
                labelPanNewFW.Text = "New " + TouchGattDateTimeNew;
                labelPanNewFW.ForeColor = Color.Green;
            }

            // After the "old" read, TouchGattDateTimeNew still holds the previous run's value, so
            // the "new" read sets the final colours. Matching values make both labels green.
            // Otherwise the old version label turns red and labelSQFWPAN turns black.
            if (TouchGattDateTimeNew == TouchGattDateTimeOld)
            {
                labelPanFWversion.ForeColor = Color.Green;
                labelSQFWPAN.ForeColor = Color.Green;
            }
            else
            {
                labelPanFWversion.ForeColor = Color.Red;
                labelSQFWPAN.ForeColor = Color.Black;
            }
                
        }
        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not during
            // finalization. The base form then releases its own handle and controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
