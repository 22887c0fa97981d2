/*
 * Builds the main window and handles its language switch. The constructor sets start-up field
 * values, creates the controls, loads the icon and logo, and runs the licence, configuration and
 * release-info steps. If the form was closed during those steps it stops there; otherwise it binds
 * the model list, fills the 22-row parameter grid, starts the timer and wires the background
 * worker. Each of the six flag handlers sets the language name and a help document chosen by
 * LicType, then calls a per-language method. That method applies LanguageForm with a three-letter
 * code and marks its flag. The handler then redraws the screen and saves the choice.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using GrayIris.Utilities;
using Ionic.Zip;

namespace LS_Tool
{
    public partial class MainForm: Form
    {
        public MainForm()
        {
            // Start-up language and document name, the same pair the English handler picks when
            // LicType is "USER".
            lang = "english";
            rtb_adv_doc = "rtb_adv_ENG_user";
            screenN = 0;

            // Start-up values of the fields that are read before anything else sets them.
            SystemModels = new System.Collections.Generic.List<string>();
            bs = new BindingSource();
            parts = new System.Collections.Generic.List<Part>();
            // Image name lists in a fixed order; code elsewhere can pick an entry by its position.
            ImageList = new string[] { "12V/24V NV5", "12V/24V NV5 TOUCH", "LQH 12V NV5", "LQH 12V NV5 TOUCH" };
            USBimageList = new string[] { "USB_01", "USB_02", "USB_03" };
            USBTOUCHimageList = new string[] { "USB_01_TOUCH", "USB_02_TOUCH", "USB_03_TOUCH" };
            // Fixed room for ten device entries; SNCOM keeps two strings per entry.
            SNCOM = new string[10, 2];
            serialDev = new string[10];
            ftdiDeviceList = new FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[10];
            availableSerialPorts = new string[0];
            responseStr = "";
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            // Both counts start at the maximum, which is also the length of the per-parameter flag
            // and memory arrays below.
            TotNumPar = TotNumParMax;
            SetNumPar = SetNumParMax;
            // The editable rows: PRTM..MAXP, HFR..LSHT, SIZE and ASTM.
            SetParamCmdNumSel = new int[] { 0, 1, 2, 3, 4, 5, 10, 11, 12, 13, 20, 21 };
            // The tokens line up by index with the grid rows added below: index 0 is SETPRTM for
            // row "01" PRTM, and index 21 is SETASTM for row "22" ASTM.
            SetParamCmdString = "SETPRTM SETFCTM SETAUTH SETMATH SETMAXR SETMAXP SETCALR SETCALP SETCASR SETCASP SETHFR SETHBK SETLLNG SETLSHT SETILNF SETILNB SETISHF SETISHB SETCSR SETCSP SETSIZE SETASTM".Split(' ');
            cmdSetParam = new bool[TotNumParMax];
            cmdSetParamExecuted = new bool[TotNumParMax];
            SetP_str_mem = new string[TotNumParMax];
            // The min and max lists follow the same index order as SetParamCmdString, with 22
            // entries each. Index 0 (PRTM) allows 0..3000, index 20 (SIZE) 0..10000 and index 21
            // (ASTM) 0..9000. Indices 6-9 and 14-19 cover the full signed 16-bit range,
            // -32768..32767.
            DataGridMinValue = "0 0 0 0 0 0 -32768 -32768 -32768 -32768 0 0 0 0 -32768 -32768 -32768 -32768 -32768 -32768 0 0".Split(' ');
            DataGridMaxValue = "3000 3000 3000 3000 20000 20000 32767 32767 32767 32767 10000 10000 20000 20000 32767 32767 32767 32767 32767 32767 10000 9000".Split(' ');
            // The earliest BOX build date (yyyymmdd) whose application has the run-mode commands.
            yyyymmdd_limit = 20200101;
            // Production's saved configuration: empty until Conf/model.ini is read.
            LastB = LastP = LastModel = LastPRTM = LastFCTM = LastAUTH = LastMATH = LastMAXR = LastMAXP = LastCALR = LastCALP = "";
            LastCASR = LastCASP = LastHFR = LastHBK = LastLLNG = LastLSHT = LastILNF = LastILNB = LastISHF = LastISHB = LastCSR = LastCSP = LastSIZE = LastASTM = "";

            // The controls exist only from here on, so every line below that touches a control
            // must stay after this call.
            InitializeComponent();

            _tabs.SelectedTab = tabPageStandard;

            // Text wraps 5 pixels short of the vertical scroll bar. For a box 400 wide with a
            // 17-pixel scroll bar, RightMargin is 400 - 5 - 17 = 378.
            richTextBoxStep.RightMargin = richTextBoxStep.Size.Width - 5 - SystemInformation.VerticalScrollBarWidth;
            richTextBoxAdvanced.RightMargin = richTextBoxAdvanced.Size.Width - 5 - SystemInformation.VerticalScrollBarWidth;

            // The icon and logo come from the embedded resource set LS_Tool.Resource00 by their
            // resource names. The casts throw if an entry holds another type.
            ResourceManager rm00 = new ResourceManager("LS_Tool.Resource00", Assembly.GetExecutingAssembly());
            Icon = (Icon)rm00.GetObject("MELDEDEX LS 32x32");
            pictureBoxLogo.Image = (Image)rm00.GetObject("Logo-no-sfondo-grande");

            //Release unused Sources
            rm00.ReleaseAllResources();

            // These three steps run before the model list and grid are set up, so a form they
            // close never reaches that set-up.
            LicenseChk();
            LoadConfig();
            LastRelaiseInfo();
            // A corrupted file closes the form, which disposes it while it is being built: the
            // rest of the set-up is skipped and Program.Main does not run it.
            if (IsDisposed) return;
            listBoxModelInit();
            RenderScreen();

            // Mono raises SelectedIndexChanged while the list is bound and cleared, which Windows
            // does not do before the window exists: the handler is attached once that is done.
            listBoxModel.SelectedIndexChanged -= listBoxModelSelectedIndexChanged;
            // SystemModels is shown through the BindingSource rather than directly. Any change to
            // the list reaches the list box only through bs.
            bs.DataSource = SystemModels;
            listBoxModel.DataSource = bs;

            // The binding selects the first item by default. Clearing it here, while the handler
            // is still detached, leaves no model selected and raises no selection event.
            listBoxModel.SelectedItem = null;
            listBoxModel.SelectedIndexChanged += listBoxModelSelectedIndexChanged;

            //Initialize Advanced View
            string[] row1 = new string[] { "01", "PRTM", "-" };
            // Each row holds a two-digit position, the parameter name, and "-" in the value
            // column, which is column 2.
            string[] row2 = new string[] { "02", "FCTM", "-" };
            string[] row3 = new string[] { "03", "AUTH", "-" };
            string[] row4 = new string[] { "04", "MATH", "-" };
            string[] row5 = new string[] { "05", "MAXR", "-" };
            string[] row6 = new string[] { "06", "MAXP", "-" };
            string[] row7 = new string[] { "07", "CALR", "-" };
            string[] row8 = new string[] { "08", "CALP", "-" };
            string[] row9 = new string[] { "09", "CASR", "-" };
            string[] row10 = new string[] { "10", "CASP", "-" };
            string[] row11 = new string[] { "11", "HFR", "-" };
            string[] row12 = new string[] { "12", "HBK", "-" };
            string[] row13 = new string[] { "13", "LLNG", "-" };
            string[] row14 = new string[] { "14", "LSHT", "-" };
            string[] row15 = new string[] { "15", "ILNF", "-" };
            string[] row16 = new string[] { "16", "ILNB", "-" };
            string[] row17 = new string[] { "17", "ISHF", "-" };
            string[] row18 = new string[] { "18", "ISHB", "-" };
            string[] row19 = new string[] { "19", "CSR", "-" };
            string[] row20 = new string[] { "20", "CSP", "-" };
            string[] row21 = new string[] { "21", "SIZE", "-" };
            string[] row22 = new string[] { "22", "ASTM", "-" };


            // Rows are added in array order, so grid row i matches index i of SetParamCmdString,
            // DataGridMinValue, DataGridMaxValue and the per-parameter arrays.
            dataGridView1.Rows.Add(row1);
            dataGridView1.Rows.Add(row2);
            dataGridView1.Rows.Add(row3);
            dataGridView1.Rows.Add(row4);
            dataGridView1.Rows.Add(row5);
            dataGridView1.Rows.Add(row6);
            dataGridView1.Rows.Add(row7);
            dataGridView1.Rows.Add(row8);
            dataGridView1.Rows.Add(row9);
            dataGridView1.Rows.Add(row10);
            dataGridView1.Rows.Add(row11);
            dataGridView1.Rows.Add(row12);
            dataGridView1.Rows.Add(row13);
            dataGridView1.Rows.Add(row14);
            dataGridView1.Rows.Add(row15);
            dataGridView1.Rows.Add(row16);
            dataGridView1.Rows.Add(row17);
            dataGridView1.Rows.Add(row18);
            dataGridView1.Rows.Add(row19);
            dataGridView1.Rows.Add(row20);
            dataGridView1.Rows.Add(row21);
            dataGridView1.Rows.Add(row22);

            // The shaded value cells are exactly rows 6-9 and 14-19: CALR..CASP and ILNF..CSP.
            // These are the rows whose minimum is -32768.
            dataGridView1.Rows[6].Cells[2].Style.BackColor = Color.BlanchedAlmond;
            dataGridView1.Rows[7].Cells[2].Style.BackColor = Color.BlanchedAlmond;
            dataGridView1.Rows[8].Cells[2].Style.BackColor = Color.BlanchedAlmond;
            dataGridView1.Rows[9].Cells[2].Style.BackColor = Color.BlanchedAlmond;
            dataGridView1.Rows[14].Cells[2].Style.BackColor = Color.BlanchedAlmond;
            dataGridView1.Rows[15].Cells[2].Style.BackColor = Color.BlanchedAlmond;
            dataGridView1.Rows[16].Cells[2].Style.BackColor = Color.BlanchedAlmond;
            dataGridView1.Rows[17].Cells[2].Style.BackColor = Color.BlanchedAlmond;
            dataGridView1.Rows[18].Cells[2].Style.BackColor = Color.BlanchedAlmond;
            dataGridView1.Rows[19].Cells[2].Style.BackColor = Color.BlanchedAlmond;

            ChkWLA();

            // The widths are read after the rows are added and ChkWLA has run. They are assigned
            // back before resizing is turned off.
            int col0Width = dataGridView1.Columns[0].Width;
            int col1Width = dataGridView1.Columns[1].Width;
            int col2Width = dataGridView1.Columns[2].Width;

            dataGridView1.Columns[0].Width = col0Width;
            dataGridView1.Columns[1].Width = col1Width;
            dataGridView1.Columns[2].Width = col2Width;

            // With column and row resizing off, the layout set above is what the user sees.
            dataGridView1.AllowUserToResizeColumns = false;
            dataGridView1.AllowUserToResizeRows = false;

            // CellSelect lets a single value cell be the selection rather than a whole row.
            dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;

            // The value cell of row "01" becomes current. The next line picks the same cell
            // through CurrentRow, and then it is marked selected.
            dataGridView1.CurrentCell = dataGridView1[2, 0];
            dataGridView1.CurrentCell = dataGridView1.CurrentRow.Cells[2];
            dataGridView1.CurrentCell.Selected = true;

            // The timer starts only once the grid and list are filled.
            timer.Enabled = true;
            // The worker was created before InitializeComponent. Its handlers and flags are set
            // here, so progress reports and cancellation requests are accepted when it runs.
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            backgroundWorker1.ProgressChanged += backgroundWorker1_ProgressChanged;
            backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// The flag clicks all follow the same steps in the same order: set lang, pick rtb_adv_doc,
        /// apply the language form, redraw, then save. RenderScreen therefore sees the new language
        /// before SaveConfig stores it.
        /// </summary>
        private void pictureBoxLangENGClick(object sender, EventArgs e)
        {
            // A click is ignored unless the form's cursor is the default one.
            if (this.Cursor == Cursors.Default)
            {
                lang = "english";
                // Only LicType "USER" gets the "_user" document; any other value, including an
                // empty one, gets the full document.
                if (LicType == "USER") rtb_adv_doc = "rtb_adv_ENG_user";
                else rtb_adv_doc = "rtb_adv_ENG";
                EngForm();
                RenderScreen();
                SaveConfig(lang);
            }
        }

        /// <summary>
        /// Same steps as the English handler, with "italian" and the ITA document names.
        /// </summary>
        private void pictureBoxLangITAClick(object sender, EventArgs e)
        {
            if (this.Cursor == Cursors.Default)
            {
                lang = "italian";
                if (LicType == "USER") rtb_adv_doc = "rtb_adv_ITA_user";
                else rtb_adv_doc = "rtb_adv_ITA";
                ItaForm();
                RenderScreen();
                SaveConfig(lang);
            }
        }

        /// <summary>
        /// Same steps with "french" and the FRA document names.
        /// </summary>
        private void pictureBoxLangFRAClick(object sender, EventArgs e)
        {
            if (this.Cursor == Cursors.Default)
            {
                lang = "french";
                if (LicType == "USER") rtb_adv_doc = "rtb_adv_FRA_user";
                else rtb_adv_doc = "rtb_adv_FRA";
                FraForm();
                RenderScreen();
                SaveConfig(lang);
            }
        }

        /// <summary>
        /// Same steps with "german" and the GER document names.
        /// </summary>
        private void pictureBoxLangGERClick(object sender, EventArgs e)
        {
            if (this.Cursor == Cursors.Default)
            {
                lang = "german";
                if (LicType == "USER") rtb_adv_doc = "rtb_adv_GER_user";
                else rtb_adv_doc = "rtb_adv_GER";
                GerForm();
                RenderScreen();
                SaveConfig(lang);
            }
        }

        /// <summary>
        /// The name "dutch" is paired with the NET document names and NetForm.
        /// </summary>
        private void pictureBoxLangNETClick(object sender, EventArgs e)
        {
            if (this.Cursor == Cursors.Default)
            {
                lang = "dutch";
                if (LicType == "USER") rtb_adv_doc = "rtb_adv_NET_user";
                else rtb_adv_doc = "rtb_adv_NET";
                NetForm();
                RenderScreen();
                SaveConfig(lang);
            }
        }

        /// <summary>
        /// Same steps with "spanish" and the ESP document names.
        /// </summary>
        private void pictureBoxLangESPClick(object sender, EventArgs e)
        {
            if (this.Cursor == Cursors.Default)
            {
                lang = "spanish";
                if (LicType == "USER") rtb_adv_doc = "rtb_adv_ESP_user";
                else rtb_adv_doc = "rtb_adv_ESP";
                EspForm();
                RenderScreen();
                SaveConfig(lang);
            }
        }

        /// <summary>
        /// Each language method calls LanguageForm with its own three-letter code. It then paints
        /// its own flag Firebrick and the other five White, so exactly one flag is marked.
        /// </summary>
        private void EngForm()
        {
            LanguageForm("eng");
            pictureBoxLangENG.BackColor = Color.Firebrick;
            pictureBoxLangITA.BackColor = Color.White;
            pictureBoxLangFRA.BackColor = Color.White;
            pictureBoxLangGER.BackColor = Color.White;
            pictureBoxLangNET.BackColor = Color.White;
            pictureBoxLangESP.BackColor = Color.White;
            // Runs after LanguageForm, so the advanced box shows the value
            // STR_QUESTION_DETAILS__________ holds at that point, replacing any earlier text.
            richTextBoxAdvanced.Text = STR_QUESTION_DETAILS__________;
        }

        /// <summary>
        /// Italian counterpart of EngForm, using code "ita".
        /// </summary>
        private void ItaForm()
        {
            LanguageForm("ita");
            pictureBoxLangENG.BackColor = Color.White;
            pictureBoxLangITA.BackColor = Color.Firebrick;
            pictureBoxLangFRA.BackColor = Color.White;
            pictureBoxLangGER.BackColor = Color.White;
            pictureBoxLangNET.BackColor = Color.White;
            pictureBoxLangESP.BackColor = Color.White;
            richTextBoxAdvanced.Text = STR_QUESTION_DETAILS__________;
        }

        /// <summary>
        /// French counterpart, using code "fra".
        /// </summary>
        private void FraForm()
        {
            LanguageForm("fra");
            pictureBoxLangENG.BackColor = Color.White;
            pictureBoxLangITA.BackColor = Color.White;
            pictureBoxLangFRA.BackColor = Color.Firebrick;
            pictureBoxLangGER.BackColor = Color.White;
            pictureBoxLangNET.BackColor = Color.White;
            pictureBoxLangESP.BackColor = Color.White;
            richTextBoxAdvanced.Text = STR_QUESTION_DETAILS__________;
        }

        /// <summary>
        /// German counterpart, using code "ger".
        /// </summary>
        private void GerForm()
        {
            LanguageForm("ger");
            pictureBoxLangENG.BackColor = Color.White;
            pictureBoxLangITA.BackColor = Color.White;
            pictureBoxLangFRA.BackColor = Color.White;
            pictureBoxLangGER.BackColor = Color.Firebrick;
            pictureBoxLangNET.BackColor = Color.White;
            pictureBoxLangESP.BackColor = Color.White;
            richTextBoxAdvanced.Text = STR_QUESTION_DETAILS__________;
        }

        /// <summary>
        /// Counterpart for "dutch", using code "net" to match the NET document names.
        /// </summary>
        private void NetForm()
        {
            LanguageForm("net");
            pictureBoxLangENG.BackColor = Color.White;
            pictureBoxLangITA.BackColor = Color.White;
            pictureBoxLangFRA.BackColor = Color.White;
            pictureBoxLangGER.BackColor = Color.White;
            pictureBoxLangNET.BackColor = Color.Firebrick;
            pictureBoxLangESP.BackColor = Color.White;
            richTextBoxAdvanced.Text = STR_QUESTION_DETAILS__________;
        }

        /// <summary>
        /// Spanish counterpart, using code "esp".
        /// </summary>
        private void EspForm()
        {
            LanguageForm("esp");
            pictureBoxLangENG.BackColor = Color.White;
            pictureBoxLangITA.BackColor = Color.White;
            pictureBoxLangFRA.BackColor = Color.White;
            pictureBoxLangGER.BackColor = Color.White;
            pictureBoxLangNET.BackColor = Color.White;
            pictureBoxLangESP.BackColor = Color.Firebrick;
            richTextBoxAdvanced.Text = STR_QUESTION_DETAILS__________;
        }
    }
}
