/*
 * Loads the startup configuration and runs the Start button of the main form as a step-by-step
 * wizard. LoadConfig picks the interface language and sets the localized texts for the standard
 * message box buttons. A production licence forces Italian and reads model.ini, whose 28 lines
 * fill the Last* fields and end with a CRC16 check. Otherwise the language comes from conf.ini,
 * which SaveConfig creates or overwrites. buttonStartClick checks shared flags such as
 * UpdateInProgress, ModelSelectionFlash, Running and the form cursor. It then shows a message,
 * moves screenN forward and sets up that screen, or on the last step deletes the .bin files under
 * Data and starts BoxProgCmd or PanProgCmd.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Resources;
using System.Reflection;
using FTD2XX_NET;
using System.IO.Compression;
using System.Net.NetworkInformation;
using GrayIris.Utilities.UI.Controls;

namespace LS_Tool
{
	public partial class MainForm : Form
	{
		#region LoadConfig

		/// <summary>
		/// Sets lang, runs the matching language form call, and then sets the MessageBoxManager
		/// button texts from the STR_ fields, so the buttons take whatever values the language call
		/// left. In production it also loads model.ini. Any problem there only sets crc16_model_KO,
		/// and this method never sets that flag back to false.
		/// </summary>
		private void LoadConfig()
		{
			//Load Configuration Files
			if (LicType == "PRODUCTION")
			{
				// In production the saved conf.ini choice is ignored, and the language buttons
				// below are disabled so the user cannot change it.
				lang="italian";
				ItaForm();
				
				//Language selection disbled
				pictureBoxLangENG.Enabled = false;
                pictureBoxLangITA.Enabled = false;
                pictureBoxLangFRA.Enabled = false;
                pictureBoxLangGER.Enabled = false;
                pictureBoxLangNET.Enabled = false;
                pictureBoxLangESP.Enabled = false;
                
				// Because lang was just set to "italian", this block greys out every language
				// button except the Italian one.
				if (lang != "english") pictureBoxLangENG.BackColor = Color.LightGray;
				if (lang != "italian") pictureBoxLangITA.BackColor = Color.LightGray;
				if (lang != "french") pictureBoxLangFRA.BackColor = Color.LightGray;
				if (lang != "german") pictureBoxLangGER.BackColor = Color.LightGray;
				if (lang != "dutch") pictureBoxLangNET.BackColor = Color.LightGray;
				if (lang != "spanish") pictureBoxLangESP.BackColor = Color.LightGray;
				
				// Set a new text on the standard MessageBox buttons
				MessageBoxManager.OK = STR_OK________________________;
				MessageBoxManager.Cancel = STR_CANCEL____________________;
				MessageBoxManager.Retry = STR_RETRY_____________________;
				MessageBoxManager.Ignore = STR_IGNORE____________________;
				MessageBoxManager.Abort = STR_ABORT_____________________;
				MessageBoxManager.Yes = STR_YES_______________________;
				MessageBoxManager.No = STR_NO________________________;
				// Activate the new text
				MessageBoxManager.Register();
				
				// A missing, wrongly sized or checksum-failing model.ini sets crc16_model_KO and
				// shows its error in Italian, since the language is fixed in this branch.
				if (File.Exists(Application.StartupPath + "\\Conf\\model.ini"))
				{
					// The file is read twice: as raw bytes for the checksum and as lines for the
					// fields.
					byte[] buffer = File.ReadAllBytes(Application.StartupPath + "\\Conf\\model.ini");
    				string[] configArray = File.ReadAllLines(Application.StartupPath + "\\Conf\\model.ini");
					// Exactly 28 lines are required: 27 values plus the checksum line. On any
					// other count none of the Last* fields are assigned, so they keep their
					// earlier values.
					if (configArray.Length != 28)
					{
						MessageBox.Show("File di configurazione corrotto, salvare una nuova configurazione procedendo fino al comando SET in modalità avanzata.","Errore!",MessageBoxButtons.OK,MessageBoxIcon.Error);
						crc16_model_KO = true;
					}
					else
					{
						// The fields are filled by position, so line order in model.ini must match
						// this list exactly.
						LastB = configArray[0];
						InfoBOXFW = configArray[1];
						LastP = configArray[2];
						InfoPANFW = configArray[3];
						LastModel = configArray[4];
						LastPRTM = configArray[5];
						LastFCTM = configArray[6];
						LastAUTH = configArray[7];
						LastMATH = configArray[8];
						LastMAXR = configArray[9];
						LastMAXP = configArray[10];
						LastCALR = configArray[11];
						LastCALP = configArray[12];
						LastCASR = configArray[13];
						LastCASP = configArray[14];
						LastHFR = configArray[15];
						LastHBK = configArray[16];
						LastLLNG = configArray[17];
						LastLSHT = configArray[18];
						LastILNF = configArray[19];
						LastILNB = configArray[20];
						LastISHF = configArray[21];
						LastISHB = configArray[22];
						LastCSR = configArray[23];
						LastCSP = configArray[24];
						LastSIZE = configArray[25];
						LastASTM = configArray[26];
						LastCRCfile = configArray[27];
						
                        //Checksum file verify CRC16
                        ushort i_crc16_model = 0;
                        ushort n_crc16_model = 1;
						try
						{
                            // The checksum covers the start of the file, taking total bytes minus
                            // the character count of the last line. For example, a 500-byte file
                            // whose last line is "12345" is checked over its first 495 bytes, and
                            // the result is compared with 12345.
                            i_crc16_model = XModem.CRC16.CRC16_ccitt(buffer, 0, buffer.Length - configArray[configArray.GetUpperBound(0)].Length);
							// The last line must be a decimal number from 0 to 65535. Anything
							// else throws and goes to the catch below, which shows the read error
							// and sets crc16_model_KO.
							n_crc16_model = ushort.Parse(configArray[configArray.GetUpperBound(0)]);

							// A mismatch only sets the flag and shows no message, unlike the other
							// failure paths.
							if (i_crc16_model != n_crc16_model) crc16_model_KO=true;
						}
						catch (Exception ex)
						{
							// Both a CRC routine failure and a parse failure end here, so the user
							// sees the read error text followed by the exception message.
							MessageBox.Show(STR_FILE_READ_ERROR___________+" : " + ex.Message);
							crc16_model_KO = true;
						}
					}
				}
				else
				{
					// With no model.ini, the Last* fields are never assigned here.
					MessageBox.Show("File di configurazione non trovato, salvare una nuova configurazione procedendo fino al comando SET in modalità avanzata.","Errore!",MessageBoxButtons.OK,MessageBoxIcon.Error);
					crc16_model_KO = true;
				}
			}
			else
			{
				// Outside production, only the first line of conf.ini matters.
				if (File.Exists(Application.StartupPath +"\\Conf\\conf.ini"))
				{
					// Open the file to read from.
					try
					{
						// An empty conf.ini gives an empty array, so readText[0] below throws and
						// control goes to the catch, which falls back to English and closes the
						// form.
						string[] readText = File.ReadAllLines(Application.StartupPath +"\\Conf\\conf.ini");
						if (readText == null)
						{
							lang="english";
							EngForm();
							SaveConfig(lang);
						}
						else
						{
							// Uses Contains on the first line, which matches the "Language = x"
							// line written by SaveConfig. Names are tried in this order and the
							// first match wins. An unknown value falls back to English but does
							// not rewrite the file.
							if (readText[0].Contains("english"))
							{
								lang="english";
								EngForm();
							}
							else if (readText[0].Contains("italian"))
							{
								lang="italian";
								ItaForm();
							}
							else if (readText[0].Contains("french"))
							{
								lang="french";
								FraForm();
							}
							else if (readText[0].Contains("german"))
							{
								lang="german";
								GerForm();
							}
							else if (readText[0].Contains("dutch"))
							{
								lang="dutch";
								NetForm();
							}
							else if (readText[0].Contains("spanish"))
							{
								lang="spanish";
								EspForm();
							}
							else
							{
								lang="english";
								EngForm();
							}
							
							// Set a new text on the standard MessageBox buttons
							MessageBoxManager.OK = STR_OK________________________;
							MessageBoxManager.Cancel = STR_CANCEL____________________;
							MessageBoxManager.Retry = STR_RETRY_____________________;
							MessageBoxManager.Ignore = STR_IGNORE____________________;
							MessageBoxManager.Abort = STR_ABORT_____________________;
							MessageBoxManager.Yes = STR_YES_______________________;
							MessageBoxManager.No = STR_NO________________________;
							// Activate the new text
							MessageBoxManager.Register();
						}
					}
					catch (Exception ex)
					{
						// Any read or indexing failure ends here. The English texts and button
						// labels are set up first, so the error box below appears in English.
						lang="english";
						EngForm();
						
						// Set a new text on the standard MessageBox buttons
						MessageBoxManager.OK = STR_OK________________________;
						MessageBoxManager.Cancel = STR_CANCEL____________________;
						MessageBoxManager.Retry = STR_RETRY_____________________;
						MessageBoxManager.Ignore = STR_IGNORE____________________;
						MessageBoxManager.Abort = STR_ABORT_____________________;
						MessageBoxManager.Yes = STR_YES_______________________;
						MessageBoxManager.No = STR_NO________________________;
						// Activate the new text
						MessageBoxManager.Register();
						
						MessageBox.Show(STR_FILE_CORRUPTED_REINST_APP_+" : " + ex.Message);
						// Closing the main form after a corrupt configuration ends the session
						// instead of going on with a guessed language.
						this.Close();
					}
				}
				else
				{
					//Deafult LANG
					lang="english";
					// A missing conf.ini is created here holding English. SaveConfig needs the
					// Conf folder to exist, otherwise WriteAllText throws.
					EngForm();
					SaveConfig(lang);
					
					// Set a new text on the standard MessageBox buttons
					MessageBoxManager.OK = STR_OK________________________;
					MessageBoxManager.Cancel = STR_CANCEL____________________;
					MessageBoxManager.Retry = STR_RETRY_____________________;
					MessageBoxManager.Ignore = STR_IGNORE____________________;
					MessageBoxManager.Abort = STR_ABORT_____________________;
					MessageBoxManager.Yes = STR_YES_______________________;
					MessageBoxManager.No = STR_NO________________________;
					// Activate the new text
					MessageBoxManager.Register();
				}
			}
		}

		/// <summary>
		/// Maps the language to one of six fixed lines, using the same Contains order as
		/// LoadConfig, with English as the fallback. The line is what LoadConfig later matches on.
		/// </summary>
		private void SaveConfig(string language)
		{
			string temp;
			if (language.Contains("english")) temp = "Language = english";
			else if (language.Contains("italian")) temp = "Language = italian";
			else if (language.Contains("french")) temp = "Language = french";
			else if (language.Contains("german")) temp = "Language = german";
			else if (language.Contains("dutch")) temp = "Language = dutch";
			else if (language.Contains("spanish")) temp = "Language = spanish";
			else temp = "Language = english";
			// Overwrites the whole file, so conf.ini always holds this single line.
			System.IO.File.WriteAllText(Application.StartupPath +"\\Conf\\conf.ini",temp);
		}
		#endregion LoadConfig
		
		#region buttonStartClick
		
		/// <summary>
		/// Each click first runs through guard checks in order. The first one that matches only
		/// shows a message, so a click advances the wizard only when no update is running or
		/// finished, no model choice is pending, and the cursor is the default. While the form
		/// shows the wait cursor, clicks do nothing at all.
		/// </summary>
		private void buttonStartClick(object sender, EventArgs e)
		{	
			//PR:013 --->
			if (LicType == "PRODUCTION")
			{
				// The production branch also requires ConnectedDeviceChk before any other check.
				if (!ConnectedDeviceChk)
					MessageBox.Show(STR_EXEC_ALL_STEPS_TO_DETECT__);
				else if (ModelSelectionFlash)
				{
					MessageBox.Show(STR_COMPLETE_MODEL_SELECTION__);
				}
				else if (UpdateInProgress == 1)
				{
					MessageBox.Show(STR_SYSTEM_UPDATE_IN_PROGRESS_);
				}
				else if (buttonStart.Text == "100% UPDATED!")
				{
					MessageBox.Show(STR_SYSTEM_UPDATE_COMPLETE____);
				}
				else if (this.Cursor == Cursors.Default)	// The application is not busy
				{
					// Reached only when the form cursor is the default one. The steps further down
					// set the wait cursor, so repeated clicks during a download fall through
					// silently.
					if (Running)
					{
						MessageBox.Show(STR_RUNNING_QUESTION_DETAILS__,
						                STR_IMPORTANT_ISSUE___________,
						                MessageBoxButtons.OK,
						                MessageBoxIcon.Warning);
					}
					else
					{
						// A value of 2 means a previous update finished (anything above 1 counts
						// as complete). Flags and labels are cleared so a second run starts
						// clean.
						if (UpdateInProgress == 2)
						{
							//Reset System Vars
							richTextBoxStep.Font = new Font("Microsoft Sans Serif", 9.75f);
							
							progressBar.Value = 0;
							
							labelBoxFWversion.Text="...........................";
							
							labelBoxNewFW.Text="...........................";
							
							labelPanFWversion.Text="...........................";
							
							labelPanNewFW.Text="...........................";
							
							BoxProgCmdExecuted = false;
							PanProgCmdExecuted = false;
							BoxUpdateSuccess = false;
							PanUpdateSuccess = false;
							BoxProgrammed = false;
							PanProgrammed = false;
							Running = false;
							RunCmdExecuted = false;
							RunCmdSequence = false;
							GetAllPExecuted = false;
						}
						
						// The device.ini handling that follows is the same as in the
						// non-production branch. The file is created holding "DeviceFound = false"
						// when it is missing.
						buttonDownloadFlash = false;
						string[] _config = new string[1];
						if (File.Exists(Application.StartupPath + "\\Conf\\device.ini")){
							try
							{
								// The null check does not trigger for a file that exists. Read
								// failures go to the catch, which reports the file as corrupted
								// and closes the form.
								_config = File.ReadAllLines(Application.StartupPath + "\\Conf\\device.ini");
								if (_config == null)
								{
									System.IO.File.WriteAllText(Application.StartupPath + "\\Conf\\device.ini", "DeviceFound = false");
								}
							}
							catch (Exception ex)
							{
								MessageBox.Show(STR_FILE_CORRUPTED_REINST_APP_+" : " + ex.Message);
								this.Close();
							}
						}
						else
						{
							System.IO.File.WriteAllText(Application.StartupPath + "\\Conf\\device.ini", "DeviceFound = false");
						}
						
						// In production only screen 1 reacts. It jumps straight to screen 5 and
						// starts programming, with no further wizard steps and no RenderScreen
						// call.
						if (screenN == 1)
						{
							LastRelaiseInfo();
							
							buttonDIS.FlatAppearance.BorderColor = Color.LightGray;
							buttonDIS.ForeColor = Color.LightGray;
							buttonDIS.Enabled = false;
							
							screenN=5;
							Console.WriteLine("ScreenN = " + screenN.ToString());
							richTextBoxStep.Clear();
							progressBar.Value = 0;
							
							this.Cursor = Cursors.WaitCursor;
							richTextBoxStep.Cursor = Cursors.WaitCursor;
							richTextBoxAdvanced.Cursor = Cursors.WaitCursor;
							
							//Cancella tutti i file .bin nella cartella complessa di DATA
							String[] elencoElementi = Directory.GetFiles(Application.StartupPath + "\\Data\\", "*.bin", SearchOption.AllDirectories);
							// The read-only attribute is cleared first because File.Delete throws
							// on a read-only file. The search is recursive, so .bin files in every
							// subfolder of Data are removed.
							foreach (String s in elencoElementi)
							{
								FileAttributes attributes = File.GetAttributes(s);
								File.SetAttributes(s, attributes & ~FileAttributes.ReadOnly);
								File.Delete(s);
							}
						
							this.Cursor = Cursors.WaitCursor;
							richTextBoxStep.Cursor = Cursors.WaitCursor;
							richTextBoxAdvanced.Cursor = Cursors.WaitCursor;
							
							//blocco il pulsante di start per impedire ripetuti file binari di download
							buttonStartFlash = false;
							//PR:013 --->
							buttonStart.BackColor = Color.Lime;
							buttonStart.FlatAppearance.BorderColor = Color.Red;
							buttonStart.ForeColor = Color.Red;
							//PR:013 <---
							
							UpdateInProgress = 1; // Update Started
							
							richTextBoxStep.Font = new Font("Courier New", 11f);
							richTextBoxStep.Text = "...";
							buttonStart.Text = "UPDATING";
							
							// Only one board is started per click, and the box takes priority. If
							// both boxes are ticked and the box is programmable, only BoxProgCmd
							// runs here.
							if (checkBox3.Checked && BoxProgrammable)
							{
								buttonProgUsed = false;
								BoxProgCmd();
								BoxProgCmdExecuted = true;
							}
							else if (checkBox4.Checked && PanProgrammable)
							{
								// BoxProgrammed is set before PanProgCmd runs, so the flag is
								// already true during that call when only the pan is programmed.
								BoxProgrammed = true;
								
								PanProgCmd();
								PanProgCmdExecuted = true;
							}
							else
							{
								// If neither board can be programmed, the message is shown and the
								// whole application restarts, discarding the state set above.
								MessageBox.Show("Non è possibile programmare alcuna scheda! Verificare le impostazioni di programmazione B,P e l'hardware effettivamente connesso! L'applicazione sarà riavviata.","Errore!",MessageBoxButtons.OK,MessageBoxIcon.Error);
								Application.Restart();
							}
						}
					} // Not in Running
				} // Not in Busy
			}
			else
			{
				//PR:013 <---
				if (ModelSelectionFlash)
				{
					MessageBox.Show(STR_COMPLETE_MODEL_SELECTION__);
				}
				else if (UpdateInProgress == 1)
				{
					MessageBox.Show(STR_SYSTEM_UPDATE_IN_PROGRESS_);
				}
				else if (buttonStart.Text == "100% UPDATED!")
				{
					MessageBox.Show(STR_SYSTEM_UPDATE_COMPLETE____);
				}
				else if (this.Cursor == Cursors.Default)	// The application is not busy
				{
					if (Running)
					{
						MessageBox.Show(STR_RUNNING_QUESTION_DETAILS__,
						                STR_IMPORTANT_ISSUE___________,
						                MessageBoxButtons.OK,
						                MessageBoxIcon.Warning);
					}
					else
					{
						// UpdTouch is set on screen 2 of the advanced flow. While it is true,
						// clicks go through this skip handling instead of moving screenN forward.
						if (UpdTouch)	// Update Touch Panel
						{
							listBoxModel.Enabled = false;
							// The scan loop is switched on only after the first scan has happened.
							if (!FirstESPscan) LoopESPscan = true;
							buttonDownloadFlash = false;
							// The skip takes two clicks. The first click only relabels the button
							// "SKIP". The second asks for confirmation, and on OK clears UpdTouch
							// and goes to screen 3.
							if (buttonStart.Text == "SKIP")
							{
								if (MessageBox.Show(STR_TOUCH_PAN_RECOMMEN_UPDATE_,
								                    STR_IMPORTANT_ISSUE___________,
								                    MessageBoxButtons.OKCancel,
								                    MessageBoxIcon.Warning) == DialogResult.Cancel)
								{
									// On Cancel the method returns with LoopESPscan still set from
									// above and the button still reading "SKIP", so the next click
									// asks again.
									return;
								}
								LoopESPscan = false;
								UpdTouch = false;
								
								buttonStart.Text = "START";
								richTextBoxStep.Clear();
								progressBar.Value = 0;
								ResourceManager rm1 = new ResourceManager("LS_Tool.Resource00", Assembly.GetExecutingAssembly());
								pictureBoxStep.Image = (Bitmap)rm1.GetObject("USB_CABLE_PC");
								rm1.ReleaseAllResources();
								// RenderScreen is called here directly because the one at the end
								// of the method is only reached in the non-touch branch.
								screenN=3;
								RenderScreen();
								buttonStart.Enabled = true;
							}
							else
								buttonStart.Text = "SKIP";
						} // UpdTouch
						else
						{
							buttonDownloadFlash = false;
							string[] _config = new string[1];
							if (File.Exists(Application.StartupPath + "\\Conf\\device.ini"))
							{
								try
								{
									_config = File.ReadAllLines(Application.StartupPath + "\\Conf\\device.ini");
									if (_config == null)
									{
										System.IO.File.WriteAllText(Application.StartupPath + "\\Conf\\device.ini", "DeviceFound = false");
									}
								}
								catch (Exception ex)
								{
									MessageBox.Show(STR_FILE_CORRUPTED_REINST_APP_+" : " + ex.Message);
									this.Close();
								}
							}
							else
							{
								System.IO.File.WriteAllText(Application.StartupPath + "\\Conf\\device.ini", "DeviceFound = false");
							}
							
							// The advanced flow (FirmwareSTD false) has nine screens: 1 model
							// choice, 2 touch panel, 3 USB cable, 4 to 6 fuse images, 7 nothing, 8
							// lock the interface and delete the .bin files, 9 start the update.
							if (!FirmwareSTD)
							{
								// _config begins as one null entry, and the ?? "" covers that
								// case. When device.ini was missing or failed to read, the check
								// sees "" and the first-time connection text is shown instead,
								// with screenN staying at 1.
								if (screenN == 1 && !(_config.FirstOrDefault() ?? "").Contains("DeviceFound = true")){
									
									buttonStart.FlatAppearance.BorderColor = Color.Lime;
									richTextBoxStep.Hide();
									richTextBoxStep.Text = STR_CONNECT_BOX_FIRST_TIME____;
									richTextBoxStep.SelectAll();
									richTextBoxStep.SelectionAlignment = TextAlign.Justify;
									richTextBoxStep.DeselectAll();
									richTextBoxStep.Show();
									FirstDriverInstall = true;
									ScandeviceEnabled = true;
								}
								else if (!BoxDetected && screenN == 8)
								{
									// This check runs on the click after screen 8 was set up. If
									// the box was not detected, screen 9 cannot be reached.
									MessageBox.Show(STR_SYSTEM_NOT_DETECTED_______);
								}
								else if (screenN == 9)
								{
									// UpdateInProgress above 1 counts as finished, and 1 means
									// still running.
									if (UpdateInProgress > 1) MessageBox.Show(STR_SYSTEM_UPDATE_COMPLETE____);
									else MessageBox.Show(STR_SYSTEM_UPDATE_IN_PROGRESS_);
								}
								else
								{
									// screenN is incremented first, and the branch below sets up
									// the screen it now points to. For example, a click on screen
									// 4 prepares screen 5 and shows FUSE_02.
									screenN++;
									Console.WriteLine("ScreenN = " + screenN.ToString());
									richTextBoxStep.Clear();
									
									if (screenN == 1)
									{
										// With exactly one model it is selected automatically.
										// Otherwise, if nothing is selected, ModelSelectionFlash
										// is set, which blocks Start through the guard at the top
										// until it is cleared.
										if (listBoxModel.Items.Count == 1) {listBoxModel.SetSelected(0, true);}
										else
										{
											//disable start button
											buttonStartFlash = false;
											if (listBoxModel.SelectedItem == null) ModelSelectionFlash = true;
										}
										listBoxModelEnabled = true;
										listBoxModel.Enabled = true;
									}
									else if (screenN == 2)
									{
										// From now on clicks go to the UpdTouch branch above,
										// which handles leaving this screen.
										UpdTouch = true;
										ResourceManager rm1 = new ResourceManager("LS_Tool.Resource00", Assembly.GetExecutingAssembly());
										pictureBoxStep.Image = (Bitmap)rm1.GetObject("USB_01_TOUCH");
										rm1.ReleaseAllResources();
									}
									else if (screenN == 3)
									{
										ResourceManager rm1 = new ResourceManager("LS_Tool.Resource00", Assembly.GetExecutingAssembly());
										pictureBoxStep.Image = (Bitmap)rm1.GetObject("USB_CABLE_PC");
										rm1.ReleaseAllResources();
									}
									else if (screenN == 4)
									{
										ResourceManager rm1 = new ResourceManager("LS_Tool.Resource00", Assembly.GetExecutingAssembly());
										pictureBoxStep.Image = (Bitmap)rm1.GetObject("FUSE_01");
										rm1.ReleaseAllResources();
									}
									else if (screenN == 5)
									{
										ResourceManager rm1 = new ResourceManager("LS_Tool.Resource00", Assembly.GetExecutingAssembly());
										pictureBoxStep.Image = (Bitmap)rm1.GetObject("FUSE_02");
										rm1.ReleaseAllResources();
									}
									else if (screenN == 6)
									{
										ResourceManager rm1 = new ResourceManager("LS_Tool.Resource00", Assembly.GetExecutingAssembly());
										pictureBoxStep.Image = (Bitmap)rm1.GetObject("FUSE_01");
										rm1.ReleaseAllResources();
									}
									else if (screenN == 7)
									{
									}
									else if (screenN == 8)
									{
										// The language buttons, model list, Download and Info are
										// locked before the binaries are cleared, so settings
										// cannot change during the download that follows.
										progressBar.Value = 0;
										
										this.Cursor = Cursors.WaitCursor;
										richTextBoxStep.Cursor = Cursors.WaitCursor;
										richTextBoxAdvanced.Cursor = Cursors.WaitCursor;
										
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
	
										buttonDownload.Enabled = false;
										buttonInfo.Enabled = false;
										buttonDownload.FlatAppearance.BorderColor = Color.LightGray;
										buttonInfo.FlatAppearance.BorderColor = Color.LightGray;
										// ScandeviceEnabled is set here and on the first-time
										// path, and it is the only scanning flag this method sets
										// to true.
										ScandeviceEnabled = true;
										
										//Cancella tutti i file .bin nella cartella complessa di DATA
										String[] elencoElementi = Directory.GetFiles(Application.StartupPath + "\\Data\\", "*.bin", SearchOption.AllDirectories);
										foreach (String s in elencoElementi)
										{
											FileAttributes attributes = File.GetAttributes(s);
											File.SetAttributes(s, attributes & ~FileAttributes.ReadOnly);
											File.Delete(s);
										}
										
									}// End Screen 8: Download Handler OK
									else if (screenN == 9)
									{
										// The final advanced step. It sets the wait cursor and
										// UpdateInProgress = 1 before BoxProgCmd, so the guards at
										// the top reject further clicks while the update runs.
										LastRelaiseInfo();
										
										this.Cursor = Cursors.WaitCursor;
										richTextBoxStep.Cursor = Cursors.WaitCursor;
										richTextBoxAdvanced.Cursor = Cursors.WaitCursor;
										
										//blocco il pulsante di start per impedire ripetuti file binari di download
										buttonStartFlash = false;
										//PR:013 --->
										buttonStart.BackColor = Color.Lime;
										buttonStart.FlatAppearance.BorderColor = Color.Red;
										buttonStart.ForeColor = Color.Red;
										//PR:013 <---
										UpdateInProgress = 1; // Update Started
										
										richTextBoxStep.Font = new Font("Courier New", 11f);
										richTextBoxStep.Text = "...";
										buttonStart.Text = "UPDATING";
										// When yyyymmdd_old is below yyyymmdd_limit, the warning
										// is shown and the whole form is disabled before
										// programming starts. msg_critical_upd_start records that
										// this happened.
										if (yyyymmdd_old < yyyymmdd_limit)
										{
											MessageBox.Show(STR_CRITICAL_UPDATE_START_____,
											                STR_IMPORTANT_ISSUE___________,
											                MessageBoxButtons.OK,
											                MessageBoxIcon.Warning);
											this.Enabled = false;
											msg_critical_upd_start = true;
										}
										buttonProgUsed = false;
										// Unlike production, this flow always starts with the box,
										// with no check of checkBox3 or BoxProgrammable here.
										BoxProgCmd();
										BoxProgCmdExecuted = true;
									}
								} // else... Start Procedura Espanso in quanto non riconosciuta alcuna scheda B
							} // Modalità avanzata
							else	// Update with FWSTD
							{
								// The standard flow is the advanced one without the touch panel
								// screen, so every later step comes one number earlier: the
								// detection check is on 7, and the update starts on 8.
								if (screenN == 1 && !(_config.FirstOrDefault() ?? "").Contains("DeviceFound = true")){
									
									buttonStart.FlatAppearance.BorderColor = Color.Lime;
									richTextBoxStep.Hide();
									richTextBoxStep.Text = STR_CONNECT_BOX_FIRST_TIME____;
									richTextBoxStep.SelectAll();
									richTextBoxStep.SelectionAlignment = TextAlign.Justify;
									richTextBoxStep.DeselectAll();
									richTextBoxStep.Show();
									FirstDriverInstall = true;
									ScandeviceEnabled = true;
								}
								else if (!BoxDetected && screenN == 7)
								{
									// Same detection guard as the advanced flow, here on the click
									// after screen 7.
									MessageBox.Show(STR_SYSTEM_NOT_DETECTED_______);
								}
								else if (screenN == 8)
								{
									// Same finished-or-running message as the advanced flow's
									// screen 9.
									if (UpdateInProgress > 1) MessageBox.Show(STR_SYSTEM_UPDATE_COMPLETE____);
									else MessageBox.Show(STR_SYSTEM_UPDATE_IN_PROGRESS_);
								}
								else
								{
									// Standard screens: 1 model choice, 2 USB cable, 3 to 5 fuse
									// images, 6 nothing, 7 lock and delete the .bin files, 8 start
									// the update.
									screenN++;
									Console.WriteLine("ScreenN = " + screenN.ToString());
									richTextBoxStep.Clear();
									
									if (screenN == 1)
									{
										if (listBoxModel.Items.Count == 1) {listBoxModel.SetSelected(0, true);}
										else
										{
											//disable start button
											buttonStartFlash = false;
											if (listBoxModel.SelectedItem == null) ModelSelectionFlash = true;
										}
										listBoxModelEnabled = true;
										listBoxModel.Enabled = true;
									}
									else if (screenN == 2)
									{
										ResourceManager rm1 = new ResourceManager("LS_Tool.Resource00", Assembly.GetExecutingAssembly());
										pictureBoxStep.Image = (Bitmap)rm1.GetObject("USB_CABLE_PC");
										rm1.ReleaseAllResources();
									}
									else if (screenN == 3)
									{
										ResourceManager rm1 = new ResourceManager("LS_Tool.Resource00", Assembly.GetExecutingAssembly());
										pictureBoxStep.Image = (Bitmap)rm1.GetObject("FUSE_01");
										rm1.ReleaseAllResources();
									}
									else if (screenN == 4)
									{
										ResourceManager rm1 = new ResourceManager("LS_Tool.Resource00", Assembly.GetExecutingAssembly());
										pictureBoxStep.Image = (Bitmap)rm1.GetObject("FUSE_02");
										rm1.ReleaseAllResources();
									}
									else if (screenN == 5)
									{
										ResourceManager rm1 = new ResourceManager("LS_Tool.Resource00", Assembly.GetExecutingAssembly());
										pictureBoxStep.Image = (Bitmap)rm1.GetObject("FUSE_01");
										rm1.ReleaseAllResources();
									}
									else if (screenN == 6)
									{
									}
									else if (screenN == 7)
									{
										// Same lockdown and .bin deletion as screen 8 of the
										// advanced flow.
										progressBar.Value = 0;
										
										this.Cursor = Cursors.WaitCursor;
										richTextBoxStep.Cursor = Cursors.WaitCursor;
										richTextBoxAdvanced.Cursor = Cursors.WaitCursor;
										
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
	
										buttonDownload.Enabled = false;
										buttonInfo.Enabled = false;
										buttonDownload.FlatAppearance.BorderColor = Color.LightGray;
										buttonInfo.FlatAppearance.BorderColor = Color.LightGray;
										ScandeviceEnabled = true;
										
										//Cancella tutti i file .bin nella cartella complessa di DATA
										String[] elencoElementi = Directory.GetFiles(Application.StartupPath + "\\Data\\", "*.bin", SearchOption.AllDirectories);
										foreach (String s in elencoElementi)
										{
											FileAttributes attributes = File.GetAttributes(s);
											File.SetAttributes(s, attributes & ~FileAttributes.ReadOnly);
											File.Delete(s);
										}
										
									}// End Screen 7: Download Handler OK
									else if (screenN == 8)
									{
										// Same start sequence as screen 9 of the advanced flow,
										// including the date check and the BoxProgCmd call.
										LastRelaiseInfo();
										
										this.Cursor = Cursors.WaitCursor;
										richTextBoxStep.Cursor = Cursors.WaitCursor;
										richTextBoxAdvanced.Cursor = Cursors.WaitCursor;
										
										//blocco il pulsante di start per impedire ripetuti file binari di download
										buttonStartFlash = false;
										//PR:013 --->
										buttonStart.BackColor = Color.Lime;
										buttonStart.FlatAppearance.BorderColor = Color.Red;
										buttonStart.ForeColor = Color.Red;
										//PR:013 <---
										UpdateInProgress = 1; // Update Started
										
										richTextBoxStep.Font = new Font("Courier New", 11f);
										richTextBoxStep.Text = "...";
										buttonStart.Text = "UPDATING";
										if (yyyymmdd_old < yyyymmdd_limit)
										{
											MessageBox.Show(STR_CRITICAL_UPDATE_START_____,
											                STR_IMPORTANT_ISSUE___________,
											                MessageBoxButtons.OK,
											                MessageBoxIcon.Warning);
											this.Enabled = false;
											msg_critical_upd_start = true;
										}
										buttonProgUsed = false;
										BoxProgCmd();
										BoxProgCmdExecuted = true;
									}
								} // else... Start Procedura Setandard in quanto non riconosciuta alcuna scheda B
							} // Modalità Standard (FWSTD)
							// Runs after any non-touch click that got past the guards, including
							// clicks that only showed a message, so the screen is redrawn for the
							// current screenN.
							RenderScreen();
						} // else .... not NotOnlyTouch
					} // Not in Running
				} // Not in Busy
			}
		}
		#endregion buttonStartClick
	}
}
