/*
 * Handles model selection, the production start-up confirmation, serial commands to the FTDI
 * device, the guard on the advanced tab, and firmware transfer over XModem. The BOX/PAN program
 * buttons store the chosen package path in FW, send BOXPROG or PANPROG and re-enable the timer.
 * LoadFirmware extracts a package into the shared data buffer, sets InhibitRead and starts the
 * background worker. The worker transmits data while ProgressChanged updates the progress bar and
 * text and records XModemResult, which RunWorkerCompleted checks before clearing InhibitRead. Each
 * command method stops the timer before writing and restarts it only when the write succeeds.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using Microsoft.Win32;
using GrayIris.Utilities.UI.Controls;
using FTD2XX_NET;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Principal;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Ionic.Zip;

namespace LS_Tool
{
	public partial class MainForm : Form
	{
		#region UserDefinedMethods
		
		/// <summary>
		/// This handler also runs on programmatic changes, such as setting SelectedItem in
		/// MainFormShown, clearing it after CAMBIA, and the restore at the end of this method.
		/// </summary>
		private void listBoxModelSelectedIndexChanged(object sender, EventArgs e)
		{
			if (listBoxModelEnabled)
			{
				// This is recorded even when nothing is selected (-1), so a later locked restore
				// goes back to "no selection".
				lastSelectedIndex = listBoxModel.SelectedIndex;
				// An index of -1 means SelectedItem is null, so the picture and firmware-type
				// updates are skipped.
				if (listBoxModel.SelectedIndex >= 0)
				{
					// In production the picture is always looked up by the item text. If no
					// resource has that name, GetObject returns null and the picture box is
					// cleared.
					if (LicType == "PRODUCTION") {
						USBimageListIndex = 3;
						var rm = new System.Resources.ResourceManager("LS_Tool.Resource00", System.Reflection.Assembly.GetExecutingAssembly()); 
						pictureBoxStep.Image = (Bitmap)rm.GetObject(listBoxModel.SelectedItem.ToString());
						rm.ReleaseAllResources();
					}
					else 
					{
						// In other license types, a disabled list shows the LEVELLING picture
						// instead of the model picture.
						if (listBoxModel.Enabled)
						{
							var rm = new System.Resources.ResourceManager("LS_Tool.Resource00", System.Reflection.Assembly.GetExecutingAssembly()); 
							pictureBoxStep.Image = (Bitmap)rm.GetObject(listBoxModel.SelectedItem.ToString());
							rm.ReleaseAllResources();
						}
						else 
						{
							var rm = new System.Resources.ResourceManager("LS_Tool.Resource00", System.Reflection.Assembly.GetExecutingAssembly()); 
							pictureBoxStep.Image = (Bitmap)rm.GetObject("LEVELLING");
							rm.ReleaseAllResources();
						}
					}
					PanNotPresent = false;
					
					ModelSelectionFlash = false;
					// Only models whose text contains "TOUCH" clear FirmwareSTD, which changes how
					// panel progress is shown in ProgressChanged. For example, "12V/24V NV5"
					// leaves FirmwareSTD true.
					if (listBoxModel.Text.Contains("TOUCH"))
						FirmwareSTD = false;
					else
						FirmwareSTD = true;
				}
				// This runs in production even when the selection was cleared to -1.
				if (LicType == "PRODUCTION") screenN = 1;
			}
			else
			{
				// When the list is locked, a new choice is undone by the next line, which raises
				// this handler again. In that second call the index equals lastSelectedIndex, so
				// the message appears then, and setting the same index again raises no further
				// event.
				if (listBoxModel.SelectedIndex == lastSelectedIndex)
				{
					if(buttonStart.Text == "100% UPDATED!")
						MessageBox.Show(STR_SYSTEM_UPDATE_COMPLETE____);
					else
						MessageBox.Show(STR_SYSTEM_UPDATE_IN_PROGRESS_);
				}
				listBoxModel.SelectedIndex = lastSelectedIndex;
			}
		}
		

		
		/// <summary>
		/// Process.Start opens the URL through the shell. Only the one Win32 error code checked
		/// below produces the browser message; other Win32Exception codes show nothing, and any
		/// other exception shows a warning.
		/// </summary>
		private void OpenURL(string url)
		{
			try {
				Process.Start(url);
			} catch (System.ComponentModel.Win32Exception noBrowser) {
				if (noBrowser.ErrorCode == -2147467259) {
					MessageBox.Show(STR_BROWSER_NOT_FOUND_________ + noBrowser.Message);
				}
			} catch (System.Exception other) {
				MessageBox.Show(STR_WARNING___________________ + other.Message);
			}
		}
		
		/// <summary>
		/// Runs once the form is first displayed. In production it restores the last configuration
		/// and blocks on the ModelForm dialog, which decides whether the UI is locked or the user
		/// must pick a model.
		/// </summary>
		void MainFormShown(object sender, EventArgs e)
		{
			panelUM.Size = new Size(_tabs.Size.Width, panelUM.Size.Height);
			
			// Creates a default device.ini only if none exists; an existing file is left
			// untouched.
			if (!System.IO.File.Exists(Application.StartupPath + "\\Conf\\device.ini")) {
        		System.IO.File.WriteAllText(Application.StartupPath + "\\Conf\\device.ini", "DeviceFound = false");
    		}
			
			if (LicType == "PRODUCTION") {

					// The emptiness check covers 15 values, but the block below also resets the
					// CAL, IL, IS and CS values. Those are therefore replaced only when one of the
					// checked values is empty.
					if(LastB == "" || LastP == "" || LastModel == "" ||
					   LastPRTM == "" || LastFCTM == "" || LastAUTH == "" || LastMATH == "" || LastMAXR == "" || LastMAXP == "" ||
					   LastHFR == "" || LastHBK == "" || LastLLNG == "" || LastLSHT == "" || LastSIZE == "" || LastASTM == "") 
					{
						LastB = "BOX programmazione attivata";
						LastP = "PAN programmazione attivata";
						LastModel = "12V/24V NV5";
						LastPRTM = "600";
						LastFCTM = "450";
						LastAUTH = "200";
						LastMATH = "750";
						LastMAXR = "6000";
						LastMAXP = "3000";
						LastCALR = "0.000";
						LastCALP = "0.000";
						LastCASR = "0.000";
						LastCASP = "0.000";
						LastHFR = "300";
						LastHBK = "200";
						LastLLNG = "4000";
						LastLSHT = "1000";
						LastILNF = "3000";
						LastILNB = "3000";
						LastISHF = "6000";
						LastISHB = "6000";
						LastCSR = "83";
						LastCSP = "83";
						LastSIZE = "300";
						LastASTM = "400";
					}
					
					// Setting SelectedItem runs listBoxModelSelectedIndexChanged, which refreshes
					// the picture, FirmwareSTD and screenN.
					// Production has no model step: the list is open from the start (CONFERMA locks it).
					listBoxModelEnabled = true;
					listBoxModel.Enabled = true;
					listBoxModel.SelectedItem = LastModel;
					
					LastRelaiseInfo();
					
					// Only 12 of the restored values are written to the grid, into rows 0–5,
					// 10–13, 20 and 21; the grid must have at least 22 rows.
					dataGridView1.Rows[0].Cells["Value"].Value = LastPRTM;
					dataGridView1.Rows[1].Cells["Value"].Value = LastFCTM;
					dataGridView1.Rows[2].Cells["Value"].Value = LastAUTH;
					dataGridView1.Rows[3].Cells["Value"].Value = LastMATH;
					dataGridView1.Rows[4].Cells["Value"].Value = LastMAXR;
					dataGridView1.Rows[5].Cells["Value"].Value = LastMAXP;
					dataGridView1.Rows[10].Cells["Value"].Value = LastHFR;
					dataGridView1.Rows[11].Cells["Value"].Value = LastHBK;
					dataGridView1.Rows[12].Cells["Value"].Value = LastLLNG;
					dataGridView1.Rows[13].Cells["Value"].Value = LastLSHT;
					dataGridView1.Rows[20].Cells["Value"].Value = LastSIZE;
					dataGridView1.Rows[21].Cells["Value"].Value = LastASTM;
					
					if (LastB == "BOX programmazione NON attivata" && LastP == "PAN programmazione NON attivata") {
						LastB = "BOX programmazione attivata"; 	// evito il caso che BOX non sia abilitato
					}
					
					
					// Only the exact "NON attivata" text counts as disabled, so any other LastB or
					// LastP text leaves the checkbox checked.
					if(LastB == "BOX programmazione NON attivata")
						checkBox3.Checked = false;
					else
						checkBox3.Checked = true;
					

					if(LastP == "PAN programmazione NON attivata")
						checkBox4.Checked = false;
					else
						checkBox4.Checked = true;
					

				
					ModelForm signForm = new ModelForm();
					
					// With a bad model checksum, the confirm button is hidden, so the dialog can
					// only close through the change path.
					if (crc16_model_KO) {
						signForm.buttonConfirm.Enabled = false;
						signForm.buttonConfirm.Visible = false;
						signForm.textBoxConfirm1.Text = "File di configurazione corrotto o non trovato, premere CAMBIA per proseguire e salvare la configurazione in un nuovo file tramite il comando SET in modalità avanzata.";
						signForm.textBoxConfirm2.Text = "";
						signForm.pictureBoxConfirm.Image = null;
					}
					else {
						signForm.textBoxConfirm1.Text = "Spegnere il sistema, premere CONFERMA per confermare l'ultima configurazione utilizzata sotto riportata oppure premere CAMBIA per selezionare una configurazione differente o per chiudere l'applicazione.";
						
						// Remove drops the 12-character prefix "BOX zipFW = " or "PAN zipFW = ".
						// "NESSUNO" means no firmware is recorded, so no comparison is made.
						string info_boxfw = InfoBOXFW.Remove(0, 12);
						string info_panfw = InfoPANFW.Remove(0, 12);
					
						// Example: InfoBOXFW "BOX zipFW = X" gives info_boxfw "X". If box_fw is
						// "Y", the user is warned and InfoBOXFW is rewritten with a banner showing
						// that Y will be used.
						if ((info_boxfw != "NESSUNO") && (box_fw != info_boxfw)) {
							MessageBox.Show("Variazione FW di configurazione " + info_boxfw + ". Salvare una nuova configurazione procedendo fino al comando SET in modalità avanzata. Se si procede comunque sarà utilizzato il FW nel database " + box_fw,
							                "Errore!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						InfoBOXFW = "\r\n!!! ATTENZIONE RICHIESTA NUOVA CONFIGURAZIONE !!!\r\n" + InfoBOXFW + "*\r\nma sarà utilizzato il FW nel database\r\n            " + box_fw + "\r\n";
						}
						
						if ((info_panfw != "NESSUNO") && (pan_fw != info_panfw)) {
							MessageBox.Show("Variazione FW di configurazione " + info_panfw + ". Salvare una nuova configurazione procedendo fino al comando SET in modalità avanzata. Se si procede comunque sarà utilizzato il FW nel database " + pan_fw,
							                "Errore!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							InfoPANFW = "\r\n!!! ATTENZIONE RICHIESTA NUOVA CONFIGURAZIONE !!!\r\n" + InfoPANFW + "*\r\nma sarà utilizzato il FW nel database\r\n            " + pan_fw + "\r\n";
						}
						// Remove(0, 4) drops the "BOX " or "PAN " prefix, so "BOX programmazione
						// attivata" is shown as "programmazione attivata".
						signForm.textBoxConfirm2.Text = "BOX FW    = " + LastB.Remove(0, 4) + "\r\n" + InfoBOXFW + "\r\nPAN FW    = " + LastP.Remove(0, 4) + "\r\n" + InfoPANFW +
							"\r\nMODELLO   = " + LastModel + "\r\nPARAMETRI AUTORESET\r\n";
						var rm = new System.Resources.ResourceManager("LS_Tool.Resource00", System.Reflection.Assembly.GetExecutingAssembly()); 
						signForm.pictureBoxConfirm.Image = (Bitmap)rm.GetObject(LastModel);
						rm.ReleaseAllResources();
					}
					signForm.pictureBoxLogoMVSmall1.Visible = true;
					signForm.pictureBoxConfirm.BackColor = Color.White;
					// ShowDialog blocks until the dialog closes. screenN and dynscanEnabled are
					// then set whether or not the user confirmed.
					signForm.ShowDialog();
				
					screenN = 1;
					
					dynscanEnabled = signForm.dynscanEn;
					
					// Confirming locks the configuration. The model list, language pictures,
					// download, info, connect and disconnect buttons, checkboxes, combo box and
					// start/run buttons are disabled, and only the active language keeps its
					// colour.
					if (signForm.Confirm) {
						ConfirmFlag = true;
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
						if (lang != "french")  pictureBoxLangFRA.BackColor = Color.LightGray;
						if (lang != "german")  pictureBoxLangGER.BackColor = Color.LightGray;
						if (lang != "dutch")   pictureBoxLangNET.BackColor = Color.LightGray;
						if (lang != "spanish") pictureBoxLangESP.BackColor = Color.LightGray;
						
						buttonDownloadFlash = false;
						buttonDownload.Enabled = false;
						
						buttonInfo.Enabled = false;
						buttonDownload.FlatAppearance.BorderColor = Color.LightGray;
						buttonInfo.FlatAppearance.BorderColor = Color.LightGray;
						
						buttonDIS.BackColor = Color.White;
						buttonDIS.FlatAppearance.BorderColor = Color.LightGray;
						buttonDIS.ForeColor = Color.LightGray;
						
						buttonCON.BackColor = Color.White;
						buttonCON.FlatAppearance.BorderColor = Color.LightGray;
						buttonCON.ForeColor = Color.LightGray;
						buttonCON.Enabled = false;
						
						buttonDIS.Enabled = false;
						
						// Turning off AutoCheck makes clicks stop toggling the checkboxes while
						// their restored states stay visible.
						checkBox1.AutoCheck = false;
						checkBox2.AutoCheck = false;
						checkBox3.AutoCheck = false;
						checkBox4.AutoCheck = false;
						
						checkBox1.ForeColor = Color.LightGray;
						checkBox2.ForeColor = Color.LightGray;
						checkBox3.ForeColor = Color.LightGray;
						checkBox4.ForeColor = Color.LightGray;
						comboBox1.Enabled = false;
						
						buttonStart.Enabled = false;
						buttonRun.Enabled = false;
						buttonStart.BackColor = Color.White;
						buttonRun.BackColor = Color.White;
						
						// Assumes the grid has at least TotNumPar rows; column 2 is coloured red
						// to show the values are fixed.
						for (int i = 0; i < TotNumPar; i++) {
							dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.Red;
						}
					}
					else {
			        	// Clearing the selection raises the selection handler with index -1 while
			        	// the list is still enabled, so lastSelectedIndex becomes -1.
			        	listBoxModel.SelectedItem = null;
						ModelSelectionFlash = true;
						UserEdit = 1;
						buttonDownloadFlash = true;
					}
			}
			
				
		}
		
		/// <summary>
		/// The XModem object wraps the current FTDI device and reaches DoWork through e.Argument.
		/// RunWorkerAsync throws InvalidOperationException if the worker is still busy.
		/// </summary>
		void StartXModemThread ()
		{
			XModem.XModem myXModem = new XModem.XModem(myFtdiDevice);
			backgroundWorker1.RunWorkerAsync(myXModem);
		}
		
		/// <summary>
		/// Runs on the UI thread after DoWork ends. On success it turns the pending command flag
		/// into a programmed flag, checking the box flag before the panel flag.
		/// </summary>
		void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
				MessageBox.Show(STR_ERROR_____________________ + e.Error.Message);
			else if (e.Cancelled)
				MessageBox.Show(STR_CANCELLED_________________);
			else
			{
				if (cmdBoxProg) {
					cmdBoxProg = false;
					BoxProgrammed = true;
				}
				else if (cmdPanProg) {
					cmdPanProg = false;
					PanProgrammed = true;
				}
			}
			// XModemResult holds the last value reported through ProgressChanged, so a result
			// below the buffer length shows a download error even after a successful completion.
			if (XModemResult < data.Length)
				MessageBox.Show(STR_DOWNLOAD_ERROR____________)	;
			// Clears the InhibitRead flag set in LoadFirmware, whatever the outcome.
			InhibitRead = false;
		}
		
		/// <summary>
		/// Runs on the UI thread for each progress report. When a program button started the
		/// transfer (buttonProgUsed), only the bar moves; otherwise a four-line summary is rebuilt.
		/// </summary>
		void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			XModem.XModem.CurrentState currentState = (XModem.XModem.CurrentState)e.UserState;
			if (!buttonProgUsed)
			{
				string[] lines = new string[10];
				if (!BoxProgrammed)
					this.richTextBoxStep.Lines = lines;
		
				// When both units are programmable, the bar is split into halves. Example:
				// percPacket 60 gives 30 during the box phase and 80 (50 + 30) during the panel
				// phase.
				if (BoxProgrammable && PanProgrammable)
				{
					if (!BoxProgrammed) {
						lines[0] = STR_BOX_UPDATE_PROGRESS_______ + " " + currentState.percPacket.ToString("D3") + "%";
						if (LicType == "PRODUCTION") {
							if (!checkBox4.Checked) lines[1] = "Pannello progr. non attiva!";
							else lines[1] = STR_PANEL_UPDATE_PROGRESS_ZERO;
							// In production with only the box checked, the box gets the whole bar.
							// With neither unit checked, both lines report no selection and the
							// bar is not moved.
							if ((checkBox3.Checked) && (!checkBox4.Checked)) progressBar.Value = currentState.percPacket;
					    	else if (checkBox3.Checked) progressBar.Value = currentState.percPacket/2;
					    	else { lines[0] = "Nessuna selezione B,P!"; lines[1] = "Nessuna selezione B,P!"; }
						}
						else {
							if (FirmwareSTD){
								lines[1] = STR_PANEL_UPDATE_PROGRESS_ZERO;
	   							progressBar.Value = currentState.percPacket/2;
							}
							else {
								// For non-standard firmware, the panel is marked not programmable
								// in the box phase, so later reports take the single-unit branch
								// below.
								PanProgrammable = false;
							}
						}
					}
                	else {
						lines[1] = STR_PANEL_UPDATE_PROGRESS_____ + " " + currentState.percPacket.ToString("D3") + "%";
						if (LicType == "PRODUCTION") {
							if (!checkBox3.Checked) lines[0] = "Box programmaz. non attiva!";
							else lines[0] = STR_BOX_UPDATE_PROGRESS_______ + " 100%";
							// Mirrors the box case: a panel-only selection fills the whole bar,
							// and with both selected the panel fills the second half.
							if ((checkBox4.Checked) && (!checkBox3.Checked)) progressBar.Value = currentState.percPacket;
					    	else if (checkBox4.Checked) progressBar.Value = 50 + currentState.percPacket/2;
					    	else { lines[0] = "Nessuna selezione B,P!"; lines[1] = "Nessuna selezione B,P!"; }
						}
						else {
								lines[0] = STR_BOX_UPDATE_PROGRESS_______ + " 100%";
	    						progressBar.Value = 50 + currentState.percPacket/2;
						}
					}

				} 
				else {
					lines[0] = STR_BOX_UPDATE_PROGRESS_______ + " " + currentState.percPacket.ToString("D3") + "%";
					// With one unit, standard firmware reports no panel. Non-standard firmware
					// uses the second half only after the panel has been programmed.
					if (FirmwareSTD) {
						lines[1] = STR_PANEL_NOT_DETECTED________;
						progressBar.Value = currentState.percPacket;
					}
					else {
						if (PanProgrammed)
						{
							lines[1] = STR_PANEL_UPDATE_PROGRESS_____ + " 100%";
							progressBar.Value = 50 + currentState.percPacket/2;
						}
						else
						{
							lines[1] = STR_PANEL_UPDATE_PROGRESS_____ + " 000%";
							progressBar.Value = currentState.percPacket;
						}
					}
				}
				
				lines[2] = "---------------------------";
				// "D3" pads to three digits, so a bar value of 5 is shown as "005%".
				lines[3] = STR_TOTAL_UPDATE_PROGRESS_____ + " " + progressBar.Value.ToString("D3") + "%"; 
				this.richTextBoxStep.Lines = lines;
			}
			else
			{
				 progressBar.Value = currentState.percPacket;
			}
			// Updated on every report and read by RunWorkerCompleted.
			XModemResult = currentState.result;
		}
		
		/// <summary>
		/// Runs on a background thread and touches no controls. The shared data buffer must be
		/// filled before RunWorkerAsync, as LoadFirmware does.
		/// </summary>
		void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
		    BackgroundWorker worker = sender as BackgroundWorker;
		    XModem.XModem myXModem = (XModem.XModem)e.Argument;
		    myXModem.XmodemTransmit(data, data.Length, true, worker, e);
		}
		

		/// <summary>
		/// CheckZip validates the archive before anything is extracted. A bad archive or any
		/// exception sets InhibitRead, shows an error and closes the form.
		/// </summary>
		private void LoadFirmware(string filename) {
			try {
			
				if(ZipFile.CheckZip(filename))
					{
			    		using (ZipFile zip = ZipFile.Read(filename)) {
						  // Every entry is extracted into Data, overwriting existing files, but
						  // filename keeps only the last entry's name. With several entries, only
						  // the last is read and sent.
						  foreach (ZipEntry e in zip) {
							e.Extract(Application.StartupPath + "\\Data\\", ExtractExistingFileAction.OverwriteSilently);
							filename = e.FileName;
							Console.WriteLine("FW:" + filename + "...Extracted");
						  }
					    }
					    string uncompressed_file = Application.StartupPath + "\\Data\\" + filename;
					    data = ReadFileIntoByteArray(uncompressed_file);

					    // InhibitRead is set before the worker starts and cleared in
					    // RunWorkerCompleted.
					    InhibitRead = true;
					    StartXModemThread();
					}
		    	else
		    	{
					InhibitRead = true;	
		    		MessageBox.Show(STR_FILE_CORRUPTED_RETRY______);
			    	Close();
			    }
			}
			catch (System.Exception e) {
				InhibitRead = true;
	    		MessageBox.Show(STR_FILE_CORRUPTED_REINST_APP_ + " : " + e.Message);
		    	Close();
			}
		}
		
		
		/// <summary>
		/// The MemoryStream is pre-sized to the file length. ToArray returns only the bytes
		/// written, so the result length equals the bytes actually read.
		/// </summary>
		private static Byte[] ReadFileIntoByteArray(String filename)
        {
            MemoryStream ms;
            using (var f = new FileStream(filename, FileMode.Open, FileAccess.Read)) 
            {
                ms = new MemoryStream((Int32)f.Length);
                CopyStream(f, ms);
            }
       
            return ms.ToArray();
            
        }
        
        /// <summary>
        /// Copies in 32 KB chunks until Read returns 0. Example: a 100000-byte file takes three
        /// full reads of 32768 and one of 1696.
        /// </summary>
        private static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[32768];
            int bytesRead;
            while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, bytesRead);
            }
        }
        
        /// <summary>
        /// Does not send RUN itself. It sets RunCmdSequence, clears RunCmdExecuted and shows wait
        /// cursors, and RunCmd writes the command.
        /// </summary>
        void buttonRunClick(object sender, EventArgs e)
        {
			if (Running)
				MessageBox.Show(STR_RUN_MODE_IS_ENABLED_______);
			else
			{
				buttonStartFlash = false;
				progressBar.Value = 0;
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				this.richTextBoxStep.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				this.richTextBoxAdvanced.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				buttonStart.ForeColor = Color.LightGray;
				buttonStart.Refresh();
				RunCmdSequence = true;
				RunCmdExecuted = false;
				buttonRunFlash = true;
			}
        }
        
		/// <summary>
		/// Tab 1 is the advanced level. Checks run in order: no box detected or panel not
		/// programmable shows a message; a pending or active run cancels silently; an update in
		/// progress shows a message.
		/// </summary>
		void _tabsTabChanging(object sender, TabChangingEventArgs tcea)
		{
			if ((tcea.NewIndex == 1) && (!BoxDetected || !PanProgrammable)) {
				tcea.Cancel = true;
				MessageBox.Show(STR_EXEC_ALL_STEPS_TO_DETECT__);
			} 
			else if ((tcea.NewIndex == 1) && (buttonRunFlash || Running)) {
				tcea.Cancel = true;
			}
			else if ((tcea.NewIndex == 1) && (UpdateInProgress == 1)) {
				tcea.Cancel = true;
				MessageBox.Show(STR_SYSTEM_UPDATE_IN_PROGRESS_);
			}
			else if (tcea.NewIndex == 1) { // accedo livello Advanced
				// Because of short-circuiting, the OK/Cancel prompt appears only outside
				// production and when the date condition is false.
				if (LicType == "PRODUCTION" || (yyyymmdd >= yyyymmdd_limit && yyyymmdd_old < yyyymmdd_limit) || MessageBox.Show(STR_OK_ENTER_ADVANCED_MODE____, "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK) {

					checkBox1.Enabled = false;
					checkBox2.Enabled = false;
					checkBox3.Enabled = false;
					checkBox4.Enabled = false;
					buttonDIS.FlatAppearance.BorderColor = Color.LightGray;
					buttonDIS.ForeColor = Color.LightGray;
					buttonDIS.Enabled = false;
					
						// After a production confirmation, every parameter command button is
						// greyed and disabled and the grid becomes read-only; only the reset
						// button is highlighted.
						if (ConfirmFlag) {						
						    buttonGet.ForeColor = Color.LightGray;
						    buttonGet.FlatAppearance.BorderColor = Color.LightGray;
						    buttonSet.ForeColor = Color.LightGray;
						    buttonSet.FlatAppearance.BorderColor = Color.LightGray;
						    buttonWLA.ForeColor = Color.LightGray;
						    buttonWLA.FlatAppearance.BorderColor = Color.LightGray;
						    buttonReset.ForeColor = Color.LightGray;
						    buttonReset.FlatAppearance.BorderColor = Color.LightGray;
							buttonLoad.ForeColor = Color.LightGray;
						    buttonLoad.FlatAppearance.BorderColor = Color.LightGray;
						    buttonSave.ForeColor = Color.LightGray;
						    buttonSave.FlatAppearance.BorderColor = Color.LightGray;
							
							buttonSet.Enabled = false;
							buttonGet.Enabled = false;
							buttonReset.Enabled = false;
							buttonWLA.Enabled = false;
							buttonLoad.Enabled = false;
							buttonSave.Enabled = false;
							
								for (int i = 0; i < TotNumPar; i++) {
									dataGridView1.Rows [i].Cells [1].Style.BackColor = Color.LightGray;
							    	dataGridView1.Rows [i].Cells [2].Style.ForeColor = Color.Red;
								}
								dataGridView1.ReadOnly = true;
								dataGridView1.BackgroundColor = Color.Red;
								buttonReset.BackColor = Color.Lime;
								buttonReset.FlatAppearance.BorderColor = Color.Red;
								buttonReset.ForeColor = Color.Red;
						}
					
					
					// The help text is rebuilt on each entry. The control is hidden while the RTF
					// is loaded from resource bytes decoded as ASCII.
					richTextBoxAdvanced.Remove();
					
					richTextBoxAdvanced.Hide();
						var rm = new System.Resources.ResourceManager("LS_Tool.Resource00", System.Reflection.Assembly.GetExecutingAssembly()); 
					richTextBoxAdvanced.Rtf = System.Text.Encoding.ASCII.GetString((byte[])rm.GetObject(rtb_adv_doc));
					
					// Non-USER licenses get four pictures added at the marker texts in the
					// document.
					if (LicType != "USER") {
						System.Windows.Forms.PictureBox newPictureBox1 = new System.Windows.Forms.PictureBox();
						newPictureBox1.Image = (Bitmap)rm.GetObject("HFR");
						newPictureBox1.Size = ((Bitmap)rm.GetObject("HFR")).Size;
						richTextBoxAdvanced.AddControl(newPictureBox1, "_Figref#001: HFR");
				
						System.Windows.Forms.PictureBox newPictureBox2 = new System.Windows.Forms.PictureBox();
						newPictureBox2.Image = (Bitmap)rm.GetObject("HBK");
						newPictureBox2.Size = ((Bitmap)rm.GetObject("HBK")).Size;
						richTextBoxAdvanced.AddControl(newPictureBox2, "_Figref#002: HBK");

						System.Windows.Forms.PictureBox newPictureBox3 = new System.Windows.Forms.PictureBox();
						newPictureBox3.Image = (Bitmap)rm.GetObject("CYL");
						newPictureBox3.Size = ((Bitmap)rm.GetObject("CYL")).Size;
						richTextBoxAdvanced.AddControl(newPictureBox3, "_Figref#003: CYL");

						System.Windows.Forms.PictureBox newPictureBox4 = new System.Windows.Forms.PictureBox();
						newPictureBox4.Image = (Bitmap)rm.GetObject("LEN");
						newPictureBox4.Size = ((Bitmap)rm.GetObject("LEN")).Size;
						richTextBoxAdvanced.AddControl(newPictureBox4, "_Figref#004: LEN");
					}
					rm.ReleaseAllResources();
					
					richTextBoxAdvanced.SelectAll();
					richTextBoxAdvanced.SelectionAlignment = TextAlign.Justify;
					richTextBoxAdvanced.DeselectAll();
					
					richTextBoxAdvanced.Show();
					buttonStartFlash = false;
					buttonStart.ForeColor = Color.LightGray;
					buttonStart.Refresh();
					
					// Once the date limit is reached, entering advanced mode starts the same run
					// sequence as buttonRunClick. Otherwise the grid is enabled and an update is
					// requested.
					if (yyyymmdd >= yyyymmdd_limit) {
						this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
						this.richTextBoxStep.Cursor = System.Windows.Forms.Cursors.WaitCursor;
						this.richTextBoxAdvanced.Cursor = System.Windows.Forms.Cursors.WaitCursor;
						RunCmdSequence = true;
						RunCmdExecuted = false;
						buttonRunFlash = true;
					} 
					else {
						dataGridView1.Enabled = true;
						MessageBox.Show(STR_SYSTEM_MUST_BE_UPDATED____);
					}
       		   		buttonDIS.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
					buttonDIS.ForeColor = System.Drawing.Color.LightGray;
					
					tcea.Cancel = false;
				}
				else {
					tcea.Cancel = true;	
				}
			}
			else if (tcea.CurrentIndex == 1 && tcea.NewIndex == 0) { // uscita da AdvancedLevel

				// Leaving advanced mode is allowed silently only in production during a disconnect
				// attempt. Otherwise OK restarts the whole application, and Cancel keeps the
				// advanced tab.
				if (LicType == "PRODUCTION" && TryToDisconnect) {
					tcea.Cancel = false;
				}
				else if (MessageBox.Show(STR_OK_REMAIN_ADVANCED_MODE___, "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK) {
					
					//Equals to Restart Application
					Application.Restart();
				}
				else {
					tcea.Cancel = true;
				}
			}
			else {
				tcea.Cancel = false;
			}
		}
		
		/// <summary>
		/// SetParamCmdNum indexes SetParamCmdNumSel, which gives the grid row. Example: an entry
		/// "X" with cell value "600" sends "X 600\n". A null cell would throw at ToString.
		/// </summary>
		private bool SetParamCmd ()
		{			
	   		timer.Enabled = false;
			
			SetP_str_mem[SetParamCmdNumSel[SetParamCmdNum]] = dataGridView1.Rows[SetParamCmdNumSel[SetParamCmdNum]].Cells[2].Value.ToString();
			string str = SetParamCmdString[SetParamCmdNumSel[SetParamCmdNum]] + " " + SetP_str_mem[SetParamCmdNumSel[SetParamCmdNum]] + "\n";
			
			UInt32 NumBytesWritten = 0;
			// If the write fails, ComErrorHandler runs and the timer stays disabled. cmdSetParam
			// is set only after a successful write.
			if (myFtdiDevice.Write(str, str.Length, ref NumBytesWritten) != FTDI.FT_STATUS.FT_OK)
			{
				ComErrorHandler();
				return false;
			}
			cmdSetParam[SetParamCmdNumSel[SetParamCmdNum]] = true;
			timer.Enabled = true;
			return true;

		}
		
		private bool GetAllPCmd ()
		{			
		
		
	   		// Same write pattern as SetParamCmd. The wait cursors appear only once GETALLP has
	   		// been written.
	   		timer.Enabled = false;
			string str = "GETALLP\n";
			UInt32 NumBytesWritten = 0;
			if (myFtdiDevice.Write(str, str.Length, ref NumBytesWritten) != FTDI.FT_STATUS.FT_OK)
			{
				ComErrorHandler();
				return false;
			}
		
			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			richTextBoxStep.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			richTextBoxAdvanced.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			timer.Enabled = true;
			return true;
		}		
		
		/// <summary>
		/// Sends RUN with the same timer handling as the other commands.
		/// </summary>
		private bool RunCmd ()
		{			
	   		timer.Enabled = false;
			string str = "RUN\n";
			UInt32 NumBytesWritten = 0;
			if (myFtdiDevice.Write(str, str.Length, ref NumBytesWritten) != FTDI.FT_STATUS.FT_OK)
			{
				ComErrorHandler();
				return false;
			}
			timer.Enabled = true;
			return true;
		}
		
		/// <summary>
		/// The selected package is only opened to check it can be read; its path is kept in FW for
		/// the later transfer. buttonProgUsed makes ProgressChanged show only the bar.
		/// </summary>
		void buttonBoxProgClick(object sender, EventArgs e)
		{
			if (Running)
				MessageBox.Show(STR_RUN_MODE_IS_ENABLED_______);
			else
			{
				timer.Enabled = false;
				OpenFileDialog openFileDialog1 = new OpenFileDialog();
				openFileDialog1.InitialDirectory = Application.StartupPath + "\\Data\\Bin\\";
				openFileDialog1.Filter = "BOX Firmware|BOX*.zip";
				openFileDialog1.FilterIndex = 1;
				openFileDialog1.RestoreDirectory = true;
				if(openFileDialog1.ShowDialog() == DialogResult.OK)  
				{try {
					using (Stream packageStream = openFileDialog1.OpenFile())
					if (packageStream != null) { 	
						FW = openFileDialog1.FileName;
						string str0 = "BOXPROG\n";
						UInt32 NumBytesWritten = 0;
					    // Both flags are set before the write, so they remain set if the write
					    // fails. If the dialog is cancelled or an exception occurs, the timer
					    // stays disabled.
					    BoxProgCmdExecuted = true;
					    buttonProgUsed = true;
						if (myFtdiDevice.Write(str0, str0.Length, ref NumBytesWritten) != FTDI.FT_STATUS.FT_OK)
						{
							ComErrorHandler();
							return;
						}
					    timer.Enabled = true;
						return;
					} } catch (Exception ex) {
    					MessageBox.Show(STR_FILE_READ_ERROR___________ + " : " + ex.Message); 
    				}
				}
			}
		}
		
		/// <summary>
		/// Works like buttonBoxProgClick but does not set buttonProgUsed, so the text summary is
		/// shown unless an earlier box click already set it.
		/// </summary>
		void buttonPanProgClick(object sender, EventArgs e)
		{
			if (Running)
				MessageBox.Show(STR_RUN_MODE_IS_ENABLED_______);
			else
			{
				timer.Enabled = false;
				OpenFileDialog openFileDialog1 = new OpenFileDialog();
				openFileDialog1.InitialDirectory = Application.StartupPath + "\\Data\\Bin\\";
				openFileDialog1.Filter = "PAN Firmware|PAN*.zip";
				openFileDialog1.FilterIndex = 1;
				openFileDialog1.RestoreDirectory = true;
				if(openFileDialog1.ShowDialog() == DialogResult.OK)  
				{try {
					using (Stream packageStream = openFileDialog1.OpenFile())
					if (packageStream != null) { 	
						
						FW = openFileDialog1.FileName;
						
						string str0 = "PANPROG\n";
						UInt32 NumBytesWritten = 0;
					    PanProgCmdExecuted = true;
						if (myFtdiDevice.Write(str0, str0.Length, ref NumBytesWritten) != FTDI.FT_STATUS.FT_OK)
						{
							ComErrorHandler();
							return;
						}
					    timer.Enabled = true;
						return;
					} } catch (Exception ex) {
    					MessageBox.Show(STR_FILE_READ_ERROR___________ + " : " + ex.Message); 
    				}
				}
			}
		}
		
		#endregion
	}
}
