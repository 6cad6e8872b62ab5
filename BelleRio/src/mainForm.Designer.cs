using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ZedGraph;
using SytaBex.CALVEFEN_TreeViewFT;

namespace BelleRio
{
public partial class mainForm : Form
{
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
        this.menuStripMainMenu = new System.Windows.Forms.MenuStrip();
        this.mainToolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
        this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
        this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.exporToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.hTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.imageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.mFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.richTextFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.cSVfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.vectorImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.kMLfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.iGCfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.mainToolStripMenuItemTools = new System.Windows.Forms.ToolStripMenuItem();
        this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
        this.measureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.setNewZeroTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripMenuItemSplitFlight = new System.Windows.Forms.ToolStripMenuItem();
        this.setNewEndTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.setZeroAltitudeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showPointValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
        this.graphCompareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
        this.mainToolStripMenuItemDevice = new System.Windows.Forms.ToolStripMenuItem();
        this.graphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showAltitudeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showFilterAltToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showAbsAltitudeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showRateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showSpeedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showVoltageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showTemperatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showThrottleInChannellPWMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showThrottleOutChannellPWMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showPwsVoltageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showPwsCurrentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showPwsPowerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showPwsEnergyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showDistanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
        this.showFeatureGPSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.TrajWallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.SpeedPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.AeroMarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.pedestrianModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
        this.showMarkersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showFilledGraphsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
        this.altitudeFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.altitudeCorrectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.varioFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
        this.backgroundPictureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.mainToolStripMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
        this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.mainToolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
        this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
        this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMain = new System.Windows.Forms.ToolStrip();
        this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
        this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
        this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonZoomOutAll = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripButtonMeasure = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonSetNewZeroTime = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonSplitFlight = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonSetNewEndTime = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonZeroAltitude = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripButtonRemove = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripButtonDevice = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
        this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.mainGroupBoxFlights = new System.Windows.Forms.GroupBox();
        this.obtenexTreeViewFT_Flights = new ObtenexTreeViewFT();
        this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
        this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
        this.contextMenuStripTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.toolStripMenuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
        this.deviceInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.mainTabPageStartPage = new System.Windows.Forms.TabPage();
        this.labelCopyright = new System.Windows.Forms.Label();
        this.panelWorkspaces = new System.Windows.Forms.Panel();
        this.labelRW5 = new System.Windows.Forms.Label();
        this.labelRW4 = new System.Windows.Forms.Label();
        this.labelRW3 = new System.Windows.Forms.Label();
        this.labelRW2 = new System.Windows.Forms.Label();
        this.labelRW1 = new System.Windows.Forms.Label();
        this.mainLabelRecentFiles = new System.Windows.Forms.Label();
        this.mainLabelNewFile = new System.Windows.Forms.Label();
        this.mainLabelOpenFile = new System.Windows.Forms.Label();
        this.pictureBoxBannerRest = new System.Windows.Forms.PictureBox();
        this.pictureBoxBanner = new System.Windows.Forms.PictureBox();
        this.mainTabPageFlightDescription = new System.Windows.Forms.TabPage();
        this.groupBoxOther = new System.Windows.Forms.GroupBox();
        this.labelFlightDateTime = new System.Windows.Forms.Label();
        this.dateTimePickerFlightDateTime = new System.Windows.Forms.DateTimePicker();
        this.labelAirportName = new System.Windows.Forms.Label();
        this.textBoxAirportName = new System.Windows.Forms.TextBox();
        this.labelPilotName = new System.Windows.Forms.Label();
        this.textBoxPilotName = new System.Windows.Forms.TextBox();
        this.groupBoxMarkerNote = new System.Windows.Forms.GroupBox();
        this.textBoxMarkerNote = new System.Windows.Forms.TextBox();
        this.groupBoxAltitudeNote = new System.Windows.Forms.GroupBox();
        this.textBoxNote = new System.Windows.Forms.TextBox();
        this.labelMaxVario = new System.Windows.Forms.Label();
        this.textBoxMaxVario = new System.Windows.Forms.TextBox();
        this.labelMinVario = new System.Windows.Forms.Label();
        this.textBoxMinVario = new System.Windows.Forms.TextBox();
        this.labelMaxAltitude = new System.Windows.Forms.Label();
        this.textBoxMaxAlt = new System.Windows.Forms.TextBox();
        this.labelMinAltitude = new System.Windows.Forms.Label();
        this.textBoxMinAlt = new System.Windows.Forms.TextBox();
        this.labelSampleTime = new System.Windows.Forms.Label();
        this.textBoxSampleTime = new System.Windows.Forms.TextBox();
        this.labelFlightLength = new System.Windows.Forms.Label();
        this.textBoxFlightLength = new System.Windows.Forms.TextBox();
        this.mainTabPageGraph = new System.Windows.Forms.TabPage();
        this.pictureBoxFacebook = new System.Windows.Forms.PictureBox();
        this.showCheckedBoxItems = new System.Windows.Forms.CheckedListBox();
        this.zedGraphControlGraph = new ZedGraph.ZedGraphControl();
        this.mainTabControlMain = new System.Windows.Forms.TabControl();
        this.mainTabPageGoogleEarth = new System.Windows.Forms.TabPage();
        this.groupBoxFlightProperties = new System.Windows.Forms.GroupBox();
        this.labelAvrgSpeed = new System.Windows.Forms.Label();
        this.textBoxAvrgSpeed = new System.Windows.Forms.TextBox();
        this.labelMaxSpeed = new System.Windows.Forms.Label();
        this.textBoxMaxSpeed = new System.Windows.Forms.TextBox();
        this.labelF5J_Alt = new System.Windows.Forms.Label();
        this.textBoxF5J_Alt = new System.Windows.Forms.TextBox();
        this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
        this.linkLabelLegend = new System.Windows.Forms.LinkLabel();
        this.progressBarDownloadInstallation = new System.Windows.Forms.ProgressBar();
        this.labelInstallationDownload = new System.Windows.Forms.Label();
        this.checkBoxTimeFormat = new System.Windows.Forms.CheckBox();
        this.menuStripMainMenu.SuspendLayout();
        this.toolStripMain.SuspendLayout();
        this.mainGroupBoxFlights.SuspendLayout();
        this.contextMenuStripTreeView.SuspendLayout();
        this.mainTabPageStartPage.SuspendLayout();
        this.panelWorkspaces.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBannerRest)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBanner)).BeginInit();
        this.mainTabPageFlightDescription.SuspendLayout();
        this.groupBoxOther.SuspendLayout();
        this.groupBoxMarkerNote.SuspendLayout();
        this.groupBoxAltitudeNote.SuspendLayout();
        this.mainTabPageGraph.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFacebook)).BeginInit();
        this.mainTabControlMain.SuspendLayout();
        this.groupBoxFlightProperties.SuspendLayout();
        this.SuspendLayout();
        // 
        // menuStripMainMenu
        // 
        this.menuStripMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainToolStripMenuItemFile,
            this.mainToolStripMenuItemTools,
            this.graphToolStripMenuItem,
            this.mainToolStripMenuItemEdit,
            this.mainToolStripMenuItemHelp});
        this.menuStripMainMenu.Location = new System.Drawing.Point(0, 0);
        this.menuStripMainMenu.Name = "menuStripMainMenu";
        this.menuStripMainMenu.Size = new System.Drawing.Size(956, 24);
        this.menuStripMainMenu.TabIndex = 1;
        this.menuStripMainMenu.Text = "menuStrip";
        // 
        // mainToolStripMenuItemFile
        // 
        this.mainToolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator19,
            this.importToolStripMenuItem,
            this.exporToolStripMenuItem,
            this.toolStripSeparator1,
            this.printToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.toolStripSeparator3,
            this.settingsToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
        this.mainToolStripMenuItemFile.Name = "mainToolStripMenuItemFile";
        this.mainToolStripMenuItemFile.Size = new System.Drawing.Size(37, 20);
        this.mainToolStripMenuItemFile.Text = "&File";
        // 
        // newToolStripMenuItem
        // 
        this.newToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripMenuItem.Image")));
        this.newToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.newToolStripMenuItem.Name = "newToolStripMenuItem";
        this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
        this.newToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
        this.newToolStripMenuItem.Text = "&New";
        this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
        // 
        // openToolStripMenuItem
        // 
        this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
        this.openToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.openToolStripMenuItem.Name = "openToolStripMenuItem";
        this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
        this.openToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
        this.openToolStripMenuItem.Text = "&Open...";
        this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
        // 
        // toolStripSeparator
        // 
        this.toolStripSeparator.Name = "toolStripSeparator";
        this.toolStripSeparator.Size = new System.Drawing.Size(152, 6);
        // 
        // saveToolStripMenuItem
        // 
        this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
        this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
        this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
        this.saveToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
        this.saveToolStripMenuItem.Text = "&Save";
        this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
        // 
        // saveAsToolStripMenuItem
        // 
        this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
        this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
        this.saveAsToolStripMenuItem.Text = "Save &as...";
        this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
        // 
        // toolStripSeparator19
        // 
        this.toolStripSeparator19.Name = "toolStripSeparator19";
        this.toolStripSeparator19.Size = new System.Drawing.Size(152, 6);
        // 
        // importToolStripMenuItem
        // 
        this.importToolStripMenuItem.Name = "importToolStripMenuItem";
        this.importToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
        this.importToolStripMenuItem.Text = "Import...";
        this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
        // 
        // exporToolStripMenuItem
        // 
        this.exporToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hTMLToolStripMenuItem,
            this.imageToolStripMenuItem,
            this.mFileToolStripMenuItem,
            this.richTextFileToolStripMenuItem,
            this.cSVfileToolStripMenuItem,
            this.vectorImageToolStripMenuItem,
            this.kMLfileToolStripMenuItem,
            this.iGCfileToolStripMenuItem});
        this.exporToolStripMenuItem.Name = "exporToolStripMenuItem";
        this.exporToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
        this.exporToolStripMenuItem.Text = "Export...";
        // 
        // hTMLToolStripMenuItem
        // 
        this.hTMLToolStripMenuItem.Name = "hTMLToolStripMenuItem";
        this.hTMLToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
        this.hTMLToolStripMenuItem.Text = "Html";
        this.hTMLToolStripMenuItem.Visible = false;
        this.hTMLToolStripMenuItem.Click += new System.EventHandler(this.hTMLToolStripMenuItem_Click);
        // 
        // imageToolStripMenuItem
        // 
        this.imageToolStripMenuItem.Name = "imageToolStripMenuItem";
        this.imageToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
        this.imageToolStripMenuItem.Text = "Image";
        this.imageToolStripMenuItem.Click += new System.EventHandler(this.imageToolStripMenuItem_Click);
        // 
        // mFileToolStripMenuItem
        // 
        this.mFileToolStripMenuItem.Name = "mFileToolStripMenuItem";
        this.mFileToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
        this.mFileToolStripMenuItem.Text = "M-File";
        this.mFileToolStripMenuItem.Visible = false;
        // 
        // richTextFileToolStripMenuItem
        // 
        this.richTextFileToolStripMenuItem.Name = "richTextFileToolStripMenuItem";
        this.richTextFileToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
        this.richTextFileToolStripMenuItem.Text = "TXT-file";
        this.richTextFileToolStripMenuItem.Visible = false;
        // 
        // cSVfileToolStripMenuItem
        // 
        this.cSVfileToolStripMenuItem.Name = "cSVfileToolStripMenuItem";
        this.cSVfileToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
        this.cSVfileToolStripMenuItem.Text = "CSV-file...";
        this.cSVfileToolStripMenuItem.Click += new System.EventHandler(this.cSVfileToolStripMenuItem_Click);
        // 
        // vectorImageToolStripMenuItem
        // 
        this.vectorImageToolStripMenuItem.Name = "vectorImageToolStripMenuItem";
        this.vectorImageToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
        this.vectorImageToolStripMenuItem.Text = "Vector Image";
        this.vectorImageToolStripMenuItem.Click += new System.EventHandler(this.vectorImageToolStripMenuItem_Click);
        // 
        // kMLfileToolStripMenuItem
        // 
        this.kMLfileToolStripMenuItem.Name = "kMLfileToolStripMenuItem";
        this.kMLfileToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
        this.kMLfileToolStripMenuItem.Text = "KML-file";
        this.kMLfileToolStripMenuItem.Click += new System.EventHandler(this.kMLfileToolStripMenuItem_Click);
        // 
        // iGCfileToolStripMenuItem
        // 
        this.iGCfileToolStripMenuItem.Name = "iGCfileToolStripMenuItem";
        this.iGCfileToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
        this.iGCfileToolStripMenuItem.Text = "IGC-file";
        this.iGCfileToolStripMenuItem.Click += new System.EventHandler(this.iGCfileToolStripMenuItem_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(152, 6);
        // 
        // printToolStripMenuItem
        // 
        this.printToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripMenuItem.Image")));
        this.printToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.printToolStripMenuItem.Name = "printToolStripMenuItem";
        this.printToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
        this.printToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
        this.printToolStripMenuItem.Text = "&Print...";
        this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
        // 
        // printPreviewToolStripMenuItem
        // 
        this.printPreviewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printPreviewToolStripMenuItem.Image")));
        this.printPreviewToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
        this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
        this.printPreviewToolStripMenuItem.Text = "Page set&up";
        this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new System.Drawing.Size(152, 6);
        // 
        // settingsToolStripMenuItem
        // 
        this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
        this.settingsToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
        this.settingsToolStripMenuItem.Text = "&Settings...";
        this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(152, 6);
        // 
        // exitToolStripMenuItem
        // 
        this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
        this.exitToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
        this.exitToolStripMenuItem.Text = "E&xit";
        this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
        // 
        // mainToolStripMenuItemTools
        // 
        this.mainToolStripMenuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.toolStripSeparator14,
            this.measureToolStripMenuItem,
            this.setNewZeroTimeToolStripMenuItem,
            this.ToolStripMenuItemSplitFlight,
            this.setNewEndTimeToolStripMenuItem,
            this.setZeroAltitudeToolStripMenuItem,
            this.showPointValueToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.toolStripSeparator10,
            this.graphCompareToolStripMenuItem,
            this.toolStripSeparator17,
            this.mainToolStripMenuItemDevice});
        this.mainToolStripMenuItemTools.Name = "mainToolStripMenuItemTools";
        this.mainToolStripMenuItemTools.Size = new System.Drawing.Size(46, 20);
        this.mainToolStripMenuItemTools.Text = "&Tools";
        // 
        // zoomInToolStripMenuItem
        // 
        this.zoomInToolStripMenuItem.CheckOnClick = true;
        this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
        this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
        this.zoomInToolStripMenuItem.Text = "Zoom in";
        this.zoomInToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.zoomInToolStripMenuItem_CheckStateChanged);
        // 
        // zoomOutToolStripMenuItem
        // 
        this.zoomOutToolStripMenuItem.CheckOnClick = true;
        this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
        this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
        this.zoomOutToolStripMenuItem.Text = "Zoom out";
        this.zoomOutToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.zoomOutToolStripMenuItem_CheckStateChanged);
        // 
        // toolStripSeparator14
        // 
        this.toolStripSeparator14.Name = "toolStripSeparator14";
        this.toolStripSeparator14.Size = new System.Drawing.Size(166, 6);
        // 
        // measureToolStripMenuItem
        // 
        this.measureToolStripMenuItem.CheckOnClick = true;
        this.measureToolStripMenuItem.Name = "measureToolStripMenuItem";
        this.measureToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
        this.measureToolStripMenuItem.Text = "Measure";
        this.measureToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.measureToolStripMenuItem_CheckStateChanged);
        // 
        // setNewZeroTimeToolStripMenuItem
        // 
        this.setNewZeroTimeToolStripMenuItem.CheckOnClick = true;
        this.setNewZeroTimeToolStripMenuItem.Name = "setNewZeroTimeToolStripMenuItem";
        this.setNewZeroTimeToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
        this.setNewZeroTimeToolStripMenuItem.Text = "Set start time";
        this.setNewZeroTimeToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.setNewZeroTimeToolStripMenuItem_CheckStateChanged);
        // 
        // ToolStripMenuItemSplitFlight
        // 
        this.ToolStripMenuItemSplitFlight.CheckOnClick = true;
        this.ToolStripMenuItemSplitFlight.Name = "ToolStripMenuItemSplitFlight";
        this.ToolStripMenuItemSplitFlight.Size = new System.Drawing.Size(169, 22);
        this.ToolStripMenuItemSplitFlight.Text = "Split flight";
        this.ToolStripMenuItemSplitFlight.CheckStateChanged += new System.EventHandler(this.toolStripButtonSplitFlight_CheckStateChanged);
        // 
        // setNewEndTimeToolStripMenuItem
        // 
        this.setNewEndTimeToolStripMenuItem.CheckOnClick = true;
        this.setNewEndTimeToolStripMenuItem.Name = "setNewEndTimeToolStripMenuItem";
        this.setNewEndTimeToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
        this.setNewEndTimeToolStripMenuItem.Text = "Set end time";
        this.setNewEndTimeToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.setNewEndTimeToolStripMenuItem_CheckStateChanged);
        // 
        // setZeroAltitudeToolStripMenuItem
        // 
        this.setZeroAltitudeToolStripMenuItem.CheckOnClick = true;
        this.setZeroAltitudeToolStripMenuItem.Name = "setZeroAltitudeToolStripMenuItem";
        this.setZeroAltitudeToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
        this.setZeroAltitudeToolStripMenuItem.Text = "Set zero altitude";
        this.setZeroAltitudeToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.setZeroAltitudeToolStripMenuItem_CheckStateChanged);
        // 
        // showPointValueToolStripMenuItem
        // 
        this.showPointValueToolStripMenuItem.CheckOnClick = true;
        this.showPointValueToolStripMenuItem.Name = "showPointValueToolStripMenuItem";
        this.showPointValueToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
        this.showPointValueToolStripMenuItem.Text = "Show point value";
        this.showPointValueToolStripMenuItem.Visible = false;
        // 
        // removeToolStripMenuItem
        // 
        this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
        this.removeToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
        this.removeToolStripMenuItem.Text = "Remove";
        this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
        // 
        // toolStripSeparator10
        // 
        this.toolStripSeparator10.Name = "toolStripSeparator10";
        this.toolStripSeparator10.Size = new System.Drawing.Size(166, 6);
        // 
        // graphCompareToolStripMenuItem
        // 
        this.graphCompareToolStripMenuItem.Name = "graphCompareToolStripMenuItem";
        this.graphCompareToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
        this.graphCompareToolStripMenuItem.Text = "Graph comparer...";
        this.graphCompareToolStripMenuItem.Click += new System.EventHandler(this.compareToolStripMenuItem_Click);
        // 
        // toolStripSeparator17
        // 
        this.toolStripSeparator17.Name = "toolStripSeparator17";
        this.toolStripSeparator17.Size = new System.Drawing.Size(166, 6);
        // 
        // mainToolStripMenuItemDevice
        // 
        this.mainToolStripMenuItemDevice.Name = "mainToolStripMenuItemDevice";
        this.mainToolStripMenuItemDevice.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
        this.mainToolStripMenuItemDevice.Size = new System.Drawing.Size(169, 22);
        this.mainToolStripMenuItemDevice.Text = "&Device...";
        this.mainToolStripMenuItemDevice.Click += new System.EventHandler(this.deviceToolStripMenuItem_Click);
        // 
        // graphToolStripMenuItem
        // 
        this.graphToolStripMenuItem.CheckOnClick = true;
        this.graphToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showAltitudeToolStripMenuItem,
            this.showFilterAltToolStripMenuItem,
            this.showAbsAltitudeToolStripMenuItem,
            this.showRateToolStripMenuItem,
            this.showSpeedToolStripMenuItem,
            this.showVoltageToolStripMenuItem,
            this.showTemperatureToolStripMenuItem,
            this.showThrottleInChannellPWMToolStripMenuItem,
            this.showThrottleOutChannellPWMToolStripMenuItem,
            this.showPwsVoltageToolStripMenuItem,
            this.showPwsCurrentToolStripMenuItem,
            this.showPwsPowerToolStripMenuItem,
            this.showPwsEnergyToolStripMenuItem,
            this.showDistanceToolStripMenuItem,
            this.toolStripSeparator15,
            this.showFeatureGPSToolStripMenuItem,
            this.toolStripSeparator9,
            this.showMarkersToolStripMenuItem,
            this.showFilledGraphsToolStripMenuItem,
            this.toolStripSeparator20,
            this.altitudeFilterToolStripMenuItem,
            this.altitudeCorrectionToolStripMenuItem,
            this.varioFilterToolStripMenuItem,
            this.toolStripSeparator12,
            this.backgroundPictureToolStripMenuItem});
        this.graphToolStripMenuItem.Name = "graphToolStripMenuItem";
        this.graphToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
        this.graphToolStripMenuItem.Text = "Graph";
        // 
        // showAltitudeToolStripMenuItem
        // 
        this.showAltitudeToolStripMenuItem.CheckOnClick = true;
        this.showAltitudeToolStripMenuItem.Name = "showAltitudeToolStripMenuItem";
        this.showAltitudeToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showAltitudeToolStripMenuItem.Text = "Show altitude";
        this.showAltitudeToolStripMenuItem.CheckedChanged += new System.EventHandler(this.showAltitudeToolStripMenuItem_CheckStateChanged);
        // 
        // showFilterAltToolStripMenuItem
        // 
        this.showFilterAltToolStripMenuItem.CheckOnClick = true;
        this.showFilterAltToolStripMenuItem.Name = "showFilterAltToolStripMenuItem";
        this.showFilterAltToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showFilterAltToolStripMenuItem.Text = "Show filtered altitude";
        this.showFilterAltToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.showFilterAltToolStripMenuItem_CheckStateChanged);
        // 
        // showAbsAltitudeToolStripMenuItem
        // 
        this.showAbsAltitudeToolStripMenuItem.CheckOnClick = true;
        this.showAbsAltitudeToolStripMenuItem.Name = "showAbsAltitudeToolStripMenuItem";
        this.showAbsAltitudeToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showAbsAltitudeToolStripMenuItem.Text = "Show absolute altitude";
        this.showAbsAltitudeToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.showAbsAltitudeToolStripMenuItem_CheckStateChanged);
        // 
        // showRateToolStripMenuItem
        // 
        this.showRateToolStripMenuItem.CheckOnClick = true;
        this.showRateToolStripMenuItem.Name = "showRateToolStripMenuItem";
        this.showRateToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showRateToolStripMenuItem.Text = "Show vario";
        this.showRateToolStripMenuItem.CheckedChanged += new System.EventHandler(this.showRateToolStripMenuItem_CheckStateChanged);
        // 
        // showSpeedToolStripMenuItem
        // 
        this.showSpeedToolStripMenuItem.CheckOnClick = true;
        this.showSpeedToolStripMenuItem.Name = "showSpeedToolStripMenuItem";
        this.showSpeedToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showSpeedToolStripMenuItem.Text = "Show speed";
        this.showSpeedToolStripMenuItem.CheckedChanged += new System.EventHandler(this.showSpeedToolStripMenuItem_CheckedChanged);
        // 
        // showVoltageToolStripMenuItem
        // 
        this.showVoltageToolStripMenuItem.CheckOnClick = true;
        this.showVoltageToolStripMenuItem.Name = "showVoltageToolStripMenuItem";
        this.showVoltageToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showVoltageToolStripMenuItem.Text = "Show voltage";
        this.showVoltageToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.showVoltageToolStripMenuItem_CheckStateChanged);
        // 
        // showTemperatureToolStripMenuItem
        // 
        this.showTemperatureToolStripMenuItem.CheckOnClick = true;
        this.showTemperatureToolStripMenuItem.Name = "showTemperatureToolStripMenuItem";
        this.showTemperatureToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showTemperatureToolStripMenuItem.Text = "Show temperature";
        this.showTemperatureToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.showTemperatureToolStripMenuItem_CheckStateChanged);
        // 
        // showThrottleInChannellPWMToolStripMenuItem
        // 
        this.showThrottleInChannellPWMToolStripMenuItem.CheckOnClick = true;
        this.showThrottleInChannellPWMToolStripMenuItem.Name = "showThrottleInChannellPWMToolStripMenuItem";
        this.showThrottleInChannellPWMToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showThrottleInChannellPWMToolStripMenuItem.Text = "Show throttle in channell PWM";
        this.showThrottleInChannellPWMToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.showThrottleInChannellPWMToolStripMenuItem_CheckStateChanged);
        // 
        // showThrottleOutChannellPWMToolStripMenuItem
        // 
        this.showThrottleOutChannellPWMToolStripMenuItem.CheckOnClick = true;
        this.showThrottleOutChannellPWMToolStripMenuItem.Name = "showThrottleOutChannellPWMToolStripMenuItem";
        this.showThrottleOutChannellPWMToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showThrottleOutChannellPWMToolStripMenuItem.Text = "Show throttle out channell PWM";
        this.showThrottleOutChannellPWMToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.showThrottleOutChannellPWMToolStripMenuItem_CheckStateChanged);
        // 
        // showPwsVoltageToolStripMenuItem
        // 
        this.showPwsVoltageToolStripMenuItem.CheckOnClick = true;
        this.showPwsVoltageToolStripMenuItem.Name = "showPwsVoltageToolStripMenuItem";
        this.showPwsVoltageToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showPwsVoltageToolStripMenuItem.Text = "Show PWS Voltage";
        this.showPwsVoltageToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.showPwsVoltageToolStripMenuItem_CheckStateChanged);
        // 
        // showPwsCurrentToolStripMenuItem
        // 
        this.showPwsCurrentToolStripMenuItem.CheckOnClick = true;
        this.showPwsCurrentToolStripMenuItem.Name = "showPwsCurrentToolStripMenuItem";
        this.showPwsCurrentToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showPwsCurrentToolStripMenuItem.Text = "Show PWS Current";
        this.showPwsCurrentToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.showPwsCurrentToolStripMenuItem_CheckStateChanged);
        // 
        // showPwsPowerToolStripMenuItem
        // 
        this.showPwsPowerToolStripMenuItem.CheckOnClick = true;
        this.showPwsPowerToolStripMenuItem.Name = "showPwsPowerToolStripMenuItem";
        this.showPwsPowerToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showPwsPowerToolStripMenuItem.Text = "Show PWS Power";
        this.showPwsPowerToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.showPwsPowerToolStripMenuItem_CheckStateChanged);
        // 
        // showPwsEnergyToolStripMenuItem
        // 
        this.showPwsEnergyToolStripMenuItem.CheckOnClick = true;
        this.showPwsEnergyToolStripMenuItem.Name = "showPwsEnergyToolStripMenuItem";
        this.showPwsEnergyToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showPwsEnergyToolStripMenuItem.Text = "Show PWS Energy";
        this.showPwsEnergyToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.showPWSEnergyToolStripMenuItem_CheckStateChanged);
        // 
        // showDistanceToolStripMenuItem
        // 
        this.showDistanceToolStripMenuItem.CheckOnClick = true;
        this.showDistanceToolStripMenuItem.Name = "showDistanceToolStripMenuItem";
        this.showDistanceToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showDistanceToolStripMenuItem.Text = "Show distance";
        this.showDistanceToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.showDistanceToolStripMenuItem_CheckStateChanged);
        // 
        // toolStripSeparator15
        // 
        this.toolStripSeparator15.Name = "toolStripSeparator15";
        this.toolStripSeparator15.Size = new System.Drawing.Size(243, 6);
        this.toolStripSeparator15.Visible = false;
        // 
        // showFeatureGPSToolStripMenuItem
        // 
        this.showFeatureGPSToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TrajWallToolStripMenuItem,
            this.SpeedPointToolStripMenuItem,
            this.AeroMarkToolStripMenuItem,
            this.pedestrianModeToolStripMenuItem});
        this.showFeatureGPSToolStripMenuItem.Name = "showFeatureGPSToolStripMenuItem";
        this.showFeatureGPSToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showFeatureGPSToolStripMenuItem.Text = "Show features in GPS";
        this.showFeatureGPSToolStripMenuItem.Visible = false;
        // 
        // TrajWallToolStripMenuItem
        // 
        this.TrajWallToolStripMenuItem.CheckOnClick = true;
        this.TrajWallToolStripMenuItem.Name = "TrajWallToolStripMenuItem";
        this.TrajWallToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
        this.TrajWallToolStripMenuItem.Text = "Trajectory Wall";
        this.TrajWallToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.TrajWallToolStripMenuItem_CheckStateChanged);
        this.TrajWallToolStripMenuItem.Click += new System.EventHandler(this.TrajWallToolStripMenuItem_Click);
        // 
        // SpeedPointToolStripMenuItem
        // 
        this.SpeedPointToolStripMenuItem.CheckOnClick = true;
        this.SpeedPointToolStripMenuItem.Name = "SpeedPointToolStripMenuItem";
        this.SpeedPointToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
        this.SpeedPointToolStripMenuItem.Text = "Speed Points";
        this.SpeedPointToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.SpeedPointToolStripMenuItem_CheckStateChanged);
        // 
        // AeroMarkToolStripMenuItem
        // 
        this.AeroMarkToolStripMenuItem.CheckOnClick = true;
        this.AeroMarkToolStripMenuItem.Name = "AeroMarkToolStripMenuItem";
        this.AeroMarkToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
        this.AeroMarkToolStripMenuItem.Text = "Plane Marks";
        this.AeroMarkToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.AeroMarkToolStripMenuItem_CheckStateChanged);
        // 
        // pedestrianModeToolStripMenuItem
        // 
        this.pedestrianModeToolStripMenuItem.CheckOnClick = true;
        this.pedestrianModeToolStripMenuItem.Name = "pedestrianModeToolStripMenuItem";
        this.pedestrianModeToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
        this.pedestrianModeToolStripMenuItem.Text = "Pedestrian Mode";
        this.pedestrianModeToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.pedestrianModeToolStripMenuItem_CheckStateChanged);
        // 
        // toolStripSeparator9
        // 
        this.toolStripSeparator9.Name = "toolStripSeparator9";
        this.toolStripSeparator9.Size = new System.Drawing.Size(243, 6);
        // 
        // showMarkersToolStripMenuItem
        // 
        this.showMarkersToolStripMenuItem.CheckOnClick = true;
        this.showMarkersToolStripMenuItem.Name = "showMarkersToolStripMenuItem";
        this.showMarkersToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showMarkersToolStripMenuItem.Text = "Show markers";
        this.showMarkersToolStripMenuItem.CheckedChanged += new System.EventHandler(this.showMarkersToolStripMenuItem_CheckStateChanged);
        this.showMarkersToolStripMenuItem.Click += new System.EventHandler(this.showMarkersToolStripMenuItem_Click);
        // 
        // showFilledGraphsToolStripMenuItem
        // 
        this.showFilledGraphsToolStripMenuItem.CheckOnClick = true;
        this.showFilledGraphsToolStripMenuItem.Name = "showFilledGraphsToolStripMenuItem";
        this.showFilledGraphsToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.showFilledGraphsToolStripMenuItem.Text = "Show filled graphs";
        this.showFilledGraphsToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.showFilledGraphsToolStripMenuItem_CheckStateChanged);
        // 
        // toolStripSeparator20
        // 
        this.toolStripSeparator20.Name = "toolStripSeparator20";
        this.toolStripSeparator20.Size = new System.Drawing.Size(243, 6);
        // 
        // altitudeFilterToolStripMenuItem
        // 
        this.altitudeFilterToolStripMenuItem.Name = "altitudeFilterToolStripMenuItem";
        this.altitudeFilterToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.altitudeFilterToolStripMenuItem.Text = "Altitude filter ";
        this.altitudeFilterToolStripMenuItem.Click += new System.EventHandler(this.altitudeFiltertoolStripMenuItem_Click);
        // 
        // altitudeCorrectionToolStripMenuItem
        // 
        this.altitudeCorrectionToolStripMenuItem.Name = "altitudeCorrectionToolStripMenuItem";
        this.altitudeCorrectionToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.altitudeCorrectionToolStripMenuItem.Text = "Altitude correction";
        this.altitudeCorrectionToolStripMenuItem.Click += new System.EventHandler(this.altitudeCorrectiontoolStripMenuItem_Click);
        // 
        // varioFilterToolStripMenuItem
        // 
        this.varioFilterToolStripMenuItem.Name = "varioFilterToolStripMenuItem";
        this.varioFilterToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.varioFilterToolStripMenuItem.Text = "Vario filter ";
        this.varioFilterToolStripMenuItem.Click += new System.EventHandler(this.varioFilterToolStripMenuItem_Click);
        // 
        // toolStripSeparator12
        // 
        this.toolStripSeparator12.Name = "toolStripSeparator12";
        this.toolStripSeparator12.Size = new System.Drawing.Size(243, 6);
        // 
        // backgroundPictureToolStripMenuItem
        // 
        this.backgroundPictureToolStripMenuItem.CheckOnClick = true;
        this.backgroundPictureToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectToolStripMenuItem});
        this.backgroundPictureToolStripMenuItem.Name = "backgroundPictureToolStripMenuItem";
        this.backgroundPictureToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
        this.backgroundPictureToolStripMenuItem.Text = "Background picture";
        this.backgroundPictureToolStripMenuItem.Click += new System.EventHandler(this.backgroundPictureToolStripMenuItem_Click);
        // 
        // selectToolStripMenuItem
        // 
        this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
        this.selectToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
        this.selectToolStripMenuItem.Text = "Select...";
        this.selectToolStripMenuItem.Click += new System.EventHandler(this.selectToolStripMenuItem_Click);
        // 
        // mainToolStripMenuItemEdit
        // 
        this.mainToolStripMenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator4,
            this.selectAllToolStripMenuItem});
        this.mainToolStripMenuItemEdit.Name = "mainToolStripMenuItemEdit";
        this.mainToolStripMenuItemEdit.Size = new System.Drawing.Size(39, 20);
        this.mainToolStripMenuItemEdit.Text = "&Edit";
        this.mainToolStripMenuItemEdit.Visible = false;
        // 
        // copyToolStripMenuItem
        // 
        this.copyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripMenuItem.Image")));
        this.copyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
        this.copyToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
        this.copyToolStripMenuItem.Text = "&Copy";
        this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
        // 
        // pasteToolStripMenuItem
        // 
        this.pasteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pasteToolStripMenuItem.Image")));
        this.pasteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
        this.pasteToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
        this.pasteToolStripMenuItem.Text = "&Paste";
        this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
        // 
        // toolStripSeparator4
        // 
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        this.toolStripSeparator4.Size = new System.Drawing.Size(119, 6);
        // 
        // selectAllToolStripMenuItem
        // 
        this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
        this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
        this.selectAllToolStripMenuItem.Text = "Select &All";
        // 
        // mainToolStripMenuItemHelp
        // 
        this.mainToolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.toolStripSeparator5,
            this.aboutToolStripMenuItem});
        this.mainToolStripMenuItemHelp.Name = "mainToolStripMenuItemHelp";
        this.mainToolStripMenuItemHelp.Size = new System.Drawing.Size(44, 20);
        this.mainToolStripMenuItemHelp.Text = "&Help";
        // 
        // helpToolStripMenuItem
        // 
        this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
        this.helpToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
        this.helpToolStripMenuItem.Text = "&Help...";
        this.helpToolStripMenuItem.Visible = false;
        this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
        // 
        // toolStripSeparator5
        // 
        this.toolStripSeparator5.Name = "toolStripSeparator5";
        this.toolStripSeparator5.Size = new System.Drawing.Size(113, 6);
        this.toolStripSeparator5.Visible = false;
        // 
        // aboutToolStripMenuItem
        // 
        this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
        this.aboutToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
        this.aboutToolStripMenuItem.Text = "&About...";
        this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
        // 
        // toolStripMain
        // 
        this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator6,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.toolStripSeparator7,
            this.printToolStripButton,
            this.toolStripSeparator8,
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomOut,
            this.toolStripButtonZoomOutAll,
            this.toolStripSeparator13,
            this.toolStripButtonMeasure,
            this.toolStripButtonSetNewZeroTime,
            this.toolStripButtonSplitFlight,
            this.toolStripButtonSetNewEndTime,
            this.toolStripButtonZeroAltitude,
            this.toolStripSeparator18,
            this.toolStripButtonRemove,
            this.toolStripSeparator11,
            this.toolStripButtonDevice,
            this.toolStripSeparator16,
            this.helpToolStripButton});
        this.toolStripMain.Location = new System.Drawing.Point(0, 24);
        this.toolStripMain.Name = "toolStripMain";
        this.toolStripMain.Size = new System.Drawing.Size(956, 25);
        this.toolStripMain.TabIndex = 2;
        this.toolStripMain.Text = "toolStrip1";
        // 
        // newToolStripButton
        // 
        this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.newToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripButton.Image")));
        this.newToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.newToolStripButton.Name = "newToolStripButton";
        this.newToolStripButton.Size = new System.Drawing.Size(23, 22);
        this.newToolStripButton.Text = "&New";
        this.newToolStripButton.Click += new System.EventHandler(this.newToolStripButton_Click);
        // 
        // openToolStripButton
        // 
        this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
        this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.openToolStripButton.Name = "openToolStripButton";
        this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
        this.openToolStripButton.Text = "&Open";
        this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
        // 
        // saveToolStripButton
        // 
        this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
        this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.saveToolStripButton.Name = "saveToolStripButton";
        this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
        this.saveToolStripButton.Text = "&Save";
        this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
        // 
        // toolStripSeparator6
        // 
        this.toolStripSeparator6.Name = "toolStripSeparator6";
        this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
        // 
        // copyToolStripButton
        // 
        this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.copyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripButton.Image")));
        this.copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.copyToolStripButton.Name = "copyToolStripButton";
        this.copyToolStripButton.Size = new System.Drawing.Size(23, 22);
        this.copyToolStripButton.Text = "&Copy";
        this.copyToolStripButton.Visible = false;
        // 
        // pasteToolStripButton
        // 
        this.pasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.pasteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("pasteToolStripButton.Image")));
        this.pasteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.pasteToolStripButton.Name = "pasteToolStripButton";
        this.pasteToolStripButton.Size = new System.Drawing.Size(23, 22);
        this.pasteToolStripButton.Text = "&Paste";
        this.pasteToolStripButton.Visible = false;
        // 
        // toolStripSeparator7
        // 
        this.toolStripSeparator7.Name = "toolStripSeparator7";
        this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
        this.toolStripSeparator7.Visible = false;
        // 
        // printToolStripButton
        // 
        this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.printToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripButton.Image")));
        this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.printToolStripButton.Name = "printToolStripButton";
        this.printToolStripButton.Size = new System.Drawing.Size(23, 22);
        this.printToolStripButton.Text = "&Print";
        this.printToolStripButton.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
        // 
        // toolStripSeparator8
        // 
        this.toolStripSeparator8.Name = "toolStripSeparator8";
        this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
        // 
        // toolStripButtonZoomIn
        // 
        this.toolStripButtonZoomIn.CheckOnClick = true;
        this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZoomIn.Image")));
        this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
        this.toolStripButtonZoomIn.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonZoomIn.Text = "Zoom in";
        this.toolStripButtonZoomIn.CheckStateChanged += new System.EventHandler(this.zoomInToolStripMenuItem_CheckStateChanged);
        // 
        // toolStripButtonZoomOut
        // 
        this.toolStripButtonZoomOut.CheckOnClick = true;
        this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZoomOut.Image")));
        this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
        this.toolStripButtonZoomOut.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonZoomOut.Text = "Zoom out";
        this.toolStripButtonZoomOut.CheckStateChanged += new System.EventHandler(this.zoomOutToolStripMenuItem_CheckStateChanged);
        // 
        // toolStripButtonZoomOutAll
        // 
        this.toolStripButtonZoomOutAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonZoomOutAll.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZoomOutAll.Image")));
        this.toolStripButtonZoomOutAll.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonZoomOutAll.Name = "toolStripButtonZoomOutAll";
        this.toolStripButtonZoomOutAll.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonZoomOutAll.Text = "Set basic graph scale";
        this.toolStripButtonZoomOutAll.CheckStateChanged += new System.EventHandler(this.measureToolStripMenuItem_CheckStateChanged);
        this.toolStripButtonZoomOutAll.Click += new System.EventHandler(this.toolStripButtonZoomOutAll_Click);
        // 
        // toolStripSeparator13
        // 
        this.toolStripSeparator13.Name = "toolStripSeparator13";
        this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
        // 
        // toolStripButtonMeasure
        // 
        this.toolStripButtonMeasure.CheckOnClick = true;
        this.toolStripButtonMeasure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonMeasure.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMeasure.Image")));
        this.toolStripButtonMeasure.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonMeasure.Name = "toolStripButtonMeasure";
        this.toolStripButtonMeasure.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonMeasure.Text = "Measure";
        this.toolStripButtonMeasure.CheckStateChanged += new System.EventHandler(this.measureToolStripMenuItem_CheckStateChanged);
        // 
        // toolStripButtonSetNewZeroTime
        // 
        this.toolStripButtonSetNewZeroTime.CheckOnClick = true;
        this.toolStripButtonSetNewZeroTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonSetNewZeroTime.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSetNewZeroTime.Image")));
        this.toolStripButtonSetNewZeroTime.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonSetNewZeroTime.Name = "toolStripButtonSetNewZeroTime";
        this.toolStripButtonSetNewZeroTime.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonSetNewZeroTime.Text = "Set new zero";
        this.toolStripButtonSetNewZeroTime.CheckStateChanged += new System.EventHandler(this.setNewZeroTimeToolStripMenuItem_CheckStateChanged);
        // 
        // toolStripButtonSplitFlight
        // 
        this.toolStripButtonSplitFlight.CheckOnClick = true;
        this.toolStripButtonSplitFlight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonSplitFlight.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSplitFlight.Image")));
        this.toolStripButtonSplitFlight.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonSplitFlight.Name = "toolStripButtonSplitFlight";
        this.toolStripButtonSplitFlight.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonSplitFlight.Text = "Split flight";
        this.toolStripButtonSplitFlight.CheckStateChanged += new System.EventHandler(this.toolStripButtonSplitFlight_CheckStateChanged);
        // 
        // toolStripButtonSetNewEndTime
        // 
        this.toolStripButtonSetNewEndTime.CheckOnClick = true;
        this.toolStripButtonSetNewEndTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonSetNewEndTime.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSetNewEndTime.Image")));
        this.toolStripButtonSetNewEndTime.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonSetNewEndTime.Name = "toolStripButtonSetNewEndTime";
        this.toolStripButtonSetNewEndTime.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonSetNewEndTime.Text = "Set new end";
        this.toolStripButtonSetNewEndTime.CheckStateChanged += new System.EventHandler(this.setNewEndTimeToolStripMenuItem_CheckStateChanged);
        // 
        // toolStripButtonZeroAltitude
        // 
        this.toolStripButtonZeroAltitude.CheckOnClick = true;
        this.toolStripButtonZeroAltitude.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonZeroAltitude.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZeroAltitude.Image")));
        this.toolStripButtonZeroAltitude.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonZeroAltitude.Name = "toolStripButtonZeroAltitude";
        this.toolStripButtonZeroAltitude.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonZeroAltitude.Text = "Set zero altitude";
        this.toolStripButtonZeroAltitude.CheckStateChanged += new System.EventHandler(this.setZeroAltitudeToolStripMenuItem_CheckStateChanged);
        // 
        // toolStripSeparator18
        // 
        this.toolStripSeparator18.Name = "toolStripSeparator18";
        this.toolStripSeparator18.Size = new System.Drawing.Size(6, 25);
        // 
        // toolStripButtonRemove
        // 
        this.toolStripButtonRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonRemove.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRemove.Image")));
        this.toolStripButtonRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonRemove.Name = "toolStripButtonRemove";
        this.toolStripButtonRemove.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonRemove.Text = "Remove flight";
        this.toolStripButtonRemove.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
        // 
        // toolStripSeparator11
        // 
        this.toolStripSeparator11.Name = "toolStripSeparator11";
        this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
        // 
        // toolStripButtonDevice
        // 
        this.toolStripButtonDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripButtonDevice.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDevice.Image")));
        this.toolStripButtonDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonDevice.Name = "toolStripButtonDevice";
        this.toolStripButtonDevice.Size = new System.Drawing.Size(23, 22);
        this.toolStripButtonDevice.Text = "Device";
        this.toolStripButtonDevice.Click += new System.EventHandler(this.deviceToolStripMenuItem_Click);
        // 
        // toolStripSeparator16
        // 
        this.toolStripSeparator16.Name = "toolStripSeparator16";
        this.toolStripSeparator16.Size = new System.Drawing.Size(6, 25);
        this.toolStripSeparator16.Visible = false;
        // 
        // helpToolStripButton
        // 
        this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.helpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripButton.Image")));
        this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.helpToolStripButton.Name = "helpToolStripButton";
        this.helpToolStripButton.Size = new System.Drawing.Size(23, 22);
        this.helpToolStripButton.Text = "He&lp";
        this.helpToolStripButton.Visible = false;
        this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
        // 
        // mainGroupBoxFlights
        // 
        this.mainGroupBoxFlights.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)));
        this.mainGroupBoxFlights.BackColor = System.Drawing.SystemColors.Control;
        this.mainGroupBoxFlights.Controls.Add(this.obtenexTreeViewFT_Flights);
        this.mainGroupBoxFlights.ForeColor = System.Drawing.SystemColors.ControlText;
        this.mainGroupBoxFlights.Location = new System.Drawing.Point(12, 52);
        this.mainGroupBoxFlights.Name = "mainGroupBoxFlights";
        this.mainGroupBoxFlights.Size = new System.Drawing.Size(200, 225);
        this.mainGroupBoxFlights.TabIndex = 3;
        this.mainGroupBoxFlights.TabStop = false;
        this.mainGroupBoxFlights.Text = "Flights";
        // 
        // obtenexTreeViewFT_Flights
        // 
        this.obtenexTreeViewFT_Flights.AutoScroll = true;
        this.obtenexTreeViewFT_Flights.AutoSize = true;
        this.obtenexTreeViewFT_Flights.Dock = System.Windows.Forms.DockStyle.Fill;
        this.obtenexTreeViewFT_Flights.ImageList = null;
        this.obtenexTreeViewFT_Flights.Location = new System.Drawing.Point(3, 16);
        this.obtenexTreeViewFT_Flights.Margin = new System.Windows.Forms.Padding(4);
        this.obtenexTreeViewFT_Flights.Name = "obtenexTreeViewFT_Flights";
        this.obtenexTreeViewFT_Flights.Size = new System.Drawing.Size(194, 206);
        this.obtenexTreeViewFT_Flights.TabIndex = 1;
        this.obtenexTreeViewFT_Flights.SelectedNodeIndexChanged += new ObtenexTreeViewFT.SelectedNodeIndexChangeHandler(this.obtenexTreeViewFT_Flights_SelectedNodeIndexChanged);
        this.obtenexTreeViewFT_Flights.SelectedNodeTextChanged += new ObtenexTreeViewFT.SelectedNodeTextChangeHandler(this.obtenexTreeViewFT_Flights_SelectedNodeTextChanged);
        this.obtenexTreeViewFT_Flights.Load += new System.EventHandler(this.obtenexTreeViewFT_Flights_Load);
        // 
        // toolTipMain
        // 
        this.toolTipMain.AutomaticDelay = 200;
        // 
        // imageListTreeView
        // 
        this.imageListTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeView.ImageStream")));
        this.imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
        this.imageListTreeView.Images.SetKeyName(0, "flight.ico");
        this.imageListTreeView.Images.SetKeyName(1, "flight.ico");
        this.imageListTreeView.Images.SetKeyName(2, "marker.ico");
        this.imageListTreeView.Images.SetKeyName(3, "marker.ico");
        // 
        // contextMenuStripTreeView
        // 
        this.contextMenuStripTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRemove,
            this.deviceInfoToolStripMenuItem});
        this.contextMenuStripTreeView.Name = "contextMenuStripTreeView";
        this.contextMenuStripTreeView.Size = new System.Drawing.Size(133, 48);
        // 
        // toolStripMenuItemRemove
        // 
        this.toolStripMenuItemRemove.Name = "toolStripMenuItemRemove";
        this.toolStripMenuItemRemove.Size = new System.Drawing.Size(132, 22);
        this.toolStripMenuItemRemove.Text = "remove";
        this.toolStripMenuItemRemove.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
        // 
        // deviceInfoToolStripMenuItem
        // 
        this.deviceInfoToolStripMenuItem.Name = "deviceInfoToolStripMenuItem";
        this.deviceInfoToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
        this.deviceInfoToolStripMenuItem.Text = "device info";
        this.deviceInfoToolStripMenuItem.Click += new System.EventHandler(this.deviceInfoToolStripMenuItem_Click);
        // 
        // mainTabPageStartPage
        // 
        this.mainTabPageStartPage.BackColor = System.Drawing.Color.WhiteSmoke;
        this.mainTabPageStartPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.mainTabPageStartPage.Controls.Add(this.labelCopyright);
        this.mainTabPageStartPage.Controls.Add(this.panelWorkspaces);
        this.mainTabPageStartPage.Controls.Add(this.pictureBoxBannerRest);
        this.mainTabPageStartPage.Controls.Add(this.pictureBoxBanner);
        this.mainTabPageStartPage.Location = new System.Drawing.Point(4, 22);
        this.mainTabPageStartPage.Name = "mainTabPageStartPage";
        this.mainTabPageStartPage.Padding = new System.Windows.Forms.Padding(3);
        this.mainTabPageStartPage.Size = new System.Drawing.Size(714, 434);
        this.mainTabPageStartPage.TabIndex = 3;
        this.mainTabPageStartPage.Text = "Start page";
        // 
        // labelCopyright
        // 
        this.labelCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.labelCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelCopyright.Location = new System.Drawing.Point(559, 415);
        this.labelCopyright.Name = "labelCopyright";
        this.labelCopyright.Size = new System.Drawing.Size(147, 14);
        this.labelCopyright.TabIndex = 6;
        this.labelCopyright.Text = "Copyright © TalroRo 2011";
        // 
        // panelWorkspaces
        // 
        this.panelWorkspaces.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.panelWorkspaces.BackColor = System.Drawing.Color.White;
        this.panelWorkspaces.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.panelWorkspaces.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panelWorkspaces.Controls.Add(this.labelRW5);
        this.panelWorkspaces.Controls.Add(this.labelRW4);
        this.panelWorkspaces.Controls.Add(this.labelRW3);
        this.panelWorkspaces.Controls.Add(this.labelRW2);
        this.panelWorkspaces.Controls.Add(this.labelRW1);
        this.panelWorkspaces.Controls.Add(this.mainLabelRecentFiles);
        this.panelWorkspaces.Controls.Add(this.mainLabelNewFile);
        this.panelWorkspaces.Controls.Add(this.mainLabelOpenFile);
        this.panelWorkspaces.Location = new System.Drawing.Point(22, 112);
        this.panelWorkspaces.Name = "panelWorkspaces";
        this.panelWorkspaces.Size = new System.Drawing.Size(667, 169);
        this.panelWorkspaces.TabIndex = 4;
        // 
        // labelRW5
        // 
        this.labelRW5.AutoSize = true;
        this.labelRW5.Cursor = System.Windows.Forms.Cursors.Hand;
        this.labelRW5.Location = new System.Drawing.Point(14, 86);
        this.labelRW5.MaximumSize = new System.Drawing.Size(460, 13);
        this.labelRW5.Name = "labelRW5";
        this.labelRW5.Size = new System.Drawing.Size(16, 13);
        this.labelRW5.TabIndex = 7;
        this.labelRW5.Text = "...";
        this.labelRW5.Click += new System.EventHandler(this.labelRW5_Click);
        // 
        // labelRW4
        // 
        this.labelRW4.AutoSize = true;
        this.labelRW4.Cursor = System.Windows.Forms.Cursors.Hand;
        this.labelRW4.Location = new System.Drawing.Point(14, 74);
        this.labelRW4.MaximumSize = new System.Drawing.Size(460, 13);
        this.labelRW4.Name = "labelRW4";
        this.labelRW4.Size = new System.Drawing.Size(16, 13);
        this.labelRW4.TabIndex = 6;
        this.labelRW4.Text = "...";
        this.labelRW4.Click += new System.EventHandler(this.labelRW4_Click);
        // 
        // labelRW3
        // 
        this.labelRW3.AutoSize = true;
        this.labelRW3.Cursor = System.Windows.Forms.Cursors.Hand;
        this.labelRW3.Location = new System.Drawing.Point(14, 61);
        this.labelRW3.MaximumSize = new System.Drawing.Size(460, 13);
        this.labelRW3.Name = "labelRW3";
        this.labelRW3.Size = new System.Drawing.Size(16, 13);
        this.labelRW3.TabIndex = 5;
        this.labelRW3.Text = "...";
        this.labelRW3.Click += new System.EventHandler(this.labelRW3_Click);
        // 
        // labelRW2
        // 
        this.labelRW2.AutoSize = true;
        this.labelRW2.Cursor = System.Windows.Forms.Cursors.Hand;
        this.labelRW2.Location = new System.Drawing.Point(14, 48);
        this.labelRW2.MaximumSize = new System.Drawing.Size(460, 13);
        this.labelRW2.Name = "labelRW2";
        this.labelRW2.Size = new System.Drawing.Size(16, 13);
        this.labelRW2.TabIndex = 4;
        this.labelRW2.Text = "...";
        this.labelRW2.Click += new System.EventHandler(this.labelRW2_Click);
        // 
        // labelRW1
        // 
        this.labelRW1.AutoSize = true;
        this.labelRW1.Cursor = System.Windows.Forms.Cursors.Hand;
        this.labelRW1.Location = new System.Drawing.Point(14, 35);
        this.labelRW1.MaximumSize = new System.Drawing.Size(460, 13);
        this.labelRW1.Name = "labelRW1";
        this.labelRW1.Size = new System.Drawing.Size(16, 13);
        this.labelRW1.TabIndex = 3;
        this.labelRW1.Text = "...";
        this.labelRW1.Click += new System.EventHandler(this.labelRW1_Click);
        // 
        // mainLabelRecentFiles
        // 
        this.mainLabelRecentFiles.AutoSize = true;
        this.mainLabelRecentFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.mainLabelRecentFiles.Location = new System.Drawing.Point(14, 14);
        this.mainLabelRecentFiles.Name = "mainLabelRecentFiles";
        this.mainLabelRecentFiles.Size = new System.Drawing.Size(155, 13);
        this.mainLabelRecentFiles.TabIndex = 2;
        this.mainLabelRecentFiles.Text = "Recent flight record files :";
        // 
        // mainLabelNewFile
        // 
        this.mainLabelNewFile.AutoSize = true;
        this.mainLabelNewFile.Cursor = System.Windows.Forms.Cursors.Hand;
        this.mainLabelNewFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.mainLabelNewFile.Location = new System.Drawing.Point(14, 136);
        this.mainLabelNewFile.Name = "mainLabelNewFile";
        this.mainLabelNewFile.Size = new System.Drawing.Size(170, 13);
        this.mainLabelNewFile.TabIndex = 1;
        this.mainLabelNewFile.Text = "Start new flight record file ...";
        this.mainLabelNewFile.Click += new System.EventHandler(this.labelNewWorkSpace_Click);
        // 
        // mainLabelOpenFile
        // 
        this.mainLabelOpenFile.AutoSize = true;
        this.mainLabelOpenFile.Cursor = System.Windows.Forms.Cursors.Hand;
        this.mainLabelOpenFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.mainLabelOpenFile.Location = new System.Drawing.Point(14, 117);
        this.mainLabelOpenFile.Name = "mainLabelOpenFile";
        this.mainLabelOpenFile.Size = new System.Drawing.Size(142, 13);
        this.mainLabelOpenFile.TabIndex = 0;
        this.mainLabelOpenFile.Text = "Open flight record file...";
        this.mainLabelOpenFile.Click += new System.EventHandler(this.labelOpenWorkspace_Click);
        // 
        // pictureBoxBannerRest
        // 
        this.pictureBoxBannerRest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.pictureBoxBannerRest.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.pictureBoxBannerRest.Image = global::BelleRio.Properties.Resources.afm_backg;
        this.pictureBoxBannerRest.InitialImage = global::BelleRio.Properties.Resources.afm_backg;
        this.pictureBoxBannerRest.Location = new System.Drawing.Point(335, -2);
        this.pictureBoxBannerRest.Name = "pictureBoxBannerRest";
        this.pictureBoxBannerRest.Size = new System.Drawing.Size(385, 119);
        this.pictureBoxBannerRest.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.pictureBoxBannerRest.TabIndex = 3;
        this.pictureBoxBannerRest.TabStop = false;
        // 
        // pictureBoxBanner
        // 
        this.pictureBoxBanner.BackgroundImage = global::BelleRio.Properties.Resources.afm_logo;
        this.pictureBoxBanner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.pictureBoxBanner.InitialImage = null;
        this.pictureBoxBanner.Location = new System.Drawing.Point(-1, -2);
        this.pictureBoxBanner.Name = "pictureBoxBanner";
        this.pictureBoxBanner.Size = new System.Drawing.Size(337, 119);
        this.pictureBoxBanner.TabIndex = 2;
        this.pictureBoxBanner.TabStop = false;
        // 
        // mainTabPageFlightDescription
        // 
        this.mainTabPageFlightDescription.AutoScroll = true;
        this.mainTabPageFlightDescription.BackColor = System.Drawing.Color.WhiteSmoke;
        this.mainTabPageFlightDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.mainTabPageFlightDescription.Controls.Add(this.groupBoxOther);
        this.mainTabPageFlightDescription.Controls.Add(this.groupBoxMarkerNote);
        this.mainTabPageFlightDescription.Controls.Add(this.groupBoxAltitudeNote);
        this.mainTabPageFlightDescription.Location = new System.Drawing.Point(4, 22);
        this.mainTabPageFlightDescription.Name = "mainTabPageFlightDescription";
        this.mainTabPageFlightDescription.Padding = new System.Windows.Forms.Padding(3);
        this.mainTabPageFlightDescription.Size = new System.Drawing.Size(714, 434);
        this.mainTabPageFlightDescription.TabIndex = 2;
        this.mainTabPageFlightDescription.Text = "Flight description";
        // 
        // groupBoxOther
        // 
        this.groupBoxOther.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.groupBoxOther.Controls.Add(this.labelFlightDateTime);
        this.groupBoxOther.Controls.Add(this.dateTimePickerFlightDateTime);
        this.groupBoxOther.Controls.Add(this.labelAirportName);
        this.groupBoxOther.Controls.Add(this.textBoxAirportName);
        this.groupBoxOther.Controls.Add(this.labelPilotName);
        this.groupBoxOther.Controls.Add(this.textBoxPilotName);
        this.groupBoxOther.ForeColor = System.Drawing.SystemColors.ControlText;
        this.groupBoxOther.Location = new System.Drawing.Point(6, 355);
        this.groupBoxOther.Name = "groupBoxOther";
        this.groupBoxOther.Size = new System.Drawing.Size(667, 75);
        this.groupBoxOther.TabIndex = 2;
        this.groupBoxOther.TabStop = false;
        this.groupBoxOther.Text = "Other properties";
        // 
        // labelFlightDateTime
        // 
        this.labelFlightDateTime.Location = new System.Drawing.Point(204, 23);
        this.labelFlightDateTime.Name = "labelFlightDateTime";
        this.labelFlightDateTime.Size = new System.Drawing.Size(98, 13);
        this.labelFlightDateTime.TabIndex = 7;
        this.labelFlightDateTime.Text = "Flight time / date";
        this.labelFlightDateTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // dateTimePickerFlightDateTime
        // 
        this.dateTimePickerFlightDateTime.CustomFormat = "HH:mm:ss      /      dd. MMMMyyyy";
        this.dateTimePickerFlightDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
        this.dateTimePickerFlightDateTime.Location = new System.Drawing.Point(308, 21);
        this.dateTimePickerFlightDateTime.Name = "dateTimePickerFlightDateTime";
        this.dateTimePickerFlightDateTime.Size = new System.Drawing.Size(227, 20);
        this.dateTimePickerFlightDateTime.TabIndex = 7;
        this.dateTimePickerFlightDateTime.ValueChanged += new System.EventHandler(this.dateTimePickerFlightDateTime_ValueChanged);
        // 
        // labelAirportName
        // 
        this.labelAirportName.Location = new System.Drawing.Point(6, 47);
        this.labelAirportName.Name = "labelAirportName";
        this.labelAirportName.Size = new System.Drawing.Size(86, 13);
        this.labelAirportName.TabIndex = 3;
        this.labelAirportName.Text = "Airport name";
        this.labelAirportName.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // textBoxAirportName
        // 
        this.textBoxAirportName.Location = new System.Drawing.Point(98, 45);
        this.textBoxAirportName.Name = "textBoxAirportName";
        this.textBoxAirportName.Size = new System.Drawing.Size(100, 20);
        this.textBoxAirportName.TabIndex = 3;
        this.textBoxAirportName.TextChanged += new System.EventHandler(this.textBoxAirportName_TextChanged);
        // 
        // labelPilotName
        // 
        this.labelPilotName.Location = new System.Drawing.Point(6, 23);
        this.labelPilotName.Name = "labelPilotName";
        this.labelPilotName.Size = new System.Drawing.Size(86, 13);
        this.labelPilotName.TabIndex = 1;
        this.labelPilotName.Text = "Pilot name";
        this.labelPilotName.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // textBoxPilotName
        // 
        this.textBoxPilotName.Location = new System.Drawing.Point(98, 21);
        this.textBoxPilotName.Name = "textBoxPilotName";
        this.textBoxPilotName.Size = new System.Drawing.Size(100, 20);
        this.textBoxPilotName.TabIndex = 2;
        this.textBoxPilotName.TextChanged += new System.EventHandler(this.textBoxPilotName_TextChanged);
        // 
        // groupBoxMarkerNote
        // 
        this.groupBoxMarkerNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.groupBoxMarkerNote.Controls.Add(this.textBoxMarkerNote);
        this.groupBoxMarkerNote.ForeColor = System.Drawing.SystemColors.ControlText;
        this.groupBoxMarkerNote.Location = new System.Drawing.Point(6, 181);
        this.groupBoxMarkerNote.Name = "groupBoxMarkerNote";
        this.groupBoxMarkerNote.Size = new System.Drawing.Size(667, 168);
        this.groupBoxMarkerNote.TabIndex = 1;
        this.groupBoxMarkerNote.TabStop = false;
        this.groupBoxMarkerNote.Text = "Selected marker note";
        // 
        // textBoxMarkerNote
        // 
        this.textBoxMarkerNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.textBoxMarkerNote.Location = new System.Drawing.Point(6, 19);
        this.textBoxMarkerNote.Multiline = true;
        this.textBoxMarkerNote.Name = "textBoxMarkerNote";
        this.textBoxMarkerNote.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        this.textBoxMarkerNote.Size = new System.Drawing.Size(655, 143);
        this.textBoxMarkerNote.TabIndex = 1;
        this.textBoxMarkerNote.TextChanged += new System.EventHandler(this.textBoxMarkerNote_TextChanged);
        // 
        // groupBoxAltitudeNote
        // 
        this.groupBoxAltitudeNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.groupBoxAltitudeNote.Controls.Add(this.textBoxNote);
        this.groupBoxAltitudeNote.ForeColor = System.Drawing.SystemColors.ControlText;
        this.groupBoxAltitudeNote.Location = new System.Drawing.Point(6, 6);
        this.groupBoxAltitudeNote.Name = "groupBoxAltitudeNote";
        this.groupBoxAltitudeNote.Size = new System.Drawing.Size(667, 168);
        this.groupBoxAltitudeNote.TabIndex = 0;
        this.groupBoxAltitudeNote.TabStop = false;
        this.groupBoxAltitudeNote.Text = "Note";
        // 
        // textBoxNote
        // 
        this.textBoxNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.textBoxNote.Location = new System.Drawing.Point(6, 19);
        this.textBoxNote.Multiline = true;
        this.textBoxNote.Name = "textBoxNote";
        this.textBoxNote.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        this.textBoxNote.Size = new System.Drawing.Size(655, 143);
        this.textBoxNote.TabIndex = 0;
        this.textBoxNote.TextChanged += new System.EventHandler(this.textBoxNote_TextChanged);
        // 
        // labelMaxVario
        // 
        this.labelMaxVario.Location = new System.Drawing.Point(27, 113);
        this.labelMaxVario.Name = "labelMaxVario";
        this.labelMaxVario.Size = new System.Drawing.Size(85, 15);
        this.labelMaxVario.TabIndex = 17;
        this.labelMaxVario.Text = "Max vario";
        this.labelMaxVario.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // textBoxMaxVario
        // 
        this.textBoxMaxVario.Location = new System.Drawing.Point(118, 110);
        this.textBoxMaxVario.Name = "textBoxMaxVario";
        this.textBoxMaxVario.ReadOnly = true;
        this.textBoxMaxVario.Size = new System.Drawing.Size(75, 20);
        this.textBoxMaxVario.TabIndex = 9;
        // 
        // labelMinVario
        // 
        this.labelMinVario.Location = new System.Drawing.Point(27, 137);
        this.labelMinVario.Name = "labelMinVario";
        this.labelMinVario.Size = new System.Drawing.Size(85, 15);
        this.labelMinVario.TabIndex = 15;
        this.labelMinVario.Text = "Min vario";
        this.labelMinVario.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // textBoxMinVario
        // 
        this.textBoxMinVario.Location = new System.Drawing.Point(118, 134);
        this.textBoxMinVario.Name = "textBoxMinVario";
        this.textBoxMinVario.ReadOnly = true;
        this.textBoxMinVario.Size = new System.Drawing.Size(75, 20);
        this.textBoxMinVario.TabIndex = 10;
        // 
        // labelMaxAltitude
        // 
        this.labelMaxAltitude.Location = new System.Drawing.Point(27, 65);
        this.labelMaxAltitude.Name = "labelMaxAltitude";
        this.labelMaxAltitude.Size = new System.Drawing.Size(85, 15);
        this.labelMaxAltitude.TabIndex = 13;
        this.labelMaxAltitude.Text = "Max altitude";
        this.labelMaxAltitude.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // textBoxMaxAlt
        // 
        this.textBoxMaxAlt.Location = new System.Drawing.Point(118, 62);
        this.textBoxMaxAlt.Name = "textBoxMaxAlt";
        this.textBoxMaxAlt.ReadOnly = true;
        this.textBoxMaxAlt.Size = new System.Drawing.Size(75, 20);
        this.textBoxMaxAlt.TabIndex = 6;
        // 
        // labelMinAltitude
        // 
        this.labelMinAltitude.Location = new System.Drawing.Point(6, 89);
        this.labelMinAltitude.Name = "labelMinAltitude";
        this.labelMinAltitude.Size = new System.Drawing.Size(106, 15);
        this.labelMinAltitude.TabIndex = 11;
        this.labelMinAltitude.Text = "Min altitude";
        this.labelMinAltitude.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // textBoxMinAlt
        // 
        this.textBoxMinAlt.Location = new System.Drawing.Point(118, 86);
        this.textBoxMinAlt.Name = "textBoxMinAlt";
        this.textBoxMinAlt.ReadOnly = true;
        this.textBoxMinAlt.Size = new System.Drawing.Size(75, 20);
        this.textBoxMinAlt.TabIndex = 8;
        // 
        // labelSampleTime
        // 
        this.labelSampleTime.Location = new System.Drawing.Point(6, 41);
        this.labelSampleTime.Name = "labelSampleTime";
        this.labelSampleTime.Size = new System.Drawing.Size(106, 15);
        this.labelSampleTime.TabIndex = 9;
        this.labelSampleTime.Text = "Sample time [s]";
        this.labelSampleTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // textBoxSampleTime
        // 
        this.textBoxSampleTime.Location = new System.Drawing.Point(118, 38);
        this.textBoxSampleTime.Name = "textBoxSampleTime";
        this.textBoxSampleTime.ReadOnly = true;
        this.textBoxSampleTime.Size = new System.Drawing.Size(75, 20);
        this.textBoxSampleTime.TabIndex = 5;
        // 
        // labelFlightLength
        // 
        this.labelFlightLength.Location = new System.Drawing.Point(6, 17);
        this.labelFlightLength.Name = "labelFlightLength";
        this.labelFlightLength.Size = new System.Drawing.Size(106, 15);
        this.labelFlightLength.TabIndex = 5;
        this.labelFlightLength.Text = "Flight length [s]";
        this.labelFlightLength.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // textBoxFlightLength
        // 
        this.textBoxFlightLength.Location = new System.Drawing.Point(118, 14);
        this.textBoxFlightLength.Name = "textBoxFlightLength";
        this.textBoxFlightLength.ReadOnly = true;
        this.textBoxFlightLength.Size = new System.Drawing.Size(75, 20);
        this.textBoxFlightLength.TabIndex = 4;
        // 
        // mainTabPageGraph
        // 
        this.mainTabPageGraph.BackColor = System.Drawing.Color.White;
        this.mainTabPageGraph.Controls.Add(this.pictureBoxFacebook);
        this.mainTabPageGraph.Controls.Add(this.showCheckedBoxItems);
        this.mainTabPageGraph.Controls.Add(this.zedGraphControlGraph);
        this.mainTabPageGraph.ForeColor = System.Drawing.Color.White;
        this.mainTabPageGraph.Location = new System.Drawing.Point(4, 22);
        this.mainTabPageGraph.Name = "mainTabPageGraph";
        this.mainTabPageGraph.Padding = new System.Windows.Forms.Padding(3);
        this.mainTabPageGraph.Size = new System.Drawing.Size(714, 434);
        this.mainTabPageGraph.TabIndex = 0;
        this.mainTabPageGraph.Text = "Graph";
        // 
        // pictureBoxFacebook
        // 
        this.pictureBoxFacebook.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.pictureBoxFacebook.Image = global::BelleRio.Properties.Resources.facebook;
        this.pictureBoxFacebook.Location = new System.Drawing.Point(611, 393);
        this.pictureBoxFacebook.Name = "pictureBoxFacebook";
        this.pictureBoxFacebook.Size = new System.Drawing.Size(100, 36);
        this.pictureBoxFacebook.TabIndex = 5;
        this.pictureBoxFacebook.TabStop = false;
        this.pictureBoxFacebook.Click += new System.EventHandler(this.pictureBoxFacebook_Click);
        // 
        // showCheckedBoxItems
        // 
        this.showCheckedBoxItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.showCheckedBoxItems.CheckOnClick = true;
        this.showCheckedBoxItems.ForeColor = System.Drawing.SystemColors.MenuText;
        this.showCheckedBoxItems.FormattingEnabled = true;
        this.showCheckedBoxItems.ImeMode = System.Windows.Forms.ImeMode.On;
        this.showCheckedBoxItems.Location = new System.Drawing.Point(6, 394);
        this.showCheckedBoxItems.MultiColumn = true;
        this.showCheckedBoxItems.Name = "showCheckedBoxItems";
        this.showCheckedBoxItems.Size = new System.Drawing.Size(602, 34);
        this.showCheckedBoxItems.TabIndex = 3;
        this.showCheckedBoxItems.SelectedIndexChanged += new System.EventHandler(this.showCheckedBoxItems_SelectedIndexChanged);
        this.showCheckedBoxItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.showCheckedBoxItems_MouseUp);
        // 
        // zedGraphControlGraph
        // 
        this.zedGraphControlGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.zedGraphControlGraph.BackColor = System.Drawing.Color.White;
        this.zedGraphControlGraph.Font = new System.Drawing.Font("Comic Sans MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.zedGraphControlGraph.Location = new System.Drawing.Point(0, 0);
        this.zedGraphControlGraph.Margin = new System.Windows.Forms.Padding(4, 5, 4, 0);
        this.zedGraphControlGraph.Name = "zedGraphControlGraph";
        this.zedGraphControlGraph.ScrollGrace = 0;
        this.zedGraphControlGraph.ScrollMaxX = 0;
        this.zedGraphControlGraph.ScrollMaxY = 0;
        this.zedGraphControlGraph.ScrollMaxY2 = 0;
        this.zedGraphControlGraph.ScrollMinX = 0;
        this.zedGraphControlGraph.ScrollMinY = 0;
        this.zedGraphControlGraph.ScrollMinY2 = 0;
        this.zedGraphControlGraph.Size = new System.Drawing.Size(714, 388);
        this.zedGraphControlGraph.TabIndex = 2;
        this.zedGraphControlGraph.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.zedGraphControlGraph_ZoomEvent);
        this.zedGraphControlGraph.PointValueEvent += new ZedGraph.ZedGraphControl.PointValueHandler(this.zedGraphControlGraph_PointValueEvent);
        this.zedGraphControlGraph.MouseDownEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.zedGraphControlGraph_MouseDownEvent);
        this.zedGraphControlGraph.Load += new System.EventHandler(this.zedGraphControlGraph_Load);
        this.zedGraphControlGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.zedGraphControlGraph_MouseMove);
        // 
        // mainTabControlMain
        // 
        this.mainTabControlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.mainTabControlMain.Controls.Add(this.mainTabPageGraph);
        this.mainTabControlMain.Controls.Add(this.mainTabPageGoogleEarth);
        this.mainTabControlMain.Controls.Add(this.mainTabPageFlightDescription);
        this.mainTabControlMain.Controls.Add(this.mainTabPageStartPage);
        this.mainTabControlMain.Location = new System.Drawing.Point(218, 52);
        this.mainTabControlMain.Name = "mainTabControlMain";
        this.mainTabControlMain.SelectedIndex = 0;
        this.mainTabControlMain.Size = new System.Drawing.Size(722, 460);
        this.mainTabControlMain.TabIndex = 3;
        this.mainTabControlMain.SelectedIndexChanged += new System.EventHandler(this.mainTabControlMain_SelectedIndexChanged);
        // 
        // mainTabPageGoogleEarth
        // 
        this.mainTabPageGoogleEarth.Location = new System.Drawing.Point(4, 22);
        this.mainTabPageGoogleEarth.Name = "mainTabPageGoogleEarth";
        this.mainTabPageGoogleEarth.Size = new System.Drawing.Size(714, 434);
        this.mainTabPageGoogleEarth.TabIndex = 4;
        this.mainTabPageGoogleEarth.Text = "Google Earth";
        this.mainTabPageGoogleEarth.UseVisualStyleBackColor = true;
        this.mainTabPageGoogleEarth.Click += new System.EventHandler(this.mainTabPageGoogleEarth_Click);
        // 
        // groupBoxFlightProperties
        // 
        this.groupBoxFlightProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.groupBoxFlightProperties.Controls.Add(this.labelAvrgSpeed);
        this.groupBoxFlightProperties.Controls.Add(this.textBoxAvrgSpeed);
        this.groupBoxFlightProperties.Controls.Add(this.labelMaxSpeed);
        this.groupBoxFlightProperties.Controls.Add(this.textBoxMaxSpeed);
        this.groupBoxFlightProperties.Controls.Add(this.labelF5J_Alt);
        this.groupBoxFlightProperties.Controls.Add(this.labelMinVario);
        this.groupBoxFlightProperties.Controls.Add(this.textBoxF5J_Alt);
        this.groupBoxFlightProperties.Controls.Add(this.labelMaxVario);
        this.groupBoxFlightProperties.Controls.Add(this.textBoxMinVario);
        this.groupBoxFlightProperties.Controls.Add(this.labelFlightLength);
        this.groupBoxFlightProperties.Controls.Add(this.textBoxMaxVario);
        this.groupBoxFlightProperties.Controls.Add(this.textBoxFlightLength);
        this.groupBoxFlightProperties.Controls.Add(this.labelSampleTime);
        this.groupBoxFlightProperties.Controls.Add(this.textBoxSampleTime);
        this.groupBoxFlightProperties.Controls.Add(this.labelMinAltitude);
        this.groupBoxFlightProperties.Controls.Add(this.labelMaxAltitude);
        this.groupBoxFlightProperties.Controls.Add(this.textBoxMinAlt);
        this.groupBoxFlightProperties.Controls.Add(this.textBoxMaxAlt);
        this.groupBoxFlightProperties.Location = new System.Drawing.Point(12, 282);
        this.groupBoxFlightProperties.Margin = new System.Windows.Forms.Padding(2);
        this.groupBoxFlightProperties.Name = "groupBoxFlightProperties";
        this.groupBoxFlightProperties.Padding = new System.Windows.Forms.Padding(2);
        this.groupBoxFlightProperties.Size = new System.Drawing.Size(200, 230);
        this.groupBoxFlightProperties.TabIndex = 5;
        this.groupBoxFlightProperties.TabStop = false;
        this.groupBoxFlightProperties.Text = "Flight properies";
        // 
        // labelAvrgSpeed
        // 
        this.labelAvrgSpeed.AutoSize = true;
        this.labelAvrgSpeed.Location = new System.Drawing.Point(27, 185);
        this.labelAvrgSpeed.Name = "labelAvrgSpeed";
        this.labelAvrgSpeed.Size = new System.Drawing.Size(79, 13);
        this.labelAvrgSpeed.TabIndex = 23;
        this.labelAvrgSpeed.Text = "Average speed";
        this.labelAvrgSpeed.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // textBoxAvrgSpeed
        // 
        this.textBoxAvrgSpeed.Location = new System.Drawing.Point(118, 182);
        this.textBoxAvrgSpeed.Name = "textBoxAvrgSpeed";
        this.textBoxAvrgSpeed.ReadOnly = true;
        this.textBoxAvrgSpeed.Size = new System.Drawing.Size(75, 20);
        this.textBoxAvrgSpeed.TabIndex = 22;
        // 
        // labelMaxSpeed
        // 
        this.labelMaxSpeed.Location = new System.Drawing.Point(27, 161);
        this.labelMaxSpeed.Name = "labelMaxSpeed";
        this.labelMaxSpeed.Size = new System.Drawing.Size(85, 15);
        this.labelMaxSpeed.TabIndex = 21;
        this.labelMaxSpeed.Text = "Max speed";
        this.labelMaxSpeed.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // textBoxMaxSpeed
        // 
        this.textBoxMaxSpeed.Location = new System.Drawing.Point(118, 158);
        this.textBoxMaxSpeed.Name = "textBoxMaxSpeed";
        this.textBoxMaxSpeed.ReadOnly = true;
        this.textBoxMaxSpeed.Size = new System.Drawing.Size(75, 20);
        this.textBoxMaxSpeed.TabIndex = 18;
        // 
        // labelF5J_Alt
        // 
        this.labelF5J_Alt.Location = new System.Drawing.Point(27, 209);
        this.labelF5J_Alt.Name = "labelF5J_Alt";
        this.labelF5J_Alt.Size = new System.Drawing.Size(85, 15);
        this.labelF5J_Alt.TabIndex = 17;
        this.labelF5J_Alt.Text = "F5J Altitude";
        this.labelF5J_Alt.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // textBoxF5J_Alt
        // 
        this.textBoxF5J_Alt.Location = new System.Drawing.Point(118, 206);
        this.textBoxF5J_Alt.Name = "textBoxF5J_Alt";
        this.textBoxF5J_Alt.ReadOnly = true;
        this.textBoxF5J_Alt.Size = new System.Drawing.Size(75, 20);
        this.textBoxF5J_Alt.TabIndex = 16;
        // 
        // linkLabelLegend
        // 
        this.linkLabelLegend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.linkLabelLegend.AutoSize = true;
        this.linkLabelLegend.Location = new System.Drawing.Point(215, 520);
        this.linkLabelLegend.Name = "linkLabelLegend";
        this.linkLabelLegend.Size = new System.Drawing.Size(43, 13);
        this.linkLabelLegend.TabIndex = 6;
        this.linkLabelLegend.TabStop = true;
        this.linkLabelLegend.Text = "Legend";
        this.linkLabelLegend.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLegend_LinkClicked);
        // 
        // progressBarDownloadInstallation
        // 
        this.progressBarDownloadInstallation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.progressBarDownloadInstallation.Location = new System.Drawing.Point(218, 518);
        this.progressBarDownloadInstallation.Name = "progressBarDownloadInstallation";
        this.progressBarDownloadInstallation.Size = new System.Drawing.Size(718, 15);
        this.progressBarDownloadInstallation.TabIndex = 7;
        this.progressBarDownloadInstallation.Visible = false;
        // 
        // labelInstallationDownload
        // 
        this.labelInstallationDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.labelInstallationDownload.AutoSize = true;
        this.labelInstallationDownload.Location = new System.Drawing.Point(12, 518);
        this.labelInstallationDownload.Name = "labelInstallationDownload";
        this.labelInstallationDownload.Size = new System.Drawing.Size(127, 13);
        this.labelInstallationDownload.TabIndex = 8;
        this.labelInstallationDownload.Text = "labelInstallationDownload";
        this.labelInstallationDownload.Visible = false;
        // 
        // checkBoxTimeFormat
        // 
        this.checkBoxTimeFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.checkBoxTimeFormat.AutoSize = true;
        this.checkBoxTimeFormat.Enabled = false;
        this.checkBoxTimeFormat.Location = new System.Drawing.Point(733, 517);
        this.checkBoxTimeFormat.Name = "checkBoxTimeFormat";
        this.checkBoxTimeFormat.Size = new System.Drawing.Size(141, 17);
        this.checkBoxTimeFormat.TabIndex = 9;
        this.checkBoxTimeFormat.Text = "Time axis - only seconds";
        this.checkBoxTimeFormat.UseVisualStyleBackColor = true;
        this.checkBoxTimeFormat.Visible = false;
        this.checkBoxTimeFormat.CheckedChanged += new System.EventHandler(this.checkBoxTimeFormat_CheckedChanged);
        // 
        // mainForm
        // 
        this.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
        this.AllowDrop = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.ClientSize = new System.Drawing.Size(956, 542);
        this.Controls.Add(this.checkBoxTimeFormat);
        this.Controls.Add(this.labelInstallationDownload);
        this.Controls.Add(this.linkLabelLegend);
        this.Controls.Add(this.toolStripMain);
        this.Controls.Add(this.mainTabControlMain);
        this.Controls.Add(this.mainGroupBoxFlights);
        this.Controls.Add(this.groupBoxFlightProperties);
        this.Controls.Add(this.menuStripMainMenu);
        this.Controls.Add(this.progressBarDownloadInstallation);
        this.DoubleBuffered = true;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.ImeMode = System.Windows.Forms.ImeMode.On;
        this.KeyPreview = true;
        this.MainMenuStrip = this.menuStripMainMenu;
        this.MinimumSize = new System.Drawing.Size(824, 567);
        this.Name = "mainForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "BelleRio";
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMainWin_FormClosing);
        this.Load += new System.EventHandler(this.mainForm_Load);
        this.Shown += new System.EventHandler(this.mainForm_Shown);
        this.DragDrop += new System.Windows.Forms.DragEventHandler(this.mainForm_DragDrop);
        this.DragEnter += new System.Windows.Forms.DragEventHandler(this.mainForm_DragEnter);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mainForm_KeyDown);
        this.menuStripMainMenu.ResumeLayout(false);
        this.menuStripMainMenu.PerformLayout();
        this.toolStripMain.ResumeLayout(false);
        this.toolStripMain.PerformLayout();
        this.mainGroupBoxFlights.ResumeLayout(false);
        this.mainGroupBoxFlights.PerformLayout();
        this.contextMenuStripTreeView.ResumeLayout(false);
        this.mainTabPageStartPage.ResumeLayout(false);
        this.panelWorkspaces.ResumeLayout(false);
        this.panelWorkspaces.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBannerRest)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBanner)).EndInit();
        this.mainTabPageFlightDescription.ResumeLayout(false);
        this.groupBoxOther.ResumeLayout(false);
        this.groupBoxOther.PerformLayout();
        this.groupBoxMarkerNote.ResumeLayout(false);
        this.groupBoxMarkerNote.PerformLayout();
        this.groupBoxAltitudeNote.ResumeLayout(false);
        this.groupBoxAltitudeNote.PerformLayout();
        this.mainTabPageGraph.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFacebook)).EndInit();
        this.mainTabControlMain.ResumeLayout(false);
        this.groupBoxFlightProperties.ResumeLayout(false);
        this.groupBoxFlightProperties.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.MenuStrip menuStripMainMenu;
    private System.Windows.Forms.ToolStripMenuItem mainToolStripMenuItemFile;
    private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
    private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem exporToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem hTMLToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem imageToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mFileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem richTextFileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem cSVfileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem vectorImageToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem kMLfileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem iGCfileToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mainToolStripMenuItemTools;
    private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
    private System.Windows.Forms.ToolStripMenuItem setNewZeroTimeToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSplitFlight;
    private System.Windows.Forms.ToolStripMenuItem setNewEndTimeToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem setZeroAltitudeToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showPointValueToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
    private System.Windows.Forms.ToolStripMenuItem graphCompareToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
    private System.Windows.Forms.ToolStripMenuItem mainToolStripMenuItemDevice;
    private System.Windows.Forms.ToolStripMenuItem graphToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showAltitudeToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showFilterAltToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showAbsAltitudeToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showRateToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showSpeedToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showVoltageToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showTemperatureToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showThrottleInChannellPWMToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showThrottleOutChannellPWMToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showPwsVoltageToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showPwsCurrentToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showPwsPowerToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showPwsEnergyToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showDistanceToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
    private System.Windows.Forms.ToolStripMenuItem showFeatureGPSToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem TrajWallToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem SpeedPointToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem AeroMarkToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem pedestrianModeToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
    private System.Windows.Forms.ToolStripMenuItem showMarkersToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showFilledGraphsToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
    private System.Windows.Forms.ToolStripMenuItem altitudeFilterToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem altitudeCorrectionToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem varioFilterToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
    private System.Windows.Forms.ToolStripMenuItem backgroundPictureToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mainToolStripMenuItemEdit;
    private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mainToolStripMenuItemHelp;
    private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
    private System.Windows.Forms.ToolStrip toolStripMain;
    private System.Windows.Forms.ToolStripButton newToolStripButton;
    private System.Windows.Forms.ToolStripButton openToolStripButton;
    private System.Windows.Forms.ToolStripButton saveToolStripButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripButton copyToolStripButton;
    private System.Windows.Forms.ToolStripButton pasteToolStripButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.ToolStripButton printToolStripButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
    private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
    private System.Windows.Forms.ToolStripButton toolStripButtonZoomOutAll;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
    private System.Windows.Forms.ToolStripButton toolStripButtonMeasure;
    private System.Windows.Forms.ToolStripButton toolStripButtonSetNewZeroTime;
    private System.Windows.Forms.ToolStripButton toolStripButtonSplitFlight;
    private System.Windows.Forms.ToolStripButton toolStripButtonSetNewEndTime;
    private System.Windows.Forms.ToolStripButton toolStripButtonZeroAltitude;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
    private System.Windows.Forms.ToolStripButton toolStripButtonRemove;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
    private System.Windows.Forms.ToolStripButton toolStripButtonDevice;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
    private System.Windows.Forms.ToolStripButton helpToolStripButton;
    private System.Windows.Forms.GroupBox mainGroupBoxFlights;
    private ObtenexTreeViewFT obtenexTreeViewFT_Flights;
    private System.Windows.Forms.ToolTip toolTipMain;
    private System.Windows.Forms.ImageList imageListTreeView;
    private System.Windows.Forms.ContextMenuStrip contextMenuStripTreeView;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRemove;
    private System.Windows.Forms.ToolStripMenuItem deviceInfoToolStripMenuItem;
    private System.Windows.Forms.TabPage mainTabPageStartPage;
    private System.Windows.Forms.Label labelCopyright;
    private System.Windows.Forms.Panel panelWorkspaces;
    private System.Windows.Forms.Label labelRW5;
    private System.Windows.Forms.Label labelRW4;
    private System.Windows.Forms.Label labelRW3;
    private System.Windows.Forms.Label labelRW2;
    private System.Windows.Forms.Label labelRW1;
    private System.Windows.Forms.Label mainLabelRecentFiles;
    private System.Windows.Forms.Label mainLabelNewFile;
    private System.Windows.Forms.Label mainLabelOpenFile;
    private System.Windows.Forms.PictureBox pictureBoxBannerRest;
    private System.Windows.Forms.PictureBox pictureBoxBanner;
    private System.Windows.Forms.TabPage mainTabPageFlightDescription;
    private System.Windows.Forms.GroupBox groupBoxOther;
    private System.Windows.Forms.Label labelFlightDateTime;
    private System.Windows.Forms.DateTimePicker dateTimePickerFlightDateTime;
    private System.Windows.Forms.Label labelAirportName;
    private System.Windows.Forms.TextBox textBoxAirportName;
    private System.Windows.Forms.Label labelPilotName;
    private System.Windows.Forms.TextBox textBoxPilotName;
    private System.Windows.Forms.GroupBox groupBoxMarkerNote;
    private System.Windows.Forms.TextBox textBoxMarkerNote;
    private System.Windows.Forms.GroupBox groupBoxAltitudeNote;
    private System.Windows.Forms.TextBox textBoxNote;
    private System.Windows.Forms.Label labelMaxVario;
    private System.Windows.Forms.TextBox textBoxMaxVario;
    private System.Windows.Forms.Label labelMinVario;
    private System.Windows.Forms.TextBox textBoxMinVario;
    private System.Windows.Forms.Label labelMaxAltitude;
    private System.Windows.Forms.TextBox textBoxMaxAlt;
    private System.Windows.Forms.Label labelMinAltitude;
    private System.Windows.Forms.TextBox textBoxMinAlt;
    private System.Windows.Forms.Label labelSampleTime;
    private System.Windows.Forms.TextBox textBoxSampleTime;
    private System.Windows.Forms.Label labelFlightLength;
    private System.Windows.Forms.TextBox textBoxFlightLength;
    private System.Windows.Forms.TabPage mainTabPageGraph;
    private System.Windows.Forms.PictureBox pictureBoxFacebook;
    private System.Windows.Forms.CheckedListBox showCheckedBoxItems;
    private System.Windows.Forms.TabControl mainTabControlMain;
    private System.Windows.Forms.TabPage mainTabPageGoogleEarth;
    private System.Windows.Forms.GroupBox groupBoxFlightProperties;
    private System.Windows.Forms.Label labelAvrgSpeed;
    private System.Windows.Forms.TextBox textBoxAvrgSpeed;
    private System.Windows.Forms.Label labelMaxSpeed;
    private System.Windows.Forms.TextBox textBoxMaxSpeed;
    private System.Windows.Forms.Label labelF5J_Alt;
    private System.Windows.Forms.TextBox textBoxF5J_Alt;
    private System.ComponentModel.BackgroundWorker backgroundWorker1;
    private System.Windows.Forms.LinkLabel linkLabelLegend;
    private System.Windows.Forms.ProgressBar progressBarDownloadInstallation;
    private System.Windows.Forms.Label labelInstallationDownload;
    private System.Windows.Forms.CheckBox checkBoxTimeFormat;
}
}
