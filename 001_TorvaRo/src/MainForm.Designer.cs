using TorvaRo.Utils;
namespace TorvaRo
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.mnuUGSLogo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolbar = new System.Windows.Forms.MenuStrip();
            this.mnuSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputFolderTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputFolder = new System.Windows.Forms.ToolStripComboBox();
            this.mnuPromptForFileNameTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPromptForFileName = new System.Windows.Forms.ToolStripComboBox();
            this.mnuAutoRepeatFilenamePrefixTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoRepeatFilenamePrefix = new System.Windows.Forms.ToolStripTextBox();
            this.mnuImageFormatTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImageFormat = new System.Windows.Forms.ToolStripComboBox();
            this.mnuAutoRepeatTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoRepeat = new System.Windows.Forms.ToolStripComboBox();
            this.mnuResolutionTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuResolution = new System.Windows.Forms.ToolStripComboBox();
            this.mnuModeTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMode = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAdvanced = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalibrate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalibrationOptionsCalPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalibrationOptionsBlackZeroMin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalibrationOptionsBlackZeroMax = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalibrationOptionsCalPointsCombo = new System.Windows.Forms.ToolStripComboBox();
            this.mnuCalibrationOptionsBlackZeroMinCombo = new System.Windows.Forms.ToolStripComboBox();
            this.mnuCalibrationOptionsBlackZeroMaxCombo = new System.Windows.Forms.ToolStripComboBox();
            this.mnuCalibrationOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalibrateBr = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCalibrateAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalibrateBr2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCalibrate100 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalibrate300 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalibrate600 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalibrate1200 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.scanLengthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRotationLengthText = new System.Windows.Forms.ToolStripComboBox();
            this.mnuLightOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIntegratedLampEnabled = new System.Windows.Forms.ToolStripComboBox();
            this.resetDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReleaseNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuInstallDriver = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoRunonBootupTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoRunonBootup = new System.Windows.Forms.ToolStripComboBox();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDebugEnabled = new System.Windows.Forms.ToolStripComboBox();
            this.mnuScan = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPause = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.timerRepeat = new System.Windows.Forms.Timer(this.components);
            this.selectFilename1 = new TorvaRo.Controls.SelectFilename();
            this.autoRepeat1 = new TorvaRo.Controls.AutoRepeat();
            this.scanCanvas1 = new TorvaRo.Controls.ScanCanvas();
            this.status1 = new TorvaRo.Controls.Status();
            this.ucError = new TorvaRo.Controls.Error();
            this.exportSettingsDialog = new System.Windows.Forms.SaveFileDialog();
            this.importSettingsDialog = new System.Windows.Forms.OpenFileDialog();
            this.applicationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 1838);
            this.progressBar.Margin = new System.Windows.Forms.Padding(12);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(2988, 88);
            this.progressBar.TabIndex = 9;
            this.progressBar.Visible = false;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // mnuUGSLogo
            // 
            this.mnuUGSLogo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuUGSLogo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mnuUGSLogo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuUGSLogo.Name = "mnuUGSLogo";
            this.mnuUGSLogo.ShowShortcutKeys = false;
            this.mnuUGSLogo.Size = new System.Drawing.Size(12, 120);
            this.mnuUGSLogo.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.mnuUGSLogo.Visible = false;          
            // 
            // mnuToolbar
            // 
            this.mnuToolbar.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuToolbar.ImageScalingSize = new System.Drawing.Size(0, 0);
            this.mnuToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSetup,
            this.mnuScan,
            this.mnuPause,
            this.mnuStop,
            this.mnuRecord,
            this.mnuExit,
            this.mnuUGSLogo,
            this.mnuZoomIn,
            this.mnuZoomOut});
            this.mnuToolbar.Location = new System.Drawing.Point(0, 0);
            this.mnuToolbar.Name = "mnuToolbar";
            this.mnuToolbar.Padding = new System.Windows.Forms.Padding(32, 12, 0, 12);
            this.mnuToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.mnuToolbar.Size = new System.Drawing.Size(2988, 144);
            this.mnuToolbar.TabIndex = 7;
            this.mnuToolbar.Tag = " ";
            this.mnuToolbar.Text = "menuStrip1";
            this.mnuToolbar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuToolbar_ItemClicked);
            // 
            // mnuSetup
            // 
            this.mnuSetup.AutoSize = false;
            this.mnuSetup.CheckOnClick = true;
            this.mnuSetup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.mnuAutoRepeatTitle,
            this.mnuResolutionTitle,
            this.mnuModeTitle,
            this.toolStripMenuItem5,
            this.mnuAdvanced});
            this.mnuSetup.Font = new System.Drawing.Font("Segoe UI", 10.125F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuSetup.Image = global::TorvaRo.Properties.Resources.gear;
            this.mnuSetup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuSetup.Name = "mnuSetup";
            this.mnuSetup.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.mnuSetup.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt)));
            this.mnuSetup.Size = new System.Drawing.Size(94, 120);
            this.mnuSetup.Text = "&Setup";
            this.mnuSetup.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.mnuSetup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOutputFolderTitle,
            this.mnuPromptForFileNameTitle,
            this.mnuImageFormatTitle});
            this.toolStripMenuItem3.Font = new System.Drawing.Font("Segoe UI", 24.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(464, 90);
            this.toolStripMenuItem3.Text = "Output";
            // 
            // mnuOutputFolderTitle
            // 
            this.mnuOutputFolderTitle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOutputFolder});
            this.mnuOutputFolderTitle.Font = new System.Drawing.Font("Segoe UI", 24.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuOutputFolderTitle.Name = "mnuOutputFolderTitle";
            this.mnuOutputFolderTitle.Size = new System.Drawing.Size(535, 90);
            this.mnuOutputFolderTitle.Text = "Default Folder";
            this.mnuOutputFolderTitle.DropDownClosed += new System.EventHandler(this.mnuOutputFolderTitle_DropDownClosed);
            // 
            // mnuOutputFolder
            // 
            this.mnuOutputFolder.AutoSize = false;
            this.mnuOutputFolder.Font = new System.Drawing.Font("Segoe UI", 50F);
            this.mnuOutputFolder.IntegralHeight = false;
            this.mnuOutputFolder.Items.AddRange(new object[] {
            "(Browse)"});
            this.mnuOutputFolder.MaxDropDownItems = 6;
            this.mnuOutputFolder.Name = "mnuOutputFolder";
            this.mnuOutputFolder.Size = new System.Drawing.Size(420, 183);
            this.mnuOutputFolder.Text = "?";
            this.mnuOutputFolder.SelectedIndexChanged += new System.EventHandler(this.mnuOutputFolder_SelectedIndexChanged);
            this.mnuOutputFolder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mnuOutputFolder_KeyPress);
            // 
            // mnuPromptForFileNameTitle
            // 
            this.mnuPromptForFileNameTitle.Checked = true;
            this.mnuPromptForFileNameTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuPromptForFileNameTitle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPromptForFileName,
            this.mnuAutoRepeatFilenamePrefixTitle});
            this.mnuPromptForFileNameTitle.Font = new System.Drawing.Font("Segoe UI", 24.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuPromptForFileNameTitle.Name = "mnuPromptForFileNameTitle";
            this.mnuPromptForFileNameTitle.Size = new System.Drawing.Size(535, 90);
            this.mnuPromptForFileNameTitle.Text = "Filename";
            // 
            // mnuPromptForFileName
            // 
            this.mnuPromptForFileName.AutoSize = false;
            this.mnuPromptForFileName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnuPromptForFileName.DropDownWidth = 550;
            this.mnuPromptForFileName.Font = new System.Drawing.Font("Segoe UI", 50F);
            this.mnuPromptForFileName.IntegralHeight = false;
            this.mnuPromptForFileName.Items.AddRange(new object[] {
            "Prompt",
            "ICAP Convention",
            "Incrementing #"});
            this.mnuPromptForFileName.MaxDropDownItems = 6;
            this.mnuPromptForFileName.Name = "mnuPromptForFileName";
            this.mnuPromptForFileName.Size = new System.Drawing.Size(420, 183);;
            this.mnuPromptForFileName.SelectedIndexChanged += new System.EventHandler(this.mnuPromptForFileName_SelectedIndexChanged);
            // 
            // mnuAutoRepeatFilenamePrefixTitle
            // 
            this.mnuAutoRepeatFilenamePrefixTitle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAutoRepeatFilenamePrefix});
            this.mnuAutoRepeatFilenamePrefixTitle.Font = new System.Drawing.Font("Segoe UI", 24.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuAutoRepeatFilenamePrefixTitle.Name = "mnuAutoRepeatFilenamePrefixTitle";
            this.mnuAutoRepeatFilenamePrefixTitle.Size = new System.Drawing.Size(480, 90);
            this.mnuAutoRepeatFilenamePrefixTitle.Text = "Prefix";
            this.mnuAutoRepeatFilenamePrefixTitle.Visible = false;
            this.mnuAutoRepeatFilenamePrefixTitle.DropDownClosed += new System.EventHandler(this.mnuAutoRepeatFilenamePrefixTitle_DropDownClosed);
            this.mnuAutoRepeatFilenamePrefixTitle.Click += new System.EventHandler(this.mnuAutoRepeatFilenamePrefixTitle_Click);
            // 
            // mnuAutoRepeatFilenamePrefix
            // 
            this.mnuAutoRepeatFilenamePrefix.Font = new System.Drawing.Font("Segoe UI", 50F);
            this.mnuAutoRepeatFilenamePrefix.Name = "mnuAutoRepeatFilenamePrefix";
            this.mnuAutoRepeatFilenamePrefix.Size = new System.Drawing.Size(500, 185);
            this.mnuAutoRepeatFilenamePrefix.Text = "Untitled";
            // 
            // mnuImageFormatTitle
            // 
            this.mnuImageFormatTitle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImageFormat});
            this.mnuImageFormatTitle.Font = new System.Drawing.Font("Segoe UI", 24.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuImageFormatTitle.Name = "mnuImageFormatTitle";
            this.mnuImageFormatTitle.Size = new System.Drawing.Size(535, 90);
            this.mnuImageFormatTitle.Text = "Format";
            this.mnuImageFormatTitle.DropDownOpening += new System.EventHandler(this.mnuImageFormatTitle_DropDownOpening);
            // 
            // mnuImageFormat
            // 
            this.mnuImageFormat.AutoSize = false;
            this.mnuImageFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnuImageFormat.Font = new System.Drawing.Font("Segoe UI", 50F);
            this.mnuImageFormat.IntegralHeight = false;
            this.mnuImageFormat.Items.AddRange(new object[] {
            "PNG",
            "BMP",
            "TIFF",
            "JPG"});
            this.mnuImageFormat.MaxDropDownItems = 6;
            this.mnuImageFormat.Name = "mnuImageFormat";
            this.mnuImageFormat.Size = new System.Drawing.Size(250, 183);;
            this.mnuImageFormat.SelectedIndexChanged += new System.EventHandler(this.mnuImageFormat_SelectedIndexChanged);
            // 
            // mnuAutoRepeatTitle
            // 
            this.mnuAutoRepeatTitle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAutoRepeat});
            this.mnuAutoRepeatTitle.Font = new System.Drawing.Font("Segoe UI", 24.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuAutoRepeatTitle.Name = "mnuAutoRepeatTitle";
            this.mnuAutoRepeatTitle.Size = new System.Drawing.Size(464, 90);
            this.mnuAutoRepeatTitle.Text = "Auto Repeat";
            // 
            // mnuAutoRepeat
            // 
            this.mnuAutoRepeat.AutoSize = false;
            this.mnuAutoRepeat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnuAutoRepeat.Font = new System.Drawing.Font("Segoe UI", 50F);
            this.mnuAutoRepeat.IntegralHeight = false;
            this.mnuAutoRepeat.Items.AddRange(new object[] {
            "(Disabled)",
            "10 Seconds",
            "1 Minute",
            "5 Minutes",
            "15 Minutes",
            "30 Minutes",
            "45 Minutes",
            "1 Hour",
            "3 Hours",
            "4 Hours",
            "6 Hours",
            "12 Hours"});
            this.mnuAutoRepeat.MaxDropDownItems = 20;
            this.mnuAutoRepeat.Name = "mnuAutoRepeat";
            this.mnuAutoRepeat.Size = new System.Drawing.Size(400, 183);
            this.mnuAutoRepeat.SelectedIndexChanged += new System.EventHandler(this.mnuAutoRepeat_SelectedIndexChanged);
            // 
            // mnuResolutionTitle
            // 
            this.mnuResolutionTitle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuResolution});
            this.mnuResolutionTitle.Font = new System.Drawing.Font("Segoe UI", 24.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuResolutionTitle.Name = "mnuResolutionTitle";
            this.mnuResolutionTitle.Size = new System.Drawing.Size(464, 90);
            this.mnuResolutionTitle.Text = "Resolution";
            // 
            // mnuResolution
            // 
            this.mnuResolution.AutoSize = false;
            this.mnuResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnuResolution.Font = new System.Drawing.Font("Segoe UI", 50F);
            this.mnuResolution.IntegralHeight = false;
            this.mnuResolution.Items.AddRange(new object[] {
            "100 DPI",
            "300 DPI",
            "600 DPI",
            "1200 DPI"});
            this.mnuResolution.MaxDropDownItems = 6;
            this.mnuResolution.Name = "mnuResolution";
            this.mnuResolution.Size = new System.Drawing.Size(350, 183);;
            this.mnuResolution.SelectedIndexChanged += new System.EventHandler(this.mnuResolution_SelectedIndexChanged);
            // 
            // mnuModeTitle
            // 
            this.mnuModeTitle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMode});
            this.mnuModeTitle.Font = new System.Drawing.Font("Segoe UI", 24.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuModeTitle.Name = "mnuModeTitle";
            this.mnuModeTitle.Size = new System.Drawing.Size(464, 90);
            this.mnuModeTitle.Text = "Mode";
            // 
            // mnuMode
            // 
            this.mnuMode.AutoSize = false;
            this.mnuMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnuMode.Font = new System.Drawing.Font("Segoe UI", 50F);
            this.mnuMode.IntegralHeight = false;
            this.mnuMode.Items.AddRange(new object[] {
            "Speed",
            "Quality"});
            this.mnuMode.MaxDropDownItems = 6;
            this.mnuMode.Name = "mnuMode";
            this.mnuMode.Size = new System.Drawing.Size(275, 183);;
            this.mnuMode.SelectedIndexChanged += new System.EventHandler(this.mnuMode_SelectedIndexChanged);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(461, 6);
            // 
            // mnuAdvanced
            // 
            this.mnuAdvanced.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCalibrate,
            this.toolStripMenuItem4,
            this.scanLengthToolStripMenuItem,
            this.mnuLightOptions,
            this.resetDeviceToolStripMenuItem,
            this.toolStripMenuItem1,
            this.mnuCheckForUpdates,
            this.mnuReleaseNotes,
            this.toolStripMenuItem2,
            this.mnuInstallDriver,
            this.mnuAutoRunonBootupTitle,
            this.debugToolStripMenuItem,
            this.applicationSettingsToolStripMenuItem});
            this.mnuAdvanced.Font = new System.Drawing.Font("Segoe UI", 24.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuAdvanced.Name = "mnuAdvanced";
            this.mnuAdvanced.Size = new System.Drawing.Size(464, 90);
            this.mnuAdvanced.Text = "Advanced";
            // 
            // mnuCalibrate
            // 
            this.mnuCalibrate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCalibrationOptions,
            this.mnuCalibrateBr,
            this.mnuCalibrateAll,
            this.mnuCalibrateBr2,
            this.mnuCalibrate100,
            this.mnuCalibrate300,
            this.mnuCalibrate600,
            this.mnuCalibrate1200});
            this.mnuCalibrate.Font = new System.Drawing.Font("Segoe UI", 24.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuCalibrate.Name = "mnuCalibrate";
            this.mnuCalibrate.Size = new System.Drawing.Size(704, 90);
            this.mnuCalibrate.Text = "Calibrate";            
            // 
            // mnuCalibrationOptionsCalPointsCombo
            // 
            this.mnuCalibrationOptionsCalPointsCombo.Name = "mnuCalibrationOptionsCalPoints";
            this.mnuCalibrationOptionsCalPointsCombo.Text = "combo";
            this.mnuCalibrationOptionsCalPointsCombo.Size = new System.Drawing.Size(547, 6);
            this.mnuCalibrationOptionsCalPointsCombo.AutoSize = false;
            this.mnuCalibrationOptionsCalPointsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnuCalibrationOptionsCalPointsCombo.Font = new System.Drawing.Font("Segoe UI", 50F);
            this.mnuCalibrationOptionsCalPointsCombo.IntegralHeight = false;
            this.mnuCalibrationOptionsCalPointsCombo.Items.AddRange(new object[] {
            "12",
            "16",
            "24",
            "36",
            "48",
            "64",
            "96",
            "128"});
            this.mnuCalibrationOptionsCalPointsCombo.MaxDropDownItems = 4;
            this.mnuCalibrationOptionsCalPointsCombo.Name = "mnuCalibrationOptionsCalPointsCombo";
            this.mnuCalibrationOptionsCalPointsCombo.Size = new System.Drawing.Size(350, 183);;
            this.mnuCalibrationOptionsCalPointsCombo.SelectedIndexChanged += new System.EventHandler(this.mnuCalibrationOptionsCalPointsCombo_SelectedIndexChanged);
            // 
            // mnuCalibrationOptionsBlackZeroMinCombo
            // 
            this.mnuCalibrationOptionsBlackZeroMinCombo.AutoSize = false;
            this.mnuCalibrationOptionsBlackZeroMinCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.mnuCalibrationOptionsBlackZeroMinCombo.Font = new System.Drawing.Font("Segoe UI", 50F);
            this.mnuCalibrationOptionsBlackZeroMinCombo.IntegralHeight = false;
            this.mnuCalibrationOptionsBlackZeroMinCombo.Items.AddRange(new object[] {
            "500",
            "1000",
            "3000",
            "6000",
            "9000",
            "12000"});
            this.mnuCalibrationOptionsBlackZeroMinCombo.MaxDropDownItems = 4;
            this.mnuCalibrationOptionsBlackZeroMinCombo.Visible = false;
            this.mnuCalibrationOptionsBlackZeroMinCombo.Name = "mnuCalibrationOptionsBlackZeroMinCombo";
            this.mnuCalibrationOptionsBlackZeroMinCombo.Size = new System.Drawing.Size(350, 183);
            this.mnuCalibrationOptionsBlackZeroMinCombo.SelectedIndexChanged += new System.EventHandler(this.mnuCalibrationOptionsBlackZeroMinCombo_SelectedIndexChanged);
            this.mnuCalibrationOptionsBlackZeroMinCombo.TextChanged += new System.EventHandler(this.mnuCalibrationOptionsBlackZeroMinCombo_TextChanged);
            // 
            // mnuCalibrationOptionsBlackZeroMaxCombo
            // 
            this.mnuCalibrationOptionsBlackZeroMaxCombo.AutoSize = false;
            this.mnuCalibrationOptionsBlackZeroMaxCombo.Visible = false;
            this.mnuCalibrationOptionsBlackZeroMaxCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.mnuCalibrationOptionsBlackZeroMaxCombo.Font = new System.Drawing.Font("Segoe UI", 50F);
            this.mnuCalibrationOptionsBlackZeroMaxCombo.IntegralHeight = false;
            this.mnuCalibrationOptionsBlackZeroMaxCombo.Items.AddRange(new object[] {
            "500",
            "1000",
            "3000",
            "6000",
            "9000",
            "12000"});
            this.mnuCalibrationOptionsBlackZeroMaxCombo.MaxDropDownItems = 4;
            this.mnuCalibrationOptionsBlackZeroMaxCombo.Name = "mnuCalibrationOptionsBlackZeroMaxCombo";
            this.mnuCalibrationOptionsBlackZeroMaxCombo.Size = new System.Drawing.Size(350, 183);;
            this.mnuCalibrationOptionsBlackZeroMaxCombo.SelectedIndexChanged += new System.EventHandler(this.mnuCalibrationOptionsBlackZeroMaxCombo_SelectedIndexChanged);
            this.mnuCalibrationOptionsBlackZeroMaxCombo.TextChanged += new System.EventHandler(this.mnuCalibrationOptionsBlackZeroMaxCombo_TextChanged);
            // 
            // mnuCalibrationOptionsCalPoints
            // 
            this.mnuCalibrationOptionsCalPoints.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCalibrationOptionsCalPointsCombo});
            this.mnuCalibrationOptionsCalPoints.Name = "mnuCalibrationOptionsCalPoints";
            this.mnuCalibrationOptionsCalPoints.Text = "# of Samples";
            this.mnuCalibrationOptionsCalPoints.Size = new System.Drawing.Size(547, 6);
            // 
            // mnuCalibrationOptionsBlackZeroMin
            // 
            this.mnuCalibrationOptionsBlackZeroMin.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCalibrationOptionsBlackZeroMinCombo});
            this.mnuCalibrationOptionsBlackZeroMin.Name = "mnuCalibrationOptionsBlackZeroMin";
            this.mnuCalibrationOptionsBlackZeroMin.Text = "Black Zero Min";
            this.mnuCalibrationOptionsBlackZeroMin.Visible = false;
            this.mnuCalibrationOptionsBlackZeroMin.Size = new System.Drawing.Size(547, 6);
            // 
            // mnuCalibrationOptionsBlackZeroMax
            // 
            this.mnuCalibrationOptionsBlackZeroMax.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCalibrationOptionsBlackZeroMaxCombo});
            this.mnuCalibrationOptionsBlackZeroMax.Name = "mnuCalibrationOptionsBlackZeroMax";
            this.mnuCalibrationOptionsBlackZeroMax.Text = "Black Zero Max";
            this.mnuCalibrationOptionsBlackZeroMax.Visible = false;
            this.mnuCalibrationOptionsBlackZeroMax.Size = new System.Drawing.Size(547, 6);
            // 
            // mnuCalibrationOptions
            // 
            this.mnuCalibrationOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCalibrationOptionsCalPoints,
            this.mnuCalibrationOptionsBlackZeroMin,
            this.mnuCalibrationOptionsBlackZeroMax});
            this.mnuCalibrationOptions.Name = "mnuCalibrationOptions";
            this.mnuCalibrationOptions.Text = "Options";
            this.mnuCalibrationOptions.Size = new System.Drawing.Size(547, 6);
            // 
            // mnuCalibrateBr
            // 
            this.mnuCalibrateBr.Name = "mnuCalibrateBr";
            this.mnuCalibrateBr.Size = new System.Drawing.Size(547, 6);
            // 
            // mnuCalibrateAll
            // 
            this.mnuCalibrateAll.Name = "mnuCalibrateAll";
            this.mnuCalibrateAll.Size = new System.Drawing.Size(550, 90);
            this.mnuCalibrateAll.Text = "All Resolutions";
            this.mnuCalibrateAll.Click += new System.EventHandler(this.mnuCalibrateAll_Click);
            // 
            // mnuCalibrateBr2
            // 
            this.mnuCalibrateBr2.Name = "mnuCalibrateBr2";
            this.mnuCalibrateBr2.Size = new System.Drawing.Size(547, 6);
            // 
            // mnuCalibrate100
            // 
            this.mnuCalibrate100.Name = "mnuCalibrate100";
            this.mnuCalibrate100.Size = new System.Drawing.Size(550, 90);
            this.mnuCalibrate100.Text = "100 DPI";
            this.mnuCalibrate100.Click += new System.EventHandler(this.mnuCalibrate100_Click);
            // 
            // mnuCalibrate300
            // 
            this.mnuCalibrate300.Name = "mnuCalibrate300";
            this.mnuCalibrate300.Size = new System.Drawing.Size(550, 90);
            this.mnuCalibrate300.Text = "300 DPI";
            this.mnuCalibrate300.Click += new System.EventHandler(this.mnuCalibrate300_Click);
            // 
            // mnuCalibrate600
            // 
            this.mnuCalibrate600.Name = "mnuCalibrate600";
            this.mnuCalibrate600.Size = new System.Drawing.Size(550, 90);
            this.mnuCalibrate600.Text = "600 DPI";
            this.mnuCalibrate600.Click += new System.EventHandler(this.mnuCalibrate600_Click);
            // 
            // mnuCalibrate1200
            // 
            this.mnuCalibrate1200.Name = "mnuCalibrate1200";
            this.mnuCalibrate1200.Size = new System.Drawing.Size(550, 90);
            this.mnuCalibrate1200.Text = "1200 DPI";
            this.mnuCalibrate1200.Click += new System.EventHandler(this.mnuCalibrate1200_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(701, 6);
            // 
            // scanLengthToolStripMenuItem
            // 
            this.scanLengthToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRotationLengthText});
            this.scanLengthToolStripMenuItem.Name = "scanLengthToolStripMenuItem";
            this.scanLengthToolStripMenuItem.Size = new System.Drawing.Size(704, 90);
            this.scanLengthToolStripMenuItem.Text = "Rotation Length";
            // 
            // mnuRotationLengthText
            // 
            this.mnuRotationLengthText.AutoSize = false;
            this.mnuRotationLengthText.DropDownWidth = 550;
            this.mnuRotationLengthText.Font = new System.Drawing.Font("Segoe UI", 50F);
            this.mnuRotationLengthText.IntegralHeight = false;
            this.mnuRotationLengthText.Items.AddRange(new object[] {
            "7.2"});
            this.mnuRotationLengthText.MaxDropDownItems = 6;
            this.mnuRotationLengthText.Name = "mnuRotationLengthText";
            this.mnuRotationLengthText.Size = new System.Drawing.Size(420, 183);
            this.mnuRotationLengthText.SelectedIndexChanged += new System.EventHandler(this.mnuRotationLengthText_SelectedIndexChanged);
            this.mnuRotationLengthText.TextChanged += new System.EventHandler(this.mnuRotationLengthText_TextChanged);
            // 
            // mnuLightOptions
            // 
            this.mnuLightOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuIntegratedLampEnabled});
            this.mnuLightOptions.Name = "mnuLightOptions";
            this.mnuLightOptions.Size = new System.Drawing.Size(704, 90);
            this.mnuLightOptions.Text = "Integrated Lamp";
            // 
            // mnuIntegratedLampEnabled
            // 
            this.mnuIntegratedLampEnabled.AutoSize = false;
            this.mnuIntegratedLampEnabled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnuIntegratedLampEnabled.Font = new System.Drawing.Font("Segoe UI", 50F);
            this.mnuIntegratedLampEnabled.IntegralHeight = false;
            this.mnuIntegratedLampEnabled.Items.AddRange(new object[] {
            "Enabled",
            "Disabled"});
            this.mnuIntegratedLampEnabled.MaxDropDownItems = 6;
            this.mnuIntegratedLampEnabled.Name = "mnuIntegratedLampEnabled";
            this.mnuIntegratedLampEnabled.Size = new System.Drawing.Size(350, 183);;
            this.mnuIntegratedLampEnabled.SelectedIndexChanged += new System.EventHandler(this.mnuIntegratedLampEnabled_SelectedIndexChanged);
            // 
            // resetDeviceToolStripMenuItem
            // 
            this.resetDeviceToolStripMenuItem.Name = "resetDeviceToolStripMenuItem";
            this.resetDeviceToolStripMenuItem.Size = new System.Drawing.Size(704, 90);
            this.resetDeviceToolStripMenuItem.Text = "Reset Scanner...";
            this.resetDeviceToolStripMenuItem.Visible = false;
            this.resetDeviceToolStripMenuItem.Click += new System.EventHandler(this.resetDeviceToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(701, 6);
            this.toolStripMenuItem1.Visible = false;
            // 
            // mnuCheckForUpdates
            // 
            this.mnuCheckForUpdates.Name = "mnuCheckForUpdates";
            this.mnuCheckForUpdates.Size = new System.Drawing.Size(704, 90);
            this.mnuCheckForUpdates.Text = "Check for Updates...";
            this.mnuCheckForUpdates.Click += new System.EventHandler(this.mnuCheckForUpdates_Click);
            // 
            // mnuReleaseNotes
            // 
            this.mnuReleaseNotes.Name = "mnuReleaseNotes";
            this.mnuReleaseNotes.Size = new System.Drawing.Size(704, 90);
            this.mnuReleaseNotes.Text = "Release Notes...";
            this.mnuReleaseNotes.Click += new System.EventHandler(this.mnuReleaseNotes_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(701, 6);            
            // 
            // mnuInstallDriver
            // 
            this.mnuInstallDriver.Name = "mnuInstallDriver";
            this.mnuInstallDriver.Size = new System.Drawing.Size(704, 90);
            this.mnuInstallDriver.Text = "Install Driver...";
            this.mnuInstallDriver.Click += new System.EventHandler(this.mnuInstallDriver_Click);
            // 
            // mnuAutoRunonBootupTitle
            // 
            this.mnuAutoRunonBootupTitle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAutoRunonBootup});
            this.mnuAutoRunonBootupTitle.Name = "mnuAutoRunonBootupTitle";
            this.mnuAutoRunonBootupTitle.Size = new System.Drawing.Size(704, 90);
            this.mnuAutoRunonBootupTitle.Text = "Autorun on bootup";
            this.mnuAutoRunonBootupTitle.Visible = false;
            this.mnuAutoRunonBootupTitle.DropDownOpening += new System.EventHandler(this.mnuAutoRunonBootupTitle_DropDownOpening);
            // 
            // mnuAutoRunonBootup
            // 
            this.mnuAutoRunonBootup.AutoSize = false;
            this.mnuAutoRunonBootup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnuAutoRunonBootup.Font = new System.Drawing.Font("Segoe UI", 20.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuAutoRunonBootup.IntegralHeight = false;
            this.mnuAutoRunonBootup.Items.AddRange(new object[] {
            "Enabled",
            "Disabled"});
            this.mnuAutoRunonBootup.MaxDropDownItems = 6;
            this.mnuAutoRunonBootup.Name = "mnuAutoRunonBootup";
            this.mnuAutoRunonBootup.Size = new System.Drawing.Size(135, 80);
            this.mnuAutoRunonBootup.SelectedIndexChanged += new System.EventHandler(this.mnuAutoRunonBootup_SelectedIndexChanged);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDebugEnabled});
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Size = new System.Drawing.Size(704, 90);
            this.debugToolStripMenuItem.Text = "Debug Output";
            // 
            // mnuDebugEnabled
            // 
            this.mnuDebugEnabled.AutoSize = false;
            this.mnuDebugEnabled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnuDebugEnabled.Font = new System.Drawing.Font("Segoe UI", 50F);
            this.mnuDebugEnabled.IntegralHeight = false;
            this.mnuDebugEnabled.Items.AddRange(new object[] {
            "Enabled",
            "Disabled"});
            this.mnuDebugEnabled.MaxDropDownItems = 6;
            this.mnuDebugEnabled.Name = "mnuDebugEnabled";
            this.mnuDebugEnabled.Size = new System.Drawing.Size(350, 183);;
            this.mnuDebugEnabled.SelectedIndexChanged += new System.EventHandler(this.mnuDebugEnabled_SelectedIndexChanged);
            // 
            // mnuScan
            // 
            this.mnuScan.AutoSize = false;
            this.mnuScan.Font = new System.Drawing.Font("Segoe UI", 10.125F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuScan.ForeColor = System.Drawing.Color.Black;
            this.mnuScan.Image = global::TorvaRo.Properties.Resources.play;
            this.mnuScan.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuScan.Name = "mnuScan";
            this.mnuScan.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D))));
            this.mnuScan.Size = new System.Drawing.Size(120, 120);
            this.mnuScan.Text = "Scan";
            this.mnuScan.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.mnuScan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mnuScan.Click += new System.EventHandler(this.mnuScan_Click);
            // 
            // mnuPause
            // 
            this.mnuPause.AutoSize = false;
            this.mnuPause.Font = new System.Drawing.Font("Segoe UI", 10.125F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuPause.ForeColor = System.Drawing.Color.Black;
            this.mnuPause.Image = global::TorvaRo.Properties.Resources.Pause;
            this.mnuPause.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuPause.Name = "mnuPause";
            this.mnuPause.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D))));
            this.mnuPause.Size = new System.Drawing.Size(120, 120);
            this.mnuPause.Text = "Pause";
            this.mnuPause.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.mnuPause.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mnuPause.Visible = false;
            this.mnuPause.Click += new System.EventHandler(this.mnuPause_Click);
            // 
            // mnuStop
            // 
            this.mnuStop.AutoSize = false;
            this.mnuStop.Font = new System.Drawing.Font("Segoe UI", 10.125F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuStop.ForeColor = System.Drawing.Color.Black;
            this.mnuStop.Image = global::TorvaRo.Properties.Resources.stop;
            this.mnuStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuStop.Name = "mnuStop";
            this.mnuStop.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D))));
            this.mnuStop.Size = new System.Drawing.Size(120, 120);
            this.mnuStop.Text = "Stop";
            this.mnuStop.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.mnuStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mnuStop.Visible = false;
            this.mnuStop.Click += new System.EventHandler(this.mnuStop_Click);
            // 
            // mnuRecord
            // 
            this.mnuRecord.AutoSize = false;
            this.mnuRecord.Font = new System.Drawing.Font("Segoe UI", 10.125F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuRecord.ForeColor = System.Drawing.Color.Black;
            this.mnuRecord.Image = global::TorvaRo.Properties.Resources.record;
            this.mnuRecord.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuRecord.Name = "mnuRecord";
            this.mnuRecord.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D))));
            this.mnuRecord.Size = new System.Drawing.Size(120, 120);
            this.mnuRecord.Text = "Save";
            this.mnuRecord.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.mnuRecord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mnuRecord.Visible = false;
            this.mnuRecord.Click += new System.EventHandler(this.mnuRecord_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuExit.AutoSize = false;
            this.mnuExit.Font = new System.Drawing.Font("Segoe UI", 8.0f);
            
            this.mnuExit.Image = global::TorvaRo.Properties.Resources.RedX;
            this.mnuExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(120, 120);
            this.mnuExit.Text = "Exit";
            this.mnuExit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.mnuExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mnuExit.Visible = false;
            
            // 
            // mnuZoomIn
            // 
            this.mnuZoomIn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuZoomIn.AutoSize = false;
            this.mnuZoomIn.Font = new System.Drawing.Font("Segoe UI", 7.875f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuZoomIn.ForeColor = System.Drawing.Color.Black;
            this.mnuZoomIn.Image = global::TorvaRo.Properties.Resources.zoom_in;
            this.mnuZoomIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuZoomIn.Name = "mnuZoomIn";
            this.mnuZoomIn.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D))));
            this.mnuZoomIn.Size = new System.Drawing.Size(120, 120);
            this.mnuZoomIn.Text = "Zoom In";
            this.mnuZoomIn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.mnuZoomIn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mnuZoomIn.Visible = false;
            this.mnuZoomIn.Click += new System.EventHandler(this.mnuZoomIn_Click);
            // 
            // mnuZoomOut
            // 
            this.mnuZoomOut.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuZoomOut.AutoSize = false;
            this.mnuZoomOut.Font = new System.Drawing.Font("Segoe UI", 7.875f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuZoomOut.ForeColor = System.Drawing.Color.Black;
            this.mnuZoomOut.Image = global::TorvaRo.Properties.Resources.zoom_out;
            this.mnuZoomOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuZoomOut.Name = "mnuZoomOut";
            this.mnuZoomOut.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D))));
            this.mnuZoomOut.Size = new System.Drawing.Size(120, 120);
            this.mnuZoomOut.Text = "Zoom Out";
            this.mnuZoomOut.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.mnuZoomOut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mnuZoomOut.Visible = false;
            this.mnuZoomOut.Click += new System.EventHandler(this.mnuZoomOut_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "PNG|*.png|BMP|*.bmp|TIFF|*.tiff|JPG|*.jpg";
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // timerRepeat
            // 
            this.timerRepeat.Interval = 1000;
            this.timerRepeat.Tick += new System.EventHandler(this.timerRepeat_Tick);
            // 
            // selectFilename1
            // 
            this.selectFilename1.BackColor = System.Drawing.Color.White;
            this.selectFilename1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectFilename1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectFilename1.Location = new System.Drawing.Point(0, 144);
            this.selectFilename1.Margin = new System.Windows.Forms.Padding(338, 548, 338, 548);
            this.selectFilename1.Name = "selectFilename1";
            this.selectFilename1.Size = new System.Drawing.Size(2988, 1694);
            this.selectFilename1.TabIndex = 12;
            this.selectFilename1.Visible = false;
            this.selectFilename1.AbortClicked += new System.EventHandler(this.selectFilename1_AbortClicked);
            this.selectFilename1.ContinueClicked += new System.EventHandler(this.selectFilename1_ContinueClicked);
            // 
            // autoRepeat1
            // 
            this.autoRepeat1.BackColor = System.Drawing.Color.White;
            this.autoRepeat1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoRepeat1.Enabled = false;
            this.autoRepeat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.875F);
            this.autoRepeat1.Location = new System.Drawing.Point(0, 144);
            this.autoRepeat1.Margin = new System.Windows.Forms.Padding(338, 548, 338, 548);
            this.autoRepeat1.Name = "autoRepeat1";
            this.autoRepeat1.Paused = true;
            this.autoRepeat1.Size = new System.Drawing.Size(2988, 1694);
            this.autoRepeat1.TabIndex = 11;
            this.autoRepeat1.Visible = false;
            // 
            // scanCanvas1
            // 
            this.scanCanvas1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scanCanvas1.Location = new System.Drawing.Point(0, 144);
            this.scanCanvas1.Margin = new System.Windows.Forms.Padding(12);
            this.scanCanvas1.Name = "scanCanvas1";
            this.scanCanvas1.RefreshDelay = 100;
            this.scanCanvas1.ShowNavWindow = true;
            this.scanCanvas1.Size = new System.Drawing.Size(2988, 1694);
            this.scanCanvas1.TabIndex = 2;
            this.scanCanvas1.Zoom = 1D;
            this.scanCanvas1.ZoomPreviewImage = null;
            this.scanCanvas1.DoubleClick += new System.EventHandler(this.scanCanvas1_DoubleClick);
            // 
            // status1
            // 
            this.status1.BackColor = System.Drawing.Color.White;
            this.status1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.status1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.875F);
            this.status1.Location = new System.Drawing.Point(0, 144);
            this.status1.Margin = new System.Windows.Forms.Padding(338, 548, 338, 548);
            this.status1.Name = "status1";
            this.status1.Size = new System.Drawing.Size(2988, 1694);
            this.status1.TabIndex = 10;
            this.status1.Visible = false;
            // 
            // ucError
            // 
            this.ucError.BackColor = System.Drawing.Color.White;
            this.ucError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucError.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.875F);
            this.ucError.Location = new System.Drawing.Point(0, 144);
            this.ucError.Margin = new System.Windows.Forms.Padding(338, 548, 338, 548);
            this.ucError.Name = "ucError";
            this.ucError.Size = new System.Drawing.Size(2988, 1694);
            this.ucError.TabIndex = 8;
            this.ucError.Visible = false;
            this.ucError.ContinueClicked += new System.EventHandler(this.Error_ContinueClicked);
            // 
            // exportSettingsDialog
            // 
            this.exportSettingsDialog.FileName = "user.config";
            this.exportSettingsDialog.Filter = "Application Settings | user.config";
            // 
            // importSettingsDialog
            // 
            this.importSettingsDialog.FileName = "user.config";
            this.importSettingsDialog.Filter = "Application Settings | user.config";
            // 
            // applicationSettingsToolStripMenuItem
            // 
            this.applicationSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExport,
            this.mnuImport});
            this.applicationSettingsToolStripMenuItem.Name = "applicationSettingsToolStripMenuItem";
            this.applicationSettingsToolStripMenuItem.Size = new System.Drawing.Size(704, 90);
            this.applicationSettingsToolStripMenuItem.Text = "Application Settings";
            // 
            // mnuExport
            // 
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Size = new System.Drawing.Size(614, 90);
            this.mnuExport.Text = "Export Settings...";
            this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
            // 
            // mnuImport
            // 
            this.mnuImport.Name = "mnuImport";
            this.mnuImport.Size = new System.Drawing.Size(614, 90);
            this.mnuImport.Text = "Import Settings...";
            this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192f, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Red;
            this.ClientSize = new System.Drawing.Size(2988, 1926);
            this.Controls.Add(this.selectFilename1);
            this.Controls.Add(this.autoRepeat1);
            this.Controls.Add(this.scanCanvas1);
            this.Controls.Add(this.status1);
            this.Controls.Add(this.ucError);
            this.Controls.Add(this.mnuToolbar);
            this.Controls.Add(this.progressBar);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(12);
            this.Name = "MainForm";
            this.Text = "In-Situ Root Imager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.mnuToolbar.ResumeLayout(false);
            this.mnuToolbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public TorvaRo.Controls.ScanCanvas scanCanvas1;
        private TorvaRo.Controls.Error ucError;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private TorvaRo.Controls.Status status1;
        private System.Windows.Forms.ToolStripMenuItem mnuSetup;
        private System.Windows.Forms.ToolStripMenuItem mnuResolutionTitle;
        private System.Windows.Forms.ToolStripComboBox mnuResolution;
        private System.Windows.Forms.ToolStripMenuItem mnuModeTitle;
        private System.Windows.Forms.ToolStripComboBox mnuMode;
        private System.Windows.Forms.ToolStripMenuItem mnuAutoRepeatTitle;
        private System.Windows.Forms.ToolStripComboBox mnuAutoRepeat;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvanced;
        private System.Windows.Forms.ToolStripMenuItem mnuCheckForUpdates;
        private System.Windows.Forms.ToolStripMenuItem mnuReleaseNotes;
        private System.Windows.Forms.ToolStripMenuItem mnuScan;
        private System.Windows.Forms.ToolStripMenuItem mnuStop;
        private System.Windows.Forms.ToolStripMenuItem mnuRecord;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuUGSLogo;
        private System.Windows.Forms.MenuStrip mnuToolbar;
        private TorvaRo.Controls.AutoRepeat autoRepeat1;
        private System.Windows.Forms.ToolStripMenuItem mnuPause;
        private TorvaRo.Controls.SelectFilename selectFilename1;
        private System.Windows.Forms.ToolStripMenuItem mnuInstallDriver;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem resetDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuImageFormatTitle;
        private System.Windows.Forms.ToolStripComboBox mnuImageFormat;
        private System.Windows.Forms.ToolStripMenuItem mnuOutputFolderTitle;
        private System.Windows.Forms.ToolStripComboBox mnuOutputFolder;
        private System.Windows.Forms.ToolStripMenuItem mnuPromptForFileNameTitle;
        private System.Windows.Forms.ToolStripComboBox mnuPromptForFileName;
        private System.Windows.Forms.ToolStripMenuItem mnuAutoRepeatFilenamePrefixTitle;
        private System.Windows.Forms.ToolStripTextBox mnuAutoRepeatFilenamePrefix;
        private System.Windows.Forms.ToolStripMenuItem mnuLightOptions;
        private System.Windows.Forms.ToolStripMenuItem mnuAutoRunonBootupTitle;
        private System.Windows.Forms.ToolStripComboBox mnuAutoRunonBootup;
        private System.Windows.Forms.Timer timerRepeat;
        private System.Windows.Forms.ToolStripMenuItem mnuZoomIn;
        private System.Windows.Forms.ToolStripMenuItem mnuZoomOut;
        private System.Windows.Forms.ToolStripMenuItem mnuCalibrate;
        private System.Windows.Forms.ToolStripMenuItem mnuCalibrationOptionsCalPoints;
        private System.Windows.Forms.ToolStripMenuItem mnuCalibrationOptionsBlackZeroMin;
        private System.Windows.Forms.ToolStripMenuItem mnuCalibrationOptionsBlackZeroMax;
        private System.Windows.Forms.ToolStripComboBox mnuCalibrationOptionsCalPointsCombo;
        private System.Windows.Forms.ToolStripComboBox mnuCalibrationOptionsBlackZeroMinCombo;
        private System.Windows.Forms.ToolStripComboBox mnuCalibrationOptionsBlackZeroMaxCombo;
        private System.Windows.Forms.ToolStripMenuItem mnuCalibrationOptions;
        private System.Windows.Forms.ToolStripSeparator mnuCalibrateBr;
        private System.Windows.Forms.ToolStripMenuItem mnuCalibrateAll;
        private System.Windows.Forms.ToolStripSeparator mnuCalibrateBr2;
        private System.Windows.Forms.ToolStripMenuItem mnuCalibrate100;
        private System.Windows.Forms.ToolStripMenuItem mnuCalibrate300;
        private System.Windows.Forms.ToolStripMenuItem mnuCalibrate600;
        private System.Windows.Forms.ToolStripMenuItem mnuCalibrate1200;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripComboBox mnuIntegratedLampEnabled;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox mnuDebugEnabled;
        private System.Windows.Forms.ToolStripMenuItem scanLengthToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox mnuRotationLengthText;
        private System.Windows.Forms.SaveFileDialog exportSettingsDialog;
        private System.Windows.Forms.OpenFileDialog importSettingsDialog;
        private System.Windows.Forms.ToolStripMenuItem applicationSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuExport;
        private System.Windows.Forms.ToolStripMenuItem mnuImport;
    }
}
