/*
 * Polls the device link and advances the form's state machine by one step on each call. A
 * PRODUCTION licence first checks whether the device serial has changed. After that, exactly one
 * branch of a priority-ordered if/else-if chain runs, chosen by form flags and by the text
 * gathered in responseStr. The branches cover: box detection, parsing the info reply (firmware
 * labels, date stamps, model checks), update completion, run acknowledgement, firmware loading,
 * GETALLP read-back with optional saving of model.ini, and SET sequencing. Only the final
 * catch-all branch reads bytes from the FTDI device, so reply text builds up over several calls
 * until a branch matches, and most branches then clear responseStr.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FTD2XX_NET;
using System.Threading;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using LS_Tool;
using Ionic.Zip ; // Zip Library used ...

/// <summary>
 /// Namespace del progetto: LS_Tool
 /// </summary>
namespace LS_Tool
{
	public partial class MainForm : Form
	{
		void ReadDevice()
		{
                    // Apart from the production serial check, ftStatus is only tested after the
                    // Read call in the final branch.
                    FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;
                    // GetRxBytesAvailable fills numBytesToRead by reference and Read fills
                    // numBytesRead, both in the final branch.
                    UInt32 numBytesToRead = 0;
                    UInt32 numBytesRead = 0;
                    // Holds the chunk from a single Read call, which is appended to the shared
                    // responseStr buffer only when the read status is FT_OK.
                    string responseStr_read="";
                    uint Numdevices_new = 0;
                    string serialLast_new="" ;

                    // In PRODUCTION mode every call reads the serial number of the open device
                    // first, so a device swap is handled before any reply text is interpreted.
                    if ( LicType == "PRODUCTION" )
                    {
                        // The device count lands in Numdevices_new and ftStatus; nothing in this
                        // method compares it afterwards.
                        ftStatus = myFtdiDevice.GetNumberOfDevices(ref Numdevices_new);
                        myFtdiDevice.GetSerialNumber(out serialLast_new);
                    
                        // Any difference from the remembered serialLast, including the first
                        // comparison after serialLast is set elsewhere, goes down the disconnect
                        // path.
                        if ( serialLast_new != serialLast )
                        {
                            // serialLast is updated before disconnecting, so the next call sees
                            // matching serials and does not disconnect again for the same device.
                            serialLast = serialLast_new ;
                            // TryToDisconnect is true only while ButtonDISClick runs and is
                            // lowered straight after it returns; disconnected stays set.
                            TryToDisconnect = true;
                            disconnected = true;
				// The disconnect button handler is called directly, with a fresh object and empty
				// EventArgs as sender and arguments.
				ButtonDISClick(new Object(), new EventArgs());
                            TryToDisconnect = false ;
                            // Nothing else runs in this call, and responseStr is left as it is.
                            return ;
                        }
                    }

                    // Box detection fires once, while BoxDetected is false, after the escape
                    // command has run and while no "READY >" prompt is in the buffer. An empty
                    // buffer also passes the Contains test, so this branch can fire on the first
                    // call after EscCmdExecuted becomes true.
                    if ( Running==false && BoxDetected==false && true==EscCmdExecuted && !responseStr.Contains("READY >"))
                    {
                            BoxDetected = true;
                            buttonLedBox.BackColor = System.Drawing.Color.Lime;
                            // Loads the USB_03 bitmap from the embedded resource set
                            // LS_Tool.Resource00 for the step picture, then calls
                            // ReleaseAllResources on the manager.
                            ResourceManager RM = new ResourceManager("LS_Tool.Resource00", Assembly.GetExecutingAssembly());
                            pictureBoxStep.Image = (System.Drawing.Bitmap)RM.GetObject("USB_03");
                            RM.ReleaseAllResources();

                            // Clearing the buffer here means the text that arrived with detection
                            // is not also matched by the info branch below on a later call.
                            responseStr = "";
                    }
                    else
                    if ( Running==false && InfoParsed==false && responseStr.Contains("BLM") && !responseStr.Contains("READY >") )
                    {
                            // Info reply branch: runs once per info request while InfoParsed is
                            // false and the buffer has "BLM" but no prompt. It marks the box
                            // programmable, fills the version labels, checks the BLM stamp against
                            // MeltatorBox, parses the BOX stamp, handles the PAN part and then
                            // sets up the next screen.
                            InfoParsed = true;
                            BoxProgrammable = true ;
                            // InfoRequest 0 is the first info pass; a nonzero value selects the
                            // after-update comparison. The 20 characters start 6 past the ": BOX "
                            // marker, which is exactly that marker's length, so the label shows
                            // the text right after it. That is the same 20-character field the BOX
                            // stamp parsing below reads (3+1+2+1+4+1+8 characters).
                            if ( InfoRequest==0 )
                                labelBoxFWversion.Text = "Now " + responseStr.Substring(6 + responseStr.IndexOf(": BOX "),20);
                            else
                            {
                                // The previous label text is compared with "Now " plus the version
                                // just reported. An identical string is shown green as "Old …". A
                                // different one keeps the earlier text under an "Old " prefix in
                                // red.
                                if ( labelBoxFWversion.Text == "Now " + responseStr.Substring(6 + responseStr.IndexOf(": BOX "),20) )
                                {
                                    labelBoxFWversion.Text = "Old " + responseStr.Substring(6 + responseStr.IndexOf(": BOX "),20);
                                    labelBoxFWversion.ForeColor = System.Drawing.Color.Green;
                                    labelSQFWBOX.ForeColor = System.Drawing.Color.Green ;
                                }
                                else
                                {
                                    // Remove(0,4) drops the four-character "Now " prefix written
                                    // on the first pass, so this relies on the label still
                                    // starting with that prefix.
                                    labelBoxFWversion.Text = labelBoxFWversion.Text.Remove(0,4);
                                    labelBoxFWversion.Text = "Old " + labelBoxFWversion.Text;
                                    labelBoxFWversion.ForeColor = System.Drawing.Color.Red;
                                    labelSQFWBOX.ForeColor = System.Drawing.Color.Black ;
                                }
                                // After an update the "New" label always shows the version the box
                                // reports now, whichever colour the old label received.
                                labelBoxNewFW.Text = "New " + responseStr.Substring(6 + responseStr.IndexOf(": BOX "),20);
                                labelBoxNewFW.ForeColor = System.Drawing.Color.Green;
                            }
                            
                            // Both stamps are reset before parsing, so a reply that skips the
                            // parse below leaves them at zero.
                            yyyymmdd = 0;
                            yyyymmddhhmmss = 0;
                            
                            // Placeholder digit strings, used only if the parse block below does
                            // not overwrite them.
                            string yearText = "0000" ;
                            string monthName = "000" ;
                            string dayText = "00" ;
                            string monthDigits = "00" ;
                            string dayDigits = "00" ;
                            string hourText = "00" ;
                            string minuteText = "00" ;
                            string secondText = "00" ;
                            // NewBox stays at 3 unless one of the recognised BLM stamp values
                            // matches below, and the mismatch test closes the application on 3.
                            NewBox = 3; // don't care

                            // Without a box board the stamp stays 0, NewBox stays 3, and the
                            // mismatch dialog below closes the application.
                            if ( responseStr.Contains("BOX board not present") )
                            {
                                yyyymmdd = 0;
                                yyyymmddhhmmss = 0;
                            }
                            else
                            {
                                // Fields are taken at fixed offsets past the seven-character ":
                                // BLM " marker: month at 7, day at 11, year at 14, then hour,
                                // minute and second at 19, 22 and 25. This matches a layout of
                                // "Mmm dd yyyy hh:mm:ss" starting right after the marker.
                                yearText = responseStr.Substring(14 + responseStr.IndexOf(":  BLM "),4);// 2016
                                monthName = responseStr.Substring(7 + responseStr.IndexOf(":  BLM "),3);// Mar
                                dayText = responseStr.Substring(11 + responseStr.IndexOf(":  BLM "),2);// 11
                                hourText = responseStr.Substring(19 + responseStr.IndexOf(":  BLM "),2);// 07
                                minuteText = responseStr.Substring(22 + responseStr.IndexOf(":  BLM "),2);// 47
                                secondText = responseStr.Substring(25 + responseStr.IndexOf(":  BLM "),2);// 08
                                // monthName is exactly three characters, so Replace turns a month
                                // name into just its two digits. An unknown name gives "00", and
                                // the resulting date matches none of the known values below.
                                if ( monthName.Contains("Jan") )
                                    monthDigits = monthName.Replace("Jan","01");
                                else
                                if ( monthName.Contains("Feb") )
                                    monthDigits = monthName.Replace("Feb","02");
                                else
                                if ( monthName.Contains("Mar") )
                                    monthDigits = monthName.Replace("Mar","03");
                                else
                                if ( monthName.Contains("Apr") )
                                    monthDigits = monthName.Replace("Apr","04");
                                else
                                if ( monthName.Contains("May") )
                                    monthDigits = monthName.Replace("May","05");
                                else
                                if ( monthName.Contains("Jun") )
                                    monthDigits = monthName.Replace("Jun","06");
                                else
                                if ( monthName.Contains("Jul") )
                                    monthDigits = monthName.Replace("Jul","07");
                                else
                                if ( monthName.Contains("Aug") )
                                    monthDigits = monthName.Replace("Aug","08");
                                else
                                if ( monthName.Contains("Sep") )
                                    monthDigits = monthName.Replace("Sep","09");
                                else
                                if ( monthName.Contains("Oct") )
                                    monthDigits = monthName.Replace("Oct","10");
                                else
                                if ( monthName.Contains("Nov") )
                                    monthDigits = monthName.Replace("Nov","11");
                                else
                                if ( monthName.Contains("Dec") )
                                    monthDigits = monthName.Replace("Dec","12");
                                else
                                    monthDigits = "00";

                                // A single-digit day padded with a space becomes zero-padded, so "
                                // 5" turns into "05" and the joined string keeps eight digits.
                                dayDigits = dayText.Replace(" ","0");
                                
                                // Year, month and day digits are joined into an eight-digit
                                // yyyymmdd integer. Any non-digit character, or the "00" month
                                // from an unknown name, either makes the parse fail (giving 0 and
                                // a message) or gives a value that matches no recognised stamp.
                                try
                                {
                                        yyyymmdd = int.Parse(yearText + monthDigits + dayDigits);
                                }
                                catch( Exception )
                                {
                                        yyyymmdd = 0;
                                        MessageBox.Show(STR_FILE_CORRUPTED_RETRY______);
                                }
                                
                                try
                                {
                                        // The joined string has fourteen digits, which fits in a
                                        // long but not in an int, since int.MaxValue has only ten
                                        // digits.
                                        yyyymmddhhmmss = long.Parse(yearText + monthDigits + dayDigits + hourText + minuteText + secondText);
                                }
                                catch( Exception )
                                {
                                        yyyymmddhhmmss = 0;
                                        MessageBox.Show(STR_FILE_CORRUPTED_RETRY______);
                                }
                            }
                            // Only these exact BLM stamp values set NewBox to 0 or 1. Any other
                            // value, including 0 from a failed parse, leaves it at 3.
                            if ( yyyymmdd == 20160311 || yyyymmdd == 20221003 )
                                NewBox = 0 ;
                            if ( yyyymmdd == 20180618 || yyyymmdd == 20221130 )
                                NewBox = 1 ;
                            // The application closes on an unrecognised BLM date, or when NewBox
                            // disagrees with MeltatorBox. buttonCONtimeout is reset before the
                            // modal dialog is shown.
                            if ( NewBox==3 || (NewBox==1 && MeltatorBox==0) || (NewBox==0 && MeltatorBox==1) )
                            {
                                buttonCONtimeout = 0;
                                if ( MessageBox.Show(
                                        STR_ERROR_SYSTEM_MISMATCH_____,
                                        STR_IMPORTANT_ISSUE___________,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error
                                        )==DialogResult.OK )
                                {
                                    // MustBeClose is set before Close() is called, and the return
                                    // stops any further control updates on the closing form.
                                    MustBeClose = true;
                                    Close(); // me ne vado ...
                                    return ;
                                }
                            }

                            // Clears the BLM results so the same variables can be reused for the
                            // BOX stamp. yyyymmdd and yyyymmddhhmmss now carry the BOX values for
                            // the rest of the method.
                            yyyymmdd = 0 ;
                            yyyymmddhhmmss = 0;
                            yearText = "0000" ;
                            monthName = "000" ;
                            dayText = "00" ;
                            monthDigits = "00" ;
                            dayDigits = "00" ;
                            hourText = "00" ;
                            minuteText = "00" ;
                            secondText = "00" ;
                            // A missing board or a missing application both leave the BOX stamp at
                            // zero, and so skip the yyyymmdd_old latch below.
                            if ( responseStr.Contains("BOX board not present") )
                            {
                                yyyymmdd = 0;
                                yyyymmddhhmmss = 0;
                            }
                            else
                            if ( responseStr.Contains("BOX application not found") )
                            {
                                // BOX_app_absent is only ever set here. The test of it further
                                // down sits inside the parse block, so it takes effect only on a
                                // later info pass that reaches that block.
                                yyyymmdd = 0;
                                yyyymmddhhmmss = 0;
                                BOX_app_absent = true ;
                            } 
                            else
                            {
                                // Offsets past the six-character ": BOX " marker are: month at 6,
                                // day at 10, year at 13, then hour, minute and second at 18, 21
                                // and 24. They read the same "Mmm dd yyyy hh:mm:ss" field that the
                                // version labels display.
                                yearText = responseStr.Substring(13 + responseStr.IndexOf(": BOX "),4);// 2016
                                monthName = responseStr.Substring(6 + responseStr.IndexOf(": BOX "),3);// Jun
                                dayText = responseStr.Substring(10 + responseStr.IndexOf(": BOX "),2);// 22
                                hourText = responseStr.Substring(18 + responseStr.IndexOf(": BOX "),2);// 18
                                minuteText = responseStr.Substring(21 + responseStr.IndexOf(": BOX "),2);// 09
                                secondText = responseStr.Substring(24 + responseStr.IndexOf(": BOX "),2);// 45
                                //  1234567890123456789012345   
                                //  Fri Jun 22 18:09:45 2018
                                if ( monthName.Contains("Jan") )
                                    monthDigits = monthName.Replace("Jan","01");
                                else
                                if ( monthName.Contains("Feb") )
                                    monthDigits = monthName.Replace("Feb","02");
                                else
                                if ( monthName.Contains("Mar") )
                                    monthDigits = monthName.Replace("Mar","03");
                                else
                                if ( monthName.Contains("Apr") )
                                    monthDigits = monthName.Replace("Apr","04");
                                else
                                if ( monthName.Contains("May") )
                                    monthDigits = monthName.Replace("May","05");
                                else
                                if ( monthName.Contains("Jun") )
                                    monthDigits = monthName.Replace("Jun","06");
                                else
                                if ( monthName.Contains("Jul") )
                                    monthDigits = monthName.Replace("Jul","07");
                                else
                                if ( monthName.Contains("Aug") )
                                    monthDigits = monthName.Replace("Aug","08");
                                else
                                if ( monthName.Contains("Sep") )
                                    monthDigits = monthName.Replace("Sep","09");
                                else
                                if ( monthName.Contains("Oct") )
                                    monthDigits = monthName.Replace("Oct","10");
                                else
                                if ( monthName.Contains("Nov") )
                                    monthDigits = monthName.Replace("Nov","11");
                                else
                                if ( monthName.Contains("Dec") )
                                    monthDigits = monthName.Replace("Dec","12");
                                else
                                    monthDigits = "00";

                                // Same space-to-zero padding as for the BLM day, so that the
                                // eight-digit parse keeps its width.
                                dayDigits = dayText.Replace(" ","0");
                                
                                try
                                {
                                        // A failed parse yields 0 and a message. Because
                                        // yyyymmdd_old only latches while it is 0, a later
                                        // successful pass can still fill it.
                                        yyyymmdd = int.Parse(yearText + monthDigits + dayDigits);
                                }
                                catch( Exception )
                                {
                                        yyyymmdd = 0;
                                        MessageBox.Show(STR_FILE_CORRUPTED_RETRY______);
                                }
                                System.Console.WriteLine("yyyymmdd = " + yyyymmdd);

                                // yyyymmdd_old latches the first nonzero BOX stamp seen and keeps
                                // it across later info passes, such as the one after an update. It
                                // is compared with yyyymmdd_limit to decide on the tab switch and
                                // the critical-update message.
                                if ( yyyymmdd_old == 0 )
                                {
                                    yyyymmdd_old = yyyymmdd ; // sistema non timbrato
                                }

                                if ( BOX_app_absent == true )
                                { // BOX non presenta app MELTATOR, non faccio dare vita alla BOX in quanto non ha PCAN
                                    // While BOX_app_absent is set, each pass through this block
                                    // overwrites the latched stamp with this fixed constant,
                                    // whatever was parsed.
                                    yyyymmdd_old = 20150000 ; 
                                }

                                try
                                {
                                        // The fourteen-digit BOX timestamp is parsed the same way
                                        // as the BLM one, falling back to 0 with a message.
                                        yyyymmddhhmmss = long.Parse(yearText + monthDigits + dayDigits + hourText + minuteText + secondText);
                                }
                                catch( Exception )
                                {
                                        yyyymmddhhmmss = 0;
                                        MessageBox.Show(STR_FILE_CORRUPTED_RETRY______);
                                }
                            }
                            
                            // With FirmwareSTD the PAN presence comes from the reply text.
                            // Otherwise the PAN is assumed present and programmable without
                            // checking.
                            if ( FirmwareSTD==true )
                            {
                                // PAN labels follow the same Now/Old/New scheme as the BOX labels,
                                // using the 20 characters after the six-character ": PAN " marker.
                                if ( !responseStr.Contains("PAN board not present") )
                                {
                                    buttonLedPan.BackColor = System.Drawing.Color.Lime;
                                    PanProgrammable = true ;
                                    if ( InfoRequest==0 )
                                        labelPanFWversion.Text = "Now " + responseStr.Substring(6 + responseStr.IndexOf(": PAN "),20);
                                    else
                                    {
                                        // An unchanged PAN version is shown green. A changed one
                                        // keeps the earlier text under "Old " in red, with
                                        // labelSQFWPAN turned black.
                                        if ( labelPanFWversion.Text == "Now " + responseStr.Substring(6 + responseStr.IndexOf(": PAN "),20) )
                                        {
                                            labelPanFWversion.Text = "Old " + responseStr.Substring(6 + responseStr.IndexOf(": PAN "),20);
                                            labelPanFWversion.ForeColor = System.Drawing.Color.Green;
                                            labelSQFWPAN.ForeColor = System.Drawing.Color.Green ;
                                        }
                                        else
                                        {
                                            // Like the BOX label, this assumes the label still
                                            // starts with the four-character "Now " prefix.
                                            labelPanFWversion.Text = labelPanFWversion.Text.Remove(0,4);
                                            labelPanFWversion.Text = "Old " + labelPanFWversion.Text;
                                            labelPanFWversion.ForeColor = System.Drawing.Color.Red;
                                            labelSQFWPAN.ForeColor = System.Drawing.Color.Black ;
                                        }
                                        labelPanNewFW.Text = "New " + responseStr.Substring(6 + responseStr.IndexOf(": PAN "),20);
                                        labelPanNewFW.ForeColor = System.Drawing.Color.Green;
                                    }
                                }
                                else
                                {
                                    // A silver LED marks the missing PAN. PanProgrammable is not
                                    // touched here, so it keeps whatever value it had before.
                                    buttonLedPan.BackColor = System.Drawing.Color.Silver;
                                }
                            }
                            else
                            {
                                    buttonLedPan.BackColor = System.Drawing.Color.Lime;
                                    PanProgrammable = true ;
                            }

                            // The buffer and buttonCONtimeout are reset once the info reply has
                            // been fully used.
                            responseStr = "";
                            buttonCONtimeout = 0;
                            if ( InfoRequest==0 )
                            {
                                // This fires when PanProgrammable equals PanNotPresent. For
                                // example, a PAN detected (true) while PanNotPresent is true, or
                                // no PAN (false) while PanNotPresent is false, both count as a
                                // hardware model mismatch and close the application. It runs on
                                // the first info pass only.
                                if ( (PanProgrammable==true && PanNotPresent==true) || (PanProgrammable==false && PanNotPresent==false) )
                                {
                                    if ( MessageBox.Show(
                                            STR_HARDWARE_MODEL_MISMATCH___,
                                            STR_IMPORTANT_ISSUE___________,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning
                                            )==DialogResult.OK )
                                    {
                                        MustBeClose = true;
                                        Close(); // me ne vado ...
                                        return ;
                                    }
                                }
                            }
                            
                            buttonCONtimeout = 0;
                            // Info handling is complete, so the progress bar is filled and the
                            // busy cursors are restored on the form and both text boxes.
                            progressBar.Value = 100;
                            this.Cursor = Cursors.Default ;
                            richTextBoxStep.Cursor = Cursors.Default ;
                            richTextBoxAdvanced.Cursor = Cursors.Default ;
                            
                            // The first pass prepares for programming; the branch taken after an
                            // update reports the result instead.
                            if ( InfoRequest==0 )
                            {
				// The box is hidden while its text is replaced, fully selected, justified and
				// deselected, and is then shown again.
				richTextBoxStep.Hide();
                                richTextBoxStep.Text = STR_SYSTEM_DETECT_CLICK_START_;
				richTextBoxStep.SelectAll();
				richTextBoxStep.SelectionAlignment = TextAlign.Justify;
				richTextBoxStep.DeselectAll();
				richTextBoxStep.Show();
              
                                // In PRODUCTION mode, a checked checkBox2 starts programming at
                                // once by calling the start handler directly. Otherwise the start
                                // button flashes and the disconnect button is enabled, unless
                                // ConfirmFlag is set.
                                if ( LicType == "PRODUCTION" )
                                {
                                    buttonStart.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
                                    buttonStart.ForeColor = System.Drawing.Color.Firebrick ;
                                    if ( checkBox2.Checked == true )
                                        buttonStartClick(new Object(), new EventArgs());
                                    else
                                    {
                                        // buttonStartFlash is read by the final branch, which
                                        // alternates the start button border on every call that
                                        // reaches it.
                                        buttonStartFlash = true;
                                
                                        if ( ConfirmFlag == false )
                                        {
                                            buttonDIS.Enabled = true;
                                            buttonDIS.BackColor = Color.White;
                                            buttonDIS.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
                                            buttonDIS.ForeColor = System.Drawing.Color.Firebrick ;
                                        }
                                    }
                                }
                                else
                                    buttonStartFlash = true;
                            }
                            else
                            {
                                 // After an update the disconnect button is greyed and disabled.
                                 // UpdateInProgress 2 makes the final branch draw a green start
                                 // border in non-production mode.
                                 buttonDIS.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
                                 buttonDIS.ForeColor = System.Drawing.Color.LightGray ;
                                 buttonDIS.Enabled = false;
                                    
                                 UpdateInProgress = 2; // ok

                                // Refresh paints the result text before Thread.Sleep blocks the UI
                                // thread for one second. After that, a checked checkBox2 switches
                                // to the advanced tab.
                                if ( LicType == "PRODUCTION" )
                                {
                                    buttonStart.FlatAppearance.BorderColor = System.Drawing.Color.Green;
                                    buttonStart.ForeColor = System.Drawing.Color.Green ;
                                    buttonStart.Text = "100% UPDATED!";
                                    buttonStart.Refresh();
                                    Thread.Sleep(1000);
                                    if ( checkBox2.Checked == true )
                                        _tabs.SelectedTab = tabPageAdvanced;
                                }
                                else
                                {
                                    // In non-production mode, a latched stamp below yyyymmdd_limit
                                    // sends the user to the advanced tab after a one-second pause,
                                    // with no result text shown.
                                    if ( yyyymmdd_old < yyyymmdd_limit ) // cambio timbro
                                    {
                                        Thread.Sleep(1000);
                                        _tabs.SelectedTab = tabPageAdvanced;
                                    }
                                    else
                                    {
                                        // FirmwareSTD always reports "100% UPDATED!". Otherwise
                                        // full success needs both BoxProgrammed and PanProgrammed,
                                        // and anything less shows "50% UPDATED!" in yellow.
                                        if ( FirmwareSTD==true )
                                        {
                                            buttonStart.FlatAppearance.BorderColor = System.Drawing.Color.Green ;
                                            buttonStart.ForeColor = System.Drawing.Color.Green;
                                            buttonStart.Text = "100% UPDATED!";
                                            buttonStart.Refresh();
                                        }
                                        else
                                            if ( BoxProgrammed==true && PanProgrammed==true ) // ok ok
                                            {
                                                buttonStart.FlatAppearance.BorderColor = System.Drawing.Color.Green ;
                                                buttonStart.ForeColor = System.Drawing.Color.Green;
                                                buttonStart.Text = "100% UPDATED!";
                                                buttonStart.Refresh();
                                            }
                                            else // ok no
                                            {
                                                buttonStart.FlatAppearance.BorderColor = System.Drawing.Color.Green ;
                                                buttonStart.ForeColor = System.Drawing.Color.Yellow;
                                                buttonStart.Text = "50% UPDATED!";
                                                buttonStart.Refresh();
                                            }
                                    }
                                }
                                // The cursors are reset again after the possibly blocking sleep
                                // and tab change.
                                this.Cursor = Cursors.Default ;
                                richTextBoxStep.Cursor = Cursors.Default ;
                                richTextBoxAdvanced.Cursor = Cursors.Default ;
                            }
                    }
                    else
                    if ( Running==false && responseStr.Contains("Successfull updated!") && !responseStr.Contains("READY >") )
                    {
                            // non è mica detto che si sia fatto il BOX quindi va capito se BOX è <>, se PAN è <>, se il precedente BOX e PAN sono <>
                            //  bisogna verificare PanProgrammed e PanProgrammable
                            //  bisogna verificare BoxProgrammed e BoxProgrammable
                        if ( LicType == "PRODUCTION" )
                        {
                            // Update completion branch, triggered by "Successfull updated!"
                            // without a prompt. It comes before the run branch, so this text is
                            // not taken as a run acknowledgement even though it contains "!". In
                            // PRODUCTION mode the tooltips record the firmware zip (box_fw) only
                            // when BOX programming was selected and the BOX LED is lime.
                            if ( checkBox3.Checked == true && buttonLedBox.BackColor == System.Drawing.Color.Lime )
                            {
                                  toolTip.SetToolTip(this.labelBoxFWversion,"Ultima programmazione -> " + box_fw);
                                  toolTip.SetToolTip(this.labelBoxNewFW,"Ultima programmazione -> " + box_fw);
                            }
                            else
                            {
                                  toolTip.SetToolTip(this.labelBoxFWversion,"Ultima programmazione ->  Non effettuata");
                                  toolTip.SetToolTip(this.labelBoxNewFW,"Ultima programmazione ->  Non effettuata");
                            }
                            
                            // The PAN tooltips follow the same rule with checkBox4, the PAN LED
                            // and pan_fw.
                            if ( checkBox4.Checked == true && buttonLedPan.BackColor == System.Drawing.Color.Lime )
                            {
                                  toolTip.SetToolTip(this.labelPanFWversion,"Ultima programmazione -> " + pan_fw);
                                  toolTip.SetToolTip(this.labelPanNewFW,"Ultima programmazione -> " + pan_fw);
                            }
                            else
                            {
                                  toolTip.SetToolTip(this.labelPanFWversion,"Ultima programmazione ->  Non effettuata");
                                  toolTip.SetToolTip(this.labelPanNewFW,"Ultima programmazione ->  Non effettuata");
                            }
                            
                            // checkBox3 selects BOX and checkBox4 selects PAN. With both checked,
                            // or only PAN, the part whose flags are set true is counted as already
                            // done, so the completion test below can pass. BOX-only sets nothing
                            // here.
                            if ( checkBox3.Checked == true && checkBox4.Checked==false )
                            {
                                 // box
                            }
                            else
                            if ( checkBox3.Checked == true && checkBox4.Checked==true )
                            {
                                // box & pan
                                PanProgrammed = true;
                                PanProgrammable = true;
                                PanProgCmdExecuted = true;
                            }
                            else
                            if ( checkBox3.Checked == false && checkBox4.Checked==true )
                            {
                                // pan
                                BoxProgrammed = true;
                                BoxProgrammable = true;
                                BoxProgCmdExecuted = true;
                            }
                            else
                            {
                                  // With neither box checked, BOX programming is switched on and
                                  // the user is told. The PAN flags are then marked done, as in
                                  // the combined case; the OK/Cancel result is ignored.
                                  checkBox3.Checked = true;
                                  MessageBox.Show("È stato impostato B = programmazione BOX per default. Selezionare almeno uno tra B = programmazione BOX, P = programmazione PAN.",
                                        "Info",
                                        MessageBoxButtons.OKCancel,
                                        MessageBoxIcon.Information
                                    );
                                PanProgrammed = true;
                                PanProgrammable = true;
                                PanProgCmdExecuted = true;
                            }
                        }
                        
                        // The success flags only ever latch to true here; this method never clears
                        // them.
                        if ( BoxProgrammed==true )
                            BoxUpdateSuccess = true;
                        if ( PanProgrammed==true )
                            PanUpdateSuccess = true;
                        if ( LicType == "PRODUCTION" )
                        {
                            // In PRODUCTION mode, success on both parts forces progress to 100 so
                            // the outcome test below runs.
                            if ( BoxUpdateSuccess==true && PanUpdateSuccess==true )
                            {
                                // OK
                                progressBar.Value = 100;
                            }
                        }
                        
                        // The outcome is judged only once progress has reached 100. Success needs
                        // a fully done BOX, plus either a fully done PAN or a PAN that is not
                        // programmable.
                        if ( progressBar.Value >= 100 )
                        {
                            if ( ((BoxUpdateSuccess==true && BoxProgrammable==true && BoxProgrammed==true) && (PanUpdateSuccess==true && PanProgrammable==true && PanProgrammed==true))
                                 || (BoxUpdateSuccess==true && BoxProgrammable==true && BoxProgrammed==true && PanProgrammable==false) )
                            {
                                  // Re-arming the info flags with InfoRequest 1 makes the next
                                  // info reply go through the info branch in its after-update
                                  // comparison mode.
                                  InfoCmdExecuted = false;
                                  InfoParsed = false ;
                                  InfoRequest = 1 ; // only left ok !
                            }
                            else
                            {
                                  // UpdateInProgress 1 makes the final branch draw a red start
                                  // border in both licence modes.
                                  UpdateInProgress = 1 ;
                                  buttonStart.FlatAppearance.BorderColor = System.Drawing.Color.Red;
                                  buttonStart.ForeColor = System.Drawing.Color.Red;
                                  buttonStart.Text = "ERROR!";
                            }
                        }
                        // The buffer is cleared even when progress is below 100 and no outcome was
                        // decided.
                        responseStr = "";
                    }
                    else
                    if ( Running==false && RunCmdExecuted==true && responseStr.Contains("!") && !responseStr.Contains("READY >") )
                    {
                            // Any "!" in the buffer after the run command counts as the
                            // acknowledgement. Running true blocks all the non-running branches
                            // above and enables the GETALLP and SET branches. The buffer is not
                            // cleared here.
                            Running = true;
                            buttonRunFlash = false;
                            buttonRun.FlatAppearance.BorderColor = System.Drawing.Color.Red;
                            buttonRun.ForeColor = System.Drawing.Color.Red;
                            buttonRun.BackColor = System.Drawing.Color.LightGray;
                        
                            // Unless ConfirmFlag is set, the parameter buttons are drawn in
                            // Firebrick once the system is running.
                            if ( ConfirmFlag == false )
                            {
                                buttonGet.ForeColor = System.Drawing.Color.Firebrick ;
                                buttonGet.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
                                buttonSet.ForeColor = System.Drawing.Color.Firebrick ;
                                buttonSet.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
                                buttonWLA.ForeColor = System.Drawing.Color.Firebrick ;
                                buttonWLA.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
                                buttonReset.ForeColor = System.Drawing.Color.Firebrick ;
                                buttonReset.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
                                buttonLoad.ForeColor = System.Drawing.Color.Firebrick ;
                                buttonLoad.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
                                buttonSave.ForeColor = System.Drawing.Color.Firebrick ;
                                buttonSave.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
                            }
                            this.Cursor = Cursors.Default ;
                            richTextBoxStep.Cursor = Cursors.Default ;
                            richTextBoxAdvanced.Cursor = Cursors.Default ;
                    }
                    else
                    if ( Running == false && buttonProgUsed==true && !responseStr.Contains("Successfull updated!") )
                    {
                            // This branch sits before the firmware-load branches, so those run
                            // only in calls where buttonProgUsed was false on entry. Their own
                            // buttonProgUsed checks read the flag after LoadFirmware returns.
                            buttonProgUsed = false;
                            responseStr = "";
                    }
                    else
                    if ( Running==false && BoxProgrammed==false && BoxProgCmdExecuted==true && !responseStr.Contains("CC") )
                    {
                            // BOX firmware load: fires while BoxProgrammed is false, the program
                            // command has run and no "CC" is in the buffer. BoxProgCmdExecuted
                            // stays true unless buttonProgUsed is true after LoadFirmware, so the
                            // branch can fire again on a later call while its conditions hold.
                            responseStr = "";
                            richTextBoxStep.Font = new Font("Courier New",12);
                            richTextBoxStep.AppendText("...");
                            System.Console.WriteLine("LoadFW BOX");
                            LoadFirmware(FW);
                            if ( buttonProgUsed == true )
                                BoxProgCmdExecuted = false ;
                    }
                    else
                    if ( Running==false && PanProgrammed==false && PanProgCmdExecuted==true && !responseStr.Contains("CC") )
                    {
                            // PAN firmware load follows the same rule. The BOX branch comes
                            // earlier in the chain, so it takes priority whenever both are
                            // pending.
                            responseStr = "";
                            System.Console.WriteLine("LoadFW PAN");
                            LoadFirmware(FW);
                            if ( buttonProgUsed == true )
                                PanProgCmdExecuted = false ;
                    }
                    else
                    if ( Running==true && GetAllPExecuted==true && GetAllPCmdParsed == false && responseStr.Contains("GETALLP") && responseStr.Contains("READY >") && responseStr.LastIndexOf("READY >") > responseStr.LastIndexOf("GETALLP") )
                    {
                        // Parses the GETALLP read-back only when the last "READY >" comes after
                        // the last "GETALLP", meaning the whole reply has arrived. Setting
                        // GetAllPCmdParsed first limits it to one parse per request.
                        GetAllPCmdParsed = true;
                        char[] splitter = { '\n' };
                        char[] splitter2 = { '\r' };
                        string str2Parse = responseStr;
                        string[] str2Show = new string[30];
                        bool bErr = false;
                        try
                        {
                            // Text after the first "GETALLP" (seven characters) is split on '\n'
                            // into at most 30 pieces. Piece 0 is the rest of the echo line and
                            // values start at piece 1. With the limit, the 30th piece holds all
                            // remaining text.
                            responseStr = str2Parse.Substring(str2Parse.IndexOf("GETALLP") + "GETALLP".Length);
                            string[] elenco = responseStr.Split(splitter,30); 
                            
                            // Three pieces are not values, so a reply with TotNumParMax value
                            // lines gives TotNumParMax + 3 pieces. That switches to the full
                            // parameter count and grows a 20- or 21-row grid with the SIZE and
                            // ASTM rows.
                            if ( elenco.Length - 3 == TotNumParMax )
                            {
                                  TotNumPar=TotNumParMax;
                                  SetNumPar=SetNumParMax;
                                  if ( dataGridView1.Rows.Count == 20 )
                                  {
                                        string[] row = new string[] { "21", "SIZE", "-" };
                                        dataGridView1.Rows.Add(row);
                                        string[] row2 = new string[] { "22", "ASTM", "-" };
                                        dataGridView1.Rows.Add(row2);
                                  }
                                  else
                                  if ( dataGridView1.Rows.Count == 21 )
                                  {
                                        string[] row2 = new string[] { "22", "ASTM", "-" };
                                        dataGridView1.Rows.Add(row2);
                                  }
                            }

                            System.Console.WriteLine("TotNumPar = " + TotNumPar);
                            System.Console.WriteLine("SetNumPar = " + SetNumPar);

                            // str2Show is indexed from 1, so parameter k (grid row k) is in
                            // str2Show[k+1]. Trailing '\r' is trimmed from each value. A reply
                            // with fewer pieces, or a grid with fewer rows, throws and is caught
                            // below.
                            for (int i=1; i< (TotNumPar+1); i++)
                            {
                                str2Show[i] = elenco[i].TrimEnd(splitter2);
                                dataGridView1.Rows[i-1].Cells["Value"].Value = str2Show[i] ;
                                dataGridView1.Rows[i-1].Cells["Value"].Style.ForeColor  = System.Drawing.Color.Green;
                            }
                            // At the full parameter count, the parameter chosen by
                            // SetParamCmdNumSel[11] returning the literal "9999" is reported as an
                            // ASTM communication error. bErr is set so the generic error message
                            // is not shown as well.
                            if ( SetNumPar == SetNumParMax ) 
                                if ( str2Show[SetParamCmdNumSel[11]+1] == "9999" )
                                {
                                    MessageBox.Show(STR_ASTM_PARAMETER_COM_ERROR__); // "Errore di comunicazione col sistema laser ASTM !";
                                    bErr = true;
                                }
                        }
                        catch( Exception e )
                        {
                            // On any exception the method returns at once. GetAllPCmdParsed stays
                            // true, the buffer is kept and the cursors are not reset.
                            MessageBox.Show(STR_PARAMETERS_COM_ERROR______ + " : " + e.Message);
                            return;
                        }

                        // Unless ConfirmFlag is set, the Get and Set buttons return to Firebrick;
                        // both are repainted either way.
                        if ( ConfirmFlag == false )
                        {
                            buttonGet.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick ;
                            buttonGet.ForeColor = System.Drawing.Color.Firebrick;
                        }
			buttonGet.Refresh();
                        
                        if ( ConfirmFlag == false )
                        {
                            buttonSet.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick ;
                            buttonSet.ForeColor = System.Drawing.Color.Firebrick;
                        }
			buttonSet.Refresh();

                        // ChkSavedParams is raised only when a SET sequence finishes, so this
                        // comparison runs on the read-back that follows SET. Each selected
                        // parameter must equal the value sent (SetP_str_mem), and selection 11
                        // must not read "9999"; the first mismatch stops the loop.
                        if ( ChkSavedParams==true ) // 20151210001
                        {
                            // è il momento di memorizzare NEL MODEL configurazione ed eseguire i WLA ...
                            ChkSavedParams = false ;
                            bool flag_SavedParams_ok = true;
                            for (int i=0; i<SetNumPar; i++)
                            {
                                if ( SetP_str_mem[SetParamCmdNumSel[i]] != str2Show[SetParamCmdNumSel[i]+1] || (i == 11 && str2Show[SetParamCmdNumSel[i]+1] == "9999") )
                                {
                                    flag_SavedParams_ok = false;
                                    break;
                                }
                            }
                            if ( flag_SavedParams_ok == true )
                            {
                                if ( LicType == "PRODUCTION" )
                                {
                                    // model.ini is written only in PRODUCTION mode when
                                    // ConfirmFlag is false. With ConfirmFlag set, only the
                                    // completion message is shown.
                                    if ( ConfirmFlag==false ) // 20160303001 - prima viene il tasto CONFERMA e poi il salvataggio del timbro
                                        try
                                        {
                                            string timbroArea = null;
                                            if ( File.Exists(Application.StartupPath + "\\Conf\\model.ini") == true )
                                            {
                                                // Attributes are reset to Normal before deleting, so
                                                // an existing read-only copy can be removed and
                                                // recreated.
                                                File.SetAttributes(Application.StartupPath + "\\Conf\\model.ini",FileAttributes.Normal);
                                                File.Delete(Application.StartupPath + "\\Conf\\model.ini");
                                            }
                                            Stream stream = File.Create(Application.StartupPath + "\\Conf\\model.ini");
                                            StreamWriter stream_writer = new StreamWriter(stream);
                                            // scrivo file timbro
                                            if ( checkBox3.Checked == true )
                                                timbroArea = "BOX programmazione attivata";
                                            else
                                                timbroArea = "BOX programmazione NON attivata"  ;
                                          
                                            // The file starts with four status lines: BOX
                                            // selection, BOX zip name, PAN selection and PAN zip
                                            // name. The selected model and one value per parameter
                                            // follow.
                                            stream_writer.WriteLine(timbroArea);
                                          
                                            if ( checkBox3.Checked == true )
                                                timbroArea = "BOX zipFW = " + box_fw;
                                            else
                                                timbroArea = "BOX zipFW = NESSUNO"  ;
                                          
                                            stream_writer.WriteLine(timbroArea);
                                          
                                            if ( checkBox4.Checked == true )
                                                timbroArea = "PAN programmazione attivata";
                                            else
                                                timbroArea = "PAN programmazione NON attivata"  ;
                                          
                                            stream_writer.WriteLine(timbroArea);
                                          
                                            if ( checkBox4.Checked == true )
                                                timbroArea = "PAN zipFW = " + pan_fw;
                                            else
                                                timbroArea = "PAN zipFW = NESSUNO"  ;
                                          
                                            stream_writer.WriteLine(timbroArea);
                                            // With no model selected, SelectedItem is null, and
                                            // the exception is caught by the outer handler before
                                            // the parameter lines are written.
                                            timbroArea = listBoxModel.SelectedItem.ToString();
                                            stream_writer.WriteLine(timbroArea);
                                        
                                            // Values come from the grid, which at this point holds
                                            // the read-back just parsed.
                                            for ( int i=0; i<TotNumPar ; i++ )
                                            {
                                                timbroArea = dataGridView1.Rows[i].Cells["Value"].Value.ToString() ;
                                                stream_writer.WriteLine(timbroArea);
                                            }
                                            // Shorter parameter sets are padded with fixed values,
                                            // so a file made from 20, 21 or 22 parameters has the
                                            // same number of value lines.
                                            if ( TotNumPar == 20 ) // 20160502001
                                            {
                                                stream_writer.WriteLine("100");
                                                stream_writer.WriteLine("400");
                                            }
                                            else
                                            if ( TotNumPar == 21 ) // 20160502001
                                            {
                                                stream_writer.WriteLine("400");
                                            }
                                            
                                            // The writer is disposed, and the file closed, before
                                            // it is read back for the checksum.
                                            stream_writer.Dispose();
                                            stream_writer.Close();
                                            // file ini chiuso

                                            byte[] contents = File.ReadAllBytes(Application.StartupPath + "\\Conf\\model.ini");
                                            
                                            // XModem.CRC16.CRC16_ccitt runs over every byte
                                            // written so far. Its decimal text is then appended
                                            // with no line break, so the checksum covers
                                            // everything before it. crc16_model_KO is cleared only
                                            // when this succeeds.
                                            ushort crc16_model=0;
                                            try
                                            {
                                                crc16_model = XModem.CRC16.CRC16_ccitt(contents, 0, contents.Length);
                                                File.AppendAllText(Application.StartupPath + "\\Conf\\model.ini", crc16_model.ToString());
                                                crc16_model_KO = false;

                                                // UserEdit is reset before each completion message,
                                                // so the saved values count as unedited.
                                                UserEdit = 0;
                                                MessageBox.Show(
                                                    "PROGRAMMAZIONE COMPLETATA E CONFIGURAZIONE SALVATA!\n\n" +
                                                    "La programmazione del primo sistema del lotto è completa e la configurazione è stata salvata per essere utilizzata con il tasto CONFERMA all'apertura o al riavvio (tasto AR) dell'applicazione. " +
                                                    "Per programmare un nuovo sistema con la stessa configurazione salvata spegnere il sistema programmato, riavviare l'applicazione con il tasto AR e successivamente " +
                                                    "premere il tasto CONFERMA. "+
                                                    "In assenza di alimentazione connettere un nuovo sistema da programmare con la configurazione salvata in precedenza e successivamente " +
                                                    "fornire l'alimentazione per l'avvio della sequenza automatica.",
                                                    "Info",
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Information
                                                    );
                                            }
                                            catch( Exception ex )
                                            {
                                                MessageBox.Show(STR_FILE_READ_ERROR___________ + " : " + ex.Message);
                                            }
                                        }
                                        catch( Exception ex )
                                        {
                                            MessageBox.Show(STR_FILE_READ_ERROR___________ + " : " + ex.Message);
                                        }
                                    else
                                    {
                                        // With ConfirmFlag set the saved configuration is already
                                        // in use, so no file is written and only the message about
                                        // the next system is shown.
                                        UserEdit = 0;
                                        MessageBox.Show(
                                            "PROGRAMMAZIONE COMPLETATA!\n\n" +
                                            "La programmazione del sistema è completa ed è possibile programmare un nuovo sistema senza chiudere l'applicazione. Per programmare un nuovo sistema " +
                                            "spegnere il sistema programmato. Quando il sistema viene spento l'applicazione torna automaticamente alla schermata iniziale. In assenza di " +
                                            "alimentazione connettere il nuovo sistema da programmare e successivamente fornire l'alimentazione per l'avvio della sequenza automatica.",
                                            "Info",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information
                                            );
                                    }
                                }
                                else
                                {
                                    // Outside PRODUCTION mode a matching read-back only reports
                                    // success.
                                    UserEdit = 0;
                                    MessageBox.Show(STR_PARAMETERS_SUCCESS_UPDATE_, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                // A mismatch shows the generic error unless the ASTM error was
                                // already reported during parsing.
                                if ( !bErr )
                                    MessageBox.Show(STR_PARAMETERS_COM_ERROR______, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            // The progress bar is reset only after the saved-parameter check has
                            // run.
                            progressBar.Value = 0;
                        }
                        // ChkWLA and grid re-enabling run after every successful GETALLP parse,
                        // whether or not a SET sequence came before it.
                        ChkWLA();
                        dataGridView1.Enabled = true;
                        dataGridView1.ScrollBars = ScrollBars.Both;
                        // In non-production mode with a latched stamp below yyyymmdd_limit, the
                        // critical-update warning is shown once, since msg_critical_upd_start is
                        // cleared first. The form is then re-enabled and the warning stays in
                        // labelUM.
                        if ( msg_critical_upd_start==true && LicType != "PRODUCTION" && yyyymmdd_old < yyyymmdd_limit ) // cambio timbro
                        {
                            msg_critical_upd_start = false ;
                            MessageBox.Show(STR_CRITICAL_UPDATE_STOP______,
                                STR_IMPORTANT_ISSUE___________,MessageBoxButtons.OK,MessageBoxIcon.Warning	);
                                this.Enabled = true;
                                labelUM.Text = STR_CRITICAL_UPDATE_STOP______;
                        }
                        // Clearing the buffer means a later GETALLP reply is built from fresh text
                        // only.
                        responseStr = "";
                        this.Cursor = Cursors.Default ;
                        richTextBoxStep.Cursor = Cursors.Default ;
                        richTextBoxAdvanced.Cursor = Cursors.Default ;
                    }
                    else
                    if ( Running==true && cmdSetParam[SetParamCmdNumSel[SetParamCmdNum]]==true && !responseStr.Contains("READY >") )
                    {
                            // SET sequencing: while the flag of the current selected SET command
                            // is raised, any buffer without a prompt, including an empty one,
                            // advances to the next command. The buffer is cleared and the current
                            // flag is lowered before the index moves on.
                            responseStr = "";
                            cmdSetParam[SetParamCmdNumSel[SetParamCmdNum]] = false;
                            SetParamCmdNum++;
                            // SetParamCmd is called for the advanced index until all SetNumPar
                            // selected parameters have been sent.
                            if ( SetParamCmdNum < SetNumPar )
                            {
                                // Integer progress runs over SetNumPar-1 steps. For example, with
                                // SetNumPar 12, step 1 gives 100/11 = 9 and step 11 gives 100.
                                progressBar.Value = (SetParamCmdNum*100) / (SetNumPar-1); // 19/19	
                                SetParamCmd();
                            }
                            else
                            {	
				this.Cursor = Cursors.Default ;
				richTextBoxStep.Cursor = Cursors.Default ;
				richTextBoxAdvanced.Cursor = Cursors.Default ;

                                // The index wraps to zero and the first command's flag is lowered,
                                // so the SET branch cannot fire again. GetAllPCmd then reads
                                // everything back. Raising GetAllPExecuted with GetAllPCmdParsed
                                // false arms the GETALLP branch, and ChkSavedParams makes that
                                // parse compare the values.
                                SetParamCmdNum = 0 ; // 20151207001
                                cmdSetParam[SetParamCmdNumSel[SetParamCmdNum]] = false ; // 20151207001
                                progressBar.Value = 100; // 19/19	
                                GetAllPCmd(); // verifica SET
                                GetAllPExecuted = true;
                                GetAllPCmdParsed = false ;
				
				ChkSavedParams = true ;
                            }
                    }
                    else
                    {
                        // Catch-all branch: it is the only place bytes are read. It drains what is
                        // waiting into responseStr and advances the button blinking.
                        ftStatus = myFtdiDevice.GetRxBytesAvailable(ref numBytesToRead);
                        
                        if (numBytesToRead > 0)
                        {
                            // Read is asked for exactly the reported byte count. A status other
                            // than FT_OK drops that chunk instead of appending it.
                            ftStatus = myFtdiDevice.Read(out responseStr_read, numBytesToRead, ref numBytesRead);

                            if (ftStatus == FTDI.FT_STATUS.FT_OK)
                                responseStr += responseStr_read;
                        }           
                
                        // syncFlash flips on every call that reaches this branch, so a flashing
                        // button completes one on/off cycle every two such calls.
                        syncFlash = !syncFlash;
                        if ( buttonStartFlash == true )
                        {
                            if ( syncFlash == true )
                                buttonStart.FlatAppearance.BorderColor = System.Drawing.Color.Lime;
                            else
                            {
                                buttonStart.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
                                buttonStart.ForeColor = System.Drawing.Color.Firebrick ;
                            }
                        }
                        else
                        {
                            // When not flashing, the start border follows UpdateInProgress.
                            // PRODUCTION mode reacts only to 1 (red). Otherwise 0 gives Firebrick,
                            // 1 gives red and any other value, such as 2 after an update, gives
                            // green.
                            if ( LicType == "PRODUCTION" )
                            {
                                if ( UpdateInProgress == 1 ) // ok
                                {
                                    buttonStart.FlatAppearance.BorderColor = System.Drawing.Color.Red;
                                }
                            }
                            else
                            {
                                if ( UpdateInProgress == 0 ) // ok
                                {
                                    buttonStart.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
                                }
                                else
                                if ( UpdateInProgress == 1 ) // ok
                                {
                                    buttonStart.FlatAppearance.BorderColor = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    buttonStart.FlatAppearance.BorderColor = System.Drawing.Color.Green;
                                }
                            }
                        }
                
                        // The run button flashes until the run acknowledgement clears
                        // buttonRunFlash. After that its border is red while Running and Firebrick
                        // otherwise.
                        if ( buttonRunFlash == true )
                        {
                            if ( syncFlash == true )
                                buttonRun.FlatAppearance.BorderColor = System.Drawing.Color.Red;
                            else
                            {
                                buttonRun.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
                                buttonRun.ForeColor = System.Drawing.Color.Firebrick ;
                            }
                        }
                        else
                        {
                            if ( Running == false )
                            {
                                buttonRun.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
                                buttonRun.ForeColor = System.Drawing.Color.Firebrick ;
                            }
                            else
                                buttonRun.FlatAppearance.BorderColor = System.Drawing.Color.Red;
                        }
                        // The COM LED is set to silver on every call that reaches this branch.
                        buttonLedCom.BackColor = System.Drawing.Color.Silver;
                    }           
                }
        }
}
