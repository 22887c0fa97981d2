/*
 * Loads the local release description, applies the licence tier to the form's controls, and
 * updates the firmware database from the server through two chained asynchronous downloads. The
 * first download fetches a release archive, and its description is compared with the local one. A
 * second archive of binaries is fetched only when the database number is newer and the user
 * agrees. Both transfers report to ProgressChanged and end in ReleaseCompleted and BinCompleted,
 * and BinCompleted finishes by calling LastRelaiseInfo so the firmware names come from the newly
 * copied description. For the whole update the timer is stopped and wait cursors are shown; every
 * exit path restores the cursors, sets the two flash flags and restarts the timer.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using FTD2XX_NET;
using GrayIris.Utilities;
using Ionic.Zip;
using XModem;

namespace LS_Tool
{
	public partial class MainForm : Form
	{
      /// <summary>
      /// Reads Data\LocalLSRelease.cfg, checks its CRC, and fills labelDBVer, box_fw and pan_fw,
      /// plus the three touch-panel names when FirmwareSTD is false. Every value line has the form
      /// key = [value]. Splitting on '[' or ']' with a limit of two keeps everything after the
      /// first bracket, and TrimEnd then strips the closing one, so "x = [1234]" yields "1234". A
      /// missing file, a short file, a CRC mismatch or a parse exception shows the corrupted-file
      /// message and closes the form.
      /// </summary>
      private void LastRelaiseInfo()
      {
         string LocalLSRelease_cfg = "LocalLSRelease.cfg";
         char[] myDelimiter = new char[] { '[', ']' };

         if (File.Exists(Application.StartupPath + "\\Data\\" + LocalLSRelease_cfg))
         {
            try
            {
                // The same file is read twice: as raw bytes for the checksum and as lines for the
                // values.
                byte[] ConfigFileData = File.ReadAllBytes(Application.StartupPath + "\\Data\\" + LocalLSRelease_cfg);
                string[] lines = File.ReadAllLines(Application.StartupPath + "\\Data\\" + LocalLSRelease_cfg);

                if (ConfigFileData == null || lines == null)
                {
                  MessageBox.Show(STR_FILE_CORRUPTED_REINST_APP_);
                  Close();
                }
                else
                {
                   // Fixed line indexes: the firmware names start at index 4 and the CRC is on the
                   // last line, which must be index 14 or later, so the file needs at least 15
                   // lines.
                   int FirstPackageIndex = 4;
                   int CrcLineIndex = 14;
                   // These start unequal, so if either CRC step below throws, the comparison still
                   // fails and the file is rejected.
                   ushort CalculatedCRC = 0x0000;
                   ushort CrcIncludedInConfFile = 1;
                   try 
                   { 
                     // CRC16-CCITT over the file minus its last line's length and two more bytes
                     // for one CR LF. For example, a 400-byte file whose last line is 12
                     // characters has its first 386 bytes covered.
                     CalculatedCRC = XModem.CRC16.CRC16_ccitt(ConfigFileData, 0, ConfigFileData.Length - (lines[lines.GetUpperBound(0)].Length) - 2);
                     // The stored CRC is decimal text, e.g. "x = [4660]" gives 4660. UInt16.Parse
                     // throws on anything that is not a number from 0 to 65535.
                     CrcIncludedInConfFile = UInt16.Parse((lines[lines.GetUpperBound(0)].Split(myDelimiter, 2))[1].TrimEnd(']'));
                   } catch (Exception CrcE)
                   {
                      MessageBox.Show(STR_FILE_READ_ERROR___________ + " : " + CrcE.Message);
                   }
                   
                   // Cleared before parsing so that the null check below catches any path that did
                   // not assign them.
                   box_fw    = null;
                   pan_fw    = null;

                   // GetUpperBound gives the last index, so a file with fewer than 15 lines is
                   // rejected here just like a checksum mismatch.
                   if (lines.GetUpperBound(0) < CrcLineIndex || (CalculatedCRC != CrcIncludedInConfFile))
                    {
                        MessageBox.Show(STR_FILE_CORRUPTED_REINST_APP_);
                        Close();
                    }
                   else
                   {
                       // The version value is quoted: "x = [\"2.1\"]" leaves "\"2.1\"]" after the
                       // split, and the two trims reduce it to 2.1.
                       labelDBVer.Text = (lines[2].Split(myDelimiter, 2))[1].TrimStart(new Char[] { '[', '"' }).TrimEnd(new Char[] { '"', ']' });

                       // FirmwareSTD picks the layout. True uses indexes 4 and 5 for box and
                       // panel; false uses index 6 for the box and indexes 7 to 9 for the boot,
                       // partition and application parts of the touch panel.
                       if (FirmwareSTD == true)
                       {
                           box_fw = (lines[FirstPackageIndex + 0].Split(myDelimiter, 2))[1].TrimEnd(']');
                           pan_fw = (lines[FirstPackageIndex + 1].Split(myDelimiter, 2))[1].TrimEnd(']');
                       }
                       else
                       {
                           box_fw = (lines[FirstPackageIndex + 2].Split(myDelimiter, 2))[1].TrimEnd(']');
                           pan_touch_BOOT_fw = (lines[FirstPackageIndex + 3].Split(myDelimiter, 2))[1].TrimEnd(']');
                           pan_touch_PART_fw = (lines[FirstPackageIndex + 4].Split(myDelimiter, 2))[1].TrimEnd(']');
                           pan_touch_APPL_fw = (lines[FirstPackageIndex + 5].Split(myDelimiter, 2))[1].TrimEnd(']');

                           // In the touch layout, pan_fw is set to the application part.
                           pan_fw = pan_touch_APPL_fw;
                       }
                   }

                    if (box_fw == null || pan_fw == null)
                   {
                    MessageBox.Show(STR_FILE_CORRUPTED_REINST_APP_);
                    Close();  
                   }  
                }

            }
            catch (Exception e)
            {
                // Exceptions land here as well, for example an index past the last line, or a line
                // with no '[' so that element [1] of the split does not exist.
                MessageBox.Show(STR_FILE_CORRUPTED_REINST_APP_ + " : " + e.Message);
                Close();
            }
         }
         else
         {
            // A missing description file is treated like a broken installation.
            MessageBox.Show(STR_FILE_CORRUPTED_REINST_APP_);
            Close();
         }
      }

      /// <summary>
      /// Reads the licence tag from the first line of Conf\lic.dat, hides and disables every
      /// tier-dependent control, then turns back on the set that belongs to the tag. Only the two
      /// exact tag strings below unlock the production and professional tiers; any other value goes
      /// to the user tier. LicType is then overwritten with the plain tier name, so later code sees
      /// PRODUCTION, PROFESSIONAL or USER.
      /// </summary>
      private void LicenseChk()
      {
         char[] myDelimiter = new char[] { '[', ']' };
         string[] LicFileStr = null;

         if (File.Exists(Application.StartupPath + "\\Conf\\" + "lic.dat"))
         {
            try
            {
                LicFileStr = File.ReadAllLines(Application.StartupPath + "\\Conf\\" + "lic.dat");

                // An empty file has no index 0, so this throws and ends in the read-error message
                // and Close().
                if (LicFileStr[0] != null)
                {
                    // Same key = ["value"] parsing as the database version in LastRelaiseInfo.
                    LicType = (LicFileStr[0].Split(myDelimiter, 2))[1].TrimStart(new Char[] { '[', '"' }).TrimEnd(new Char[] { '"', ']' });
                    Console.WriteLine(LicType);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(STR_FILE_READ_ERROR___________ + " : " + e.Message);
                Close();
            }
         }
         else
         {
             // A first start creates the file with the user tag. LicType is not read on this path,
             // and the checks below then decide the tier from whatever it already holds.
             File.WriteAllText(Application.StartupPath + "\\Conf\\" + "lic.dat", "LicType = [USER]");
         }

         //Disable all 
         
         // -DIS
         buttonDIS.FlatAppearance.BorderColor = Color.LightGray;
         buttonDIS.ForeColor = Color.LightGray;

         // -CON
         buttonCON.FlatAppearance.BorderColor = Color.LightGray;
         buttonCON.ForeColor = Color.LightGray;

         // Everything starts off, and each tier branch below turns on only its own controls.
         // Availability is expressed through both Enabled and Visible, so a control added to a
         // tier needs both set in that branch.
         buttonRun.Enabled = false;
         buttonDIS.Enabled = false;
         buttonCON.Enabled = false;
         comboBox1.Enabled = false;

         buttonRun.Visible = false;
         buttonDIS.Visible = false;
         buttonCON.Visible = false;
         comboBox1.Visible = false;

         // FRAM R/W

          //-SET
         buttonSet.Enabled = false;
         //-GET
         buttonGet.Enabled = false;
         //-REST
         buttonReset.Enabled = false;
         //-WLA
         buttonWLA.Enabled = false;
         //-LOAD
         buttonLoad.Enabled = false;
         //-SAVE
         buttonSave.Enabled = false;
         //-AR
         buttonAR.Enabled = false;
         //-DUPT
         checkBox1.Enabled = false;
         //-SAVESN
         checkBox2.Enabled = false;
         //-FWMAJ
         checkBox3.Enabled = false;
         //-FWMIN
         checkBox4.Enabled = false;

         buttonSet.Visible = false;
         buttonGet.Visible = false;
         buttonReset.Visible = false;
         buttonWLA.Visible = false;
         buttonLoad.Visible = false;
         buttonSave.Visible = false;
         buttonAR.Visible = false;
         checkBox1.Visible = false;
         checkBox2.Visible = false;
         checkBox3.Visible = false;
         checkBox4.Visible = false;

         // Editing the grid is also a tier right; it stays read-only for the user tier.
         dataGridView1.ReadOnly = true;

         // Production tier: the connection controls, every FRAM read/write action, AR, the four
         // checkboxes and grid editing.
         if (LicType == "PRODUCTION_0x7F2BA017")
         {
            LicType = "PRODUCTION";
            // The plain tier name is appended to the window title.
            this.Text = this.Text + " " + LicType;

            //-DIS
            buttonDIS.Enabled = true;
            //-CON
            buttonCON.Enabled = true;
            //-COM
            comboBox1.Enabled = true;

            buttonDIS.Visible = true;
            buttonCON.Visible = true;
            comboBox1.Visible = true;
            
            // Start is also drawn grey here, matching the disabled look used for DIS and CON.
            buttonStartFlash = false; //ensure access set/get only for supporting inputs
            buttonStart.FlatAppearance.BorderColor = Color.LightGray;
            buttonStart.ForeColor = Color.LightGray;

            // FRAM R/W

            //-SET
            buttonSet.Enabled = true;
            //-GET
            buttonGet.Enabled = true;
            //-REST
            buttonReset.Enabled = true;
            //-WLA
            buttonWLA.Enabled = true;
            //-LOAD
            buttonLoad.Enabled = true;
            //-SAVE
            buttonSave.Enabled = true;
            //-AR
            buttonAR.Enabled = true;
            //-DUPT
            checkBox1.Enabled = true;
            //-SAVESN
            checkBox2.Enabled = true;
            //-FWMAJ
            checkBox3.Enabled = true;
            //-FWMIN
            checkBox4.Enabled = true;

            buttonSet.Visible = true;
            buttonGet.Visible = true;
            buttonReset.Visible = true;
            buttonWLA.Visible = true;
            buttonLoad.Visible = true;
            buttonSave.Visible = true;
            buttonAR.Visible = true;
            checkBox1.Visible = true;
            checkBox2.Visible = true;
            checkBox3.Visible = true;
            checkBox4.Visible = true;

            dataGridView1.ReadOnly = false;
         }

         else if (LicType == "PROFESSIONAL_0x9A5D10C8")
         {
            // Professional tier: the six FRAM actions and grid editing, but not AR, the checkboxes
            // or the connection controls.
            LicType = "PROFESSIONAL";
            this.Text = this.Text + " " + LicType;
            // FRAM R/W

            //-SET
            buttonSet.Enabled = true;
            //-GET
            buttonGet.Enabled = true;
            //-REST
            buttonReset.Enabled = true;
            //-WLA
            buttonWLA.Enabled = true;
            //-LOAD
            buttonLoad.Enabled = true;
            //-SAVE
            buttonSave.Enabled = true;            
            

            buttonSet.Visible = true;
            buttonGet.Visible = true;
            buttonReset.Visible = true;
            buttonWLA.Visible = true;
            buttonLoad.Visible = true;
            buttonSave.Visible = true;

            dataGridView1.ReadOnly = false;
         }

         else
         {
            // User tier: only Get and Save. The two group boxes are shrunk to one row of buttons,
            // and the PC memory box is moved up to follow the FRAM box.
            LicType = "USER";
            
            // The height comes from Get's placement. For example, Get at Y 20 and 30 pixels high
            // gives 30 + 20 + 10 = 60, leaving half the top offset as space below the button.
            int GroupMargin = buttonGet.Size.Height + buttonGet.Location.Y + buttonGet.Location.Y/2 ;

            groupBoxFRAMRW.Size = new System.Drawing.Size(groupBoxFRAMRW.Size.Width, GroupMargin );
            groupBoxPCMEMRW.Size = new System.Drawing.Size(groupBoxPCMEMRW.Size.Width, GroupMargin);

            // Using the same figures, the second box is placed at Y = 60 + 20 = 80.
            int groupBoxPCMEMRWY = groupBoxFRAMRW.Size.Height + buttonGet.Location.Y;
            groupBoxPCMEMRW.Location = new Point(groupBoxPCMEMRW.Location.X,groupBoxPCMEMRWY);


            //Get
            buttonGet.Visible = true;
            buttonSave.Visible = true;

            buttonGet.Enabled = true;
            buttonSave.Enabled = true;
         }
      }

      /// <summary>
      /// Starts the update. It stops the timer, marks the buttons, shows wait cursors, removes any
      /// earlier LSRelease.zip and LSRelease.cfg from Data, and starts the asynchronous transfer
      /// that ends in ReleaseCompleted. It returns at once; the rest of the flow happens in the
      /// event handlers.
      /// </summary>
      void buttonDownloadClick(object sender, EventArgs e)
      {
         // Download persmission changed to any user
         timer.Enabled = false;
         buttonStartFlash = false;         
         buttonDownload.FlatAppearance.BorderColor = Color.Red;
         // Refresh repaints immediately instead of waiting for the next paint message.
         buttonDownload.Refresh();

         buttonStart.FlatAppearance.BorderColor = Color.Firebrick;
         buttonStart.ForeColor = Color.Firebrick;
         buttonStart.Refresh();

         this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
         richTextBoxStep.Cursor = System.Windows.Forms.Cursors.WaitCursor;
         richTextBoxAdvanced.Cursor = System.Windows.Forms.Cursors.WaitCursor;


         string baseURL = "http://www.firmware-server.example/fwswdb/";
         string LastReleaseZipName = "LSRelease.zip";
         string LastReleaseCfgName = "LSRelease.cfg";
         string fileURL = null;
         // A new WebClient for each update, so the handlers attached below belong to this transfer
         // only.
         WebClient myWebClient = new WebClient();

         //Download Last Release Database ZIP File

         fileURL = baseURL + LastReleaseZipName;
         Console.WriteLine("Downloading File \"{0}\" from \"{1}\" .......\n\n", LastReleaseZipName, fileURL);

         //Delete LastReleaseZipName ile

         try
         {
            // Old copies are removed so that a stale archive or description cannot be taken for
            // the new one. A failed delete is only logged, and the download still starts.
            if (System.IO.File.Exists(Application.StartupPath + "\\Data\\" + LastReleaseZipName))
            {
                // The read-only attribute is cleared first because File.Delete refuses read-only
                // files.
                System.IO.File.SetAttributes(Application.StartupPath + "\\Data\\" + LastReleaseZipName, FileAttributes.Normal);
                System.IO.File.Delete(Application.StartupPath + "\\Data\\" + LastReleaseZipName);
               
            }

            if (System.IO.File.Exists(Application.StartupPath + "\\Data\\" + LastReleaseCfgName))
            {
                System.IO.File.SetAttributes(Application.StartupPath + "\\Data\\" + LastReleaseCfgName, FileAttributes.Normal);
                System.IO.File.Delete(Application.StartupPath + "\\Data\\" + LastReleaseCfgName);
            }
         }
         catch (Exception ex) { Console.WriteLine("DeleteReleaseException: " + ex.Message); }

         // The handlers must be attached before the transfer starts. WebClient raises them through
         // the synchronization context of the thread that started it, here the UI thread, so they
         // can touch controls directly.
         myWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(ReleaseCompleted);
         myWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);

         //Downloads the resource with the specified URI to a local file.
         try
         {
            // Only errors raised while starting the transfer reach this catch; a failure during
            // the transfer is reported through DownloadFileCompleted instead.
            myWebClient.DownloadFileAsync(new Uri(fileURL), Application.StartupPath + "\\Data\\" + LastReleaseZipName);


         }
         catch (Exception)
         {
             MessageBox.Show(STR_DOWNLOAD_ERROR_RETRY______);

             this.Cursor = System.Windows.Forms.Cursors.Default;
             richTextBoxStep.Cursor = System.Windows.Forms.Cursors.Default;
             richTextBoxAdvanced.Cursor = System.Windows.Forms.Cursors.Default;
             // Failure path: normal cursors, both flash flags set, and the timer running again.
             buttonDownloadFlash = true;
             buttonStartFlash = true;
             timer.Enabled = true;
             return;
         }
      }
      /// <summary>
      /// Runs when the release transfer ends, whether or not it succeeded, because the archive is
      /// judged by CheckZip rather than by e. It extracts the archive into Data, then compares the
      /// downloaded LSRelease.cfg with LocalLSRelease.cfg: index 0 as the application number, then
      /// index 1 as the database number. A newer application only offers the download page. A newer
      /// database, once the user accepts, replaces the local description and starts the second
      /// transfer.
      /// </summary>
      void ReleaseCompleted(object sender, AsyncCompletedEventArgs e)
      {
         string baseURL = "http://www.firmware-server.example/fwswdb/";
         string LastReleaseZipName = "LSRelease.zip";
         string LastReleaseCfgName = "LSRelease.cfg";
         string fileURL = null;

         this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
         richTextBoxStep.Cursor = System.Windows.Forms.Cursors.WaitCursor;
         richTextBoxAdvanced.Cursor = System.Windows.Forms.Cursors.WaitCursor;

         fileURL = baseURL + LastReleaseZipName;
         Console.WriteLine("Successfully Downloaded File \"{0}\" from \"{1}\"", LastReleaseZipName, fileURL);
         Console.WriteLine("\nDownloaded file saved in the following file system folder:\n\t" + Application.StartupPath + "\\Data\\");

         // A second WebClient for the binaries transfer, wired to BinCompleted below.
         WebClient myWebClient = new WebClient();

         //Check download file integrity

         try{
         // A failed or truncated transfer leaves an archive that fails this check, which leads to
         // the retry message.
         if (ZipFile.CheckZip(Application.StartupPath + "\\Data\\" + LastReleaseZipName) == true)
         {
            using (ZipFile zip = ZipFile.Read(Application.StartupPath + "\\Data\\" + LastReleaseZipName))
            {
               foreach (ZipEntry e1 in zip)
               {
                  // Extraction has to produce LSRelease.cfg in Data, because it is read next; if
                  // the file is absent, ReadAllLines throws into the outer catch.
                  e1.Extract(Application.StartupPath + "\\Data\\", ExtractExistingFileAction.OverwriteSilently);   // overwrite == true
                  Console.WriteLine("{0}...Extracted", e1.FileName);

               }
            }
            char[] myDelimiter = new char[] { '[', ']' };
            string[] DownloadedReleaseLines = File.ReadAllLines(Application.StartupPath + "\\Data\\" + LastReleaseCfgName);
            // This local description is the same file that LastRelaiseInfo reads and checks.
            string[] LocalReleaseLines = File.ReadAllLines(Application.StartupPath + "\\Data\\" + "Local" + LastReleaseCfgName);

            // Version numbers are parsed from key = [n] lines as integers, so "[12]" against
            // "[11]" counts as newer, and a non-numeric value throws into the outer catch. The
            // application number is checked first; when it is newer, the database is not looked
            // at.
            if (DownloadedReleaseLines == null || LocalReleaseLines == null)
            {
               MessageBox.Show(STR_FILE_CORRUPTED_RETRY______);
            }
            else
            {
               //Check App. version
               if (Int32.Parse(((DownloadedReleaseLines[0].Split(myDelimiter, 2))[1]).TrimEnd(']'))
                   > Int32.Parse(((LocalReleaseLines[0].Split(myDelimiter, 2))[1]).TrimEnd(']')))
               {
                  // OK opens the download page. Either choice ends the update here without
                  // touching the database.
                  if (MessageBox.Show(STR_NEW_APP_VERSION_FOUND_____, STR_IMPORTANT_ISSUE___________, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.OK)
                  {
                     // Open download page
                     OpenURL("http://www.vendor-site.example/en/download/");
                  }
                  else { }
               }
               else
               {
                  //Check DB version
                  if (Int32.Parse(((DownloadedReleaseLines[1].Split(myDelimiter, 2))[1]).TrimEnd(']'))
                     > Int32.Parse(((LocalReleaseLines[1].Split(myDelimiter, 2))[1]).TrimEnd(']')))
                  {
                     //Update DB
                     if (MessageBox.Show(STR_NEW_DATABASE_VERSION_FOUND, STR_IMPORTANT_ISSUE___________, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.OK)
                     {

                        // Reached only when the downloaded database number is larger and the user
                        // accepted. The local description is replaced before the binaries arrive,
                        // and the old one is deleted first because File.Copy without an overwrite
                        // flag fails on an existing target.
                        System.IO.File.SetAttributes(Application.StartupPath + "\\Data\\" + "Local" + LastReleaseCfgName, FileAttributes.Normal);
                        System.IO.File.Delete(Application.StartupPath + "\\Data\\" + "Local" + LastReleaseCfgName);
                        System.IO.File.Copy(Application.StartupPath + "\\Data\\" + LastReleaseCfgName, Application.StartupPath + "\\Data\\" + "Local" + LastReleaseCfgName);

                        // The same variable now names the binaries archive for the second
                        // transfer.
                        LastReleaseZipName = "LSBin.zip";
                        //Download Last Tool bin files in Zip File

                        try

                        {
                           // Removes the previously extracted LSBin folder and its archive so that
                           // BinCompleted sees only what the new archive holds. Each file's
                           // read-only bit is cleared so the delete succeeds.
                           if (System.IO.Directory.Exists(Application.StartupPath + "\\Data\\" + "LSBin\\"))
                           {
                              string[] files = System.IO.Directory.GetFiles(Application.StartupPath + "\\Data\\" + "LSBin\\", "*.*",
                                           System.IO.SearchOption.AllDirectories);
                              foreach (string file in files)
                              {
                                 FileAttributes attribute = System.IO.File.GetAttributes(file);

                                 System.IO.File.SetAttributes(file, attribute & ~FileAttributes.ReadOnly);
                                 System.IO.File.Delete(file);
                              }
                              System.IO.Directory.Delete(Application.StartupPath + "\\Data\\" + "LSBin\\", true);
                           }

                           if (System.IO.File.Exists(Application.StartupPath + "\\Data\\" + LastReleaseZipName))
                           {
                              System.IO.File.SetAttributes(Application.StartupPath + "\\Data\\" + LastReleaseZipName, FileAttributes.Normal);
                              System.IO.File.Delete(Application.StartupPath + "\\Data\\" + LastReleaseZipName);
                           }
                        }
                        catch (Exception e1) { Console.WriteLine("DeleteBinException: " + e1.Message); }

                        fileURL = baseURL + LastReleaseZipName;
                        Console.WriteLine("Downloading File \"{0}\" from \"{1}\" .......\n\n", LastReleaseZipName, fileURL);

                        // This transfer ends in BinCompleted. Meanwhile this method continues,
                        // resets the cursors and restarts the timer while the transfer is still
                        // running; BinCompleted then sets the wait cursors again.
                        myWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(BinCompleted);
                        myWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);

                        try
                        {
                           //Downloads the resource with the specified URI to a local file.
                           myWebClient.DownloadFileAsync(new Uri(fileURL), Application.StartupPath + "\\Data\\" + LastReleaseZipName);

                        }
                        catch (Exception)
                        {
                            MessageBox.Show(STR_DOWNLOAD_ERROR_RETRY______);
                            this.Cursor = System.Windows.Forms.Cursors.Default;
                            richTextBoxStep.Cursor = System.Windows.Forms.Cursors.Default;
                            richTextBoxAdvanced.Cursor = System.Windows.Forms.Cursors.Default;
                            buttonDownloadFlash = true;
                            buttonStartFlash = true;
                            timer.Enabled = true;
                            return;
                        }  
                     }
                     else
                     {
                     }
                     
                  }
                  else
                  {
                     // Equal or older database number: nothing is downloaded.
                     MessageBox.Show(STR_DATABASE_ALREADY_UPDATED__);
                  }
               }

            }
         }
         else {
             MessageBox.Show(STR_FILE_CORRUPTED_RETRY______);
         }
         }
         catch (Exception) { 
              // Any exception from extraction, parsing or file handling ends here with the retry
              // message.
              MessageBox.Show(STR_DOWNLOAD_ERROR_RETRY______);
              this.Cursor = System.Windows.Forms.Cursors.Default;
              richTextBoxStep.Cursor = System.Windows.Forms.Cursors.Default;
              richTextBoxAdvanced.Cursor = System.Windows.Forms.Cursors.Default;
              buttonDownloadFlash = true;
              buttonStartFlash = true;
              timer.Enabled = true;
              return;}

         this.Cursor = System.Windows.Forms.Cursors.Default;
         richTextBoxStep.Cursor = System.Windows.Forms.Cursors.Default;
         richTextBoxAdvanced.Cursor = System.Windows.Forms.Cursors.Default;
         // Normal end: buttonDownloadFlash is cleared, Start is flagged, and the timer is
         // restarted.
         buttonDownloadFlash = false;
         buttonStartFlash = true;

         timer.Enabled = true;
      }
      /// <summary>
      /// Finishes the database update. It extracts LSBin.zip into Data while advancing the progress
      /// bar, rebuilds Data\LocalLSBin from the extracted Data\LSBin (top-level files plus the AUS
      /// and NZ subfolders), compares the file names of the two trees, and reloads the release
      /// description through LastRelaiseInfo. LoadProductDefine supplies the "LS" part of both
      /// folder names.
      /// </summary>
      void BinCompleted(object sender, AsyncCompletedEventArgs e)
      {
         string LastReleaseZipName = "LSBin.zip";
         string LoadProductDefine = "LS";

         this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
         richTextBoxStep.Cursor = System.Windows.Forms.Cursors.WaitCursor;
         richTextBoxAdvanced.Cursor = System.Windows.Forms.Cursors.WaitCursor;

         try
         {
            if (ZipFile.CheckZip(Application.StartupPath + "\\Data\\" + LastReleaseZipName) == true)
            {
               using (ZipFile zip = ZipFile.Read(Application.StartupPath + "\\Data\\" + LastReleaseZipName))
               {
                  // Float counters keep the percentage from truncating to zero under integer
                  // division; 4 entries give 25, 50, 75 and 100.
                  float TotalValue = zip.Entries.Count;
                  float Value = 0;
                  foreach (ZipEntry e1 in zip)
                  {
                     e1.Extract(Application.StartupPath + "\\Data\\", ExtractExistingFileAction.OverwriteSilently);   // overwrite == true
                     Console.WriteLine("{0}...Extracted", e1.FileName);
                     Value++;
                     progressBar.Value = ((int)(100 * (Value / TotalValue)));

                  }
               }
               // The local copy is wiped completely, with read-only bits cleared first, and then
               // recreated, so the later File.Copy calls without overwrite find no existing files.
               if (System.IO.Directory.Exists(Application.StartupPath + "\\Data\\" + "Local" + LoadProductDefine + "Bin\\"))
               {
                  string[] LocalSWDBBinFiles = System.IO.Directory.GetFiles(Application.StartupPath + "\\Data\\" + "Local" + LoadProductDefine + "Bin\\", "*.*",
                               System.IO.SearchOption.AllDirectories);
                  foreach (string file in LocalSWDBBinFiles)
                  {
                     FileAttributes attribute = System.IO.File.GetAttributes(file);

                     System.IO.File.SetAttributes(file, attribute & ~FileAttributes.ReadOnly);
                     System.IO.File.Delete(file);
                  }
                  // A failed folder delete is only logged, since the files inside are already
                  // gone.
                  try
                  {
                     System.IO.Directory.Delete(Application.StartupPath + "\\Data\\" + "Local" + LoadProductDefine + "Bin\\", true);
                  }
                  catch (Exception e1) { Console.WriteLine("LocalBinDeleteException: " + e1.Message); }

               }
               if (!System.IO.Directory.Exists(Application.StartupPath + "\\Data\\" + "Local" + LoadProductDefine + "Bin\\"))
               {
                  System.IO.Directory.CreateDirectory(Application.StartupPath + "\\Data\\" + "Local" + LoadProductDefine + "Bin\\");
               }

               //Copy FW from Download to Local
               if ((System.IO.Directory.Exists(Application.StartupPath + "\\Data\\" + LoadProductDefine + "Bin\\")) &&
                  (System.IO.Directory.Exists(Application.StartupPath + "\\Data\\" + "Local" + LoadProductDefine + "Bin\\")))
               {
                  // Only top-level files are copied here; the region subfolders are handled
                  // separately below.
                  string[] LoadProductDefineFilesEU = System.IO.Directory.GetFiles(Application.StartupPath + "\\Data\\" + LoadProductDefine + "Bin\\", "*.*",
                                       System.IO.SearchOption.TopDirectoryOnly);
                  foreach (var file in LoadProductDefineFilesEU)
                  {
                     System.IO.File.Copy(file, Application.StartupPath + "\\Data\\" + "Local" + LoadProductDefine + "Bin\\" + System.IO.Path.GetFileName(file));
                  }
               }
               else
               {
                  Console.WriteLine("Bin/EU Directory Not Exists");
               }

               if (System.IO.Directory.Exists(Application.StartupPath + "\\Data\\" + LoadProductDefine + "Bin\\" + "AUS\\"))
               {
                  System.IO.Directory.CreateDirectory(Application.StartupPath + "\\Data\\" + "Local" + LoadProductDefine + "Bin\\" + "AUS\\");
                  // Files from any depth under AUS are copied flat into one AUS folder, keyed by
                  // file name alone.
                  string[] LoadProductDefineFilesAUS = System.IO.Directory.GetFiles(Application.StartupPath + "\\Data\\" + LoadProductDefine + "Bin\\" + "AUS\\", "*.*",
                                       System.IO.SearchOption.AllDirectories);
                  foreach (var file in LoadProductDefineFilesAUS)
                  {
                     System.IO.File.Copy(file, Application.StartupPath + "\\Data\\" + "Local" + LoadProductDefine + "Bin\\" + "AUS\\" + System.IO.Path.GetFileName(file));
                  }
               }
               else
               {
                  Console.WriteLine("Bin/AUS Directory Not Exists");
               }

               if (System.IO.Directory.Exists(Application.StartupPath + "\\Data\\" + LoadProductDefine + "Bin\\" + "NZ\\"))
               {
                  // Same handling as AUS, for the NZ subfolder.
                  System.IO.Directory.CreateDirectory(Application.StartupPath + "\\Data\\" + "Local" + LoadProductDefine + "Bin\\" + "NZ\\");
                  string[] LoadProductDefinetFilesNZ = System.IO.Directory.GetFiles(Application.StartupPath + "\\Data\\" + LoadProductDefine + "Bin\\" + "NZ\\", "*.*",
                                       System.IO.SearchOption.AllDirectories);
                  foreach (var file in LoadProductDefinetFilesNZ)
                  {
                     System.IO.File.Copy(file, Application.StartupPath + "\\Data\\" + "Local" + LoadProductDefine + "Bin\\" + "NZ\\" + System.IO.Path.GetFileName(file));
                  }
               }
               else
               {
                  Console.WriteLine("Bin/NZ Directory Not Exists");
               }

               //Check download file integrity lenght and names
               string[] FilesCarteEU = System.IO.Directory.GetFiles(Application.StartupPath + "\\Data\\" + LoadProductDefine + "Bin\\", "*.*",
                                    System.IO.SearchOption.AllDirectories);
               // Both trees are listed recursively and compared pair by pair by index, which
               // depends on GetFiles returning the two lists in the same order. The check runs
               // only when the counts match and are non-zero, and it stops at the first name that
               // differs.
               string[] FilesCarteLocalEU = System.IO.Directory.GetFiles(Application.StartupPath + "\\Data\\" + "Local" + LoadProductDefine + "Bin\\", "*.*",
                                    System.IO.SearchOption.AllDirectories);

               if (FilesCarteEU.Length == FilesCarteLocalEU.Length && FilesCarteEU.Length > 0)
               {
                  for (int i = 0; i < FilesCarteEU.Length; i++)
                  {
                     if (System.String.Compare(System.IO.Path.GetFileName(FilesCarteEU[i]), System.IO.Path.GetFileName(FilesCarteLocalEU[i]), StringComparison.CurrentCulture) != 0)
                     {
                        MessageBox.Show(STR_FILE_CORRUPTED_RETRY______);
                        break;
                     }
                  }
               }

               // Reloads the replaced LocalLSRelease.cfg so the firmware names and database label
               // match the new files; a bad description closes the form from inside that call.
               LastRelaiseInfo();
               MessageBox.Show(STR_DATABASE_UPDATED__________);
            }
            else
            {
                MessageBox.Show(STR_FILE_CORRUPTED_RETRY______);
            }
         }
         catch (Exception) {
             // Same failure path as in ReleaseCompleted: retry message, normal cursors, both flash
             // flags set, timer restarted.
             MessageBox.Show(STR_DOWNLOAD_ERROR_RETRY______);

             this.Cursor = System.Windows.Forms.Cursors.Default;
             richTextBoxStep.Cursor = System.Windows.Forms.Cursors.Default;
             richTextBoxAdvanced.Cursor = System.Windows.Forms.Cursors.Default;

             buttonDownloadFlash = true;
             buttonStartFlash = true;
             timer.Enabled = true;
             return;
             }

         this.Cursor = System.Windows.Forms.Cursors.Default;
         richTextBoxStep.Cursor = System.Windows.Forms.Cursors.Default;
         richTextBoxAdvanced.Cursor = System.Windows.Forms.Cursors.Default;
         buttonDownloadFlash = false;
         buttonStartFlash = true;
         timer.Enabled = true;
      }

      // Used to show donwloading progression
      void ProgressChanged(object sender,DownloadProgressChangedEventArgs e)
      {
         // Shared by both transfers; BinCompleted then drives the same bar during extraction.
         progressBar.Value = e.ProgressPercentage;
      }


      // Used to open the product information page
      void buttonInfoClick(object sender, EventArgs e)
      {
         OpenURL("http://www.vendor-site.example/en/product/kit-livellamento-idraulico-automatico-automatic-leveling-system/");
      }

      /// <summary>
      /// Appends every entry of ImageList to SystemModels.
      /// </summary>
      private void listBoxModelInit()
      {
         SystemModels.AddRange(ImageList);
      }

	}
}
