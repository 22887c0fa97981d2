/*
 * Drives a USB link to an FT230X-based box from a periodic timer tick, and shows the localized
 * step text for the current licence and firmware. TimerTick is the hub. While nothing is connected
 * it calls ScanDevice, which first records the serials already present and later checks a found
 * device against them. Once a device is found it calls OpenDevice. After that it sends one command
 * per tick in a fixed order (ESC, INFO, panel programming, RUN, then GetAllP), tracked by the
 * shared Executed flags, and calls ReadDevice on every tick. Each command method turns the timer
 * off for its write and back on only if the write succeeds; on failure it calls ComErrorHandler.
 * Between these steps the tick animates the connection images, the progress bar and the button
 * flashes.
 */
using FTD2XX_NET;
using GrayIris.Utilities;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

namespace LS_Tool
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Loads the step document for the licence type, firmware kind and language from Resource00
		/// into richTextBoxStep, which also serves as a scratch buffer. Outside PRODUCTION it keeps
		/// only the part for step screenN+1 of 9.
		/// </summary>
		private void RenderScreen()
		{
			// On a first driver install the localized steps are skipped and a fixed
			// first-connection message is shown instead.
			if (!FirstDriverInstall)
			{
				ResourceManager rmS;

				string stepRtf = "";
				int stepLength = 0;
				string Header;
				string bkpRTF = "";

				// The box is overwritten by the resource load below, so while the start button
				// reads "50% UPDATED!" the current content is saved here and restored at the end.
				if (buttonStart.Text == "50% UPDATED!") bkpRTF = richTextBoxStep.Rtf;

				// PRODUCTION shows the whole localized document as its single step, with no
				// slicing by step markers.
				if (LicType == "PRODUCTION") { //*** PRODUCTION (only one step)
					rmS = new ResourceManager("LS_Tool.Resource00", System.Reflection.Assembly.GetExecutingAssembly());

					// The language is matched by substring in lang; any value that matches none of
					// these falls back to English. Resources are byte arrays decoded as ASCII into
					// RTF.
					if (lang.Contains("english"))
					{
						richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_ENG_prod"));
					}
					else if (lang.Contains("italian"))
					{
						richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_ITA_prod"));
					}
					else if (lang.Contains("french"))
					{
						richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_FRA_prod"));
					}
					else if (lang.Contains("german"))
					{
						richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_GER_prod"));
					}
					else if (lang.Contains("dutch"))
					{
						richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_NET_prod"));
					}
					else if (lang.Contains("spanish"))
					{
						richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_ESP_prod"));
					}
					else
					{
						richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_ENG_prod"));
					}

					stepRtf = richTextBoxStep.Rtf;
				}
				else
				{
					if (FirmwareSTD)
					{
						rmS = new ResourceManager("LS_Tool.Resource00", System.Reflection.Assembly.GetExecutingAssembly());

						if (lang.Contains("english"))
						{
							richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_ENG"));
						}
						else if (lang.Contains("italian"))
						{
							richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_ITA"));
						}
						else if (lang.Contains("french"))
						{
							richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_FRA"));
						}
						else if (lang.Contains("german"))
						{
							richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_GER"));
						}
						else if (lang.Contains("dutch"))
						{
							richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_NET"));
						}
						else if (lang.Contains("spanish"))
						{
							richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_ESP"));
						}
						else
						{
							richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_ENG"));
						}

						// A step spans from its "N/9" marker to the next one. Example: screenN = 2
						// gives IndexOf("4/9") minus IndexOf("3/9"). If the next marker is absent,
						// IndexOf returns -1, so the length is negative and stepRtf becomes null.
						stepLength = richTextBoxStep.Rtf.IndexOf((screenN + 2).ToString("d") + "/9") - richTextBoxStep.Rtf.IndexOf((screenN + 1).ToString("d") + "/9");

						if (stepLength >= 0)
						{
							// The text before the first marker is kept as Header, so the sliced
							// step still carries the document's opening RTF.
							Header = richTextBoxStep.Rtf.Substring(0, richTextBoxStep.Rtf.IndexOf("1/9"));
							stepRtf = richTextBoxStep.Rtf.Substring(richTextBoxStep.Rtf.IndexOf((screenN + 1).ToString("d") + "/9"), stepLength);
							// Cuts everything after the last '.' in the slice. If the slice has no
							// '.', LastIndexOf is -1 and Remove(0) empties it.
							stepRtf = stepRtf.Remove(stepRtf.LastIndexOf('.') + 1);
							stepRtf = Header + stepRtf;
						}
						else stepRtf = null;
					}
					else
					{
						// Touch firmware uses the same slicing as the standard branch, but with
						// the _Touch resources.
						rmS = new ResourceManager("LS_Tool.Resource00", System.Reflection.Assembly.GetExecutingAssembly());

						if (lang.Contains("english"))
						{
							richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_ENG_Touch"));
						}
						else if (lang.Contains("italian"))
						{
							richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_ITA_Touch"));
						}
						else if (lang.Contains("french"))
						{
							richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_FRA_Touch"));
						}
						else if (lang.Contains("german"))
						{
							richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_GER_Touch"));
						}
						else if (lang.Contains("dutch"))
						{
							richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_NET_Touch"));
						}
						else if (lang.Contains("spanish"))
						{
							richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_ESP_Touch"));
						}
						else
						{
							richTextBoxStep.Rtf = Encoding.ASCII.GetString((byte[])rmS.GetObject("rtb_step_ENG_Touch"));
						}

						stepLength = richTextBoxStep.Rtf.IndexOf((screenN + 2).ToString("d") + "/9") - richTextBoxStep.Rtf.IndexOf((screenN + 1).ToString("d") + "/9");

						if (stepLength >= 0)
						{
							Header = richTextBoxStep.Rtf.Substring(0, richTextBoxStep.Rtf.IndexOf("1/9"));
							stepRtf = richTextBoxStep.Rtf.Substring(richTextBoxStep.Rtf.IndexOf((screenN + 1).ToString("d") + "/9"), stepLength);
							stepRtf = stepRtf.Remove(stepRtf.LastIndexOf('.') + 1);
							stepRtf = Header + stepRtf;
						}
						else stepRtf = null;
					}
				}

				// rmS is assigned on every branch above, so it can always be released here.
				rmS.ReleaseAllResources();

				// A missing step becomes an empty string, so null is never assigned to Rtf below.
				if (stepRtf == null) stepRtf = "";

				// The box stays hidden while its content and alignment change, and is shown again
				// once justification is applied.
				richTextBoxStep.Hide();

				if (buttonStart.Text == "50% UPDATED!")
					richTextBoxStep.Rtf = bkpRTF;
				else
					richTextBoxStep.Rtf = stepRtf;

				// Alignment applies to the selection, so the whole text is selected first;
				// DeselectAll then clears that selection.
				richTextBoxStep.SelectAll();
				richTextBoxStep.SelectionAlignment = TextAlign.Justify;
				richTextBoxStep.DeselectAll();
				richTextBoxStep.Show();
			}
			else
			{
				richTextBoxStep.Hide();
				richTextBoxStep.Text = STR_CONNECT_BOX_FIRST_TIME____;
				richTextBoxStep.SelectAll();
				richTextBoxStep.SelectionAlignment = TextAlign.Justify;
				richTextBoxStep.DeselectAll();
				richTextBoxStep.Show();
			}
		}

		/// <summary>
		/// Finds matching FTDI devices in two modes set by ConnectedDeviceChk. When false, it
		/// records the serials present as a baseline in serialDev. When true, it sets serialLast
		/// and judges it against that baseline through FT230xFound and the timer.
		/// </summary>
		private void ScanDevice()
 		{
			uint ftdiDeviceCount = 0;
			FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;
			uint i;
			uint j;
			uint d = 0;
			uint h = 0;
			
			// Determine the number of FTDI devices connected to the PC
			ftStatus = myFtdiDevice.GetNumberOfDevices(ref ftdiDeviceCount);

			// Check for an error
			if (ftStatus != FTDI.FT_STATUS.FT_OK)
			{
				// An enumeration error returns at once and leaves FT230xFound and serialLast
				// unchanged.
				return;
			}

			if (ftdiDeviceCount != 0)
			{
				// Populate our device list
				ftStatus = myFtdiDevice.GetDeviceList(ftdiDeviceList);

				if (ftStatus == FTDI.FT_STATUS.FT_OK)
				{
					for (i = 0; i < ftdiDeviceCount; i++)
					{
						// Only entries with no flags set, of the X-series type, whose description
						// contains "FT230X Basic UART" are considered.
						if ((ftdiDeviceList[i].Flags == 0)
							&& (ftdiDeviceList[i].Type.ToString().Contains("FT_DEVICE_X_SERIES"))
							&& (ftdiDeviceList[i].Description.Contains("FT230X Basic UART")))
						{
							if (ConnectedDeviceChk)
							{
								// Each matching entry overwrites serialLast in turn.
								serialLast = ftdiDeviceList[i].SerialNumber;

								// Counts the empty baseline slots. If every slot is null, no
								// baseline exists, so the device is accepted at once.
								h = 0;
								for (j = 0; j < serialDev.Length; j++)
								{
									if (serialDev[j] == null) h++;
								}

								if (h == serialDev.Length)
								{
									timer.Enabled = true;
									FT230xFound = true;

									return;
								}

								// The first recorded baseline serial not contained in serialLast
								// clears FT230xFound, stops the timer and returns. If every
								// recorded serial is contained, the scan moves on and FT230xFound
								// keeps its previous value.
								for (j = 0; j < serialDev.Length; j++)
								{
									if (serialDev[j] != null)
									{
										if (!(serialLast.Contains(serialDev[j])))
										{
											timer.Enabled = false;
											FT230xFound = false;

											return;
										}
									}
								}
							}
							else
							{
								// Baseline mode: matching serials fill serialDev from slot 0 on
								// every call, because d restarts at 0.
								serialDev[d] = ftdiDeviceList[i].SerialNumber;
								d++;
							}
						}
					}
				}
			}
			else {
				// With no devices attached, only LastftdiDeviceCount is reset; FT230xFound is not
				// touched.
				LastftdiDeviceCount = 0;
			}
 		}

		/// <summary>
		/// Timer handler that runs the whole connection and command state machine, one step per
		/// tick.
		/// </summary>
		void TimerTick(object sender, EventArgs e)
		{
			// If the grid was disabled and lost its current cell, this puts the cell back at the
			// last edited position and re-enables the grid.
			if ((this.dataGridView1.Enabled == false) && (this.dataGridView1.CurrentCell == null))
			{
				this.dataGridView1.CurrentCell = this.dataGridView1.Rows[LastRowEdit].Cells[LastColEdit];
				this.dataGridView1.Enabled = true;
			}

			if (LicType == "PRODUCTION")
			{
				//USB DYNAMIC SCAN
				if ((dynscanEnabled == true) && (ConnectedDeviceChk == false) && (ModelSelectionFlash == false))
				{
					dynscan();

					// The animation index runs 0 to 6. Indices 0-2 show USBimageList frames and
					// 3-6 show the image named after the selected model. Example: index 5 shows
					// the model picture; after 6 the increment gives 7, which resets to 0 on the
					// next tick.
					if (ImgConnectUSB == true)
					{
						if (USBimageListIndex > 6)
						{
							USBimageListIndex = 0;
						}

						ResourceManager rmI = new ResourceManager("LS_Tool.Resource00", System.Reflection.Assembly.GetExecutingAssembly());

						if (USBimageListIndex > 2)
						{
							if (listBoxModel.SelectedItem != null)
								pictureBoxStep.Image = (Bitmap)rmI.GetObject(listBoxModel.SelectedItem.ToString());
						}
						else
						{
							pictureBoxStep.Image = (Bitmap)rmI.GetObject(USBimageList[USBimageListIndex]);
						}

						rmI.ReleaseAllResources();

						USBimageListIndex ++;
					}
				}
				else
				{
					// While the dynamic scan is inactive, the animation is primed at index 3, so
					// it starts on the model picture.
					ImgConnectUSB = true;
					USBimageListIndex = 3;
				}

				// During a CON timeout each tick adds 10. Starting from 0, the bar reaches 100 on
				// the tenth tick, and the eleventh tick clears the timeout and calls
				// ComErrorHandler.
				if (buttonCONtimeout > 0)
				{
					if (progressBar.Value <= 90)
					{
						progressBar.Value += 10;
					}
					else
					{
						buttonCONtimeout = 0;
						ComErrorHandler();
					}
				}
			}

			// The first pass shows the touch-panel prompt and records the last serial port name as
			// a baseline. Last() throws on an empty list, which is caught and stored as "".
			if (LoopESPscan == true)
			{
				if (FirstESPscan == false)
				{
					FirstESPscan = true;

					richTextBoxStep.Hide();
					richTextBoxStep.Text = STR_CONNECT_TOUCH_PANEL_______;
					richTextBoxStep.SelectAll();
					richTextBoxStep.SelectionAlignment = TextAlign.Justify;
					richTextBoxStep.DeselectAll();
					richTextBoxStep.Show();

					buttonStartFlash = false;
					buttonStart.FlatAppearance.BorderColor = Color.Firebrick;

					ESPscan();

					try
					{
						PrevLastSerialPort = availableSerialPorts.Last();
					}
					catch (Exception eo) {
						PrevLastSerialPort = "";
					}
				}
				else
				{
					// Later passes rescan. A change in the last port name counts as a newly
					// attached panel: scanning stops through ConnectedDeviceTouchChk and
					// ButtonESPClick is called directly.
					if (ConnectedDeviceTouchChk == false)
					{
						ESPscan();

						string LastSerialPort;

						try
						{
							LastSerialPort = availableSerialPorts.Last();
						}
						catch (Exception eo) {
							LastSerialPort = "";
						}

						if (LastSerialPort != PrevLastSerialPort)
						{
							progressBar.Value = 0;
							buttonStart.Enabled = false;

							ConnectedDeviceTouchChk = true;

							PrevLastSerialPort = LastSerialPort;

							ButtonESPClick(new object(), new EventArgs());
						}
						else
						{
							// While no new port appears, frames 0-2 of USBTOUCHimageList cycle
							// using the same index as the USB animation. The bar climbs by 10 and
							// wraps to 0 once past 90.
							ResourceManager rmI = new ResourceManager("LS_Tool.Resource00", System.Reflection.Assembly.GetExecutingAssembly());
							pictureBoxStep.Image = (Bitmap)rmI.GetObject(USBTOUCHimageList[USBimageListIndex]);
							rmI.ReleaseAllResources();

							USBimageListIndex ++;

							if (USBimageListIndex > 2)
								USBimageListIndex = 0;

							progressBar.Value += 10;

							if (progressBar.Value > 90)
								progressBar.Value = 0;
						}
					}
				}
			}

			if (InhibitRead == false)
			{
				// With the device found and open, at most one command is sent per tick, in
				// priority order. The Executed flags make each command fire once, and ReadDevice
				// runs on every tick afterwards.
				if ((ConnectedDeviceChk == true)&&(FT230xFound == true)&&(FT230xOpened == true))
				{
					if (EscCmdExecuted == false)
					{
						EscCmd();
						EscCmdExecuted = true;
					}
					else if ((InfoCmdExecuted == false)&&(BoxDetected == true))
					{
						InfoCmd();
						InfoCmdExecuted = true;
					}
					else if ((BoxProgrammed == true)&&(PanProgCmdExecuted == false)&&(PanProgrammable == true))
					{
						// In PRODUCTION, panel programming runs only if checkBox4 is ticked;
						// otherwise PanProgrammed is set directly so the sequence skips it.
						if (LicType == "PRODUCTION")
						{
							if (checkBox4.Checked == true)
							{
								PanProgCmd();
								PanProgCmdExecuted = true;
							}
							else
							{
								PanProgrammed = true;
								PanProgCmdExecuted = true;
							}
						}
						else
						{
							PanProgCmd();
							PanProgCmdExecuted = true;
						}
					}
					else if ((RunCmdSequence == true)&&(RunCmdExecuted == false))
					{
						RunCmd();
						RunCmdExecuted = true;
						RunCmdSequence = false;
					}
					else if ((Running == true)&&(RunCmdExecuted == true))
					{
						// Before the first GetAllP, ButtonResetClick runs once, guarded by
						// FirstRST. In PRODUCTION with ConfirmFlag set it always runs; otherwise
						// only when yyyymmdd_old < yyyymmdd_limit. The request itself goes out on
						// the following tick.
						if (GetAllPExecuted == false)
						{
							if ((LicType == "PRODUCTION")&&(ConfirmFlag == true))
							{
								if (FirstRST == false)
								{
									FirstRST = true;
									ButtonResetClick(new object(), new EventArgs());
								}
								else
								{
									GetAllPCmd();
									GetAllPExecuted = true;
								}
							}
							else
							{
								if ((yyyymmdd_old < yyyymmdd_limit)&&(FirstRST == false))
								{
									FirstRST = true;
									ButtonResetClick(new object(), new EventArgs());
								}
								else
								{
									GetAllPCmd();
									GetAllPExecuted = true;
								}
							}

							// Cleared both on the reset tick and on the tick that sends the
							// request.
							GetAllPCmdParsed = false;
						}
					}

					ReadDevice();
				}
				else
				{
					if (ScandeviceEnabled == true)
					{
						if (IsDriverInstalled())
						{
							// A new FTDI object is created on each scanning tick before
							// enumeration.
							myFtdiDevice = new FTDI();

							ScanDevice();

							if (FT230xFound == true)
							{
								// On a first install, finding the box writes Conf\device.ini and
								// closes the form after the message. Close returns, so the rest of
								// this tick still runs.
								if (FirstDriverInstall)
								{
									ScandeviceEnabled = false;

									File.WriteAllText(Application.StartupPath + "\\Conf\\device.ini", "DeviceFound = true");

									MessageBox.Show(STR_DRIVER_UPDATED_REBOOT_____);
									Close();
								}

								richTextBoxStep.Clear();

								// If opening fails, the handle is closed and FT230xOpened stays
								// false, so a later tick tries again.
								if (OpenDevice(serialLast))
								{
									FT230xOpened = true;
								}
								else
								{
									myFtdiDevice.Close();
									FT230xOpened = false;
								}
							}
							else
							{
								// In checking mode with no device accepted, the COM LED toggles
								// between yellow and silver on each tick.
								if (ConnectedDeviceChk == true)
								{
									if (buttonLedCom.BackColor == Color.Yellow)
										buttonLedCom.BackColor = Color.Silver;
									else
										buttonLedCom.BackColor = Color.Yellow;
								}
							}
						}

						// On a first install, ConnectedDeviceChk turns true after the first tick.
						// So only the first ScanDevice takes the baseline and later calls check
						// against it. After 61 more ticks, Retry re-enables scanning and Cancel
						// restarts the application.
						if (FirstDriverInstall)
						{
							ConnectCounter ++;

							if (ConnectCounter > 61)
							{
								ConnectCounter = 0;
								ScandeviceEnabled = false;

								if (MessageBox.Show(STR_BOX_CONNECTION_TIMEOUT____, STR_IMPORTANT_ISSUE___________, MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
								{
									Application.Restart();
								}
								else
								{
									buttonStart.FlatAppearance.BorderColor = Color.Lime;
									ScandeviceEnabled = true;
								}
							}
							else
							{
								ConnectedDeviceChk = true;

								if (USBimageListIndex > 2)
								{
									USBimageListIndex = 0;
								}

								ResourceManager rmI = new ResourceManager("LS_Tool.Resource00", System.Reflection.Assembly.GetExecutingAssembly());
								pictureBoxStep.Image = (Bitmap)rmI.GetObject(USBimageList[USBimageListIndex]);
								rmI.ReleaseAllResources();
								USBimageListIndex ++;
							}
						}
						else
						{
							// Normal start: the bar climbs 10 per tick while baseline scans run.
							// At exactly 90 (nine ticks from 0) it jumps to 100 and shows the
							// connect prompt. Later ticks fall to the else branch, which resets
							// the bar, switches to checking mode and counts toward the same
							// 61-tick timeout.
							if ((progressBar.Value < 90) && (ConnectedDeviceChk == false))
							{
								progressBar.Value += 10;

								if (progressBar.Value == 90)
								{
									progressBar.Value = 100;

									richTextBoxStep.Hide();
									richTextBoxStep.Text = STR_CONNECT_BOX_______________;
									richTextBoxStep.SelectAll();
									richTextBoxStep.SelectionAlignment = TextAlign.Justify;
									richTextBoxStep.DeselectAll();
									richTextBoxStep.Show();

									buttonStartFlash = false;
									buttonStart.FlatAppearance.BorderColor = Color.Firebrick;

									ResourceManager rmI = new ResourceManager("LS_Tool.Resource00", System.Reflection.Assembly.GetExecutingAssembly());
									pictureBoxStep.Image = (Bitmap)rmI.GetObject(USBimageList[USBimageListIndex]);
									rmI.ReleaseAllResources();
									USBimageListIndex ++;
								}
							}
							else
							{
								ConnectCounter ++;

								if (ConnectCounter > 61)
								{
									ConnectCounter = 0;
									ScandeviceEnabled = false;

									if (MessageBox.Show(STR_BOX_CONNECTION_TIMEOUT____, STR_IMPORTANT_ISSUE___________, MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
									{
										Application.Restart();
									}
									else
									{
										ScandeviceEnabled = true;
									}
								}
								else
								{
									progressBar.Value = 0;
									ConnectedDeviceChk = true;

									if (USBimageListIndex > 2)
									{
										USBimageListIndex = 0;
									}

									ResourceManager rmI = new ResourceManager("LS_Tool.Resource00", System.Reflection.Assembly.GetExecutingAssembly());
									pictureBoxStep.Image = (Bitmap)rmI.GetObject(USBimageList[USBimageListIndex]);
									rmI.ReleaseAllResources();
									USBimageListIndex ++;
								}
							}
						}
					}
					else
					{
						// When scanning is disabled, syncFlash flips on each tick, so flashing
						// controls alternate colours every tick.
						syncFlash = !syncFlash;

						if (buttonStartFlash == true)
						{
							if (syncFlash == true)
								buttonStart.FlatAppearance.BorderColor = Color.OrangeRed;
							else
								buttonStart.FlatAppearance.BorderColor = Color.Firebrick;
						}
						else
						{
							// A start button that is not flashing shows UpdateInProgress outside
							// PRODUCTION: 0 gives Firebrick, 1 gives Red and any other value gives
							// OrangeRed.
							if (LicType != "PRODUCTION")
							{
								if (UpdateInProgress == 0)
								{
									buttonStart.FlatAppearance.BorderColor = Color.Firebrick;
								}
								else if (UpdateInProgress == 1)
								{
									buttonStart.FlatAppearance.BorderColor = Color.Red;
								}
								else
								{
									buttonStart.FlatAppearance.BorderColor = Color.OrangeRed;
								}
							}
						}

						if (LicType == "PRODUCTION")
						{
							if (buttonCONFlash == true)
							{
								if (syncFlash == true)
									buttonCON.BackColor = Color.Yellow;
								else
									buttonCON.BackColor = Color.White;
							}
							else
							{
								if (buttonCON.Enabled == true)
									buttonCON.BackColor = Color.White;
							}
						}

						// The download button is only recoloured while ConfirmFlag is false.
						if (ConfirmFlag == false)
						{
							if (buttonDownloadFlash == true)
							{
								if (syncFlash == true)
									buttonDownload.FlatAppearance.BorderColor = Color.OrangeRed;
								else
									buttonDownload.FlatAppearance.BorderColor = Color.Firebrick;
							}
							else
							{
								if (buttonDownload.Enabled == true)
									buttonDownload.FlatAppearance.BorderColor = Color.Firebrick;
							}
						}

						if (ModelSelectionFlash == true)
						{
							if (syncFlash == true)
							{
								labelModel.ForeColor = Color.Lime;
							}
							else
							{
								labelModel.ForeColor = Color.Firebrick;
							}
						}
						else
						{
							labelModel.ForeColor = Color.Firebrick;
						}
					}
				}
			}
		}

		/// <summary>
		/// Opens the device by serial and sets 115200 baud, 8N1, XON/XOFF flow control with
		/// 0x11/0x13, a 5000 ms read timeout and 0 for the write timeout. It returns false at the
		/// first step that fails; the caller in TimerTick then closes the handle.
		/// </summary>
		private bool OpenDevice(String serialSelected)
		{
			// The given serial replaces serialLast, so ReadDevice and later scans use the port
			// that was opened.
			if (serialSelected != serialLast)
				serialLast = serialSelected;

			FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;
			
			ftStatus = myFtdiDevice.OpenBySerialNumber(serialLast);
			if (ftStatus != FTDI.FT_STATUS.FT_OK)
			{
				return false;
			}

			// Set up device data parameters
			// Set Baud rate to 115200
			ftStatus = myFtdiDevice.SetBaudRate(115200);
			if (ftStatus != FTDI.FT_STATUS.FT_OK)
			{
				return false;
			}

			// Set data characteristics - Data bits, Stop bits, Parity
			ftStatus = myFtdiDevice.SetDataCharacteristics(FTDI.FT_DATA_BITS.FT_BITS_8, FTDI.FT_STOP_BITS.FT_STOP_BITS_1, FTDI.FT_PARITY.FT_PARITY_NONE);
			if (ftStatus != FTDI.FT_STATUS.FT_OK)
			{
				return false;
			}

			// Set flow control - set XON/XOFF flow control
			ftStatus = myFtdiDevice.SetFlowControl(FTDI.FT_FLOW_CONTROL.FT_FLOW_XON_XOFF, 0x11, 0x13);
			if (ftStatus != FTDI.FT_STATUS.FT_OK)
			{
				return false;
			}

			// Set read timeout to 5 seconds, write timeout to infinite
			ftStatus = myFtdiDevice.SetTimeouts(5000, 0);
			if (ftStatus != FTDI.FT_STATUS.FT_OK)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sends the single ESC byte. On success the error LED turns lime and the timer restarts;
		/// on failure the timer stays off and ComErrorHandler runs.
		/// </summary>
		private bool EscCmd()
		{
			timer.Enabled = false;

			buttonLedCom.BackColor = Color.Yellow;

			// Data to be sent to device
			byte[] dataToWrite = new byte[1] { 27 /*0x1B*/ };

			uint numBytesWritten = 0;
			FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;

			ftStatus = myFtdiDevice.Write(dataToWrite, dataToWrite.Length, ref numBytesWritten);
			if (ftStatus != FTDI.FT_STATUS.FT_OK)
			{
				ComErrorHandler();
				return false;
			}
			else
			{
				buttonLedErr.BackColor = Color.Lime;
				timer.Enabled = true;
				return true;
			}
		}

		/// <summary>
		/// Sends "INFO\n" with the COM LED cyan; the timer restarts only if the write succeeds.
		/// </summary>
		private bool InfoCmd()
		{
			timer.Enabled = false;

			buttonLedCom.BackColor = Color.Cyan;

			// Data to be sent to device
			String dataToWrite = "INFO\n";
			uint numBytesWritten = 0;
			FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;

			ftStatus = myFtdiDevice.Write(dataToWrite, dataToWrite.Length, ref numBytesWritten);
			if (ftStatus != FTDI.FT_STATUS.FT_OK)
			{
				ComErrorHandler();
				return false;
			}
			else
			{
				timer.Enabled = true;
				return true;
			}
		}

		/// <summary>
		/// Sets FW to the box firmware path and sets cmdBoxProg before writing "BOXPROG\n", so both
		/// are set even if the write fails.
		/// </summary>
		private bool BoxProgCmd()
		{
			timer.Enabled = false;

			FW = Application.StartupPath + "\\Data\\LocalLSBin\\" + box_fw;

			// Data to be sent to device
			String dataToWrite = "BOXPROG\n";
			uint numBytesWritten = 0;
			FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;

			cmdBoxProg = true;

			ftStatus = myFtdiDevice.Write(dataToWrite, dataToWrite.Length, ref numBytesWritten);
			if (ftStatus != FTDI.FT_STATUS.FT_OK)
			{
				ComErrorHandler();
				return false;
			}
			else
			{
				timer.Enabled = true;
				return true;
			}
		}

		/// <summary>
		/// Same pattern as BoxProgCmd for the panel: FW points at pan_fw and cmdPanProg is set
		/// before "PANPROG\n" is written.
		/// </summary>
		private bool PanProgCmd()
		{
			timer.Enabled = false;

			FW = Application.StartupPath + "\\Data\\LocalLSBin\\" + pan_fw;

			// Data to be sent to device
			String dataToWrite = "PANPROG\n";
			uint numBytesWritten = 0;
			FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;

			cmdPanProg = true;

			ftStatus = myFtdiDevice.Write(dataToWrite, dataToWrite.Length, ref numBytesWritten);
			if (ftStatus != FTDI.FT_STATUS.FT_OK)
			{
				ComErrorHandler();
				return false;
			}
			else
			{
				timer.Enabled = true;
				return true;
			}
		}
	}
}
