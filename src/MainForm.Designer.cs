namespace LS_Tool
{
	partial class MainForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.groupBoxAntSel = new System.Windows.Forms.GroupBox();
			this.labelModel = new System.Windows.Forms.Label();
			this.listBoxModel = new System.Windows.Forms.ListBox();
			this.groupBoxLang = new System.Windows.Forms.GroupBox();
			this.pictureBoxLangESP = new System.Windows.Forms.PictureBox();
			this.pictureBoxLangNET = new System.Windows.Forms.PictureBox();
			this.pictureBoxLangGER = new System.Windows.Forms.PictureBox();
			this.pictureBoxLangFRA = new System.Windows.Forms.PictureBox();
			this.pictureBoxLangITA = new System.Windows.Forms.PictureBox();
			this.pictureBoxLangENG = new System.Windows.Forms.PictureBox();
			this.groupBoxStatus = new System.Windows.Forms.GroupBox();
			this.labelErr = new System.Windows.Forms.Label();
			this.labelCom = new System.Windows.Forms.Label();
			this.buttonLedErr = new System.Windows.Forms.Button();
			this.buttonLedCom = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.buttonStart = new System.Windows.Forms.Button();
			this.buttonLedBox = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonRun = new System.Windows.Forms.Button();
			this.buttonGet = new System.Windows.Forms.Button();
			this.buttonSet = new System.Windows.Forms.Button();
			this.buttonCON = new System.Windows.Forms.Button();
			this.buttonDIS = new System.Windows.Forms.Button();
			this.buttonReset = new System.Windows.Forms.Button();
			this.buttonLoad = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonWLA = new System.Windows.Forms.Button();
			this.labelDBVer = new System.Windows.Forms.Label();
			this.buttonAR = new System.Windows.Forms.Button();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.groupBoxHWdetected = new System.Windows.Forms.GroupBox();
			this.labelBoxHWdetected = new System.Windows.Forms.Label();
			this.labelPanHWdetected = new System.Windows.Forms.Label();
			this.buttonLedPan = new System.Windows.Forms.Button();
			this._xlTabDrawer = new GrayIris.Utilities.UI.Controls.XlTabDrawer();
			this.tabPageAdvanced = new GrayIris.Utilities.UI.Controls.YaTabPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.richTextBoxAdvanced = new LS_Tool.AdvRichTextBox();
			this.groupBoxPCMEMRW = new System.Windows.Forms.GroupBox();
			this.groupBoxFRAMRW = new System.Windows.Forms.GroupBox();
			this.groupBoxFW = new System.Windows.Forms.GroupBox();
			this.labelPAN = new System.Windows.Forms.Label();
			this.labelBOX = new System.Windows.Forms.Label();
			this.labelSQFWPAN = new System.Windows.Forms.Label();
			this.labelSQFWBOX = new System.Windows.Forms.Label();
			this.labelPanNewFW = new System.Windows.Forms.Label();
			this.labelBoxNewFW = new System.Windows.Forms.Label();
			this.labelBoxFWversion = new System.Windows.Forms.Label();
			this.labelPanFWversion = new System.Windows.Forms.Label();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Parameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.buttonDownload = new System.Windows.Forms.Button();
			this.tabPageStandard = new GrayIris.Utilities.UI.Controls.YaTabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.richTextBoxStep = new LS_Tool.AdvRichTextBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pictureBoxStep = new System.Windows.Forms.PictureBox();
			this._tabs = new GrayIris.Utilities.UI.Controls.YaTabControl();
			this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
			this.buttonInfo = new System.Windows.Forms.Button();
			this.groupBoxDBVer = new System.Windows.Forms.GroupBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.panelUM = new System.Windows.Forms.Panel();
			this.labelUM = new System.Windows.Forms.Label();
			this.groupBoxAntSel.SuspendLayout();
			this.groupBoxLang.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangESP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangNET)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangGER)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangFRA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangITA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangENG)).BeginInit();
			this.groupBoxStatus.SuspendLayout();
			this.groupBoxHWdetected.SuspendLayout();
			this.tabPageAdvanced.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBoxPCMEMRW.SuspendLayout();
			this.groupBoxFRAMRW.SuspendLayout();
			this.groupBoxFW.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.tabPageStandard.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep)).BeginInit();
			this._tabs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
			this.groupBoxDBVer.SuspendLayout();
			this.panelUM.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxAntSel
			// 
			this.groupBoxAntSel.BackColor = System.Drawing.Color.White;
			this.groupBoxAntSel.Controls.Add(this.labelModel);
			this.groupBoxAntSel.Controls.Add(this.listBoxModel);
			this.groupBoxAntSel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxAntSel.ForeColor = System.Drawing.Color.Firebrick;
			this.groupBoxAntSel.Location = new System.Drawing.Point(17, 345);
			this.groupBoxAntSel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.groupBoxAntSel.Name = "groupBoxAntSel";
			this.groupBoxAntSel.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.groupBoxAntSel.Size = new System.Drawing.Size(272, 185);
			this.groupBoxAntSel.TabIndex = 0;
			this.groupBoxAntSel.TabStop = false;
			this.groupBoxAntSel.Text = "Model selection";
			// 
			// labelModel
			// 
			this.labelModel.BackColor = System.Drawing.Color.White;
			this.labelModel.ForeColor = System.Drawing.Color.Firebrick;
			this.labelModel.Location = new System.Drawing.Point(9, 44);
			this.labelModel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelModel.Name = "labelModel";
			this.labelModel.Size = new System.Drawing.Size(237, 34);
			this.labelModel.TabIndex = 11;
			this.labelModel.Text = "Choose Model";
			// 
			// listBoxModel
			// 
			this.listBoxModel.BackColor = System.Drawing.Color.White;
			this.listBoxModel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listBoxModel.Enabled = false;
			this.listBoxModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.listBoxModel.ForeColor = System.Drawing.Color.Black;
			this.listBoxModel.FormattingEnabled = true;
			this.listBoxModel.ItemHeight = 22;
			this.listBoxModel.Location = new System.Drawing.Point(17, 80);
			this.listBoxModel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.listBoxModel.Name = "listBoxModel";
			this.listBoxModel.Size = new System.Drawing.Size(231, 88);
			this.listBoxModel.TabIndex = 0;
			this.toolTip.SetToolTip(this.listBoxModel, "Model selection");
			this.listBoxModel.SelectedIndexChanged += new System.EventHandler(this.listBoxModelSelectedIndexChanged);
			// 
			// groupBoxLang
			// 
			this.groupBoxLang.Controls.Add(this.pictureBoxLangESP);
			this.groupBoxLang.Controls.Add(this.pictureBoxLangNET);
			this.groupBoxLang.Controls.Add(this.pictureBoxLangGER);
			this.groupBoxLang.Controls.Add(this.pictureBoxLangFRA);
			this.groupBoxLang.Controls.Add(this.pictureBoxLangITA);
			this.groupBoxLang.Controls.Add(this.pictureBoxLangENG);
			this.groupBoxLang.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxLang.ForeColor = System.Drawing.Color.Firebrick;
			this.groupBoxLang.Location = new System.Drawing.Point(1317, 19);
			this.groupBoxLang.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.groupBoxLang.Name = "groupBoxLang";
			this.groupBoxLang.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.groupBoxLang.Size = new System.Drawing.Size(130, 607);
			this.groupBoxLang.TabIndex = 1;
			this.groupBoxLang.TabStop = false;
			this.groupBoxLang.Text = "Language";
			// 
			// pictureBoxLangESP
			// 
			this.pictureBoxLangESP.BackColor = System.Drawing.Color.White;
			this.pictureBoxLangESP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxLangESP.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLangESP.Image")));
			this.pictureBoxLangESP.Location = new System.Drawing.Point(27, 505);
			this.pictureBoxLangESP.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.pictureBoxLangESP.Name = "pictureBoxLangESP";
			this.pictureBoxLangESP.Size = new System.Drawing.Size(74, 74);
			this.pictureBoxLangESP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxLangESP.TabIndex = 19;
			this.pictureBoxLangESP.TabStop = false;
			this.toolTip.SetToolTip(this.pictureBoxLangESP, "Seleccione el idioma español");
			this.pictureBoxLangESP.Click += new System.EventHandler(this.pictureBoxLangESPClick);
			this.pictureBoxLangESP.MouseLeave += new System.EventHandler(this.PictureBoxLangESPMouseLeave);
			this.pictureBoxLangESP.MouseHover += new System.EventHandler(this.PictureBoxLangESPMouseHover);
			// 
			// pictureBoxLangNET
			// 
			this.pictureBoxLangNET.BackColor = System.Drawing.Color.White;
			this.pictureBoxLangNET.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxLangNET.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLangNET.Image")));
			this.pictureBoxLangNET.Location = new System.Drawing.Point(27, 413);
			this.pictureBoxLangNET.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.pictureBoxLangNET.Name = "pictureBoxLangNET";
			this.pictureBoxLangNET.Size = new System.Drawing.Size(74, 74);
			this.pictureBoxLangNET.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxLangNET.TabIndex = 18;
			this.pictureBoxLangNET.TabStop = false;
			this.toolTip.SetToolTip(this.pictureBoxLangNET, "Selecteer de Nederlandse taal");
			this.pictureBoxLangNET.Click += new System.EventHandler(this.pictureBoxLangNETClick);
			this.pictureBoxLangNET.MouseLeave += new System.EventHandler(this.PictureBoxLangNETMouseLeave);
			this.pictureBoxLangNET.MouseHover += new System.EventHandler(this.PictureBoxLangNETMouseHover);
			// 
			// pictureBoxLangGER
			// 
			this.pictureBoxLangGER.BackColor = System.Drawing.Color.White;
			this.pictureBoxLangGER.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxLangGER.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLangGER.Image")));
			this.pictureBoxLangGER.Location = new System.Drawing.Point(27, 321);
			this.pictureBoxLangGER.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.pictureBoxLangGER.Name = "pictureBoxLangGER";
			this.pictureBoxLangGER.Size = new System.Drawing.Size(74, 74);
			this.pictureBoxLangGER.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxLangGER.TabIndex = 17;
			this.pictureBoxLangGER.TabStop = false;
			this.toolTip.SetToolTip(this.pictureBoxLangGER, "Wählen Sie die Deutsch Sprache aus");
			this.pictureBoxLangGER.Click += new System.EventHandler(this.pictureBoxLangGERClick);
			this.pictureBoxLangGER.MouseLeave += new System.EventHandler(this.PictureBoxLangGERMouseLeave);
			this.pictureBoxLangGER.MouseHover += new System.EventHandler(this.PictureBoxLangGERMouseHover);
			// 
			// pictureBoxLangFRA
			// 
			this.pictureBoxLangFRA.BackColor = System.Drawing.Color.White;
			this.pictureBoxLangFRA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxLangFRA.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLangFRA.Image")));
			this.pictureBoxLangFRA.Location = new System.Drawing.Point(27, 229);
			this.pictureBoxLangFRA.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.pictureBoxLangFRA.Name = "pictureBoxLangFRA";
			this.pictureBoxLangFRA.Size = new System.Drawing.Size(74, 74);
			this.pictureBoxLangFRA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxLangFRA.TabIndex = 16;
			this.pictureBoxLangFRA.TabStop = false;
			this.toolTip.SetToolTip(this.pictureBoxLangFRA, "Sélectionnez la langue française");
			this.pictureBoxLangFRA.Click += new System.EventHandler(this.pictureBoxLangFRAClick);
			this.pictureBoxLangFRA.MouseLeave += new System.EventHandler(this.PictureBoxLangFRAMouseLeave);
			this.pictureBoxLangFRA.MouseHover += new System.EventHandler(this.PictureBoxLangFRAMouseHover);
			// 
			// pictureBoxLangITA
			// 
			this.pictureBoxLangITA.BackColor = System.Drawing.Color.White;
			this.pictureBoxLangITA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxLangITA.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLangITA.Image")));
			this.pictureBoxLangITA.Location = new System.Drawing.Point(27, 137);
			this.pictureBoxLangITA.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.pictureBoxLangITA.Name = "pictureBoxLangITA";
			this.pictureBoxLangITA.Size = new System.Drawing.Size(74, 74);
			this.pictureBoxLangITA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxLangITA.TabIndex = 15;
			this.pictureBoxLangITA.TabStop = false;
			this.toolTip.SetToolTip(this.pictureBoxLangITA, "Seleziona la lingua italiana");
			this.pictureBoxLangITA.Click += new System.EventHandler(this.pictureBoxLangITAClick);
			this.pictureBoxLangITA.MouseLeave += new System.EventHandler(this.PictureBoxLangITAMouseLeave);
			this.pictureBoxLangITA.MouseHover += new System.EventHandler(this.PictureBoxLangITAMouseHover);
			// 
			// pictureBoxLangENG
			// 
			this.pictureBoxLangENG.BackColor = System.Drawing.Color.White;
			this.pictureBoxLangENG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxLangENG.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLangENG.Image")));
			this.pictureBoxLangENG.Location = new System.Drawing.Point(27, 45);
			this.pictureBoxLangENG.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.pictureBoxLangENG.Name = "pictureBoxLangENG";
			this.pictureBoxLangENG.Size = new System.Drawing.Size(74, 74);
			this.pictureBoxLangENG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxLangENG.TabIndex = 14;
			this.pictureBoxLangENG.TabStop = false;
			this.toolTip.SetToolTip(this.pictureBoxLangENG, "Select the english language");
			this.pictureBoxLangENG.Click += new System.EventHandler(this.pictureBoxLangENGClick);
			this.pictureBoxLangENG.MouseLeave += new System.EventHandler(this.PictureBoxLangENGMouseLeave);
			this.pictureBoxLangENG.MouseHover += new System.EventHandler(this.PictureBoxLangENGMouseHover);
			// 
			// groupBoxStatus
			// 
			this.groupBoxStatus.Controls.Add(this.labelErr);
			this.groupBoxStatus.Controls.Add(this.labelCom);
			this.groupBoxStatus.Controls.Add(this.buttonLedErr);
			this.groupBoxStatus.Controls.Add(this.buttonLedCom);
			this.groupBoxStatus.Controls.Add(this.progressBar);
			this.groupBoxStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxStatus.ForeColor = System.Drawing.Color.Firebrick;
			this.groupBoxStatus.Location = new System.Drawing.Point(235, 639);
			this.groupBoxStatus.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.groupBoxStatus.Name = "groupBoxStatus";
			this.groupBoxStatus.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.groupBoxStatus.Size = new System.Drawing.Size(929, 98);
			this.groupBoxStatus.TabIndex = 2;
			this.groupBoxStatus.TabStop = false;
			this.groupBoxStatus.Text = "Status";
			// 
			// labelErr
			// 
			this.labelErr.ForeColor = System.Drawing.Color.Firebrick;
			this.labelErr.Location = new System.Drawing.Point(115, 60);
			this.labelErr.Name = "labelErr";
			this.labelErr.Size = new System.Drawing.Size(68, 22);
			this.labelErr.TabIndex = 10;
			this.labelErr.Text = "ERR";
			this.labelErr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelCom
			// 
			this.labelCom.ForeColor = System.Drawing.Color.Firebrick;
			this.labelCom.Location = new System.Drawing.Point(25, 60);
			this.labelCom.Name = "labelCom";
			this.labelCom.Size = new System.Drawing.Size(68, 22);
			this.labelCom.TabIndex = 9;
			this.labelCom.Text = "COM";
			this.labelCom.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// buttonLedErr
			// 
			this.buttonLedErr.BackColor = System.Drawing.Color.Silver;
			this.buttonLedErr.Enabled = false;
			this.buttonLedErr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonLedErr.ForeColor = System.Drawing.Color.DimGray;
			this.buttonLedErr.Location = new System.Drawing.Point(120, 35);
			this.buttonLedErr.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.buttonLedErr.Name = "buttonLedErr";
			this.buttonLedErr.Size = new System.Drawing.Size(57, 20);
			this.buttonLedErr.TabIndex = 3;
			this.buttonLedErr.UseVisualStyleBackColor = false;
			// 
			// buttonLedCom
			// 
			this.buttonLedCom.BackColor = System.Drawing.Color.Silver;
			this.buttonLedCom.Enabled = false;
			this.buttonLedCom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonLedCom.ForeColor = System.Drawing.Color.DimGray;
			this.buttonLedCom.Location = new System.Drawing.Point(30, 35);
			this.buttonLedCom.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.buttonLedCom.Name = "buttonLedCom";
			this.buttonLedCom.Size = new System.Drawing.Size(57, 20);
			this.buttonLedCom.TabIndex = 2;
			this.buttonLedCom.UseVisualStyleBackColor = false;
			// 
			// progressBar
			// 
			this.progressBar.ForeColor = System.Drawing.Color.White;
			this.progressBar.Location = new System.Drawing.Point(233, 34);
			this.progressBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(668, 42);
			this.progressBar.TabIndex = 0;
			// 
			// buttonStart
			// 
			this.buttonStart.BackColor = System.Drawing.Color.White;
			this.buttonStart.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
			this.buttonStart.FlatAppearance.BorderSize = 4;
			this.buttonStart.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
			this.buttonStart.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
			this.buttonStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold);
			this.buttonStart.ForeColor = System.Drawing.Color.Firebrick;
			this.buttonStart.Location = new System.Drawing.Point(492, 416);
			this.buttonStart.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(464, 105);
			this.buttonStart.TabIndex = 2;
			this.buttonStart.Text = "START";
			this.toolTip.SetToolTip(this.buttonStart, "START");
			this.buttonStart.UseVisualStyleBackColor = false;
			this.buttonStart.Click += new System.EventHandler(this.buttonStartClick);
			// 
			// buttonLedBox
			// 
			this.buttonLedBox.BackColor = System.Drawing.Color.Silver;
			this.buttonLedBox.Enabled = false;
			this.buttonLedBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonLedBox.ForeColor = System.Drawing.Color.DimGray;
			this.buttonLedBox.Location = new System.Drawing.Point(60, 35);
			this.buttonLedBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.buttonLedBox.Name = "buttonLedBox";
			this.buttonLedBox.Size = new System.Drawing.Size(57, 20);
			this.buttonLedBox.TabIndex = 5;
			this.buttonLedBox.UseVisualStyleBackColor = false;
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.BackColor = System.Drawing.Color.LemonChiffon;
			this.toolTip.ForeColor = System.Drawing.Color.White;
			this.toolTip.InitialDelay = 100;
			this.toolTip.ReshowDelay = 100;
			// 
			// buttonRun
			// 
			this.buttonRun.BackColor = System.Drawing.Color.White;
			this.buttonRun.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.buttonRun.FlatAppearance.BorderSize = 2;
			this.buttonRun.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
			this.buttonRun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonRun.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.buttonRun.ForeColor = System.Drawing.Color.LightGray;
			this.buttonRun.Location = new System.Drawing.Point(216, 279);
			this.buttonRun.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.buttonRun.Name = "buttonRun";
			this.buttonRun.Size = new System.Drawing.Size(73, 50);
			this.buttonRun.TabIndex = 5;
			this.buttonRun.Text = "RUN";
			this.toolTip.SetToolTip(this.buttonRun, "RUN");
			this.buttonRun.UseVisualStyleBackColor = false;
			this.buttonRun.Click += new System.EventHandler(this.buttonRunClick);
			// 
			// buttonGet
			// 
			this.buttonGet.BackColor = System.Drawing.Color.White;
			this.buttonGet.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.buttonGet.FlatAppearance.BorderSize = 4;
			this.buttonGet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
			this.buttonGet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
			this.buttonGet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonGet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.buttonGet.ForeColor = System.Drawing.Color.LightGray;
			this.buttonGet.Location = new System.Drawing.Point(14, 31);
			this.buttonGet.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.buttonGet.Name = "buttonGet";
			this.buttonGet.Size = new System.Drawing.Size(112, 60);
			this.buttonGet.TabIndex = 6;
			this.buttonGet.Text = "GET";
			this.toolTip.SetToolTip(this.buttonGet, "GET");
			this.buttonGet.UseVisualStyleBackColor = false;
			this.buttonGet.Click += new System.EventHandler(this.ButtonGetClick);
			this.buttonGet.MouseHover += new System.EventHandler(this.ButtonGetMouseHover);
			// 
			// buttonSet
			// 
			this.buttonSet.BackColor = System.Drawing.Color.White;
			this.buttonSet.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.buttonSet.FlatAppearance.BorderSize = 4;
			this.buttonSet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
			this.buttonSet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
			this.buttonSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.buttonSet.ForeColor = System.Drawing.Color.LightGray;
			this.buttonSet.Location = new System.Drawing.Point(14, 100);
			this.buttonSet.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.buttonSet.Name = "buttonSet";
			this.buttonSet.Size = new System.Drawing.Size(112, 60);
			this.buttonSet.TabIndex = 7;
			this.buttonSet.Text = "SET";
			this.toolTip.SetToolTip(this.buttonSet, "SET");
			this.buttonSet.UseVisualStyleBackColor = false;
			this.buttonSet.Click += new System.EventHandler(this.ButtonSetClick);
			this.buttonSet.MouseHover += new System.EventHandler(this.ButtonSetMouseHover);
			// 
			// buttonCON
			// 
			this.buttonCON.BackColor = System.Drawing.Color.White;
			this.buttonCON.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
			this.buttonCON.FlatAppearance.BorderSize = 2;
			this.buttonCON.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
			this.buttonCON.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
			this.buttonCON.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCON.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.buttonCON.ForeColor = System.Drawing.Color.Firebrick;
			this.buttonCON.Location = new System.Drawing.Point(216, 279);
			this.buttonCON.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.buttonCON.Name = "buttonCON";
			this.buttonCON.Size = new System.Drawing.Size(73, 50);
			this.buttonCON.TabIndex = 37;
			this.buttonCON.Text = "CON";
			this.toolTip.SetToolTip(this.buttonCON, "CON");
			this.buttonCON.UseVisualStyleBackColor = false;
			this.buttonCON.Click += new System.EventHandler(this.ButtonCONClick);
			// 
			// buttonDIS
			// 
			this.buttonDIS.BackColor = System.Drawing.Color.White;
			this.buttonDIS.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
			this.buttonDIS.FlatAppearance.BorderSize = 2;
			this.buttonDIS.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
			this.buttonDIS.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
			this.buttonDIS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDIS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.buttonDIS.ForeColor = System.Drawing.Color.Firebrick;
			this.buttonDIS.Location = new System.Drawing.Point(130, 279);
			this.buttonDIS.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.buttonDIS.Name = "buttonDIS";
			this.buttonDIS.Size = new System.Drawing.Size(73, 50);
			this.buttonDIS.TabIndex = 38;
			this.buttonDIS.Text = "DIS";
			this.toolTip.SetToolTip(this.buttonDIS, "DIS");
			this.buttonDIS.UseVisualStyleBackColor = false;
			this.buttonDIS.Click += new System.EventHandler(this.ButtonDISClick);
			// 
			// buttonReset
			// 
			this.buttonReset.BackColor = System.Drawing.Color.White;
			this.buttonReset.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.buttonReset.FlatAppearance.BorderSize = 4;
			this.buttonReset.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
			this.buttonReset.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
			this.buttonReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.buttonReset.ForeColor = System.Drawing.Color.LightGray;
			this.buttonReset.Location = new System.Drawing.Point(14, 238);
			this.buttonReset.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(112, 60);
			this.buttonReset.TabIndex = 9;
			this.buttonReset.Text = "RST";
			this.toolTip.SetToolTip(this.buttonReset, "RST");
			this.buttonReset.UseVisualStyleBackColor = false;
			this.buttonReset.Click += new System.EventHandler(this.ButtonResetClick);
			this.buttonReset.MouseHover += new System.EventHandler(this.ButtonResetMouseHover);
			// 
			// buttonLoad
			// 
			this.buttonLoad.BackColor = System.Drawing.Color.White;
			this.buttonLoad.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.buttonLoad.FlatAppearance.BorderSize = 4;
			this.buttonLoad.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
			this.buttonLoad.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
			this.buttonLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.buttonLoad.ForeColor = System.Drawing.Color.LightGray;
			this.buttonLoad.Location = new System.Drawing.Point(14, 100);
			this.buttonLoad.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.buttonLoad.Name = "buttonLoad";
			this.buttonLoad.Size = new System.Drawing.Size(112, 60);
			this.buttonLoad.TabIndex = 10;
			this.buttonLoad.Text = "LOAD";
			this.toolTip.SetToolTip(this.buttonLoad, "LOAD");
			this.buttonLoad.UseVisualStyleBackColor = false;
			this.buttonLoad.Click += new System.EventHandler(this.ButtonLoadClick);
			this.buttonLoad.MouseHover += new System.EventHandler(this.ButtonLoadMouseHover);
			// 
			// buttonSave
			// 
			this.buttonSave.BackColor = System.Drawing.Color.White;
			this.buttonSave.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.buttonSave.FlatAppearance.BorderSize = 4;
			this.buttonSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
			this.buttonSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
			this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.buttonSave.ForeColor = System.Drawing.Color.LightGray;
			this.buttonSave.Location = new System.Drawing.Point(14, 31);
			this.buttonSave.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(112, 60);
			this.buttonSave.TabIndex = 11;
			this.buttonSave.Text = "SAVE";
			this.toolTip.SetToolTip(this.buttonSave, "SAVE");
			this.buttonSave.UseVisualStyleBackColor = false;
			this.buttonSave.Click += new System.EventHandler(this.ButtonSaveClick);
			this.buttonSave.MouseHover += new System.EventHandler(this.ButtonSaveMouseHover);
			// 
			// buttonWLA
			// 
			this.buttonWLA.BackColor = System.Drawing.Color.White;
			this.buttonWLA.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.buttonWLA.FlatAppearance.BorderSize = 4;
			this.buttonWLA.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
			this.buttonWLA.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
			this.buttonWLA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonWLA.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.buttonWLA.ForeColor = System.Drawing.Color.LightGray;
			this.buttonWLA.Location = new System.Drawing.Point(14, 169);
			this.buttonWLA.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.buttonWLA.Name = "buttonWLA";
			this.buttonWLA.Size = new System.Drawing.Size(112, 60);
			this.buttonWLA.TabIndex = 12;
			this.buttonWLA.Text = "WLA";
			this.toolTip.SetToolTip(this.buttonWLA, "WLA");
			this.buttonWLA.UseVisualStyleBackColor = false;
			this.buttonWLA.Click += new System.EventHandler(this.ButtonWLAClick);
			this.buttonWLA.MouseHover += new System.EventHandler(this.ButtonWLAMouseHover);
			// 
			// labelDBVer
			// 
			this.labelDBVer.BackColor = System.Drawing.Color.White;
			this.labelDBVer.ForeColor = System.Drawing.Color.Black;
			this.labelDBVer.Location = new System.Drawing.Point(18, 31);
			this.labelDBVer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelDBVer.Name = "labelDBVer";
			this.labelDBVer.Size = new System.Drawing.Size(237, 34);
			this.labelDBVer.TabIndex = 11;
			this.labelDBVer.Text = "YYYYMMDD HH:MM:SS";
			this.labelDBVer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.labelDBVer, "YYYYMMDD HH:MM:SS");
			// 
			// buttonAR
			// 
			this.buttonAR.BackColor = System.Drawing.Color.White;
			this.buttonAR.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
			this.buttonAR.FlatAppearance.BorderSize = 2;
			this.buttonAR.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
			this.buttonAR.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
			this.buttonAR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.buttonAR.ForeColor = System.Drawing.Color.Firebrick;
			this.buttonAR.Location = new System.Drawing.Point(17, 30);
			this.buttonAR.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.buttonAR.Name = "buttonAR";
			this.buttonAR.Size = new System.Drawing.Size(73, 50);
			this.buttonAR.TabIndex = 41;
			this.buttonAR.Text = "AR";
			this.toolTip.SetToolTip(this.buttonAR, "Application Restart");
			this.buttonAR.UseVisualStyleBackColor = false;
			this.buttonAR.Click += new System.EventHandler(this.ButtonARClick);
			// 
			// timer
			// 
			this.timer.Interval = 500;
			this.timer.Tick += new System.EventHandler(this.TimerTick);
			// 
			// groupBoxHWdetected
			// 
			this.groupBoxHWdetected.BackColor = System.Drawing.Color.White;
			this.groupBoxHWdetected.Controls.Add(this.labelBoxHWdetected);
			this.groupBoxHWdetected.Controls.Add(this.labelPanHWdetected);
			this.groupBoxHWdetected.Controls.Add(this.buttonLedPan);
			this.groupBoxHWdetected.Controls.Add(this.buttonLedBox);
			this.groupBoxHWdetected.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxHWdetected.ForeColor = System.Drawing.Color.Firebrick;
			this.groupBoxHWdetected.Location = new System.Drawing.Point(1187, 639);
			this.groupBoxHWdetected.Margin = new System.Windows.Forms.Padding(4, 5, 18, 19);
			this.groupBoxHWdetected.Name = "groupBoxHWdetected";
			this.groupBoxHWdetected.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.groupBoxHWdetected.Size = new System.Drawing.Size(261, 98);
			this.groupBoxHWdetected.TabIndex = 22;
			this.groupBoxHWdetected.TabStop = false;
			this.groupBoxHWdetected.Text = "HW Detected";
			// 
			// labelBoxHWdetected
			// 
			this.labelBoxHWdetected.ForeColor = System.Drawing.Color.Firebrick;
			this.labelBoxHWdetected.Location = new System.Drawing.Point(54, 60);
			this.labelBoxHWdetected.Name = "labelBoxHWdetected";
			this.labelBoxHWdetected.Size = new System.Drawing.Size(68, 22);
			this.labelBoxHWdetected.TabIndex = 8;
			this.labelBoxHWdetected.Text = "BOX";
			this.labelBoxHWdetected.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelPanHWdetected
			// 
			this.labelPanHWdetected.ForeColor = System.Drawing.Color.Firebrick;
			this.labelPanHWdetected.Location = new System.Drawing.Point(144, 60);
			this.labelPanHWdetected.Name = "labelPanHWdetected";
			this.labelPanHWdetected.Size = new System.Drawing.Size(68, 22);
			this.labelPanHWdetected.TabIndex = 7;
			this.labelPanHWdetected.Text = "PAN";
			this.labelPanHWdetected.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// buttonLedPan
			// 
			this.buttonLedPan.BackColor = System.Drawing.Color.Silver;
			this.buttonLedPan.Enabled = false;
			this.buttonLedPan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonLedPan.ForeColor = System.Drawing.Color.DimGray;
			this.buttonLedPan.Location = new System.Drawing.Point(150, 35);
			this.buttonLedPan.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.buttonLedPan.Name = "buttonLedPan";
			this.buttonLedPan.Size = new System.Drawing.Size(57, 20);
			this.buttonLedPan.TabIndex = 5;
			this.buttonLedPan.UseVisualStyleBackColor = false;
			// 
			// tabPageAdvanced
			// 
			this.tabPageAdvanced.BackColor = System.Drawing.Color.White;
			this.tabPageAdvanced.Controls.Add(this.panel2);
			this.tabPageAdvanced.Controls.Add(this.groupBoxPCMEMRW);
			this.tabPageAdvanced.Controls.Add(this.groupBoxFRAMRW);
			this.tabPageAdvanced.Controls.Add(this.groupBoxFW);
			this.tabPageAdvanced.Controls.Add(this.dataGridView1);
			this.tabPageAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPageAdvanced.ForeColor = System.Drawing.Color.Firebrick;
			this.tabPageAdvanced.ImageIndex = 0;
			this.tabPageAdvanced.Location = new System.Drawing.Point(4, 41);
			this.tabPageAdvanced.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tabPageAdvanced.Name = "tabPageAdvanced";
			this.tabPageAdvanced.Size = new System.Drawing.Size(976, 551);
			this.tabPageAdvanced.TabIndex = 1;
			this.tabPageAdvanced.Text = "tabPage2";
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.richTextBoxAdvanced);
			this.panel2.Location = new System.Drawing.Point(17, 24);
			this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(6, 6, 0, 6);
			this.panel2.Size = new System.Drawing.Size(455, 350);
			this.panel2.TabIndex = 15;
			// 
			// richTextBoxAdvanced
			// 
			this.richTextBoxAdvanced.BackColor = System.Drawing.Color.White;
			this.richTextBoxAdvanced.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBoxAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBoxAdvanced.Location = new System.Drawing.Point(6, 6);
			this.richTextBoxAdvanced.Margin = new System.Windows.Forms.Padding(0);
			this.richTextBoxAdvanced.Name = "richTextBoxAdvanced";
			this.richTextBoxAdvanced.ReadOnly = true;
			this.richTextBoxAdvanced.RightMargin = 270;
			this.richTextBoxAdvanced.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.richTextBoxAdvanced.SelectionAlignment = LS_Tool.TextAlign.Left;
			this.richTextBoxAdvanced.ShortcutsEnabled = false;
			this.richTextBoxAdvanced.Size = new System.Drawing.Size(447, 336);
			this.richTextBoxAdvanced.TabIndex = 14;
			this.richTextBoxAdvanced.Text = "";
			this.richTextBoxAdvanced.MouseEnter += new System.EventHandler(this.RichTextBoxAdvancedMouseEnter);
			// 
			// groupBoxPCMEMRW
			// 
			this.groupBoxPCMEMRW.Controls.Add(this.buttonLoad);
			this.groupBoxPCMEMRW.Controls.Add(this.buttonSave);
			this.groupBoxPCMEMRW.ForeColor = System.Drawing.Color.Firebrick;
			this.groupBoxPCMEMRW.Location = new System.Drawing.Point(487, 350);
			this.groupBoxPCMEMRW.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxPCMEMRW.Name = "groupBoxPCMEMRW";
			this.groupBoxPCMEMRW.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxPCMEMRW.Size = new System.Drawing.Size(140, 174);
			this.groupBoxPCMEMRW.TabIndex = 14;
			this.groupBoxPCMEMRW.TabStop = false;
			this.groupBoxPCMEMRW.Text = "PC";
			// 
			// groupBoxFRAMRW
			// 
			this.groupBoxFRAMRW.Controls.Add(this.buttonWLA);
			this.groupBoxFRAMRW.Controls.Add(this.buttonReset);
			this.groupBoxFRAMRW.Controls.Add(this.buttonSet);
			this.groupBoxFRAMRW.Controls.Add(this.buttonGet);
			this.groupBoxFRAMRW.ForeColor = System.Drawing.Color.Firebrick;
			this.groupBoxFRAMRW.Location = new System.Drawing.Point(487, 12);
			this.groupBoxFRAMRW.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxFRAMRW.Name = "groupBoxFRAMRW";
			this.groupBoxFRAMRW.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxFRAMRW.Size = new System.Drawing.Size(140, 310);
			this.groupBoxFRAMRW.TabIndex = 12;
			this.groupBoxFRAMRW.TabStop = false;
			this.groupBoxFRAMRW.Text = "BOX";
			// 
			// groupBoxFW
			// 
			this.groupBoxFW.BackColor = System.Drawing.Color.White;
			this.groupBoxFW.Controls.Add(this.labelPAN);
			this.groupBoxFW.Controls.Add(this.labelBOX);
			this.groupBoxFW.Controls.Add(this.labelSQFWPAN);
			this.groupBoxFW.Controls.Add(this.labelSQFWBOX);
			this.groupBoxFW.Controls.Add(this.labelPanNewFW);
			this.groupBoxFW.Controls.Add(this.labelBoxNewFW);
			this.groupBoxFW.Controls.Add(this.labelBoxFWversion);
			this.groupBoxFW.Controls.Add(this.labelPanFWversion);
			this.groupBoxFW.ForeColor = System.Drawing.Color.Firebrick;
			this.groupBoxFW.Location = new System.Drawing.Point(17, 385);
			this.groupBoxFW.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxFW.Name = "groupBoxFW";
			this.groupBoxFW.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxFW.Size = new System.Drawing.Size(457, 139);
			this.groupBoxFW.TabIndex = 4;
			this.groupBoxFW.TabStop = false;
			this.groupBoxFW.Text = "FW";
			// 
			// labelPAN
			// 
			this.labelPAN.BackColor = System.Drawing.Color.White;
			this.labelPAN.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPAN.ForeColor = System.Drawing.Color.Black;
			this.labelPAN.Location = new System.Drawing.Point(34, 94);
			this.labelPAN.Name = "labelPAN";
			this.labelPAN.Size = new System.Drawing.Size(45, 25);
			this.labelPAN.TabIndex = 32;
			this.labelPAN.Text = "PAN";
			// 
			// labelBOX
			// 
			this.labelBOX.BackColor = System.Drawing.Color.White;
			this.labelBOX.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBOX.ForeColor = System.Drawing.Color.Black;
			this.labelBOX.Location = new System.Drawing.Point(34, 44);
			this.labelBOX.Name = "labelBOX";
			this.labelBOX.Size = new System.Drawing.Size(45, 25);
			this.labelBOX.TabIndex = 31;
			this.labelBOX.Text = "BOX";
			// 
			// labelSQFWPAN
			// 
			this.labelSQFWPAN.BackColor = System.Drawing.Color.White;
			this.labelSQFWPAN.Font = new System.Drawing.Font("Courier New", 15F);
			this.labelSQFWPAN.ForeColor = System.Drawing.Color.Black;
			this.labelSQFWPAN.Location = new System.Drawing.Point(79, 79);
			this.labelSQFWPAN.Name = "labelSQFWPAN";
			this.labelSQFWPAN.Size = new System.Drawing.Size(22, 50);
			this.labelSQFWPAN.TabIndex = 30;
			this.labelSQFWPAN.Text = "{";
			this.labelSQFWPAN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSQFWBOX
			// 
			this.labelSQFWBOX.BackColor = System.Drawing.Color.White;
			this.labelSQFWBOX.Font = new System.Drawing.Font("Courier New", 15F);
			this.labelSQFWBOX.ForeColor = System.Drawing.Color.Black;
			this.labelSQFWBOX.Location = new System.Drawing.Point(79, 29);
			this.labelSQFWBOX.Name = "labelSQFWBOX";
			this.labelSQFWBOX.Size = new System.Drawing.Size(22, 50);
			this.labelSQFWBOX.TabIndex = 27;
			this.labelSQFWBOX.Text = "{";
			this.labelSQFWBOX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPanNewFW
			// 
			this.labelPanNewFW.BackColor = System.Drawing.Color.White;
			this.labelPanNewFW.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPanNewFW.ForeColor = System.Drawing.Color.Black;
			this.labelPanNewFW.Location = new System.Drawing.Point(101, 104);
			this.labelPanNewFW.Name = "labelPanNewFW";
			this.labelPanNewFW.Size = new System.Drawing.Size(298, 25);
			this.labelPanNewFW.TabIndex = 28;
			this.labelPanNewFW.Text = "...........................";
			this.labelPanNewFW.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelBoxNewFW
			// 
			this.labelBoxNewFW.BackColor = System.Drawing.Color.White;
			this.labelBoxNewFW.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBoxNewFW.ForeColor = System.Drawing.Color.Black;
			this.labelBoxNewFW.Location = new System.Drawing.Point(101, 54);
			this.labelBoxNewFW.Name = "labelBoxNewFW";
			this.labelBoxNewFW.Size = new System.Drawing.Size(298, 25);
			this.labelBoxNewFW.TabIndex = 27;
			this.labelBoxNewFW.Text = "...........................";
			this.labelBoxNewFW.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelBoxFWversion
			// 
			this.labelBoxFWversion.BackColor = System.Drawing.Color.White;
			this.labelBoxFWversion.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBoxFWversion.ForeColor = System.Drawing.Color.Black;
			this.labelBoxFWversion.Location = new System.Drawing.Point(101, 29);
			this.labelBoxFWversion.Name = "labelBoxFWversion";
			this.labelBoxFWversion.Size = new System.Drawing.Size(298, 25);
			this.labelBoxFWversion.TabIndex = 1;
			this.labelBoxFWversion.Text = "...........................";
			this.labelBoxFWversion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPanFWversion
			// 
			this.labelPanFWversion.BackColor = System.Drawing.Color.White;
			this.labelPanFWversion.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPanFWversion.ForeColor = System.Drawing.Color.Black;
			this.labelPanFWversion.Location = new System.Drawing.Point(101, 79);
			this.labelPanFWversion.Name = "labelPanFWversion";
			this.labelPanFWversion.Size = new System.Drawing.Size(298, 25);
			this.labelPanFWversion.TabIndex = 2;
			this.labelPanFWversion.Text = "...........................";
			this.labelPanFWversion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ID,
			this.Parameter,
			this.Value});
			this.dataGridView1.Enabled = false;
			this.dataGridView1.Location = new System.Drawing.Point(644, 22);
			this.dataGridView1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersWidth = 24;
			this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridView1.RowTemplate.Height = 24;
			this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(315, 500);
			this.dataGridView1.TabIndex = 8;
			this.dataGridView1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridView1CellBeginEdit);
			this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1CellEndEdit);
			this.dataGridView1.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridView1RowHeaderMouseClick);
			this.dataGridView1.SelectionChanged += new System.EventHandler(this.DataGridView1SelectionChanged);
			this.dataGridView1.Click += new System.EventHandler(this.DataGridView1Click);
			this.dataGridView1.MouseEnter += new System.EventHandler(this.DataGridView1MouseEnter);
			// 
			// ID
			// 
			this.ID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.ID.Frozen = true;
			this.ID.HeaderText = "ID";
			this.ID.Name = "ID";
			this.ID.ReadOnly = true;
			this.ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ID.Width = 32;
			// 
			// Parameter
			// 
			this.Parameter.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.Parameter.Frozen = true;
			this.Parameter.HeaderText = "Parameter";
			this.Parameter.Name = "Parameter";
			this.Parameter.ReadOnly = true;
			this.Parameter.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Parameter.Width = 93;
			// 
			// Value
			// 
			this.Value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.Value.Frozen = true;
			this.Value.HeaderText = "Value";
			this.Value.Name = "Value";
			this.Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Value.Width = 57;
			// 
			// buttonDownload
			// 
			this.buttonDownload.BackColor = System.Drawing.Color.White;
			this.buttonDownload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDownload.BackgroundImage")));
			this.buttonDownload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonDownload.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
			this.buttonDownload.FlatAppearance.BorderSize = 2;
			this.buttonDownload.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
			this.buttonDownload.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
			this.buttonDownload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDownload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonDownload.Location = new System.Drawing.Point(130, 654);
			this.buttonDownload.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.buttonDownload.Name = "buttonDownload";
			this.buttonDownload.Size = new System.Drawing.Size(71, 75);
			this.buttonDownload.TabIndex = 24;
			this.buttonDownload.UseVisualStyleBackColor = false;
			this.buttonDownload.Click += new System.EventHandler(this.buttonDownloadClick);
			// 
			// tabPageStandard
			// 
			this.tabPageStandard.BackColor = System.Drawing.Color.White;
			this.tabPageStandard.Controls.Add(this.buttonStart);
			this.tabPageStandard.Controls.Add(this.panel1);
			this.tabPageStandard.Controls.Add(this.panel3);
			this.tabPageStandard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPageStandard.ForeColor = System.Drawing.Color.Firebrick;
			this.tabPageStandard.ImageIndex = 0;
			this.tabPageStandard.Location = new System.Drawing.Point(4, 41);
			this.tabPageStandard.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tabPageStandard.Name = "tabPageStandard";
			this.tabPageStandard.Size = new System.Drawing.Size(976, 551);
			this.tabPageStandard.TabIndex = 0;
			this.tabPageStandard.Text = "tabPage1";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.richTextBoxStep);
			this.panel1.Location = new System.Drawing.Point(492, 18);
			this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(6, 6, 0, 6);
			this.panel1.Size = new System.Drawing.Size(464, 376);
			this.panel1.TabIndex = 15;
			// 
			// richTextBoxStep
			// 
			this.richTextBoxStep.BackColor = System.Drawing.Color.White;
			this.richTextBoxStep.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBoxStep.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBoxStep.Location = new System.Drawing.Point(6, 6);
			this.richTextBoxStep.Margin = new System.Windows.Forms.Padding(0);
			this.richTextBoxStep.Name = "richTextBoxStep";
			this.richTextBoxStep.ReadOnly = true;
			this.richTextBoxStep.RightMargin = 279;
			this.richTextBoxStep.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.richTextBoxStep.SelectionAlignment = LS_Tool.TextAlign.Left;
			this.richTextBoxStep.ShortcutsEnabled = false;
			this.richTextBoxStep.Size = new System.Drawing.Size(456, 362);
			this.richTextBoxStep.TabIndex = 14;
			this.richTextBoxStep.Text = "";
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.pictureBoxStep);
			this.panel3.Location = new System.Drawing.Point(17, 18);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(5);
			this.panel3.Size = new System.Drawing.Size(455, 504);
			this.panel3.TabIndex = 16;
			// 
			// pictureBoxStep
			// 
			this.pictureBoxStep.BackColor = System.Drawing.Color.White;
			this.pictureBoxStep.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxStep.Image = global::LS_Tool.Resource00.USB_CABLE_PC;
			this.pictureBoxStep.Location = new System.Drawing.Point(5, 5);
			this.pictureBoxStep.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.pictureBoxStep.Name = "pictureBoxStep";
			this.pictureBoxStep.Size = new System.Drawing.Size(443, 492);
			this.pictureBoxStep.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxStep.TabIndex = 4;
			this.pictureBoxStep.TabStop = false;
			// 
			// _tabs
			// 
			this._tabs.ActiveColor = System.Drawing.Color.White;
			this._tabs.BackColor = System.Drawing.Color.White;
			this._tabs.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(169)))), ((int)(((byte)(169)))));
			this._tabs.Controls.Add(this.tabPageStandard);
			this._tabs.Controls.Add(this.tabPageAdvanced);
			this._tabs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this._tabs.ForeColor = System.Drawing.Color.Firebrick;
			this._tabs.ImageIndex = 0;
			this._tabs.ImageList = null;
			this._tabs.InactiveColor = System.Drawing.Color.White;
			this._tabs.Location = new System.Drawing.Point(310, 30);
			this._tabs.Name = "_tabs";
			this._tabs.ScrollButtonStyle = GrayIris.Utilities.UI.Controls.YaScrollButtonStyle.Auto;
			this._tabs.SelectedIndex = 0;
			this._tabs.SelectedTab = this.tabPageStandard;
			this._tabs.Size = new System.Drawing.Size(984, 596);
			this._tabs.TabDock = System.Windows.Forms.DockStyle.Top;
			this._tabs.TabDrawer = this._xlTabDrawer;
			this._tabs.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this._tabs.TabIndex = 23;
			this._tabs.TabChanging += new GrayIris.Utilities.UI.Controls.TabChangingEventHandler(this._tabsTabChanging);
			// 
			// pictureBoxLogo
			// 
			this.pictureBoxLogo.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxLogo.Image = global::LS_Tool.Resource00.Logo_no_sfondo_grande;
			this.pictureBoxLogo.Location = new System.Drawing.Point(25, 50);
			this.pictureBoxLogo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.pictureBoxLogo.Name = "pictureBoxLogo";
			this.pictureBoxLogo.Size = new System.Drawing.Size(255, 249);
			this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxLogo.TabIndex = 3;
			this.pictureBoxLogo.TabStop = false;
			// 
			// buttonInfo
			// 
			this.buttonInfo.BackColor = System.Drawing.Color.White;
			this.buttonInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonInfo.BackgroundImage")));
			this.buttonInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonInfo.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
			this.buttonInfo.FlatAppearance.BorderSize = 2;
			this.buttonInfo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightGray;
			this.buttonInfo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
			this.buttonInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonInfo.Location = new System.Drawing.Point(35, 654);
			this.buttonInfo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.buttonInfo.Name = "buttonInfo";
			this.buttonInfo.Size = new System.Drawing.Size(71, 75);
			this.buttonInfo.TabIndex = 25;
			this.buttonInfo.UseVisualStyleBackColor = false;
			this.buttonInfo.Click += new System.EventHandler(this.buttonInfoClick);
			// 
			// groupBoxDBVer
			// 
			this.groupBoxDBVer.BackColor = System.Drawing.Color.White;
			this.groupBoxDBVer.Controls.Add(this.labelDBVer);
			this.groupBoxDBVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxDBVer.ForeColor = System.Drawing.Color.Firebrick;
			this.groupBoxDBVer.Location = new System.Drawing.Point(17, 546);
			this.groupBoxDBVer.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.groupBoxDBVer.Name = "groupBoxDBVer";
			this.groupBoxDBVer.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.groupBoxDBVer.Size = new System.Drawing.Size(272, 80);
			this.groupBoxDBVer.TabIndex = 12;
			this.groupBoxDBVer.TabStop = false;
			this.groupBoxDBVer.Text = "Database Version";
			// 
			// comboBox1
			// 
			this.comboBox1.ForeColor = System.Drawing.Color.Firebrick;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(202, 30);
			this.comboBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(87, 28);
			this.comboBox1.TabIndex = 39;
			this.comboBox1.Text = "PORT";
			this.comboBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ComboBox1MouseClick);
			// 
			// checkBox1
			// 
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.ForeColor = System.Drawing.Color.Firebrick;
			this.checkBox1.Location = new System.Drawing.Point(17, 279);
			this.checkBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(109, 32);
			this.checkBox1.TabIndex = 40;
			this.checkBox1.Text = "AutoCON";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// checkBox2
			// 
			this.checkBox2.Checked = true;
			this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox2.ForeColor = System.Drawing.Color.Firebrick;
			this.checkBox2.Location = new System.Drawing.Point(17, 304);
			this.checkBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(109, 32);
			this.checkBox2.TabIndex = 42;
			this.checkBox2.Text = "AutoPRG";
			this.checkBox2.UseVisualStyleBackColor = true;
			// 
			// checkBox3
			// 
			this.checkBox3.Checked = true;
			this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox3.ForeColor = System.Drawing.Color.Firebrick;
			this.checkBox3.Location = new System.Drawing.Point(17, 85);
			this.checkBox3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(64, 32);
			this.checkBox3.TabIndex = 43;
			this.checkBox3.Text = "B";
			this.checkBox3.UseVisualStyleBackColor = true;
			this.checkBox3.CheckedChanged += new System.EventHandler(this.CheckBox3CheckedChanged);
			// 
			// checkBox4
			// 
			this.checkBox4.Checked = true;
			this.checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox4.ForeColor = System.Drawing.Color.Firebrick;
			this.checkBox4.Location = new System.Drawing.Point(17, 110);
			this.checkBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new System.Drawing.Size(50, 32);
			this.checkBox4.TabIndex = 44;
			this.checkBox4.Text = "P";
			this.checkBox4.UseVisualStyleBackColor = true;
			this.checkBox4.CheckedChanged += new System.EventHandler(this.CheckBox4CheckedChanged);
			// 
			// panelUM
			// 
			this.panelUM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelUM.Controls.Add(this.labelUM);
			this.panelUM.Location = new System.Drawing.Point(310, 29);
			this.panelUM.Name = "panelUM";
			this.panelUM.Size = new System.Drawing.Size(984, 53);
			this.panelUM.TabIndex = 49;
			this.panelUM.Visible = false;
			// 
			// labelUM
			// 
			this.labelUM.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelUM.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelUM.ForeColor = System.Drawing.Color.Firebrick;
			this.labelUM.Location = new System.Drawing.Point(0, 0);
			this.labelUM.Name = "labelUM";
			this.labelUM.Size = new System.Drawing.Size(982, 51);
			this.labelUM.TabIndex = 47;
			this.labelUM.Text = "Info";
			this.labelUM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(1468, 744);
			this.Controls.Add(this.panelUM);
			this.Controls.Add(this.checkBox4);
			this.Controls.Add(this.checkBox3);
			this.Controls.Add(this.checkBox2);
			this.Controls.Add(this.buttonAR);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.groupBoxDBVer);
			this.Controls.Add(this.buttonDIS);
			this.Controls.Add(this.buttonInfo);
			this.Controls.Add(this.buttonDownload);
			this.Controls.Add(this.buttonCON);
			this.Controls.Add(this._tabs);
			this.Controls.Add(this.groupBoxAntSel);
			this.Controls.Add(this.pictureBoxLogo);
			this.Controls.Add(this.groupBoxHWdetected);
			this.Controls.Add(this.groupBoxStatus);
			this.Controls.Add(this.groupBoxLang);
			this.Controls.Add(this.buttonRun);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = global::LS_Tool.Resource00.MA_VE_LS_32x32;
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MELDEDEX Leveling System Tool 1.0.4";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormFormClosing);
			this.Shown += new System.EventHandler(this.MainFormShown);
			this.groupBoxAntSel.ResumeLayout(false);
			this.groupBoxLang.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangESP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangNET)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangGER)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangFRA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangITA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLangENG)).EndInit();
			this.groupBoxStatus.ResumeLayout(false);
			this.groupBoxHWdetected.ResumeLayout(false);
			this.tabPageAdvanced.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.groupBoxPCMEMRW.ResumeLayout(false);
			this.groupBoxFRAMRW.ResumeLayout(false);
			this.groupBoxFW.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.tabPageStandard.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep)).EndInit();
			this._tabs.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
			this.groupBoxDBVer.ResumeLayout(false);
			this.panelUM.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
