/*
 * Runs the main window of a USB root scanner. It loads the saved settings into the Setup menus,
 * writes each menu change back to Properties.Settings.Default, and drives scans, calibrations and
 * image saving from the toolbar or from command-line switches. Scans and calibrations run on
 * backgroundWorker1. CurrentTask, set on the UI thread just before RunWorkerAsync, tells
 * backgroundWorker1_DoWork which job to do, and the worker posts its control changes back with
 * BeginInvoke. The scanned image is shared through Scanner.Shared.ScanBitmap: the worker fills it,
 * and mnuRecord_Click and selectFilename1_ContinueClicked write it to disk. Most setting changes
 * stay in memory until one of the Save calls, such as the one in MainForm_FormClosing.
 */
using TorvaRo.Controls;
using TorvaRo.Libraries;
using TorvaRo.Scanner;
using TorvaRo.Scanner.Beta;
using TorvaRo.Utils;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Deployment.Application;

namespace TorvaRo
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Selects the job backgroundWorker1_DoWork performs; None is the value before any run.
        /// DoWork takes its calibration branch only for Calibrate, so any other value runs a scan.
        /// </summary>
        public enum BackgroundWorkerTasks
        {
            None = -1,
            Scan = 0,
            Calibrate = 1
        }

        /// <summary>
        /// When one of these four flags is true, mnuScan_Click skips the matching
        /// missing-calibration check and lets the scan start. All four start false.
        /// </summary>
        bool ignoreMissing1200DPICalibration = false;
        bool ignoreMissing600DPICalibration = false;
        bool ignoreMissing300DPICalibration = false;
        bool ignoreMissing100DPICalibration = false;

        /// <summary>
        /// Written on the UI thread by ExecuteScan and Calibrate just before RunWorkerAsync, and
        /// read on the worker thread and in Scan_ProgressChanged, so it must be set before the
        /// worker starts.
        /// </summary>
        BackgroundWorkerTasks CurrentTask = BackgroundWorkerTasks.None;

        /// <summary>
        /// True only when a command-line run switched DebugOutput on because it was off. At the end
        /// of the automatic run the worker switches it off again, so the user's own choice is kept.
        /// </summary>
        bool EnableDebugOutputForAuto = false;
        /// <summary>
        /// Set by the /Scan and /Calibrate switches in timer_Tick. When either is true, the worker
        /// posts a save of the image and then exits the application.
        /// </summary>
        bool AutoScan, AutoCalibrate;

        long timeSinceLastScan = -1;
        /// <summary>
        /// One-shot startup timer: MainForm_Load starts it at 100 ms and timer_Tick disables it on
        /// its first tick, so the command line is handled once, after the form has loaded and the
        /// message loop is running.
        /// </summary>
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// True runs calibration at all four resolutions. The single-resolution handlers set it
        /// false, and the worker then calibrates only the resolution held in the Resolution
        /// setting.
        /// </summary>
        bool CalibrateAllResolutions = true;
        /// <summary>
        /// The Resolution setting as it was before a calibration started. The calibration handlers
        /// overwrite Resolution for the worker, and the worker writes this value back when it
        /// finishes or fails.
        /// </summary>
        string postCalibrateRes = "";

        /// <summary>
        /// Builds the controls, hooks the worker, auto-repeat and input events, then copies the
        /// saved settings into the Setup menus.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            scanCanvas1.Dock = DockStyle.Fill;

            // Scan_ProgressChanged receives the static BaseScan progress events raised during
            // scans and calibrations.
            BaseScan.ProgressChanged += new BaseScan.ProgressChangedHandler(Scan_ProgressChanged);
            BaseScan.ProgressChanged += new BaseScan.ProgressChangedHandler(Scan_ProgressChanged);
            BaseScan.ProgressChanged += new BaseScan.ProgressChangedHandler(Scan_ProgressChanged);
            BaseScan.ProgressChanged += new BaseScan.ProgressChangedHandler(Scan_ProgressChanged);
            BaseScan.ProgressChanged += new BaseScan.ProgressChangedHandler(Scan_ProgressChanged);

            // Cancellation must be allowed, or CancelAsync in mnuStop_Click would throw. The
            // worker itself checks CancellationPending to stop.
            backgroundWorker1.WorkerSupportsCancellation = true;
            // RunWorkerCompleted is raised on the UI thread, where it re-enables Setup and brings
            // back the auto-repeat panel.
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);

            // Each elapsed auto-repeat interval starts a new scan through autoRepeat1_TimeElapsed.
            autoRepeat1.TimeElapsed += new EventHandler(autoRepeat1_TimeElapsed);

            // Setting the menu text can raise the SelectedIndexChanged handlers, which write the
            // same values back to the settings.
            mnuAutoRepeat.Text = Properties.Settings.Default.AutoRepeat;
            mnuResolution.Text = Properties.Settings.Default.Resolution;
            mnuMode.Text = Properties.Settings.Default.Mode;
            mnuImageFormat.Text = Properties.Settings.Default.ImageFormat;
            mnuPromptForFileName.Text = Properties.Settings.Default.PromptForFilename;
            mnuAutoRepeatFilenamePrefix.Text = Properties.Settings.Default.AutoRepeatFilenamePrefix;

            // The format "##.###" keeps at most three decimals, so 7.2 shows as 7.2 and 7.25 as
            // 7.25. The text change runs ApplyRotationLength, which may clamp the stored heights.
            mnuRotationLengthText.Text = Properties.Settings.Default.PageHeight100DPI.ToString("##.###");

            // Index 0 is "Enabled" and index 1 is "Disabled" in these lists, so a true setting
            // selects the first item.
            mnuIntegratedLampEnabled.SelectedIndex = Properties.Settings.Default.IntegratedLamp ? 0 : 1;
            mnuDebugEnabled.SelectedIndex = Properties.Settings.Default.DebugOutput ? 0 : 1;

            // A saved folder that is missing or empty is replaced by the user's Personal
            // (Documents) folder before it is shown in the menu.
            if (!Directory.Exists(Properties.Settings.Default.AutoRepeatOutputFolder))
                Properties.Settings.Default.AutoRepeatOutputFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // The combo shows only the black count. Its handler sets the black and white sample
            // counts to the same number.
            mnuCalibrationOptionsCalPointsCombo.Text = Properties.Settings.Default.BlackCalPoints.ToString(); 

            // The saved folder is added next to "(Browse)" so it can be picked from the list.
            mnuOutputFolder.Items.Add(Properties.Settings.Default.AutoRepeatOutputFolder);
            mnuOutputFolder.Text = Properties.Settings.Default.AutoRepeatOutputFolder;
            mnuOutputFolder.SelectedIndexChanged += new EventHandler(mnuOutputFolder_SelectedIndexChanged);

            // Zoom keys are handled on both the form and the canvas, so + and - work whichever of
            // them has focus.
            KeyDown += new KeyEventHandler(MainForm_KeyDown);
            scanCanvas1.KeyDown += new KeyEventHandler(MainForm_KeyDown);

            // The wheel zoom steps by a tenth of the current zoom.
            scanCanvas1.MouseWheel += new MouseEventHandler(scanCanvas1_MouseWheel);

            // When Program.IsLargeSystemFont returns false, the panels and the Setup combo boxes
            // get smaller fonts than the designer sizes.
            if(!Program.IsLargeSystemFont())
            {
                ucError.Font = new Font("Segoe UI", 6);
                status1.Font = new Font("Segoe UI", 6);
                selectFilename1.Font = new Font("Segoe UI", 6);

                mnuResolution.Font = new Font("Segoe UI", 25);
                mnuMode.Font = new Font("Segoe UI", 25);
                mnuIntegratedLampEnabled.Font = new Font("Segoe UI", 25);
                mnuOutputFolder.Font = new Font("Segoe UI", 25);
                mnuPromptForFileName.Font = new Font("Segoe UI", 25);
                mnuAutoRepeatFilenamePrefix.Font = new Font("Segoe UI", 25);
                mnuImageFormat.Font = new Font("Segoe UI", 25);
                mnuAutoRepeat.Font = new Font("Segoe UI", 25);
                mnuDebugEnabled.Font = new Font("Segoe UI", 25);
                mnuRotationLengthText.Font = new Font("Segoe UI", 25);
                mnuCalibrationOptionsCalPointsCombo.Font = new Font("Segoe UI", 25);
            }
        }
        /// <summary>
        /// Each notch changes Zoom by 10% of its current value. A forward turn from 1.0 gives 1.1,
        /// and a turn back from 1.1 gives 0.99, not 1.0, because each step is taken from the new
        /// value.
        /// </summary>
        void scanCanvas1_MouseWheel(object sender, MouseEventArgs e)
        {
            if(e.Delta > 0)
                scanCanvas1.Zoom += (scanCanvas1.Zoom * 0.1d);
            else
                scanCanvas1.Zoom -= (scanCanvas1.Zoom * 0.1d);
        }


        /// <summary>
        /// Plus multiplies the zoom by 1.1 and minus by 0.9, only while the canvas is visible;
        /// other keys are ignored.
        /// </summary>
        void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (scanCanvas1.Visible)
            {
                if(e.KeyCode == Keys.Oemplus)
                {
                    scanCanvas1.Zoom *= 1.1f;
                }
                else if(e.KeyCode == Keys.OemMinus)
                {
                    scanCanvas1.Zoom *= 0.9f;
                }
            }
        }
        /// <summary>
        /// Raised by autoRepeat1 when the interval has run out. Pause is hidden so the countdown
        /// cannot be paused while the scan runs, and RunWorkerCompleted shows it again afterwards.
        /// </summary>
        void autoRepeat1_TimeElapsed(object sender, EventArgs e)
        {
            mnuPause.Visible = false;
            mnuPause.Enabled = false;
            ExecuteScan();
        }
        /// <summary>
        /// Runs on the UI thread after DoWork returns, for a scan or a calibration, whether the
        /// task ended normally, by returning early or by cancel.
        /// </summary>
        void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            mnuSetup.Enabled = true;
            status1.Visible = false;

            // autoRepeat1.Enabled is set true by StartAutoRepeat and false by mnuStop_Click. While
            // it is true, each finished scan puts the countdown panel and the Pause and Stop
            // buttons back in the state StartAutoRepeat leaves them in.
            if (autoRepeat1.Enabled)
            {
                autoRepeat1.Visible = true;
                autoRepeat1.BringToFront();
                autoRepeat1.Enabled = true;
                autoRepeat1.Paused = false;

                Properties.Settings.Default.Save();

                mnuScan.Enabled = false;

                mnuPause.Visible = true;
                mnuPause.Enabled = true;

                mnuStop.Enabled = true;
                mnuStop.Visible = true;

                mnuScan.Enabled = false;
                mnuRecord.Visible = false;

                mnuZoomIn.Visible = false;
                mnuZoomOut.Visible = false;
            }
        }

        /// <summary>
        /// Posts a title, a subtitle and a bar value to the UI thread, so it can be called from the
        /// worker thread. A value above 100 causes all three updates to be dropped, not just the
        /// bar value.
        /// </summary>
        public void UpdateProgress(string aTitle, string aSubTitle, int aValue)
        {
            try
            {
                if(aValue <= 100)
                {
                    
                    // BeginInvoke only queues the update; the caller does not wait for it.
                    BeginInvoke(new Action<int>((value) => { this.progressBar.Value = value; }), aValue);
                    BeginInvoke(new Action<string>((value) => { this.status1.lblHeader.Text = value; }), aTitle);
                    BeginInvoke(new Action<string>((value) => { this.status1.lblComment.Text = value; }), aSubTitle);
                    
                }
            }
            catch(Exception ee)
            {
            }
        }
        /// <summary>
        /// Handles BaseScan progress, which is raised on the worker thread, so every control change
        /// here is posted with BeginInvoke.
        /// </summary>
        void Scan_ProgressChanged(BaseScan.ProgressChangedArgs e)
        {
            if (!this.backgroundWorker1.CancellationPending)
            {
                // Zero or negative status leaves the bar where it is. For example, 150 shows as
                // 100, 42 shows as 42, and 0 changes nothing.
                int tempInt = 0;
                if (e.Status() > 100)
                {
                    // values above 100 are shown as 100
                    tempInt = 100;
                    BeginInvoke(new Action<int>((value) => { progressBar.Value = value; }), new object[] { tempInt });
                }
                else if (e.Status() > 0)
                {
                    tempInt = (int)e.Status();
                    BeginInvoke(new Action<int>((value) => { progressBar.Value = value; }), new object[] { tempInt });
                }
                // While scanning, the texts change only once status passes 30; below that, the
                // Initializing text set by ExecuteScan stays. Above 30, Common.GoingHome picks
                // between the homing text and the scanning text.
                if(CurrentTask == BackgroundWorkerTasks.Scan)
                {
                    if ((int)e.Status() > 30)
                    {
                        if (Common.GoingHome)
                        {
                            BeginInvoke(new Action<string>((value) => { status1.lblHeader.Text = value; }), new object[] { "Returning to home position..." });
                            BeginInvoke(new Action<string>((value) => { status1.lblComment.Text = value; }), new object[] { "Standby while the scanner returns to the home position." });
                        }
                        else
                        {
                            BeginInvoke(new Action<string>((value) => { status1.lblHeader.Text = value; }), new object[] { "Scanning..." });
                            BeginInvoke(new Action<string>((value) => { status1.lblComment.Text = value; }), new object[] { "Standby while the root image is aquired." });
                        }
                    }
                }
                else
                {
                    // Any task other than Scan is treated as a calibration here.
                    BeginInvoke(new Action<Color>((value) => { status1.lblHeader.ForeColor = value; }), new object[] { Color.Black });            
                    BeginInvoke(new Action<string>((value) => { status1.lblHeader.Text = value; }), new object[] { "Calibrating..." });            
                    BeginInvoke(new Action<string>((value) => { status1.lblComment.Text = value; }), new object[] { "Do not attempt to remove the scanner from the tube or disconnect the root scanner." });            
                }
            }
            else
            {
                // When cancel is pending, the bar is hidden and the status panel kept on screen,
                // so the Aborting text set by mnuStop_Click stays visible.
                try
                {
                    status1.BeginInvoke(new Action<bool>((value) => { status1.Visible = value; }), new object[] { true });
                    progressBar.BeginInvoke(new Action<bool>((value) => { progressBar.Visible = value; }), new object[] { false });
                }
                catch(Exception ee) { }
            }
        }
        /// <summary>
        /// Starts or resumes the auto-repeat countdown and puts the toolbar into the auto-repeat
        /// state.
        /// </summary>
        private void StartAutoRepeat()
        {
            // Pause visible but disabled means mnuPause_Click paused the countdown. The run is
            // then resumed as it is, without a new interval or start time.
            if(mnuPause.Visible && !mnuPause.Enabled)
            {
                mnuPause.Enabled = true;
                mnuScan.Enabled = false;
                autoRepeat1.Paused = false;
                return;
            }

            string value = string.Empty;
            // The replace chain below only handles minutes and hours, so the one seconds entry is
            // set directly.
            if (Properties.Settings.Default.AutoRepeat == "10 Seconds")
            {
                value = "00:00:10";
            }
            else
            {
                // Builds an hh:mm:ss text for TimeSpan.Parse. "5 Minutes" becomes "5:00", then
                // "05:00", ":05:00" and "00:05:00". "1 Hour" is already six characters long, so it
                // becomes "1:00:00" and then "01:00:00". "12 Hours" gives "12:00:00" with no
                // padding. Text in another form can make TimeSpan.Parse throw.
                value = Properties.Settings.Default.AutoRepeat.Replace(" Minutes", ":00").Replace(" Minute", ":00").PadLeft(5, '0').Replace(" Hours", ":00:00").Replace(" Hour", ":00:00").PadLeft(6, ':').PadLeft(8, '0');
            }

            // DateTime.MinValue marks that no run is under way; mnuScan_Click and mnuStop_Click
            // reset it to that. Otherwise the stored start time is reused, so a countdown keeps
            // its original start.
            if (Properties.Settings.Default.AutoRepeatStartTime == DateTime.MinValue)
            {
                autoRepeat1.StartTime = DateTime.Now;
                Properties.Settings.Default.AutoRepeatStartTime = autoRepeat1.StartTime;
            }
            else
                autoRepeat1.StartTime = Properties.Settings.Default.AutoRepeatStartTime;

            TimeSpan t = TimeSpan.Parse(value);
            // The interval is passed as TimeSpan ticks (100 ns units), so 5 minutes is
            // 3,000,000,000 ticks.
            autoRepeat1.MinutesRemaining = t.Ticks;
            autoRepeat1.Visible = true;
            autoRepeat1.BringToFront();
            autoRepeat1.Enabled = true;
            autoRepeat1.Paused = false;

            // Saved now, so the start time and all other pending settings are on disk if the
            // program is closed during the countdown.
            Properties.Settings.Default.Save();

            mnuScan.Enabled = false;

            mnuPause.Visible = true;
            mnuPause.Enabled = true;

            mnuStop.Enabled = true;
            mnuStop.Visible = true;

            mnuScan.Enabled = false;
            mnuRecord.Visible = false;

            mnuZoomIn.Visible = false;
            mnuZoomOut.Visible = false;
        }
        /// <summary>
        /// Entry point for a scan from the toolbar and from the /Scan switch. It may ask for a file
        /// name, checks that the resolution in use has been calibrated, then either starts the
        /// auto-repeat countdown or scans at once.
        /// </summary>
        private void mnuScan_Click(object sender, EventArgs e)
        {
            // A fresh click forgets any earlier auto-repeat run: both its start time and its video
            // file name.
            Properties.Settings.Default.AutoRepeatStartTime = DateTime.MinValue;
            Properties.Settings.Default.AutoRepeatVideoFileName = string.Empty;

            if (!Properties.Settings.Default.AutoRepeat.Equals("(Disabled)") && Properties.Settings.Default.PromptForFilename.Equals("Prompt"))
            {
                // The name was cleared just above, so in Prompt mode with auto repeat on, the save
                // dialog is shown before each run. Cancel ends the click with nothing started.
                if (Properties.Settings.Default.AutoRepeatVideoFileName == string.Empty)
                {
                    if (Properties.Settings.Default.ImageFormat.Equals("AVI"))
                        saveFileDialog.Filter = "AVI|*.avi";
                    else
                        saveFileDialog.Filter = "PNG|*.png|BMP|*.bmp|TIFF|*.tiff|JPG|*.jpg";
                    // DefaultExt is the format text, such as "PNG", which the dialog adds when the
                    // user types a name with no extension.
                    saveFileDialog.DefaultExt = Properties.Settings.Default.ImageFormat;
                    if (saveFileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    {
                        
                        return;
                    }
                    Properties.Settings.Default.AutoRepeatVideoFileName = saveFileDialog.FileName;
                }
            }


            // "600 DPI" becomes 600. A text that is not a number followed by " DPI" makes
            // int.Parse throw.
            int resolution = int.Parse(Properties.Settings.Default.Resolution.Replace(" DPI", ""));

            // Quality mode scans at the next higher resolution and shrinks the result (see
            // backgroundWorker1_DoWork), so the check uses the calibration of the rate actually
            // scanned. Quality at 600 needs the 1200 DPI calibration, Quality at 300 the 600 one,
            // and Quality at 100 the 300 one.
            if (resolution == 1200 || (Properties.Settings.Default.Mode.ToLower().Equals("quality", StringComparison.InvariantCultureIgnoreCase) && resolution == 600))
            {
                DateTime lastCalibrationDate = Properties.Settings.Default.Last1200DPICalibration;

                // A stored date in the year 1753 is taken to mean never calibrated. The toolbar
                // then stays disabled until Continue on the error panel re-enables it in
                // Error_ContinueClicked.
                if (lastCalibrationDate.Year == 1753 && !ignoreMissing1200DPICalibration)
                {
                    mnuToolbar.Enabled = false;
                    ucError.lblHeader.Text = "Calibration Required";
                    ucError.lblComment.Text = "The root scanner requires calibration at each DPI rate.  This device has not been calibrated on this PC at 1200 DPI.  To calibrate the device click Setup then Calibrate.";
                    ucError.Visible = true;
                    ucError.BringToFront();

                    return;
                }
                
            }
            else if (resolution == 600 || (Properties.Settings.Default.Mode.ToLower().Equals("quality", StringComparison.InvariantCultureIgnoreCase) && resolution == 300))
            {
                // Same check for scans made at 600 DPI: 600 in Speed mode or 300 in Quality mode.
                DateTime lastCalibrationDate = Properties.Settings.Default.Last600DPICalibration;

                if (lastCalibrationDate.Year == 1753 && !ignoreMissing600DPICalibration)
                {                    
                    mnuToolbar.Enabled = false;
                    ucError.lblHeader.Text = "Calibration Required";
                    ucError.lblComment.Text = "The root scanner requires calibration at each DPI rate.  This device has not been calibrated on this PC at 600 DPI.  To calibrate the device click Setup then Calibrate.";
                    ucError.Visible = true;
                    ucError.BringToFront();

                    return;
                }
            }
            else if (resolution == 300 || (Properties.Settings.Default.Mode.ToLower().Equals("quality", StringComparison.InvariantCultureIgnoreCase) && resolution == 100))
            {
                // Same check for scans made at 300 DPI: 300 in Speed mode or 100 in Quality mode.
                DateTime lastCalibrationDate = Properties.Settings.Default.Last300DPICalibration;

                if (lastCalibrationDate.Year == 1753 && !ignoreMissing300DPICalibration)
                {
                    mnuToolbar.Enabled = false;
                    ucError.lblHeader.Text = "Calibration Required";
                    ucError.lblComment.Text = "The root scanner requires calibration at each DPI rate.  This device has not been calibrated on this PC at 300 DPI.  To calibrate the device click Setup then Calibrate.";
                    ucError.Visible = true;
                    ucError.BringToFront();

                    return;
                }
            }
            else
            {
                // Remaining case: 100 DPI in Speed mode, and any other resolution number.
                DateTime lastCalibrationDate = Properties.Settings.Default.Last100DPICalibration;

                if (lastCalibrationDate.Year == 1753 && !ignoreMissing100DPICalibration)
                {
                    mnuToolbar.Enabled = false;
                    ucError.lblHeader.Text = "Calibration Required";
                    ucError.lblComment.Text = "The root scanner requires calibration at each DPI rate.  This device has not been calibrated on this PC at 100 DPI.  To calibrate the device click Setup then Calibrate.";                    
                    ucError.Visible = true;
                    ucError.BringToFront();

                    return;
                }
                
            }

            // With auto repeat on, nothing is scanned now; the first scan starts when the
            // countdown raises TimeElapsed.
            if (!Properties.Settings.Default.AutoRepeat.Equals("(Disabled)"))
            {
                StartAutoRepeat();
                return;
            }

            // Clears the old image before a single scan.
            this.scanCanvas1.BackgroundImage = null;
            ExecuteScan();
            
        }

        /// <summary>
        /// Prepares the UI for a scan on the UI thread and starts the worker with CurrentTask set
        /// to Scan.
        /// </summary>
        void ExecuteScan()
        {
            mnuSetup.Enabled = false;

            int resolution = int.Parse(Properties.Settings.Default.Resolution.Replace(" DPI", ""));
            // Scanner.Shared gives the image size for the resolution. Only the width is used here,
            // to fit the canvas.
            int width = Scanner.Shared.getWidth(resolution);
            int height = Scanner.Shared.getHeight(resolution);

            scanCanvas1.BackgroundImage = null;
            // Fits the canvas to the scan width: a 1000-pixel canvas and a 2000-pixel scan width
            // give Zoom 0.5. Setting currentX and currentY to 0 shows the top-left corner.
            scanCanvas1.Zoom = (float)scanCanvas1.Width / (float)width;
            scanCanvas1.currentX = 0;
            scanCanvas1.currentY = 0;

            // Setup and Scan are disabled before the device check. If the check fails, Continue on
            // the error panel turns them back on.
            mnuScan.Enabled = false;


            UsbDeviceFinder usbFinder = new UsbDeviceFinder(0x04A9, 0x190F);
            // This open only checks that the device is present, and its handle is closed again;
            // the worker opens its own. If it returns null, the error panel is shown and no worker
            // is started.
            UsbDevice usbDevice = UsbDevice.OpenUsbDevice(usbFinder);
            if (usbDevice == null)
            {
                ShowConnectionError();
                return;
            }
            usbDevice.Close();
            // The bar range is 0 to 100 for a scan; the worker first moves it to 10% of Maximum.
            this.progressBar.Visible = true;            
            progressBar.Value = 0;
            progressBar.Maximum = 100;
            progressBar.Minimum = 0;
            
            progressBar.SendToBack();
            scanCanvas1.BringToFront();
            
            
            status1.lblHeader.ForeColor = Color.Black;

            status1.lblHeader.Text = "Initializing...";
            status1.lblComment.Text = "Returning to home and sending calibration data.";
            status1.lblComment.Font = new Font("Segoe UI", 15.75f);

            // Refresh paints the status panel at once, before the worker starts and the UI thread
            // returns to its message loop.
            status1.Visible = true;
            status1.BringToFront();
            status1.Invalidate();
            status1.Refresh();

            // The countdown panel is hidden during the scan; RunWorkerCompleted shows it again if
            // auto repeat is still on.
            if (this.autoRepeat1.Visible)
                this.autoRepeat1.Visible = false;

            this.progressBar.BringToFront();

            // Stop replaces Scan while the worker runs, and the worker posts the swap back when
            // the scan ends.
            mnuScan.Visible = false;
            mnuStop.Enabled = true;
            mnuStop.Visible = true;
            

            // CurrentTask must be set before RunWorkerAsync, because DoWork reads it on the worker
            // thread. RunWorkerAsync throws if the worker is still busy.
            CurrentTask = BackgroundWorkerTasks.Scan;
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Dismisses the error panel and turns the toolbar, Setup and Scan back on. It serves after
        /// a missing calibration, a failed connection and a failed calibration.
        /// </summary>
        void Error_ContinueClicked(object sender, EventArgs e)
        {
            ucError.Visible = false;
            mnuScan.Enabled = true;
            mnuSetup.Enabled = true;
            mnuToolbar.Enabled = true;
        }

        /// <summary>
        /// Runs on the worker thread, posting control changes with BeginInvoke. Calibrate runs the
        /// calibration for one or all resolutions, any other task runs a scan, and both then share
        /// the closing steps at the end.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Save and zoom are hidden while the device is busy; the scan branch shows them again
            // once an image is ready.
            BeginInvoke(new Action<bool>((value) => { mnuRecord.Enabled = value; }), new object[] { false });
            BeginInvoke(new Action<bool>((value) => { mnuRecord.Visible = value; }), new object[] { false });

            BeginInvoke(new Action<bool>((value) => { mnuZoomIn.Visible = value; }), new object[] { false });
            BeginInvoke(new Action<bool>((value) => { mnuZoomOut.Visible = value; }), new object[] { false });

            // Common.Calibrating is reset on every run and set true for the whole calibration
            // branch.
            Common.Calibrating = false;
            if (CurrentTask == BackgroundWorkerTasks.Calibrate)
            {
                Common.Calibrating = true;
                string priorResolution = Properties.Settings.Default.Resolution;

                try
                {
                    List<int> calibrationResolutions = new List<int>();
                    // The order is fixed: 100, 300, 600, then 1200. A single calibration uses the
                    // Resolution setting, which the menu handler set to the chosen rate, so "300
                    // DPI" gives the list [300].
                    if (this.CalibrateAllResolutions)
                    {
                        calibrationResolutions.Add(100);
                        calibrationResolutions.Add(300);
                        calibrationResolutions.Add(600);
                        calibrationResolutions.Add(1200);
                    }
                    else
                    {
                        calibrationResolutions.Add(int.Parse(Properties.Settings.Default.Resolution.Replace(" DPI", "")));
                    }

                    // The bar maximum is 100 per resolution: 400 for all four, 100 for one.
                    if (calibrationResolutions.Count > 1)
                    {
                        progressBar.BeginInvoke(new Action<int>((value) => { progressBar.Maximum = value; }), 400);
                    }
                    else
                    {
                        progressBar.BeginInvoke(new Action<int>((value) => { progressBar.Maximum = value; }), 100);
                    }

                    for (int calIndex = 0; calIndex < calibrationResolutions.Count; calIndex++)
                    {
                        // Waits 5 seconds between resolutions, but not before the first.
                        if (calIndex > 0)
                        {
                            Thread.Sleep(5000);
                        }

                        // The device is opened afresh for each resolution.
                        UsbDeviceFinder usbFinder = new UsbDeviceFinder(0x04A9, 0x190F);
                        UsbEndpointReader reader = null;
                        UsbEndpointWriter writer = null;
                        UsbDevice usbDevice = UsbDevice.OpenUsbDevice(usbFinder);
                        // If the device cannot be opened, the error panel is shown, the Resolution
                        // setting is put back and the loop ends. Resolutions calibrated earlier in
                        // this run keep their saved dates.
                        if (usbDevice == null)
                        {
                            ucError.BeginInvoke(new Action<string>((value) => { ucError.lblComment.Text = value; }), "Verify that the device is attached via USB and that the drivers have been installed properly.  If this problem persists contact RENTELIO product support.");
                            ucError.BeginInvoke(new Action<string>((value) => { ucError.lblHeader.Text = value; }), "Error connecting to device");
                            ucError.BeginInvoke(new Action<bool>((value) => { ucError.Visible = value; }), true);
                            ucError.BeginInvoke(new Action(ucError.BringToFront));

                            progressBar.BeginInvoke(new Action<int>((value) => { progressBar.Value = value; }), new object[] { progressBar.Maximum });
                            progressBar.BeginInvoke(new Action<bool>((value) => { progressBar.Visible = value; }), new object[] { false });
                            status1.BeginInvoke(new Action<bool>((value) => { status1.Visible = value; }), new object[] { false });

                            Properties.Settings.Default.Resolution = this.postCalibrateRes;
                            return;
                        }
                        else
                        {
                            progressBar.BeginInvoke(new Action<int>((value) => { progressBar.Value = value; }), (progressBar.Value + 10));

                            IUsbDevice device = usbDevice as IUsbDevice;

                            // Configuration 1 and interface 0 are set and claimed before the
                            // endpoints are opened: the reader on endpoint 1 with a 512-byte
                            // buffer, and the writer on endpoint 2, both bulk.
                            device.SetConfiguration(1);
                            device.ClaimInterface(0);

                            reader = usbDevice.OpenEndpointReader(ReadEndpointID.Ep01, 512, EndpointType.Bulk);// 0x81

                            writer = usbDevice.OpenEndpointWriter(WriteEndpointID.Ep02, EndpointType.Bulk);
                            // Resolution is overwritten for each pass so the checks below pick
                            // this pass's rate; postCalibrateRes restores the user's choice
                            // afterwards.
                            Properties.Settings.Default.Resolution = calibrationResolutions[calIndex] + " DPI";
                            BackgroundWorker worker = sender as BackgroundWorker;



                            // Progress window handed to CalibrateGeneric: 25 to 100 for a single
                            // rate. For all rates it is (index+1)*25 to (index+1)*100, which gives
                            // 25..100, 50..200, 75..300 and 100..400.
                            int progressValueLowerLimit = 25;
                            int progressValueUpperLimit = 100;
                            if (calibrationResolutions.Count != 1)
                            {
                                progressValueLowerLimit = ((calIndex + 1) * 25);
                                progressValueUpperLimit = ((calIndex + 1) * 100);
                            }



                            // The rate passed matches the pass; any text other than the three
                            // higher rates calibrates at 100.
                            if (Properties.Settings.Default.Resolution.Equals("1200 DPI"))
                            {
                                CalibrateGeneric.Execute(progressValueLowerLimit, progressValueUpperLimit, this, worker, device, writer, reader, 1200);
                            }
                            else if (Properties.Settings.Default.Resolution.Equals("600 DPI"))
                            {
                                CalibrateGeneric.Execute(progressValueLowerLimit, progressValueUpperLimit, this, worker, device, writer, reader, 600);
                            }
                            else if (Properties.Settings.Default.Resolution.Equals("300 DPI"))
                            {
                                CalibrateGeneric.Execute(progressValueLowerLimit, progressValueUpperLimit, this, worker, device, writer, reader, 300);
                            }
                            else
                            {
                                CalibrateGeneric.Execute(progressValueLowerLimit, progressValueUpperLimit, this, worker, device, writer, reader, 100);
                            }

                            // Each pass's date is stored and saved right after it, so a failure in
                            // a later pass keeps the earlier dates. mnuScan_Click checks these
                            // dates before scanning.
                            if (Properties.Settings.Default.Resolution.Equals("1200 DPI"))
                            {
                                Properties.Settings.Default.Last1200DPICalibration = DateTime.Now;
                            }
                            else if (Properties.Settings.Default.Resolution.Equals("600 DPI"))
                            {
                                Properties.Settings.Default.Last600DPICalibration = DateTime.Now;
                            }
                            else if (Properties.Settings.Default.Resolution.Equals("300 DPI"))
                            {
                                Properties.Settings.Default.Last300DPICalibration = DateTime.Now;
                            }
                            else
                            {
                                Properties.Settings.Default.Last100DPICalibration = DateTime.Now;
                            }
                            Properties.Settings.Default.Save();

                        }
                    }

                    // On success the status panel is hidden and the toolbar re-enabled; the
                    // progress bar is hidden in the closing steps after the branch.
                    progressBar.BeginInvoke(new Action<bool>((value) => { status1.Visible = value; }), new object[] { false });
                    this.BeginInvoke(new Action(this.Invalidate));
                    this.BeginInvoke(new Action(this.Refresh));

                    mnuToolbar.BeginInvoke(new Action<bool>((value) => { mnuToolbar.Enabled = value; }), new object[] { true });
                }
                catch (Exception er)
                {
                    // Any exception from a pass is reported as a missing home position. The
                    // toolbar stays disabled until Continue on the error panel.
                    Debug.WriteLine(er.ToString());
                    progressBar.BeginInvoke(new Action<bool>((value) => { progressBar.Visible = value; }), new object[] { false });
                    mnuToolbar.BeginInvoke(new Action<bool>((value) => { mnuToolbar.Enabled = value; }), new object[] { false });
                    ucError.BeginInvoke(new Action<string>((value) => { ucError.lblHeader.Text = value; }), "Home Position Not Found!");
                    ucError.BeginInvoke(new Action<string>((value) => { ucError.lblComment.Text = value; }), "The root scanner requires needs to be aligned with it's home position before attempting to calibrate.");
                    ucError.BeginInvoke(new Action<bool>((value) => { ucError.Visible = value; }), true);
                    ucError.BeginInvoke(new Action(ucError.BringToFront));

                    // Resolution is put back to the choice from before the calibration, as on the
                    // other exits.
                    Properties.Settings.Default.Resolution = this.postCalibrateRes;
                    return;
                }

                Properties.Settings.Default.Resolution = priorResolution;
                Properties.Settings.Default.Resolution = this.postCalibrateRes;

                // The Resolution menu is updated to the restored value on the UI thread.
                BeginInvoke(new Action<string>((value) => { mnuResolution.Text = value; }), new object[] { Properties.Settings.Default.Resolution });                
            }
            else
            {
                // Scan: the device is opened again on this thread, because ExecuteScan closed its
                // test handle.
                UsbDeviceFinder usbFinder = new UsbDeviceFinder(0x04A9, 0x190F);
                UsbEndpointReader reader = null;
                UsbEndpointWriter writer = null;
                UsbDevice usbDevice = UsbDevice.OpenUsbDevice(usbFinder);
                // The same connection error that ExecuteScan shows, for a device that is lost
                // between the check and this open.
                if (usbDevice == null)
                {
                    ucError.BeginInvoke(new Action<string>((value) => { ucError.lblComment.Text = value; }), "Verify that the device is attached via USB and that the drivers have been installed properly.  If this problem persists contact RENTELIO product support.");
                    ucError.BeginInvoke(new Action<string>((value) => { ucError.lblHeader.Text = value; }), "Error connecting to device");
                    ucError.BeginInvoke(new Action<bool>((value) => { ucError.Visible = value; }), true);
                    ucError.BeginInvoke(new Action(ucError.BringToFront));

                    progressBar.BeginInvoke(new Action<int>((value) => { progressBar.Value = value; }), new object[] { progressBar.Maximum });


                    progressBar.BeginInvoke(new Action<bool>((value) => { progressBar.Visible = value; }), new object[] { false });
                    status1.BeginInvoke(new Action<bool>((value) => { status1.Visible = value; }), new object[] { false });
                    return;


                }
                else
                {
                    // Moves the bar to 10% of Maximum; with the scan range of 100, that is 10.
                    progressBar.BeginInvoke(new Action<int>((value) => { progressBar.Value = value; }), new object[] { (int)(progressBar.Maximum * 0.1f) });

                    IUsbDevice device = usbDevice as IUsbDevice;

                    device.SetConfiguration(1);
                    device.ClaimInterface(0);

                    reader = usbDevice.OpenEndpointReader(ReadEndpointID.Ep01, 512, EndpointType.Bulk);// 0x81

                    writer = usbDevice.OpenEndpointWriter(WriteEndpointID.Ep02, EndpointType.Bulk);


                    progressBar.BeginInvoke(new Action<int>((value) => { progressBar.Value = value; }), new object[] { 1 });
                    progressBar.BeginInvoke(new Action<int>((value) => { progressBar.Value = value; }), new object[] { 2 });
                    progressBar.BeginInvoke(new Action<int>((value) => { progressBar.Value = value; }), new object[] { 3 });


                    BackgroundWorker worker = sender as BackgroundWorker;
                    try
                    {
                        // Every scan runs in this order: one init, a 100 DPI pass with
                        // Common.Calibrating on, two more inits, then the scan for the chosen mode
                        // and resolution. The device, writer and reader are passed by ref, so
                        // these calls can replace them.
                        Common.ExecuteInit(worker, ref device, ref writer, ref reader, false);
                        Common.Calibrating = true;
                        Scan100DPI.Execute(100, worker, ref device, ref writer, ref reader);
                        Common.Calibrating = false;                   

                        Common.ExecuteInit(worker, ref device, ref writer, ref reader, false);
                        Common.ExecuteInit(worker, ref device, ref writer, ref reader, false);
                        // Quality scans at a higher rate and shrinks the image. 600 is scanned at
                        // 1200 and halved, 300 at 600 and halved, and 100 at 300 and cut to a
                        // third. For example, a 2400-pixel-wide 1200 DPI image becomes 1200 pixels
                        // wide and is marked 600 DPI. Quality at 1200 scans at 1200 and keeps the
                        // image unchanged.
                        if (Properties.Settings.Default.Mode.Equals("Quality"))
                        {
                            if (Properties.Settings.Default.Resolution.Equals("1200 DPI"))
                            {
                                scanCanvas1.DPIWidth = 1200;
                                scanCanvas1.ScanDPI = 1200;
                                Scan1200DPI.Execute(worker, ref device, ref writer, ref reader);
                            }
                            else if (Properties.Settings.Default.Resolution.Equals("600 DPI"))
                            {
                                
                                scanCanvas1.DPIWidth = 600;
                                scanCanvas1.ScanDPI = 600;
                                Scan1200DPI.Execute(worker, ref device, ref writer, ref reader);
                                // ResizeImage takes the new pixel size, and the result is marked
                                // 600 DPI afterwards, so the image's resolution metadata is the
                                // rate the user chose.
                                Shared.ScanBitmap.SetResolution(100, 100);
                                Shared.ScanBitmap = (Bitmap)Utils.GraphicsUtil.ResizeImage(Shared.ScanBitmap,  Shared.ScanBitmap.Width / 2, Shared.ScanBitmap.Height / 2);
                                Shared.ScanBitmap.SetResolution(600, 600);

                            }
                            else if (Properties.Settings.Default.Resolution.Equals("300 DPI"))
                            {
                                scanCanvas1.DPIWidth = 300;
                                scanCanvas1.ScanDPI = 300;
                                Scan600DPI.Execute(worker, ref device, ref writer, ref reader);
                                Shared.ScanBitmap.SetResolution(100, 100);
                                Shared.ScanBitmap = (Bitmap)Utils.GraphicsUtil.ResizeImage(Shared.ScanBitmap, Shared.ScanBitmap.Width / 2, Shared.ScanBitmap.Height / 2);
                                Shared.ScanBitmap.SetResolution(300, 300);
                            }
                            else
                            {
                                scanCanvas1.DPIWidth = 100;
                                scanCanvas1.ScanDPI = 100;
                                Scan300DPI.Execute(worker, ref device, ref writer, ref reader);
                                // Cut to a third, so 3000 pixels wide becomes 1000; the result is
                                // marked 100 DPI.
                                Shared.ScanBitmap.SetResolution(100, 100);
                                Shared.ScanBitmap = (Bitmap)Utils.GraphicsUtil.ResizeImage(Shared.ScanBitmap, Shared.ScanBitmap.Width / 3, Shared.ScanBitmap.Height / 3);
                                Shared.ScanBitmap.SetResolution(100, 100);
                            }
                        }
                        else
                        {
                            // Speed mode scans directly at the chosen rate; any unknown text falls
                            // to 100 DPI.
                            if (Properties.Settings.Default.Resolution.Equals("1200 DPI"))
                            {
                                scanCanvas1.DPIWidth = 1200;
                                scanCanvas1.ScanDPI = 1200;
                                Scan1200DPI.Execute(worker, ref device, ref writer, ref reader);
                            }
                            else if (Properties.Settings.Default.Resolution.Equals("600 DPI"))
                            {
                                scanCanvas1.DPIWidth = 600;
                                scanCanvas1.ScanDPI = 600;
                                Scan600DPI.Execute(worker, ref device, ref writer, ref reader);
                            }
                            else if (Properties.Settings.Default.Resolution.Equals("300 DPI"))
                            {
                                scanCanvas1.DPIWidth = 300;
                                scanCanvas1.ScanDPI = 300;
                                Scan300DPI.Execute(worker, ref device, ref writer, ref reader);
                            }
                            else
                            {
                                scanCanvas1.DPIWidth = 100;
                                scanCanvas1.ScanDPI = 100;
                                Scan100DPI.Execute(worker, ref device, ref writer, ref reader);
                            }
                        }
                    }
                    catch (Exception ee)
                    {
                        // Any scan exception ends in Common.Abort with the open handles, and the
                        // UI steps below still run.
                        Common.Abort(worker, device, writer, reader);
                    }

                    // Stop is swapped back to Scan, which stays disabled until the closing steps
                    // below re-enable it.
                    BeginInvoke(new Action<bool>((value) => { mnuStop.Enabled = value; }), new object[] { false });
                    BeginInvoke(new Action<bool>((value) => { mnuStop.Visible = value; }), new object[] { false });
                    BeginInvoke(new Action<bool>((value) => { mnuScan.Visible = value; }), new object[] { true });
                    BeginInvoke(new Action<bool>((value) => { mnuScan.Enabled = value; }), new object[] { false });
                    BeginInvoke(new Action<bool>((value) => { mnuZoomIn.Visible = value; }), new object[] { true });
                    BeginInvoke(new Action<bool>((value) => { mnuZoomOut.Visible = value; }), new object[] { true });

                    // On cancel the image is not shown and Save stays hidden. In both cases
                    // Common.ExecuteInit runs last, with true.
                    if (backgroundWorker1.CancellationPending)
                    {
                        Common.ExecuteInit(worker, ref device, ref writer, ref reader, true);
                    }
                    else
                    {
                        // The canvas shows Shared.ScanBitmap as it stands, and the save methods
                        // read the same object.
                        BeginInvoke(new Action<Bitmap>((value) => { scanCanvas1.BackgroundImage = value; }), new object[] { Shared.ScanBitmap });
                        BeginInvoke(new Action(scanCanvas1.Invalidate));
                        BeginInvoke(new Action(scanCanvas1.BringToFront));

                        Common.ExecuteInit(worker, ref device, ref writer, ref reader, true);

                        BeginInvoke(new Action<bool>((value) => { status1.Visible = value; }), new object[] { false });
                    }

                    BeginInvoke(new Action<int>((value) => { progressBar.Value = value; }), new object[] { progressBar.Maximum });
                    BeginInvoke(new Action<bool>((value) => { mnuScan.Enabled = value; }), new object[] { true });

                    if (!backgroundWorker1.CancellationPending)
                    {
                        BeginInvoke(new Action<bool>((value) => { mnuRecord.Enabled = value; }), new object[] { true });
                        BeginInvoke(new Action<bool>((value) => { mnuRecord.Visible = value; }), new object[] { true });
                    }
                }
            }

            // Closing steps for both tasks: the bar is filled and then hidden.
            BeginInvoke(new Action<int>((value) => { progressBar.Value = value; }), new object[] { progressBar.Maximum });
            BeginInvoke(new Action<bool>((value) => { progressBar.Visible = value; }), new object[] { false });

            // After a finished auto-repeat scan, the countdown restarts from now and is saved, and
            // mnuRecord_Click is posted. Because autoRepeat1 is enabled, that call takes the
            // generated-name branch, so the image is saved without a prompt.
            if (!backgroundWorker1.CancellationPending && autoRepeat1.Enabled)
            {
                Properties.Settings.Default.AutoRepeatStartTime = DateTime.Now;
                Properties.Settings.Default.Save();

                BeginInvoke(new Action<DateTime>((value) => { autoRepeat1.StartTime = value; }), new object[] { Properties.Settings.Default.AutoRepeatStartTime });
                BeginInvoke(new Action<bool>((value) => { autoRepeat1.Visible = value; }), new object[] { true });
                BeginInvoke(new Action<bool>((value) => { autoRepeat1.Paused = value; }), new object[] { false });

                BeginInvoke(new Action<object, EventArgs>(mnuRecord_Click), new object[] { null, null });
            }

            // Command-line runs end here: mnuRecord_Click is posted to save the image (for a
            // calibration run too), and a DebugOutput that was switched on only for this run is
            // switched off before the settings are saved.
            if (AutoScan || AutoCalibrate)
            {
                BeginInvoke(new Action<object, EventArgs>(mnuRecord_Click), new object[] { null, null });

                if (EnableDebugOutputForAuto)
                    Properties.Settings.Default.DebugOutput = false;

                Properties.Settings.Default.Save();
                // Posted after the save, so the UI thread saves the image before it exits.
                BeginInvoke(new Action(Application.Exit));
            }
        }

        /// <summary>
        /// Stops auto repeat if it is on and asks the worker to cancel. CancelAsync only sets
        /// CancellationPending, so the scan ends when the worker next checks it, and the Aborting
        /// text stays until RunWorkerCompleted hides the panel.
        /// </summary>
        private void mnuStop_Click(object sender, EventArgs e)
        {
            if (autoRepeat1.Enabled)
            {
                autoRepeat1.Paused = true;
                autoRepeat1.Enabled = false;
                autoRepeat1.MinutesRemaining = 00;
                autoRepeat1.StartTime = DateTime.MinValue;
                autoRepeat1.Visible = false;               

                // Clearing the video name and start time makes the next run start from nothing.
                Properties.Settings.Default.AutoRepeatVideoFileName = string.Empty;
                Properties.Settings.Default.AutoRepeatStartTime = DateTime.MinValue;

                Properties.Settings.Default.Save();

                // The status panel is visible while a scan is running. In that case Stop stays for
                // the running scan, and Scan comes back through the worker's closing steps. With
                // no scan running, the toolbar goes straight back to idle.
                if (status1.Visible)
                {
                    mnuPause.Visible = false;
                }
                else
                {
                    mnuPause.Visible = false;

                    mnuStop.Visible = false;
                    mnuScan.Enabled = true;
                }
            }

            backgroundWorker1.CancelAsync();
            mnuStop.Enabled = false;
            status1.BringToFront();
            // The red header marks the abort; ExecuteScan and Calibrate set it back to black.
            status1.lblHeader.ForeColor = Color.Red;

            status1.lblHeader.Text = "Aborting scan...";
            status1.lblComment.Text = "It may take a few moments for the scanner to respond.";
        }
        /// <summary>
        /// Stores the interval. Turning auto repeat off replaces an AVI format with PNG, and the
        /// Scan icon switches between the play image and the time-delay image to match.
        /// </summary>
        private void mnuAutoRepeat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.AutoRepeat = mnuAutoRepeat.Text;
            
            if (mnuAutoRepeat.Text.Equals("(Disabled)"))
            {
                if (mnuImageFormat.Text.Equals("AVI"))
                {
                    Properties.Settings.Default.ImageFormat = "PNG";
                    mnuImageFormat.Text = "PNG";
                }
                this.mnuScan.Image = global::TorvaRo.Properties.Resources.play;
            }
            else
                this.mnuScan.Image = global::TorvaRo.Properties.Resources.TimeDelay;
        }

        /// <summary>
        /// Pauses the countdown. Scan is enabled so that a click resumes through StartAutoRepeat's
        /// first branch, where Pause is visible and disabled.
        /// </summary>
        private void mnuPause_Click(object sender, EventArgs e)
        {
            autoRepeat1.Paused = true;
            mnuPause.Enabled = false;
            mnuScan.Enabled = true;
        }

        /// <summary>
        /// Stores the chosen format text, such as "PNG"; the save code picks the encoder and the
        /// extension from it.
        /// </summary>
        private void mnuImageFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.ImageFormat = mnuImageFormat.Text;
            
        }

        /// <summary>
        /// Stores text such as "600 DPI"; the scan and calibration code parse the number out of
        /// this text.
        /// </summary>
        private void mnuResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.Resolution = mnuResolution.Text;
        }

        private void mnuMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.Mode = mnuMode.Text;
        }

        /// <summary>
        /// The Prefix entry is shown only for index 2, "Incrementing #". The prefix becomes the
        /// base of the generated names in mnuRecord_Click.
        /// </summary>
        private void mnuPromptForFileName_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.PromptForFilename = mnuPromptForFileName.Text;
            
            mnuAutoRepeatFilenamePrefixTitle.Visible = mnuPromptForFileName.SelectedIndex == 2;

            if (mnuAutoRepeatFilenamePrefixTitle.Visible)
            {
                mnuPromptForFileName.Enabled = false;
                mnuPromptForFileName.Enabled = true;

                mnuPromptForFileName.Focus();
                mnuPromptForFileName.Select();

                
            }
        }

        /// <summary>
        /// Saves Scanner.Shared.ScanBitmap by one of three paths. Without auto repeat, ICAP shows
        /// the name panel and the saving continues in selectFilename1_ContinueClicked. Without auto
        /// repeat, Prompt asks for a file. In every other case a numbered name is built in the
        /// output folder. Zoom, Save, Setup and Scan are disabled while it runs.
        /// </summary>
        private void mnuRecord_Click(object sender, EventArgs e)
        {
            mnuZoomIn.Enabled = false;
            mnuZoomOut.Enabled = false;

            mnuRecord.Enabled = false;

            mnuSetup.Enabled = false;
            mnuScan.Enabled = false;

            // The panel collects the ICAP fields. Save, Setup and Scan stay disabled until
            // Continue or Abort is clicked on it.
            if (!this.autoRepeat1.Enabled && Properties.Settings.Default.PromptForFilename.Equals("ICAP Convention"))
            {
                selectFilename1.Visible = true;
                selectFilename1.Enabled = true;
                selectFilename1.BringToFront();
            }
            else if (!this.autoRepeat1.Enabled && Properties.Settings.Default.PromptForFilename.Equals("Prompt"))
            {
                // In Prompt mode with AVI, the current image is added as a frame to the video name
                // asked for in mnuScan_Click; no dialog is shown here.
                if (Properties.Settings.Default.ImageFormat.Equals("AVI", StringComparison.InvariantCultureIgnoreCase))
                {
                    AVIWriter newFile = new AVIWriter("wmv3");
                    newFile.Open(Properties.Settings.Default.AutoRepeatVideoFileName, Scanner.Shared.ScanBitmap.Width, Scanner.Shared.ScanBitmap.Height);
                    using (Bitmap frame = (Bitmap)Scanner.Shared.ScanBitmap.Clone())
                        newFile.AddFrame(frame);
                    newFile.Close();
                }
                else
                {
                    saveFileDialog.DefaultExt = Properties.Settings.Default.ImageFormat;
                    
                    if (Properties.Settings.Default.ImageFormat.Equals("AVI"))
                        saveFileDialog.Filter = "AVI|*.avi";
                    else
                        saveFileDialog.Filter = "PNG|*.png|BMP|*.bmp|TIFF|*.tiff|JPG|*.jpg";

                    if (saveFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // The dialog returns a full path, and Path.Combine returns a rooted second
                        // path unchanged, so the output folder plays no part here.
                        string filename = Path.Combine(Properties.Settings.Default.AutoRepeatOutputFolder, saveFileDialog.FileName);
                        // The encoder follows the typed extension, not the format setting;
                        // anything other than png, jpg or tiff is written as BMP. A clone is saved
                        // and then disposed.
                        if (Path.GetExtension(filename).Equals(".PNG", StringComparison.InvariantCultureIgnoreCase))
                            using (Bitmap copy = (Bitmap)Scanner.Shared.ScanBitmap.Clone()) copy.Save(filename, System.Drawing.Imaging.ImageFormat.Png);
                        else if (Path.GetExtension(filename).Equals(".JPG", StringComparison.InvariantCultureIgnoreCase))
                            using (Bitmap copy = (Bitmap)Scanner.Shared.ScanBitmap.Clone()) copy.Save(filename, System.Drawing.Imaging.ImageFormat.Jpeg);
                        else if (Path.GetExtension(filename).Equals(".TIFF", StringComparison.InvariantCultureIgnoreCase))
                            using (Bitmap copy = (Bitmap)Scanner.Shared.ScanBitmap.Clone()) copy.Save(filename, System.Drawing.Imaging.ImageFormat.Tiff);
                        else
                            using (Bitmap copy = (Bitmap)Scanner.Shared.ScanBitmap.Clone()) copy.Save(filename, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                }
                // Re-enabled whether the dialog was confirmed or cancelled.
                mnuRecord.Enabled = true;

                mnuSetup.Enabled = true;
                mnuScan.Enabled = true;
            }
            else
            {
                string filename = "";
                if (Properties.Settings.Default.PromptForFilename.Equals("ICAP Convention"))
                {
                    // ICAP name: project, T plus tube, L plus window, the time as dd.MM.yy_HHmmss,
                    // the session and the user, joined by underscores and ended by a dot and the
                    // format text. The session counter goes up by one, and is saved, after each
                    // such name.
                    filename = Path.Combine(Properties.Settings.Default.AutoRepeatOutputFolder, Properties.Settings.Default.ICAP_Project + "_T" + Properties.Settings.Default.ICAP_Tube + "_L" + Properties.Settings.Default.ICAP_Window + "_" + DateTime.Now.ToString("dd.MM.yy_HHmmss") + "_" + Properties.Settings.Default.ICAP_Session + "_" + Properties.Settings.Default.ICAP_User + "." + Properties.Settings.Default.ImageFormat);
                    Properties.Settings.Default.ICAP_Session = Properties.Settings.Default.ICAP_Session + 1;
                    Properties.Settings.Default.Save();
                }
                else
                    filename = Path.Combine(Properties.Settings.Default.AutoRepeatOutputFolder, Properties.Settings.Default.AutoRepeatFilenamePrefix);

                // A counter is appended after the base name, choosing the first unused one. With
                // prefix "Untitled" and PNG this gives Untitled1.PNG; if that exists,
                // Untitled2.PNG. For ICAP the counter follows the name, which already ends in the
                // format text.
                // The lower-case extension the save below writes is looked for too, as file
                // systems that tell case apart would not match it.
                int i = 1;
                while (File.Exists(filename + i.ToString() + "." + Properties.Settings.Default.ImageFormat) || File.Exists(filename + i.ToString() + "." + Properties.Settings.Default.ImageFormat.ToLower()))
                    i++;

                // The full name with the counter and the format text as extension, such as
                // Untitled1.PNG. The save below swaps this for the lower-case extension.
                filename = filename + i.ToString() + "." + Properties.Settings.Default.ImageFormat;

                // Refresh paints the panel before the blocking save, and the sleeps keep it on
                // screen for 250 ms and 500 ms; the UI thread handles no input meanwhile.
                status1.lblHeader.Text = "Saving image...";
                status1.lblComment.Text = filename;
                status1.Visible = true;
                status1.BringToFront();
                status1.Invalidate();
                status1.Refresh();
                Thread.Sleep(250);

                if (Properties.Settings.Default.ImageFormat.Equals("AVI", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The first save of a run fixes the video name. Each later save in the run
                    // opens that name again and adds the current image as a frame.
                    if (Properties.Settings.Default.AutoRepeatVideoFileName == string.Empty)
                        Properties.Settings.Default.AutoRepeatVideoFileName = filename;

                    AVIWriter newFile = new AVIWriter("wmv3");
                    newFile.Open(Properties.Settings.Default.AutoRepeatVideoFileName, Scanner.Shared.ScanBitmap.Width, Scanner.Shared.ScanBitmap.Height);
                    using (Bitmap frame = (Bitmap)Scanner.Shared.ScanBitmap.Clone())
                        newFile.AddFrame(frame);
                    newFile.Close();
                }
                else if (Properties.Settings.Default.ImageFormat.Equals("PNG", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Path.ChangeExtension swaps only the last extension: Untitled1.PNG is written
                    // as Untitled1.png, and an ICAP name ending in .PNG1.PNG is written ending in
                    // .PNG1.png.
                    Scanner.Shared.ScanBitmap.Save(Path.ChangeExtension(filename, ".png"), System.Drawing.Imaging.ImageFormat.Png);
                }
                else if (Properties.Settings.Default.ImageFormat.Equals("JPG", StringComparison.InvariantCultureIgnoreCase))
                {
                    Scanner.Shared.ScanBitmap.Save(Path.ChangeExtension(filename, ".jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                else if (Properties.Settings.Default.ImageFormat.Equals("TIFF", StringComparison.InvariantCultureIgnoreCase))
                {
                    Scanner.Shared.ScanBitmap.Save(Path.ChangeExtension(filename, ".tiff"), System.Drawing.Imaging.ImageFormat.Tiff);
                }
                else
                {
                    // Any format text not matched above is written as BMP.
                    Scanner.Shared.ScanBitmap.Save(Path.ChangeExtension(filename, ".bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
                }

                // The status line shows the name with the format-text extension, which can differ
                // in case from the file actually written.
                status1.lblHeader.Text = "Imaged Saved Successfully";
                status1.lblComment.Text = filename;
                status1.Visible = true;
                status1.Invalidate();
                status1.Refresh();
                Thread.Sleep(500);
                status1.Visible = false;
                mnuRecord.Enabled = true;

                mnuSetup.Enabled = true;
                mnuScan.Enabled = true;
                
            }
            mnuZoomIn.Enabled = true;
            mnuZoomOut.Enabled = true;

        }

        private void mnuToolbar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Continue on the ICAP panel: builds the ICAP name from the ICAP settings, then either
        /// starts auto repeat with it as the video name or saves the image under it.
        /// </summary>
        void selectFilename1_ContinueClicked(object sender, EventArgs e)
        {
            selectFilename1.Visible = false;

            // Same pattern as the generated ICAP name in mnuRecord_Click, but no counter is
            // appended, so the name differs from an earlier one only through its time, to the
            // second.
            string filename = Path.Combine(Properties.Settings.Default.AutoRepeatOutputFolder, Properties.Settings.Default.ICAP_Project + "_T" + Properties.Settings.Default.ICAP_Tube + "_L" + Properties.Settings.Default.ICAP_Window + "_" + DateTime.Now.ToString("dd.MM.yy_HHmmss") + "_" + Properties.Settings.Default.ICAP_Session + "_" + Properties.Settings.Default.ICAP_User + "." + Properties.Settings.Default.ImageFormat);

            if (this.autoRepeat1.Enabled)
            {
                Properties.Settings.Default.AutoRepeatVideoFileName = filename;
                StartAutoRepeat();
            }
            else
            {
                status1.BringToFront();
                status1.lblHeader.Text = "Saving image...";
                status1.lblComment.Text = filename;
                status1.Visible = true;
                status1.Invalidate();
                status1.Refresh();
                Thread.Sleep(250);


                // The extension is changed to lower case, as in mnuRecord_Click.
                if (Properties.Settings.Default.ImageFormat.Equals("PNG", StringComparison.InvariantCultureIgnoreCase))
                {
                    Scanner.Shared.ScanBitmap.Save(Path.ChangeExtension(filename, ".png"), System.Drawing.Imaging.ImageFormat.Png);
                }
                else if (Properties.Settings.Default.ImageFormat.Equals("JPG", StringComparison.InvariantCultureIgnoreCase))
                {
                    Scanner.Shared.ScanBitmap.Save(Path.ChangeExtension(filename, ".jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                else if (Properties.Settings.Default.ImageFormat.Equals("TIFF", StringComparison.InvariantCultureIgnoreCase))
                {
                    Scanner.Shared.ScanBitmap.Save(Path.ChangeExtension(filename, ".tiff"), System.Drawing.Imaging.ImageFormat.Tiff);
                }
                else
                {
                    Scanner.Shared.ScanBitmap.Save(Path.ChangeExtension(filename, ".bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
                }

                status1.lblHeader.Text = "Imaged Saved Successfully";
                status1.lblComment.Text = filename;
                status1.Visible = true;
                status1.Invalidate();
                status1.Refresh();
                Thread.Sleep(500);
                status1.Visible = false;

                mnuZoomIn.Enabled = true;
                mnuZoomOut.Enabled = true;


                mnuRecord.Enabled = true;

                mnuSetup.Enabled = true;
                mnuScan.Enabled = true;
            }

        }

        /// <summary>
        /// Abort on the ICAP panel: nothing is saved, and the toolbar items that mnuRecord_Click
        /// disabled come back.
        /// </summary>
        void selectFilename1_AbortClicked(object sender, EventArgs e)
        {
            selectFilename1.Visible = false;
            
            mnuZoomIn.Enabled = true;
            mnuZoomOut.Enabled = true;

            mnuRecord.Enabled = true;

            mnuSetup.Enabled = true;
            mnuScan.Enabled = true;
        }

      
        private void mnuCalibrate_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs Drivers\dpinst64.exe from the program folder with the /sh /f switches and blocks
        /// the UI until it exits. Failures to start or wait are only written to the debug output.
        /// </summary>
        private void mnuInstallDriver_Click(object sender, EventArgs e)
        {
            try
            {
                string execFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "Drivers\\dpinst64.exe");
                ProcessStartInfo pi = new ProcessStartInfo(execFile, " /sh /f");
                pi.WorkingDirectory = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "Drivers");
                Process pp = Process.Start(pi);
                pp.WaitForExit();
            }
            catch (Exception ee)
            {
                System.Diagnostics.Debug.WriteLine(ee.ToString());
            }
        }

        /// <summary>
        /// Update checking is done by Program.InstallUpdateSyncWithInfo.
        /// </summary>
        private void mnuCheckForUpdates_Click(object sender, EventArgs e)
        {
            Program.InstallUpdateSyncWithInfo();
        }

        /// <summary>
        /// Opens ReleaseNotes.txt from the program folder with the system's handler for that file.
        /// </summary>
        private void mnuReleaseNotes_Click(object sender, EventArgs e)
        {
            // Mono's shell execute never reaches the desktop's file opener once the file itself
            // cannot be run, so under Mono the opener is started directly.
            if (Type.GetType("Mono.Runtime") != null)
                System.Diagnostics.Process.Start("xdg-open", "\"" + Path.Combine(Application.StartupPath, "ReleaseNotes.txt") + "\"");
            else
                System.Diagnostics.Process.Start(Application.StartupPath+"\\ReleaseNotes.txt");
        }

        /// <summary>
        /// Fits the scan height to the canvas: a 900-pixel canvas and a 3600-pixel scan height give
        /// Zoom 0.25, scrolled to the top-left.
        /// </summary>
        private void scanCanvas1_DoubleClick(object sender, EventArgs e)
        {
            int resolution = int.Parse(Properties.Settings.Default.Resolution.Replace(" DPI", ""));
            int height = Scanner.Shared.getHeight(resolution);

            scanCanvas1.Zoom = (float)scanCanvas1.Height / (float)height;
            scanCanvas1.currentX = 0;
            scanCanvas1.currentY = 0;
            scanCanvas1.Invalidate();
        }

        /// <summary>
        /// Shows the error panel for a scanner that cannot be opened. Called on the UI thread.
        /// </summary>
        private void ShowConnectionError()
        {
            ucError.lblHeader.Text = "Error connecting to device";
            ucError.lblComment.Text = "Verify that the device is attached via USB and that the drivers have been installed properly.  If this problem persists contact RENTELIO product support.";
            ucError.Visible = true;
            ucError.BringToFront();
        }

        /// <summary>
        /// Resets the device through LibUsbDotNet's ResetDevice, after setting configuration 1,
        /// claiming interface 0 and opening both endpoints, then closes it. The menu item is hidden
        /// in the designer.
        /// </summary>
        private void resetDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses a different product ID from the one the scan and calibration code opens. If no
            // device matches, the connection error is shown, as for a scan.
            UsbDeviceFinder usbFinder = new UsbDeviceFinder(0x04A9, 0x220E);
            UsbDevice usbDevice = UsbDevice.OpenUsbDevice(usbFinder);
            IUsbDevice device = usbDevice as IUsbDevice;
            if (device == null)
            {
                ShowConnectionError();
                return;
            }

            device.SetConfiguration(1);
            device.ClaimInterface(0);
            UsbEndpointReader reader = usbDevice.OpenEndpointReader(ReadEndpointID.Ep01);// 0x81
            UsbEndpointWriter writer = usbDevice.OpenEndpointWriter(WriteEndpointID.Ep02, EndpointType.Bulk);// 0x02
            device.ResetDevice();
            usbDevice.Close();
        }

        /// <summary>
        /// Shows the assembly version in the title and starts the one-shot startup timer.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            this.Text += string.Format(" Version {0}", Utils.AppUtil.AssemblyVersion.ToString());

            

            timer.Interval = 100;
            timer.Enabled = true;
            timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// Handles command-line switches once, on the first tick. Argument 0 is the program path,
        /// argument 1 the switch, and the rest its values. A switch given too few values makes the
        /// array access or int.Parse throw.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            timer.Enabled = false;

            if (Environment.GetCommandLineArgs().Count() > 1)
            {

                string[] commandLineArgs = Environment.GetCommandLineArgs();

                if (commandLineArgs[1].StartsWith("/Export", StringComparison.InvariantCultureIgnoreCase))
                {
                    ExportSettings(commandLineArgs[2]);
                    Application.Exit();
                }
                else if (commandLineArgs[1].StartsWith("/Import", StringComparison.InvariantCultureIgnoreCase))
                {
                    ImportSettings(commandLineArgs[2]);
                    Application.Exit();
                }
                else if (commandLineArgs[1].StartsWith("/Scan", StringComparison.InvariantCultureIgnoreCase))
                {
                    AutoScan = true;
                    //these modifiy the application settings
                    mnuResolution.Text = commandLineArgs[2];
                    Properties.Settings.Default.Resolution = commandLineArgs[2] + " DPI";

                    if (commandLineArgs.Length == 4)
                    {
                        mnuOutputFolder.Text = commandLineArgs[3];
                        Properties.Settings.Default.AutoRepeatOutputFolder = commandLineArgs[3];
                    }

                    mnuScan_Click(sender, e);
                }
                else if (commandLineArgs[1].StartsWith("/Calibrate", StringComparison.InvariantCultureIgnoreCase))
                {
                    AutoCalibrate = true;
                    // /CalibrateAll <samples> [folder], or /CalibrateAll <samples> <min> <max>
                    // [folder] to set the black zero range at all four rates. With four or fewer
                    // arguments, the fourth is the folder.
                    if (commandLineArgs[1].Equals("/CalibrateAll", StringComparison.InvariantCultureIgnoreCase))
                    {

                        Properties.Settings.Default.BlackCalPoints = int.Parse(commandLineArgs[2]);
                        Properties.Settings.Default.WhiteCalPoints = int.Parse(commandLineArgs[2]);

                        // For example, /CalibrateAll 48 has three arguments: 48 samples and no
                        // folder.
                        if (commandLineArgs.Length <= 4)
                        {
                            if (!Properties.Settings.Default.DebugOutput)
                                EnableDebugOutputForAuto = true;

                            Properties.Settings.Default.DebugOutput = true;
                            if (commandLineArgs.Length == 4)
                            {
                                mnuOutputFolder.Text = commandLineArgs[3];
                                Properties.Settings.Default.AutoRepeatOutputFolder = commandLineArgs[3];
                            }
                        }
                        else
                        {
                            Properties.Settings.Default.BlackCal100Min = int.Parse(commandLineArgs[3]);
                            Properties.Settings.Default.BlackCal100Max = int.Parse(commandLineArgs[4]);
                            Properties.Settings.Default.BlackCal300Min = int.Parse(commandLineArgs[3]);
                            Properties.Settings.Default.BlackCal300Max = int.Parse(commandLineArgs[4]);
                            Properties.Settings.Default.BlackCal600Min = int.Parse(commandLineArgs[3]);
                            Properties.Settings.Default.BlackCal600Max = int.Parse(commandLineArgs[4]);
                            Properties.Settings.Default.BlackCal1200Min = int.Parse(commandLineArgs[3]);
                            Properties.Settings.Default.BlackCal1200Max = int.Parse(commandLineArgs[4]);

                            if (!Properties.Settings.Default.DebugOutput)
                                EnableDebugOutputForAuto = true;

                            Properties.Settings.Default.DebugOutput = true;

                            if (commandLineArgs.Length > 5)
                            {
                                mnuOutputFolder.Text = commandLineArgs[5];
                                Properties.Settings.Default.AutoRepeatOutputFolder = commandLineArgs[5];
                            }
                        }
                        this.mnuCalibrateAll_Click(sender, e);

                    }
                    else
                    {
                        // Any other /Calibrate switch takes <rate> <samples> [folder], or <rate>
                        // <samples> <min> <max> [folder]. For example, /Calibrate 600 48 1000 6000
                        // sets 48 samples, BlackCal600Min 1000 and BlackCal600Max 6000, then
                        // calibrates at 600.
                        Properties.Settings.Default.BlackCalPoints = int.Parse(commandLineArgs[3]);
                        Properties.Settings.Default.WhiteCalPoints = int.Parse(commandLineArgs[3]);
                        int minZero = 0;
                        int maxZero = 0;
                        if (commandLineArgs.Length == 4)
                        {

                        }
                        else if (commandLineArgs.Length == 5)
                        {
                            mnuOutputFolder.Text = commandLineArgs[4];
                            Properties.Settings.Default.AutoRepeatOutputFolder = commandLineArgs[4];
                        }
                        else
                        {
                            //if something else, min zero and max zero are defined
                            minZero = int.Parse(commandLineArgs[4]);
                            maxZero = int.Parse(commandLineArgs[5]);
                            if (commandLineArgs.Length > 6)
                            {
                                mnuOutputFolder.Text = commandLineArgs[6];
                                Properties.Settings.Default.AutoRepeatOutputFolder = commandLineArgs[6];
                            }

                            if (commandLineArgs[2].Equals("100", StringComparison.InvariantCultureIgnoreCase))
                            {
                                Properties.Settings.Default.BlackCal100Min = minZero;
                                Properties.Settings.Default.BlackCal100Max = maxZero;
                            }
                            else if (commandLineArgs[2].Equals("300", StringComparison.InvariantCultureIgnoreCase))
                            {
                                Properties.Settings.Default.BlackCal300Min = minZero;
                                Properties.Settings.Default.BlackCal300Max = maxZero;
                            }
                            else if (commandLineArgs[2].Equals("600", StringComparison.InvariantCultureIgnoreCase))
                            {
                                Properties.Settings.Default.BlackCal600Min = minZero;
                                Properties.Settings.Default.BlackCal600Max = maxZero;
                            }
                            else if (commandLineArgs[2].Equals("1200", StringComparison.InvariantCultureIgnoreCase))
                            {
                                Properties.Settings.Default.BlackCal1200Min = minZero;
                                Properties.Settings.Default.BlackCal1200Max = maxZero;
                            }
                        }


                        // Debug output is forced on for a command-line calibration, and
                        // EnableDebugOutputForAuto records whether it was off.
                        if (!Properties.Settings.Default.DebugOutput)
                            EnableDebugOutputForAuto = true;

                        Properties.Settings.Default.DebugOutput = true;

                        // A rate other than 100, 300, 600 or 1200 starts no calibration, so the
                        // program stays open.
                        if (commandLineArgs[2].Equals("100", StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.mnuCalibrate100_Click(sender, e);
                        }
                        else if (commandLineArgs[2].Equals("300", StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.mnuCalibrate300_Click(sender, e);
                        }
                        else if (commandLineArgs[2].Equals("600", StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.mnuCalibrate600_Click(sender, e);
                        }
                        else if (commandLineArgs[2].Equals("1200", StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.mnuCalibrate1200_Click(sender, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The prefix is stored when its submenu closes, not on each key.
        /// </summary>
        private void mnuAutoRepeatFilenamePrefixTitle_DropDownClosed(object sender, EventArgs e)
        {
            Properties.Settings.Default.AutoRepeatFilenamePrefix = mnuAutoRepeatFilenamePrefix.Text;
        }

        private void mnuOutputFolderTitle_DropDownClosed(object sender, EventArgs e)
        {
            // A typed folder that does not exist is created after a prompt. The full path is
            // stored. If creation fails or the prompt is declined, the text goes back to the saved
            // folder.
            if (!Directory.Exists(mnuOutputFolder.Text))
            {
                if (MessageBox.Show("The specified folder does not exist.  Would you like to create this folder?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        DirectoryInfo di = Directory.CreateDirectory(mnuOutputFolder.Text);
                        mnuOutputFolder.Text = di.FullName;
                    }
                    catch
                    {                     
                        MessageBox.Show("The specified folder could not be created.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mnuOutputFolder.Text = Properties.Settings.Default.AutoRepeatOutputFolder;
                    }
                }
                else
                    mnuOutputFolder.Text = Properties.Settings.Default.AutoRepeatOutputFolder;
            }

            // New folders are added to the list so they can be picked again in this session.
            if (!mnuOutputFolder.Items.Contains(mnuOutputFolder.Text))
                mnuOutputFolder.Items.Add(mnuOutputFolder.Text);

            // Stored in memory only; the next Save writes it to disk.
            Properties.Settings.Default.AutoRepeatOutputFolder = mnuOutputFolder.Text;
        }

        /// <summary>
        /// Enter in the folder box runs the same check as closing the submenu.
        /// </summary>
        private void mnuOutputFolder_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                mnuOutputFolderTitle_DropDownClosed(sender, null);
            }
        }

        /// <summary>
        /// Picking "(Browse)" opens the folder dialog, starting at the saved folder if it exists;
        /// Cancel puts the saved folder back in the box. The choice is stored when the submenu
        /// closes.
        /// </summary>
        private void mnuOutputFolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mnuOutputFolder.Text == "(Browse)")
            {
                if (Directory.Exists(Properties.Settings.Default.AutoRepeatOutputFolder))
                    folderBrowserDialog1.SelectedPath = Properties.Settings.Default.AutoRepeatOutputFolder;

                if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    mnuOutputFolder.Items.Add(folderBrowserDialog1.SelectedPath);
                    mnuOutputFolder.Text = folderBrowserDialog1.SelectedPath;
                }
                else
                    mnuOutputFolder.Text = Properties.Settings.Default.AutoRepeatOutputFolder;
            }
        }

        /// <summary>
        /// Clicking the Prefix title moves the caret into the prefix box.
        /// </summary>
        private void mnuAutoRepeatFilenamePrefixTitle_Click(object sender, EventArgs e)
        {
            mnuAutoRepeatFilenamePrefix.Focus();
            mnuAutoRepeatFilenamePrefix.Select();
        }

        /// <summary>
        /// Setting changes made through the menus since the last save are written when the form
        /// closes.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.Save();
        }

        private void mnuCalibrationOptionsBlackZeroMinCombo_TextChanged(object sender, EventArgs e)
        {

        }

        private void mnuCalibrationOptionsBlackZeroMaxCombo_TextChanged(object sender, EventArgs e)
        {

        }

        private void mnuImageFormatTitle_DropDownOpening(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// AppShortcut.AutoStart receives true for "Enabled". On failure the stack trace is shown
        /// and the selection set to "Disabled", which raises this handler again with false.
        /// </summary>
        private void mnuAutoRunonBootup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                AppShortcut.AutoStart(mnuAutoRunonBootup.SelectedIndex == 0);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.StackTrace.ToString(), ee.Message);
                mnuAutoRunonBootup.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// The selection is read from AppShortcut.AutoStartStatus each time the submenu opens. If
        /// the index changes, SelectedIndexChanged is raised, which calls AutoStart with the
        /// current state.
        /// </summary>
        private void mnuAutoRunonBootupTitle_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                mnuAutoRunonBootup.SelectedIndex = (AppShortcut.AutoStartStatus() ? 0 : 1);
            }
            catch(Exception ee)
            {
                mnuAutoRunonBootup.SelectedIndex = 1;
            }
        }

        private void timerRepeat_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same step as the plus key: the zoom is multiplied by 1.1, only while the canvas is
        /// visible.
        /// </summary>
        private void mnuZoomIn_Click(object sender, EventArgs e)
        {
            if (scanCanvas1.Visible)
                scanCanvas1.Zoom *= 1.1f;
        }

        /// <summary>
        /// Same step as the minus key: the zoom is multiplied by 0.9, only while the canvas is
        /// visible.
        /// </summary>
        private void mnuZoomOut_Click(object sender, EventArgs e)
        {
            if (scanCanvas1.Visible)
                scanCanvas1.Zoom *= 0.9f;
        }

        /// <summary>
        /// Calibrates all four rates. The current Resolution is kept in postCalibrateRes, and the
        /// worker restores it.
        /// </summary>
        private void mnuCalibrateAll_Click(object sender, EventArgs e)
        {
            postCalibrateRes = Properties.Settings.Default.Resolution;
            CalibrateAllResolutions = true;
            Calibrate();
        }

        /// <summary>
        /// Shared start for all calibration handlers: shows the status panel and bar, disables the
        /// whole toolbar, and starts the worker with CurrentTask set to Calibrate. The worker sets
        /// the bar maximum from the number of rates.
        /// </summary>
        private void Calibrate()
        {
            progressBar.Visible = true;
            progressBar.Value = 0;
            progressBar.Minimum = 0;

            status1.lblHeader.ForeColor = Color.Black;
            status1.lblHeader.Text = "Initializing...";
            status1.lblComment.Text = "The scanner is prepared for the calibration routine.";
            status1.lblComment.Font = new Font("Segoe UI", 15.75f);

            status1.Visible = true;
            status1.BringToFront();
            progressBar.BringToFront();
            status1.Invalidate();
            status1.Refresh();

            mnuToolbar.Enabled = false;

            CurrentTask = BackgroundWorkerTasks.Calibrate;
            scanCanvas1.BackgroundImage = null;
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Single-rate calibration: the user's rate is saved in postCalibrateRes first, then the
        /// Resolution setting is set to 100 DPI for the worker to read.
        /// </summary>
        private void mnuCalibrate100_Click(object sender, EventArgs e)
        {
            CalibrateAllResolutions = false;
            postCalibrateRes = Properties.Settings.Default.Resolution;
            Properties.Settings.Default.Resolution = "100 DPI";
            Calibrate();
        }

        /// <summary>
        /// Same as the 100 DPI handler, for 300 DPI.
        /// </summary>
        private void mnuCalibrate300_Click(object sender, EventArgs e)
        {
            CalibrateAllResolutions = false;
            postCalibrateRes = Properties.Settings.Default.Resolution;
            Properties.Settings.Default.Resolution = "300 DPI";
            Calibrate();
        }

        /// <summary>
        /// Same as the 100 DPI handler, for 600 DPI.
        /// </summary>
        private void mnuCalibrate600_Click(object sender, EventArgs e)
        {
            CalibrateAllResolutions = false;
            postCalibrateRes = Properties.Settings.Default.Resolution;
            Properties.Settings.Default.Resolution = "600 DPI";
            Calibrate();
        }

        /// <summary>
        /// Same as the 100 DPI handler, for 1200 DPI.
        /// </summary>
        private void mnuCalibrate1200_Click(object sender, EventArgs e)
        {
            CalibrateAllResolutions = false;
            postCalibrateRes = Properties.Settings.Default.Resolution;
            Properties.Settings.Default.Resolution = "1200 DPI";
            Calibrate();
        }

        private void mnuCalibrationOptionsBlackZeroMinCombo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void mnuCalibrationOptionsBlackZeroMaxCombo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the black and white sample counts to the same number; every list item is a whole
        /// number, such as "48".
        /// </summary>
        private void mnuCalibrationOptionsCalPointsCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.BlackCalPoints = int.Parse(mnuCalibrationOptionsCalPointsCombo.Text);
            Properties.Settings.Default.WhiteCalPoints = int.Parse(mnuCalibrationOptionsCalPointsCombo.Text);
        }

        /// <summary>
        /// Index 0 is "Enabled".
        /// </summary>
        private void mnuIntegratedLampEnabled_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.IntegratedLamp = mnuIntegratedLampEnabled.SelectedIndex == 0;
        }

        /// <summary>
        /// Index 0 is "Enabled".
        /// </summary>
        private void mnuDebugEnabled_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.DebugOutput = mnuDebugEnabled.SelectedIndex == 0;
        }

        /// <summary>
        /// Parses the rotation length and stores it for all four rates. Text that does not parse,
        /// such as an empty box, resets everything to 7.2, and values above 7.4 are cut to 7.4, so
        /// 8 becomes 7.4. Writing the box text raises TextChanged again, which parses the new text
        /// and stops there.
        /// </summary>
        private void ApplyRotationLength()
        {
            try
            {
                double length = double.Parse(mnuRotationLengthText.Text);
                Properties.Settings.Default.PageHeight100DPI = length;
                Properties.Settings.Default.PageHeight300DPI = length;
                Properties.Settings.Default.PageHeight600DPI = length;
                Properties.Settings.Default.PageHeight1200DPI = length;
            }
            catch (Exception)
            {
                Properties.Settings.Default.PageHeight100DPI = 7.2;
                Properties.Settings.Default.PageHeight300DPI = 7.2;
                Properties.Settings.Default.PageHeight600DPI = 7.2;
                Properties.Settings.Default.PageHeight1200DPI = 7.2;
                mnuRotationLengthText.Text = "7.2";
            }

            if (Properties.Settings.Default.PageHeight100DPI > 7.4)
            {
                Properties.Settings.Default.PageHeight100DPI = 7.4;
                Properties.Settings.Default.PageHeight300DPI = 7.4;
                Properties.Settings.Default.PageHeight600DPI = 7.4;
                Properties.Settings.Default.PageHeight1200DPI = 7.4;
                mnuRotationLengthText.Text = "7.4";
            }
        }

        /// <summary>
        /// Runs on each change of the text, so every key typed is parsed at once.
        /// </summary>
        private void mnuRotationLengthText_TextChanged(object sender, EventArgs e)
        {
            ApplyRotationLength();
        }

        private void mnuRotationLengthText_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyRotationLength();
        }

        /// <summary>
        /// Asks for a target file, starting in the user app-data folder, and copies the settings
        /// there. Errors are shown through Program.GetExceptionDetails.
        /// </summary>
        private void mnuExport_Click(object sender, EventArgs e)
        {
            exportSettingsDialog.InitialDirectory = Application.UserAppDataPath;
            exportSettingsDialog.Title = "Export Application Settings";

            if (exportSettingsDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            try
            {
                ExportSettings(exportSettingsDialog.FileName);
                MessageBox.Show("Application settings exported to: " + exportSettingsDialog.FileName);
            }
            catch (Exception ee)
            {
                MessageBox.Show("Error exporting application settings.\n\nError details...\n\n" + Program.GetExceptionDetails(ee));
            }
        }

        /// <summary>
        /// Returns the path of the user.config file that holds the saved settings, with separate
        /// cases for network-deployed installs, Mono and the normal .NET settings provider.
        /// </summary>
        private string GetUserConfigPath()
        {
            if (ApplicationDeployment.IsNetworkDeployed)
                return Application.UserAppDataPath + "\\1.0.0.0\\user.config";

            // Mono's settings provider keeps user.config in a folder it names itself.
            Type monoSettingsProvider = typeof(LocalFileSettingsProvider).Assembly.GetType("System.Configuration.CustomizableFileSettingsProvider");
            if (monoSettingsProvider != null)
                return (string)monoSettingsProvider.GetProperty("UserLocalFullPath", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null, null);

            // PerUserRoamingAndLocal gives the local per-user config file that Properties.Settings
            // saves to.
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
        }

        /// <summary>
        /// Saves first so the copy holds the current values; an existing target file is
        /// overwritten.
        /// </summary>
        private void ExportSettings(string aDestination)
        {
            string configFile = GetUserConfigPath();
            Properties.Settings.Default.Save();
            File.Copy(configFile, aDestination, true);
        }

        /// <summary>
        /// The current values are saved before the imported file overwrites the config file.
        /// </summary>
        private void ImportSettings(string aSource)
        {
            string configFile = GetUserConfigPath();
            Properties.Settings.Default.Save();
            File.Copy(aSource, configFile, true);
            // Loaded at once, so that the save on the way out writes the imported values.
            Properties.Settings.Default.Reload();
        }

        /// <summary>
        /// Restarts the program after a successful import, so every menu is loaded from the
        /// imported settings.
        /// </summary>
        private void mnuImport_Click(object sender, EventArgs e)
        {
            importSettingsDialog.CheckFileExists = true;
            importSettingsDialog.CheckPathExists = true;
            importSettingsDialog.Title = "Import Application Settings";

            if (importSettingsDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            try
            {
                ImportSettings(importSettingsDialog.FileName);
                Application.Restart();
            }
            catch (Exception ee)
            {
                MessageBox.Show("Error importing application settings.\n\nError details...\n\n" + Program.GetExceptionDetails(ee));
            }
        }
    }
}
