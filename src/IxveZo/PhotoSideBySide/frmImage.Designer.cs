namespace IxveZo.PhotoSideBySide
{
    partial class frmImage
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.rlMainHorizontal = new Lyquidity.UtilityLibrary.Controls.RulerControl();
            this.rlMainVertical = new Lyquidity.UtilityLibrary.Controls.RulerControl();
            this.mainPictureBox = new System.Windows.Forms.PictureBox();
            this.mainVScroll = new System.Windows.Forms.VScrollBar();
            this.mainHScroll = new System.Windows.Forms.HScrollBar();
            this.comparePanel = new System.Windows.Forms.Panel();
            this.rlCompareHorizontal = new Lyquidity.UtilityLibrary.Controls.RulerControl();
            this.rlCompareVertical = new Lyquidity.UtilityLibrary.Controls.RulerControl();
            this.comparePictureBox = new System.Windows.Forms.PictureBox();
            this.compareVScroll = new System.Windows.Forms.VScrollBar();
            this.compareHScroll = new System.Windows.Forms.HScrollBar();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.compareToolsPanel = new System.Windows.Forms.Panel();
            this.compareToggleButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.noGridButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.centreLinesButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.gridButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.zoomToolButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.cropButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.fullScreenButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.rulerButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.overlayButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.chkSyncZoom = new System.Windows.Forms.CheckBox();
            this.rulerLabel = new System.Windows.Forms.Label();
            this.txtMainInfo = new System.Windows.Forms.TextBox();
            this.mainCommentsBox = new IxveZo.PhotoSideBySide.CustomTextBoxLabel();
            this.picOverviewMain = new IxveZo.PhotoSideBySide.OverviewPictureBox();
            this.mainZoomComboBox = new IxveZo.PhotoSideBySide.CustomComboBox();
            this.tbMain = new System.Windows.Forms.TrackBar();
            this.mainGroupBox = new System.Windows.Forms.GroupBox();
            this.mainFirstButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.mainPreviousButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.mainNextButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.mainLastButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.mainCropButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.txtCompareInfo = new System.Windows.Forms.TextBox();
            this.compareCommentsBox = new IxveZo.PhotoSideBySide.CustomTextBoxLabel();
            this.picOverviewCompare = new IxveZo.PhotoSideBySide.OverviewPictureBox();
            this.compareZoomComboBox = new IxveZo.PhotoSideBySide.CustomComboBox();
            this.tbCompare = new System.Windows.Forms.TrackBar();
            this.toolsGroupBox = new System.Windows.Forms.GroupBox();
            this.compareFirstButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.comparePreviousButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.compareNextButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.compareLastButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.compareSaveButton = new IxveZo.PhotoSideBySide.CustomButton();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.firstPhotoMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.openMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.mainHistoryMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.editSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tiMainSave = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.mainSaveAsMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.printMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.printPreviewMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.mainPrintSetupMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.mainPrintBothMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.editSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tiMainUndo = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.mainReloadMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.mainRotateMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.rotateRightMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.rotateLeftMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.mainRotate180MenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.flipHorizontalMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.flipVerticalMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.mainSharpenMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.brightnessMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.cropMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.mainZoomMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.mainFitMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.editSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mainImageInfoMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.mainExplorerMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.rulerSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mainActualSizeMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.tiViewRulerMeasureDistance = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.secondPhotoMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareOpenMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareCloseMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.syncSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tiCompareSave = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareSaveAsMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.comparePrintMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.comparePrintPreviewMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.comparePrintSetupMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.comparePrintBothMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.syncSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tiCompareUndo = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareReloadMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareRotateMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareRotate90MenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareRotate270MenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareRotate180MenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareFlipHorizontalMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareFlipVerticalMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareSharpenMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareBrightnessMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareCropMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareFitMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareRefreshMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.swapSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.compareImageInfoMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.compareExplorerMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.rulerSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.compareActualSizeMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.tiViewRulerMeasureDistanceCompare = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.viewMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.zoomToolMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.zoomOutMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.fitToWindowMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.selectionMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.rotateMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.viewSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fullScreenMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.bottomPanelMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.viewSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tiViewRuler = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.rulerUnitsMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.menuItemScaleCentimetres = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.menuItemScaleMetric = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemScaleInches = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.menuItemScalePoints = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemScalePixels = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.toolsMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.settingsMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.languageMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.languageFirstMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.languageSecondMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.languageThirdMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.optionsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.imageSelectMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.slideshowMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.sendEmailMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.optionsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.helpMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.helpTopicsMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.websiteMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.homePageMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.supportMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.helpSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.licenceInfoMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.purchaseMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.uninstallMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.helpSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.versionMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.aboutMenuItem = new IxveZo.PhotoSideBySide.CustomMainMenuItem();
            this.saveDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.mainPanel.SuspendLayout();
            this.comparePanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.mainGroupBox.SuspendLayout();
            this.toolsGroupBox.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comparePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOverviewMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOverviewCompare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompare)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.mainPanel.Controls.Add(this.rlMainHorizontal);
            this.mainPanel.Controls.Add(this.rlMainVertical);
            this.mainPanel.Controls.Add(this.mainVScroll);
            this.mainPanel.Controls.Add(this.mainHScroll);
            this.mainPanel.Controls.Add(this.mainPictureBox);
            this.mainPanel.Location = new System.Drawing.Point(0, 24);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(500, 524);
            this.mainPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MarkMainPanelClicked);
            // 
            // rlMainHorizontal
            // 
            this.rlMainHorizontal.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.rlMainHorizontal.Location = new System.Drawing.Point(20, 0);
            this.rlMainHorizontal.Name = "rlMainHorizontal";
            this.rlMainHorizontal.Size = new System.Drawing.Size(463, 20);
            this.rlMainHorizontal.Visible = false;
            this.rlMainHorizontal.HooverValue += new Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEventHandler(this.OnMainRulerHorizontalHoover);
            // 
            // rlMainVertical
            // 
            this.rlMainVertical.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.rlMainVertical.Location = new System.Drawing.Point(0, 20);
            this.rlMainVertical.Name = "rlMainVertical";
            this.rlMainVertical.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.rlMainVertical.Size = new System.Drawing.Size(20, 487);
            this.rlMainVertical.Visible = false;
            this.rlMainVertical.HooverValue += new Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEventHandler(this.OnMainRulerVerticalHoover);
            // 
            // mainPictureBox
            // 
            this.mainPictureBox.AllowDrop = true;
            this.mainPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.mainPictureBox.Location = new System.Drawing.Point(0, 0);
            this.mainPictureBox.Name = "mainPictureBox";
            this.mainPictureBox.Size = new System.Drawing.Size(483, 507);
            this.mainPictureBox.TabStop = false;
            this.mainPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintMainImage);
            this.mainPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMainPictureMouseDown);
            this.mainPictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MainImageMouseClick);
            this.mainPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMainPictureMouseMove);
            this.mainPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMainPictureMouseUp);
            this.mainPictureBox.MouseEnter += new System.EventHandler(this.OnPictureMouseEnter);
            this.mainPictureBox.DragOver += new System.Windows.Forms.DragEventHandler(this.OnPictureDragOver);
            this.mainPictureBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnPictureDragDrop);
            // 
            // mainVScroll
            // 
            this.mainVScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.mainVScroll.Location = new System.Drawing.Point(483, 0);
            this.mainVScroll.Name = "mainVScroll";
            this.mainVScroll.Size = new System.Drawing.Size(17, 507);
            this.mainVScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.MainVerticalScroll);
            this.mainVScroll.ValueChanged += new System.EventHandler(this.OnMainVScrollChanged);
            // 
            // mainHScroll
            // 
            this.mainHScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.mainHScroll.Location = new System.Drawing.Point(0, 507);
            this.mainHScroll.Name = "mainHScroll";
            this.mainHScroll.Size = new System.Drawing.Size(483, 17);
            this.mainHScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.MainHorizontalScroll);
            this.mainHScroll.ValueChanged += new System.EventHandler(this.OnMainHScrollChanged);
            // 
            // comparePanel
            // 
            this.comparePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.comparePanel.Controls.Add(this.rlCompareHorizontal);
            this.comparePanel.Controls.Add(this.rlCompareVertical);
            this.comparePanel.Controls.Add(this.compareVScroll);
            this.comparePanel.Controls.Add(this.compareHScroll);
            this.comparePanel.Controls.Add(this.comparePictureBox);
            this.comparePanel.Location = new System.Drawing.Point(500, 24);
            this.comparePanel.Name = "comparePanel";
            this.comparePanel.Size = new System.Drawing.Size(500, 524);
            this.comparePanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MarkComparePanelClicked);
            // 
            // rlCompareHorizontal
            // 
            this.rlCompareHorizontal.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.rlCompareHorizontal.Location = new System.Drawing.Point(20, 0);
            this.rlCompareHorizontal.Name = "rlCompareHorizontal";
            this.rlCompareHorizontal.Size = new System.Drawing.Size(463, 20);
            this.rlCompareHorizontal.Visible = false;
            this.rlCompareHorizontal.HooverValue += new Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEventHandler(this.OnCompareRulerHorizontalHoover);
            // 
            // rlCompareVertical
            // 
            this.rlCompareVertical.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.rlCompareVertical.Location = new System.Drawing.Point(0, 20);
            this.rlCompareVertical.Name = "rlCompareVertical";
            this.rlCompareVertical.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.rlCompareVertical.Size = new System.Drawing.Size(20, 487);
            this.rlCompareVertical.Visible = false;
            this.rlCompareVertical.HooverValue += new Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEventHandler(this.OnCompareRulerVerticalHoover);
            // 
            // comparePictureBox
            // 
            this.comparePictureBox.AllowDrop = true;
            this.comparePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.comparePictureBox.Location = new System.Drawing.Point(0, 0);
            this.comparePictureBox.Name = "comparePictureBox";
            this.comparePictureBox.Size = new System.Drawing.Size(483, 507);
            this.comparePictureBox.TabStop = false;
            this.comparePictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintCompareView);
            this.comparePictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnComparePictureMouseDown);
            this.comparePictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CompareImageMouseClick);
            this.comparePictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnComparePictureMouseMove);
            this.comparePictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnComparePictureMouseUp);
            this.comparePictureBox.MouseEnter += new System.EventHandler(this.OnPictureMouseEnter);
            this.comparePictureBox.DragOver += new System.Windows.Forms.DragEventHandler(this.OnPictureDragOver);
            this.comparePictureBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnPictureDragDrop);
            // 
            // compareVScroll
            // 
            this.compareVScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.compareVScroll.Location = new System.Drawing.Point(483, 0);
            this.compareVScroll.Name = "compareVScroll";
            this.compareVScroll.Size = new System.Drawing.Size(17, 507);
            this.compareVScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.CompareVerticalScroll);
            this.compareVScroll.ValueChanged += new System.EventHandler(this.OnCompareVScrollChanged);
            // 
            // compareHScroll
            // 
            this.compareHScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.compareHScroll.Location = new System.Drawing.Point(0, 507);
            this.compareHScroll.Name = "compareHScroll";
            this.compareHScroll.Size = new System.Drawing.Size(483, 17);
            this.compareHScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.CompareHorizontalScroll);
            this.compareHScroll.ValueChanged += new System.EventHandler(this.OnCompareHScrollChanged);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.compareToggleButton);
            this.bottomPanel.Controls.Add(this.noGridButton);
            this.bottomPanel.Controls.Add(this.centreLinesButton);
            this.bottomPanel.Controls.Add(this.gridButton);
            this.bottomPanel.Controls.Add(this.zoomToolButton);
            this.bottomPanel.Controls.Add(this.cropButton);
            this.bottomPanel.Controls.Add(this.fullScreenButton);
            this.bottomPanel.Controls.Add(this.rulerButton);
            this.bottomPanel.Controls.Add(this.rulerLabel);
            this.bottomPanel.Controls.Add(this.mainGroupBox);
            this.bottomPanel.Controls.Add(this.compareToolsPanel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 548);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(1000, 152);
            // 
            // compareToggleButton
            // 
            this.compareToggleButton.Location = new System.Drawing.Point(4, 4);
            this.compareToggleButton.Name = "compareToggleButton";
            this.compareToggleButton.Size = new System.Drawing.Size(84, 24);
            this.compareToggleButton.Text = Licensing.LocalizedStrings.LocalizeText(Licensing.StringPool.ReadString(13911));
            this.compareToggleButton.Click += new System.EventHandler(this.ToggleCompareView);
            // 
            // noGridButton
            // 
            this.noGridButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.noGridButton.Location = new System.Drawing.Point(92, 4);
            this.noGridButton.Name = "noGridButton";
            this.noGridButton.Size = new System.Drawing.Size(84, 24);
            this.noGridButton.Text = "No grid";
            this.noGridButton.Click += new System.EventHandler(this.SetGridStyleZero);
            // 
            // centreLinesButton
            // 
            this.centreLinesButton.Location = new System.Drawing.Point(180, 4);
            this.centreLinesButton.Name = "centreLinesButton";
            this.centreLinesButton.Size = new System.Drawing.Size(84, 24);
            this.centreLinesButton.Text = "Centre lines";
            this.centreLinesButton.Click += new System.EventHandler(this.SetGridStyleOne);
            // 
            // gridButton
            // 
            this.gridButton.Location = new System.Drawing.Point(268, 4);
            this.gridButton.Name = "gridButton";
            this.gridButton.Size = new System.Drawing.Size(84, 24);
            this.gridButton.Text = "Grid";
            this.gridButton.Click += new System.EventHandler(this.SetGridStyleTwo);
            // 
            // zoomToolButton
            // 
            this.zoomToolButton.Location = new System.Drawing.Point(356, 4);
            this.zoomToolButton.Name = "zoomToolButton";
            this.zoomToolButton.Size = new System.Drawing.Size(84, 24);
            this.zoomToolButton.Text = "Zoom";
            this.zoomToolButton.Click += new System.EventHandler(this.ZoomToolButtonClick);
            // 
            // cropButton
            // 
            this.cropButton.Location = new System.Drawing.Point(444, 4);
            this.cropButton.Name = "cropButton";
            this.cropButton.Size = new System.Drawing.Size(84, 24);
            this.cropButton.Text = "Crop";
            this.cropButton.Click += new System.EventHandler(this.btnCrop_Click);
            // 
            // fullScreenButton
            // 
            this.fullScreenButton.Location = new System.Drawing.Point(532, 4);
            this.fullScreenButton.Name = "fullScreenButton";
            this.fullScreenButton.Size = new System.Drawing.Size(84, 24);
            this.fullScreenButton.Text = "Full screen";
            this.fullScreenButton.Click += new System.EventHandler(this.btnFullScreen_Click);
            // 
            // rulerButton
            // 
            this.rulerButton.Location = new System.Drawing.Point(620, 4);
            this.rulerButton.Name = "rulerButton";
            this.rulerButton.Size = new System.Drawing.Size(84, 24);
            this.rulerButton.Text = "Rulers";
            this.rulerButton.Click += new System.EventHandler(this.OnViewRulerClick);
            // 
            // overlayButton
            // 
            this.overlayButton.Location = new System.Drawing.Point(0, 4);
            this.overlayButton.Name = "overlayButton";
            this.overlayButton.Size = new System.Drawing.Size(84, 24);
            this.overlayButton.Text = "Overlay";
            this.overlayButton.Click += new System.EventHandler(this.OnOverlayOpenClick);
            // 
            // chkSyncZoom
            // 
            this.chkSyncZoom.Location = new System.Drawing.Point(88, 6);
            this.chkSyncZoom.Name = "chkSyncZoom";
            this.chkSyncZoom.Size = new System.Drawing.Size(90, 20);
            this.chkSyncZoom.Text = "Link zoom";
            this.chkSyncZoom.CheckedChanged += new System.EventHandler(this.RefreshCompare);
            // 
            // rulerLabel
            // 
            this.rulerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.rulerLabel.Location = new System.Drawing.Point(890, 8);
            this.rulerLabel.Name = "rulerLabel";
            this.rulerLabel.Size = new System.Drawing.Size(106, 18);
            // 
            // mainGroupBox
            // 
            this.mainGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
            this.mainGroupBox.Controls.Add(this.txtMainInfo);
            this.mainGroupBox.Controls.Add(this.mainCommentsBox);
            this.mainGroupBox.Controls.Add(this.picOverviewMain);
            this.mainGroupBox.Controls.Add(this.mainZoomComboBox);
            this.mainGroupBox.Controls.Add(this.tbMain);
            this.mainGroupBox.Controls.Add(this.mainFirstButton);
            this.mainGroupBox.Controls.Add(this.mainPreviousButton);
            this.mainGroupBox.Controls.Add(this.mainNextButton);
            this.mainGroupBox.Controls.Add(this.mainLastButton);
            this.mainGroupBox.Controls.Add(this.mainCropButton);
            this.mainGroupBox.Location = new System.Drawing.Point(2, 30);
            this.mainGroupBox.Name = "mainGroupBox";
            this.mainGroupBox.Size = new System.Drawing.Size(452, 120);
            this.mainGroupBox.TabStop = false;
            this.mainGroupBox.Text = "First photo";
            // 
            // txtMainInfo
            // 
            this.txtMainInfo.Location = new System.Drawing.Point(6, 16);
            this.txtMainInfo.Multiline = true;
            this.txtMainInfo.Name = "txtMainInfo";
            this.txtMainInfo.ReadOnly = true;
            this.txtMainInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMainInfo.Size = new System.Drawing.Size(150, 70);
            this.txtMainInfo.DoubleClick += new System.EventHandler(this.ShowMainImageInfo);
            // 
            // mainCommentsBox
            // 
            this.mainCommentsBox.Location = new System.Drawing.Point(160, 16);
            this.mainCommentsBox.Name = "mainCommentsBox";
            this.mainCommentsBox.Size = new System.Drawing.Size(170, 70);
            this.mainCommentsBox.DoubleClick += new System.EventHandler(this.ShowImageInfo);
            this.mainCommentsBox.Leave += new System.EventHandler(this.txtMainComments_Leave);
            // 
            // picOverviewMain
            // 
            this.picOverviewMain.Location = new System.Drawing.Point(334, 16);
            this.picOverviewMain.Name = "picOverviewMain";
            this.picOverviewMain.Size = new System.Drawing.Size(110, 70);
            this.picOverviewMain.TabStop = false;
            // 
            // mainZoomComboBox
            // 
            this.mainZoomComboBox.ItemHeight = 16;
            this.mainZoomComboBox.Items.AddRange(new object[] {
                "10%",
                "25%",
                "50%",
                "75%",
                "100%",
                "150%",
                "200%",
                "300%",
                "400%",
                "----------",
                Licensing.LocalizedStrings.LocalizeText("Original image size (%s%)"),
                Licensing.LocalizedStrings.LocalizeText("Actual size on screen (%s%)"),
                Licensing.LocalizedStrings.LocalizeText("Stretch to fill the view")});
            this.mainZoomComboBox.Location = new System.Drawing.Point(6, 92);
            this.mainZoomComboBox.Name = "mainZoomComboBox";
            this.mainZoomComboBox.Size = new System.Drawing.Size(96, 22);
            this.mainZoomComboBox.SelectedIndexChanged += new System.EventHandler(this.cmbZoomMain_SelectedIndexChanged);
            this.mainZoomComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnMainZoomKeyPress);
            // 
            // tbMain
            // 
            this.tbMain.AutoSize = false;
            this.tbMain.Location = new System.Drawing.Point(106, 90);
            this.tbMain.Maximum = IxveZo.PhotoSideBySide.Properties.Settings.Default.ZoomSliderMax;
            this.tbMain.Minimum = IxveZo.PhotoSideBySide.Properties.Settings.Default.ZoomSliderMin;
            this.tbMain.Name = "tbMain";
            this.tbMain.Size = new System.Drawing.Size(134, 26);
            this.tbMain.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbMain.Value = IxveZo.PhotoSideBySide.Properties.Settings.Default.ZoomSliderMin;
            this.tbMain.ValueChanged += new System.EventHandler(this.OnMainZoomTrackChanged);
            // 
            // mainFirstButton
            // 
            this.mainFirstButton.Location = new System.Drawing.Point(244, 90);
            this.mainFirstButton.Name = "mainFirstButton";
            this.mainFirstButton.Size = new System.Drawing.Size(30, 24);
            this.mainFirstButton.Text = "|<";
            this.mainFirstButton.Click += new System.EventHandler(this.LoadFirstPhotoClick);
            // 
            // mainPreviousButton
            // 
            this.mainPreviousButton.Location = new System.Drawing.Point(276, 90);
            this.mainPreviousButton.Name = "mainPreviousButton";
            this.mainPreviousButton.Size = new System.Drawing.Size(30, 24);
            this.mainPreviousButton.Text = "<";
            this.mainPreviousButton.Click += new System.EventHandler(this.LoadPreviousPhotoClick);
            // 
            // mainNextButton
            // 
            this.mainNextButton.Location = new System.Drawing.Point(308, 90);
            this.mainNextButton.Name = "mainNextButton";
            this.mainNextButton.Size = new System.Drawing.Size(30, 24);
            this.mainNextButton.Text = ">";
            this.mainNextButton.Click += new System.EventHandler(this.LoadNextPhotoClick);
            // 
            // mainLastButton
            // 
            this.mainLastButton.Location = new System.Drawing.Point(340, 90);
            this.mainLastButton.Name = "mainLastButton";
            this.mainLastButton.Size = new System.Drawing.Size(30, 24);
            this.mainLastButton.Text = ">|";
            this.mainLastButton.Click += new System.EventHandler(this.LoadLastPhotoClick);
            // 
            // mainCropButton
            // 
            this.mainCropButton.Location = new System.Drawing.Point(372, 90);
            this.mainCropButton.Name = "mainCropButton";
            this.mainCropButton.Size = new System.Drawing.Size(60, 24);
            this.mainCropButton.Text = "Crop";
            this.mainCropButton.Click += new System.EventHandler(this.CropMainButtonClick);
            // 
            // compareToolsPanel: holds the tools that act on both photos. SetMainControlsEnabled
            // shows it with the first photo and SetCompareControlsEnabled shows them with the second.
            // 
            this.compareToolsPanel.Controls.Add(this.overlayButton);
            this.compareToolsPanel.Controls.Add(this.chkSyncZoom);
            this.compareToolsPanel.Location = new System.Drawing.Point(708, 0);
            this.compareToolsPanel.Name = "compareToolsPanel";
            this.compareToolsPanel.Size = new System.Drawing.Size(180, 30);
            // 
            // toolsGroupBox: on the form over bottomPanel, so that it shows with the second photo
            // while SetMainControlsEnabled hides bottomPanel's controls.
            // 
            this.toolsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.toolsGroupBox.Controls.Add(this.txtCompareInfo);
            this.toolsGroupBox.Controls.Add(this.compareCommentsBox);
            this.toolsGroupBox.Controls.Add(this.picOverviewCompare);
            this.toolsGroupBox.Controls.Add(this.compareZoomComboBox);
            this.toolsGroupBox.Controls.Add(this.tbCompare);
            this.toolsGroupBox.Controls.Add(this.compareFirstButton);
            this.toolsGroupBox.Controls.Add(this.comparePreviousButton);
            this.toolsGroupBox.Controls.Add(this.compareNextButton);
            this.toolsGroupBox.Controls.Add(this.compareLastButton);
            this.toolsGroupBox.Controls.Add(this.compareSaveButton);
            this.toolsGroupBox.Location = new System.Drawing.Point(546, 578);
            this.toolsGroupBox.Name = "toolsGroupBox";
            this.toolsGroupBox.Size = new System.Drawing.Size(452, 120);
            this.toolsGroupBox.TabStop = false;
            this.toolsGroupBox.Text = "Second photo";
            // 
            // txtCompareInfo
            // 
            this.txtCompareInfo.Location = new System.Drawing.Point(6, 16);
            this.txtCompareInfo.Multiline = true;
            this.txtCompareInfo.Name = "txtCompareInfo";
            this.txtCompareInfo.ReadOnly = true;
            this.txtCompareInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCompareInfo.Size = new System.Drawing.Size(150, 70);
            // 
            // compareCommentsBox
            // 
            this.compareCommentsBox.Location = new System.Drawing.Point(160, 16);
            this.compareCommentsBox.Name = "compareCommentsBox";
            this.compareCommentsBox.Size = new System.Drawing.Size(170, 70);
            this.compareCommentsBox.Leave += new System.EventHandler(this.txtCompareComments_Leave);
            // 
            // picOverviewCompare
            // 
            this.picOverviewCompare.Location = new System.Drawing.Point(334, 16);
            this.picOverviewCompare.Name = "picOverviewCompare";
            this.picOverviewCompare.Size = new System.Drawing.Size(110, 70);
            this.picOverviewCompare.TabStop = false;
            // 
            // compareZoomComboBox
            // 
            this.compareZoomComboBox.ItemHeight = 16;
            this.compareZoomComboBox.Items.AddRange(new object[] {
                "10%",
                "25%",
                "50%",
                "75%",
                "100%",
                "150%",
                "200%",
                "300%",
                "400%",
                "----------",
                Licensing.LocalizedStrings.LocalizeText(Licensing.StringPool.ReadString(11882)),
                Licensing.LocalizedStrings.LocalizeText(Licensing.StringPool.ReadString(11832)),
                Licensing.LocalizedStrings.LocalizeText(Licensing.StringPool.ReadString(11855))});
            this.compareZoomComboBox.Location = new System.Drawing.Point(6, 92);
            this.compareZoomComboBox.Name = "compareZoomComboBox";
            this.compareZoomComboBox.Size = new System.Drawing.Size(96, 22);
            this.compareZoomComboBox.SelectedIndexChanged += new System.EventHandler(this.cmbZoomCompare_SelectedIndexChanged);
            this.compareZoomComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnCompareZoomKeyPress);
            // 
            // tbCompare
            // 
            this.tbCompare.AutoSize = false;
            this.tbCompare.Location = new System.Drawing.Point(106, 90);
            this.tbCompare.Maximum = IxveZo.PhotoSideBySide.Properties.Settings.Default.ZoomSliderMax;
            this.tbCompare.Minimum = IxveZo.PhotoSideBySide.Properties.Settings.Default.ZoomSliderMin;
            this.tbCompare.Name = "tbCompare";
            this.tbCompare.Size = new System.Drawing.Size(134, 26);
            this.tbCompare.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbCompare.Value = IxveZo.PhotoSideBySide.Properties.Settings.Default.ZoomSliderMin;
            this.tbCompare.ValueChanged += new System.EventHandler(this.OnCompareZoomTrackChanged);
            // 
            // compareFirstButton
            // 
            this.compareFirstButton.Location = new System.Drawing.Point(244, 90);
            this.compareFirstButton.Name = "compareFirstButton";
            this.compareFirstButton.Size = new System.Drawing.Size(30, 24);
            this.compareFirstButton.Text = "|<";
            this.compareFirstButton.Click += new System.EventHandler(this.LoadFirstComparePhotoClick);
            // 
            // comparePreviousButton
            // 
            this.comparePreviousButton.Location = new System.Drawing.Point(276, 90);
            this.comparePreviousButton.Name = "comparePreviousButton";
            this.comparePreviousButton.Size = new System.Drawing.Size(30, 24);
            this.comparePreviousButton.Text = "<";
            this.comparePreviousButton.Click += new System.EventHandler(this.LoadPreviousComparePhotoClick);
            // 
            // compareNextButton
            // 
            this.compareNextButton.Location = new System.Drawing.Point(308, 90);
            this.compareNextButton.Name = "compareNextButton";
            this.compareNextButton.Size = new System.Drawing.Size(30, 24);
            this.compareNextButton.Text = ">";
            this.compareNextButton.Click += new System.EventHandler(this.LoadNextComparePhotoClick);
            // 
            // compareLastButton
            // 
            this.compareLastButton.Location = new System.Drawing.Point(340, 90);
            this.compareLastButton.Name = "compareLastButton";
            this.compareLastButton.Size = new System.Drawing.Size(30, 24);
            this.compareLastButton.Text = ">|";
            this.compareLastButton.Click += new System.EventHandler(this.LoadLastComparePhotoClick);
            // 
            // compareSaveButton
            // 
            this.compareSaveButton.Enabled = false;
            this.compareSaveButton.Location = new System.Drawing.Point(372, 90);
            this.compareSaveButton.Name = "compareSaveButton";
            this.compareSaveButton.Size = new System.Drawing.Size(60, 24);
            this.compareSaveButton.Text = "Save";
            this.compareSaveButton.Click += new System.EventHandler(this.SaveCompareButtonClick);
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.mainMenuStrip.AutoSize = false;
            this.mainMenuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.firstPhotoMenuItem,
                this.secondPhotoMenuItem,
                this.viewMenuItem,
                this.toolsMenuItem,
                this.helpMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(1000, 24);
            // 
            // firstPhotoMenuItem
            // 
            this.firstPhotoMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.openMenuItem,
                this.mainHistoryMenuItem,
                this.editSeparator1,
                this.tiMainSave,
                this.mainSaveAsMenuItem,
                this.printMenuItem,
                this.printPreviewMenuItem,
                this.mainPrintSetupMenuItem,
                this.mainPrintBothMenuItem,
                this.editSeparator2,
                this.tiMainUndo,
                this.mainReloadMenuItem,
                this.mainRotateMenuItem,
                this.mainSharpenMenuItem,
                this.brightnessMenuItem,
                this.cropMenuItem,
                this.mainZoomMenuItem,
                this.mainFitMenuItem,
                this.editSeparator3,
                this.mainImageInfoMenuItem,
                this.mainExplorerMenuItem,
                this.slideshowMenuItem,
                this.sendEmailMenuItem,
                this.rulerSeparator2,
                this.mainActualSizeMenuItem,
                this.tiViewRulerMeasureDistance});
            this.firstPhotoMenuItem.Name = "firstPhotoMenuItem";
            this.firstPhotoMenuItem.Text = "First photo";
            // 
            // openMenuItem
            // 
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.Text = "Open...";
            this.openMenuItem.Click += new System.EventHandler(this.OnOpenMainClick);
            // 
            // mainHistoryMenuItem
            // 
            this.mainHistoryMenuItem.Name = "mainHistoryMenuItem";
            this.mainHistoryMenuItem.Text = "Recent photos...";
            this.mainHistoryMenuItem.Click += new System.EventHandler(this.ShowOpenedImagesList);
            // 
            // editSeparator1
            // 
            this.editSeparator1.Name = "editSeparator1";
            // 
            // tiMainSave
            // 
            this.tiMainSave.Enabled = false;
            this.tiMainSave.Name = "tiMainSave";
            this.tiMainSave.Text = "Save";
            this.tiMainSave.Click += new System.EventHandler(this.SaveMainImage);
            // 
            // mainSaveAsMenuItem
            // 
            this.mainSaveAsMenuItem.Name = "mainSaveAsMenuItem";
            this.mainSaveAsMenuItem.Text = "Save as...";
            this.mainSaveAsMenuItem.Click += new System.EventHandler(this.SaveMainImageAs);
            // 
            // printMenuItem
            // 
            this.printMenuItem.Name = "printMenuItem";
            this.printMenuItem.Text = "Print...";
            this.printMenuItem.Click += new System.EventHandler(this.ShowMainPrintDialog);
            // 
            // printPreviewMenuItem
            // 
            this.printPreviewMenuItem.Name = "printPreviewMenuItem";
            this.printPreviewMenuItem.Text = "Print preview...";
            this.printPreviewMenuItem.Click += new System.EventHandler(this.ShowMainPrintPreview);
            // 
            // mainPrintSetupMenuItem
            // 
            this.mainPrintSetupMenuItem.Name = "mainPrintSetupMenuItem";
            this.mainPrintSetupMenuItem.Text = "Print setup...";
            this.mainPrintSetupMenuItem.Click += new System.EventHandler(this.ShowMainPrintSetup);
            // 
            // mainPrintBothMenuItem
            // 
            this.mainPrintBothMenuItem.Name = "mainPrintBothMenuItem";
            this.mainPrintBothMenuItem.Text = "Print both photos...";
            this.mainPrintBothMenuItem.Click += new System.EventHandler(this.OnPrintClick);
            // 
            // editSeparator2
            // 
            this.editSeparator2.Name = "editSeparator2";
            // 
            // tiMainUndo
            // 
            this.tiMainUndo.Enabled = false;
            this.tiMainUndo.Name = "tiMainUndo";
            this.tiMainUndo.Text = "Undo";
            this.tiMainUndo.Click += new System.EventHandler(this.OnUndoMainClick);
            // 
            // mainReloadMenuItem
            // 
            this.mainReloadMenuItem.Name = "mainReloadMenuItem";
            this.mainReloadMenuItem.Text = "Reload";
            this.mainReloadMenuItem.Click += new System.EventHandler(this.ReloadMainImage);
            // 
            // mainRotateMenuItem
            // 
            this.mainRotateMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.rotateRightMenuItem,
                this.rotateLeftMenuItem,
                this.mainRotate180MenuItem,
                this.flipHorizontalMenuItem,
                this.flipVerticalMenuItem});
            this.mainRotateMenuItem.Name = "mainRotateMenuItem";
            this.mainRotateMenuItem.Text = "Rotate and flip";
            // 
            // rotateRightMenuItem
            // 
            this.rotateRightMenuItem.Name = "rotateRightMenuItem";
            this.rotateRightMenuItem.Text = "Rotate 90° clockwise";
            this.rotateRightMenuItem.Click += new System.EventHandler(this.RotateMain90Click);
            // 
            // rotateLeftMenuItem
            // 
            this.rotateLeftMenuItem.Name = "rotateLeftMenuItem";
            this.rotateLeftMenuItem.Text = "Rotate 90° counter-clockwise";
            this.rotateLeftMenuItem.Click += new System.EventHandler(this.RotateMain270Click);
            // 
            // mainRotate180MenuItem
            // 
            this.mainRotate180MenuItem.Name = "mainRotate180MenuItem";
            this.mainRotate180MenuItem.Text = "Rotate 180°";
            this.mainRotate180MenuItem.Click += new System.EventHandler(this.RotateMain180Click);
            // 
            // flipHorizontalMenuItem
            // 
            this.flipHorizontalMenuItem.Name = "flipHorizontalMenuItem";
            this.flipHorizontalMenuItem.Text = "Flip horizontally";
            this.flipHorizontalMenuItem.Click += new System.EventHandler(this.FlipMainHorizontalClick);
            // 
            // flipVerticalMenuItem
            // 
            this.flipVerticalMenuItem.Name = "flipVerticalMenuItem";
            this.flipVerticalMenuItem.Text = "Flip vertically";
            this.flipVerticalMenuItem.Click += new System.EventHandler(this.FlipMainVerticalClick);
            // 
            // mainSharpenMenuItem
            // 
            this.mainSharpenMenuItem.Name = "mainSharpenMenuItem";
            this.mainSharpenMenuItem.Text = "Sharpen";
            this.mainSharpenMenuItem.Click += new System.EventHandler(this.OnSharpenMainClick);
            // 
            // brightnessMenuItem
            // 
            this.brightnessMenuItem.Name = "brightnessMenuItem";
            this.brightnessMenuItem.Text = "Brightness, contrast and gamma...";
            this.brightnessMenuItem.Click += new System.EventHandler(this.ShowMainBrightnessContrast);
            // 
            // cropMenuItem
            // 
            this.cropMenuItem.Name = "cropMenuItem";
            this.cropMenuItem.Text = "Crop";
            this.cropMenuItem.Click += new System.EventHandler(this.CropMainMenuClick);
            // 
            // mainZoomMenuItem
            // 
            this.mainZoomMenuItem.Name = "mainZoomMenuItem";
            this.mainZoomMenuItem.Text = "Zoom tool";
            this.mainZoomMenuItem.Click += new System.EventHandler(this.MainZoomToolClick);
            // 
            // mainFitMenuItem
            // 
            this.mainFitMenuItem.Name = "mainFitMenuItem";
            this.mainFitMenuItem.Text = "Fit to window";
            this.mainFitMenuItem.Click += new System.EventHandler(this.FitMainToWindowClick);
            // 
            // editSeparator3
            // 
            this.editSeparator3.Name = "editSeparator3";
            // 
            // mainImageInfoMenuItem
            // 
            this.mainImageInfoMenuItem.Name = "mainImageInfoMenuItem";
            this.mainImageInfoMenuItem.Text = "Photo information...";
            this.mainImageInfoMenuItem.Click += new System.EventHandler(this.ShowMainImageInfoClick);
            // 
            // mainExplorerMenuItem
            // 
            this.mainExplorerMenuItem.Name = "mainExplorerMenuItem";
            this.mainExplorerMenuItem.Text = "Show in file manager";
            this.mainExplorerMenuItem.Click += new System.EventHandler(this.OpenMainFileExternally);
            // 
            // rulerSeparator2
            // 
            this.rulerSeparator2.Name = "rulerSeparator2";
            // 
            // mainActualSizeMenuItem
            // 
            this.mainActualSizeMenuItem.Enabled = false;
            this.mainActualSizeMenuItem.Name = "mainActualSizeMenuItem";
            this.mainActualSizeMenuItem.Text = "Set actual size from two points";
            this.mainActualSizeMenuItem.Click += new System.EventHandler(this.OnActualSizeClick);
            // 
            // tiViewRulerMeasureDistance
            // 
            this.tiViewRulerMeasureDistance.Enabled = false;
            this.tiViewRulerMeasureDistance.Name = "tiViewRulerMeasureDistance";
            this.tiViewRulerMeasureDistance.Text = "Measure distance";
            this.tiViewRulerMeasureDistance.Click += new System.EventHandler(this.OnMeasureDistanceClick);
            // 
            // secondPhotoMenuItem
            // 
            this.secondPhotoMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.compareOpenMenuItem,
                this.compareCloseMenuItem,
                this.syncSeparator1,
                this.tiCompareSave,
                this.compareSaveAsMenuItem,
                this.comparePrintMenuItem,
                this.comparePrintPreviewMenuItem,
                this.comparePrintSetupMenuItem,
                this.comparePrintBothMenuItem,
                this.syncSeparator2,
                this.tiCompareUndo,
                this.compareReloadMenuItem,
                this.compareRotateMenuItem,
                this.compareSharpenMenuItem,
                this.compareBrightnessMenuItem,
                this.compareCropMenuItem,
                this.compareFitMenuItem,
                this.compareRefreshMenuItem,
                this.swapSeparator,
                this.compareImageInfoMenuItem,
                this.compareExplorerMenuItem,
                this.rulerSeparator3,
                this.compareActualSizeMenuItem,
                this.tiViewRulerMeasureDistanceCompare});
            this.secondPhotoMenuItem.Name = "secondPhotoMenuItem";
            this.secondPhotoMenuItem.Text = "Second photo";
            // 
            // compareOpenMenuItem
            // 
            this.compareOpenMenuItem.Name = "compareOpenMenuItem";
            this.compareOpenMenuItem.Text = "Open...";
            this.compareOpenMenuItem.Click += new System.EventHandler(this.OnOpenCompareClick);
            // 
            // compareCloseMenuItem
            // 
            this.compareCloseMenuItem.Name = "compareCloseMenuItem";
            this.compareCloseMenuItem.Text = "Close";
            this.compareCloseMenuItem.Click += new System.EventHandler(this.CloseCompareView);
            // 
            // syncSeparator1
            // 
            this.syncSeparator1.Name = "syncSeparator1";
            // 
            // tiCompareSave
            // 
            this.tiCompareSave.Enabled = false;
            this.tiCompareSave.Name = "tiCompareSave";
            this.tiCompareSave.Text = "Save";
            this.tiCompareSave.Click += new System.EventHandler(this.SaveCompareImage);
            this.tiCompareSave.EnabledChanged += new System.EventHandler(this.OnCompareSaveEnabledChanged);
            // 
            // compareSaveAsMenuItem
            // 
            this.compareSaveAsMenuItem.Name = "compareSaveAsMenuItem";
            this.compareSaveAsMenuItem.Text = "Save as...";
            this.compareSaveAsMenuItem.Click += new System.EventHandler(this.SaveCompareImageAs);
            // 
            // comparePrintMenuItem
            // 
            this.comparePrintMenuItem.Name = "comparePrintMenuItem";
            this.comparePrintMenuItem.Text = "Print...";
            this.comparePrintMenuItem.Click += new System.EventHandler(this.ShowComparePrintDialog);
            // 
            // comparePrintPreviewMenuItem
            // 
            this.comparePrintPreviewMenuItem.Name = "comparePrintPreviewMenuItem";
            this.comparePrintPreviewMenuItem.Text = "Print preview...";
            this.comparePrintPreviewMenuItem.Click += new System.EventHandler(this.ShowComparePrintPreview);
            // 
            // comparePrintSetupMenuItem
            // 
            this.comparePrintSetupMenuItem.Name = "comparePrintSetupMenuItem";
            this.comparePrintSetupMenuItem.Text = "Print setup...";
            this.comparePrintSetupMenuItem.Click += new System.EventHandler(this.ShowComparePrintSetup);
            // 
            // comparePrintBothMenuItem
            // 
            this.comparePrintBothMenuItem.Name = "comparePrintBothMenuItem";
            this.comparePrintBothMenuItem.Text = "Print both photos...";
            this.comparePrintBothMenuItem.Click += new System.EventHandler(this.OnPrintMenuClick);
            // 
            // syncSeparator2
            // 
            this.syncSeparator2.Name = "syncSeparator2";
            // 
            // tiCompareUndo
            // 
            this.tiCompareUndo.Enabled = false;
            this.tiCompareUndo.Name = "tiCompareUndo";
            this.tiCompareUndo.Text = "Undo";
            this.tiCompareUndo.Click += new System.EventHandler(this.OnUndoCompareClick);
            // 
            // compareReloadMenuItem
            // 
            this.compareReloadMenuItem.Name = "compareReloadMenuItem";
            this.compareReloadMenuItem.Text = "Reload";
            this.compareReloadMenuItem.Click += new System.EventHandler(this.ReloadCompareImage);
            // 
            // compareRotateMenuItem
            // 
            this.compareRotateMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.compareRotate90MenuItem,
                this.compareRotate270MenuItem,
                this.compareRotate180MenuItem,
                this.compareFlipHorizontalMenuItem,
                this.compareFlipVerticalMenuItem});
            this.compareRotateMenuItem.Name = "compareRotateMenuItem";
            this.compareRotateMenuItem.Text = "Rotate and flip";
            // 
            // compareRotate90MenuItem
            // 
            this.compareRotate90MenuItem.Name = "compareRotate90MenuItem";
            this.compareRotate90MenuItem.Text = "Rotate 90° clockwise";
            this.compareRotate90MenuItem.Click += new System.EventHandler(this.RotateCompare90Click);
            // 
            // compareRotate270MenuItem
            // 
            this.compareRotate270MenuItem.Name = "compareRotate270MenuItem";
            this.compareRotate270MenuItem.Text = "Rotate 90° counter-clockwise";
            this.compareRotate270MenuItem.Click += new System.EventHandler(this.RotateCompare270Click);
            // 
            // compareRotate180MenuItem
            // 
            this.compareRotate180MenuItem.Name = "compareRotate180MenuItem";
            this.compareRotate180MenuItem.Text = "Rotate 180°";
            this.compareRotate180MenuItem.Click += new System.EventHandler(this.RotateCompare180Click);
            // 
            // compareFlipHorizontalMenuItem
            // 
            this.compareFlipHorizontalMenuItem.Name = "compareFlipHorizontalMenuItem";
            this.compareFlipHorizontalMenuItem.Text = "Flip horizontally";
            this.compareFlipHorizontalMenuItem.Click += new System.EventHandler(this.FlipCompareHorizontalClick);
            // 
            // compareFlipVerticalMenuItem
            // 
            this.compareFlipVerticalMenuItem.Name = "compareFlipVerticalMenuItem";
            this.compareFlipVerticalMenuItem.Text = "Flip vertically";
            this.compareFlipVerticalMenuItem.Click += new System.EventHandler(this.FlipCompareVerticalClick);
            // 
            // compareSharpenMenuItem
            // 
            this.compareSharpenMenuItem.Name = "compareSharpenMenuItem";
            this.compareSharpenMenuItem.Text = "Sharpen";
            this.compareSharpenMenuItem.Click += new System.EventHandler(this.OnSharpenCompareClick);
            // 
            // compareBrightnessMenuItem
            // 
            this.compareBrightnessMenuItem.Name = "compareBrightnessMenuItem";
            this.compareBrightnessMenuItem.Text = "Brightness, contrast and gamma...";
            this.compareBrightnessMenuItem.Click += new System.EventHandler(this.ShowCompareBrightnessContrast);
            // 
            // compareCropMenuItem
            // 
            this.compareCropMenuItem.Name = "compareCropMenuItem";
            this.compareCropMenuItem.Text = "Crop";
            this.compareCropMenuItem.Click += new System.EventHandler(this.CropCompareMenuClick);
            // 
            // compareFitMenuItem
            // 
            this.compareFitMenuItem.Name = "compareFitMenuItem";
            this.compareFitMenuItem.Text = "Fit to window";
            this.compareFitMenuItem.Click += new System.EventHandler(this.FitCompareToWindowClick);
            // 
            // compareRefreshMenuItem
            // 
            this.compareRefreshMenuItem.Name = "compareRefreshMenuItem";
            this.compareRefreshMenuItem.Text = "Refresh";
            this.compareRefreshMenuItem.Click += new System.EventHandler(this.RefreshCompareViewClick);
            // 
            // swapSeparator
            // 
            this.swapSeparator.Name = "swapSeparator";
            // 
            // compareImageInfoMenuItem
            // 
            this.compareImageInfoMenuItem.Name = "compareImageInfoMenuItem";
            this.compareImageInfoMenuItem.Text = "Photo information...";
            this.compareImageInfoMenuItem.Click += new System.EventHandler(this.ShowCompareImageInfo);
            // 
            // compareExplorerMenuItem
            // 
            this.compareExplorerMenuItem.Name = "compareExplorerMenuItem";
            this.compareExplorerMenuItem.Text = "Show in file manager";
            this.compareExplorerMenuItem.Click += new System.EventHandler(this.OpenCompareFileExternally);
            // 
            // rulerSeparator3
            // 
            this.rulerSeparator3.Name = "rulerSeparator3";
            // 
            // compareActualSizeMenuItem
            // 
            this.compareActualSizeMenuItem.Enabled = false;
            this.compareActualSizeMenuItem.Name = "compareActualSizeMenuItem";
            this.compareActualSizeMenuItem.Text = "Set actual size from two points";
            this.compareActualSizeMenuItem.Click += new System.EventHandler(this.OnActualSizeClick);
            // 
            // tiViewRulerMeasureDistanceCompare
            // 
            this.tiViewRulerMeasureDistanceCompare.Enabled = false;
            this.tiViewRulerMeasureDistanceCompare.Name = "tiViewRulerMeasureDistanceCompare";
            this.tiViewRulerMeasureDistanceCompare.Text = "Measure distance";
            this.tiViewRulerMeasureDistanceCompare.Click += new System.EventHandler(this.OnMeasureDistanceClick);
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.zoomToolMenuItem,
                this.zoomOutMenuItem,
                this.fitToWindowMenuItem,
                this.selectionMenuItem,
                this.rotateMenuItem,
                this.viewSeparator1,
                this.fullScreenMenuItem,
                this.bottomPanelMenuItem,
                this.viewSeparator2,
                this.tiViewRuler,
                this.rulerUnitsMenuItem});
            this.viewMenuItem.Name = "viewMenuItem";
            this.viewMenuItem.Text = "View";
            // 
            // zoomToolMenuItem
            // 
            this.zoomToolMenuItem.Name = "zoomToolMenuItem";
            this.zoomToolMenuItem.Text = "Zoom tool";
            this.zoomToolMenuItem.Click += new System.EventHandler(this.ZoomToolClick);
            // 
            // zoomOutMenuItem
            // 
            this.zoomOutMenuItem.Name = "zoomOutMenuItem";
            this.zoomOutMenuItem.Text = "Zoom out";
            this.zoomOutMenuItem.Click += new System.EventHandler(this.ZoomOutClick);
            // 
            // fitToWindowMenuItem
            // 
            this.fitToWindowMenuItem.Name = "fitToWindowMenuItem";
            this.fitToWindowMenuItem.Text = "Fit to window";
            this.fitToWindowMenuItem.Click += new System.EventHandler(this.FitImageToWindow);
            // 
            // selectionMenuItem
            // 
            this.selectionMenuItem.Name = "selectionMenuItem";
            this.selectionMenuItem.Text = "Rectangular selection";
            this.selectionMenuItem.Click += new System.EventHandler(this.StartRectangularSelection);
            // 
            // rotateMenuItem
            // 
            this.rotateMenuItem.Name = "rotateMenuItem";
            this.rotateMenuItem.Text = "Rotate view";
            this.rotateMenuItem.Click += new System.EventHandler(this.OnRotateClick);
            // 
            // viewSeparator1
            // 
            this.viewSeparator1.Name = "viewSeparator1";
            // 
            // fullScreenMenuItem
            // 
            this.fullScreenMenuItem.Enabled = false;
            this.fullScreenMenuItem.Name = "fullScreenMenuItem";
            this.fullScreenMenuItem.Text = "Full screen";
            this.fullScreenMenuItem.Click += new System.EventHandler(this.btnFullScreen_Click);
            // 
            // bottomPanelMenuItem
            // 
            this.bottomPanelMenuItem.Name = "bottomPanelMenuItem";
            this.bottomPanelMenuItem.Text = "Bottom panel";
            this.bottomPanelMenuItem.Click += new System.EventHandler(this.ToggleBottomPanel);
            // 
            // viewSeparator2
            // 
            this.viewSeparator2.Name = "viewSeparator2";
            // 
            // tiViewRuler
            // 
            this.tiViewRuler.Enabled = false;
            this.tiViewRuler.Name = "tiViewRuler";
            this.tiViewRuler.Text = "Rulers";
            this.tiViewRuler.Click += new System.EventHandler(this.OnViewRulerClick);
            // 
            // rulerUnitsMenuItem
            // 
            this.rulerUnitsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuItemScaleCentimetres,
                this.menuItemScaleMetric,
                this.menuItemScaleInches,
                this.menuItemScalePoints,
                this.menuItemScalePixels});
            this.rulerUnitsMenuItem.Enabled = false;
            this.rulerUnitsMenuItem.Name = "rulerUnitsMenuItem";
            this.rulerUnitsMenuItem.Text = "Ruler units";
            // 
            // menuItemScaleCentimetres
            // 
            this.menuItemScaleCentimetres.Checked = true;
            this.menuItemScaleCentimetres.Name = "menuItemScaleCentimetres";
            this.menuItemScaleCentimetres.Text = "Centimetres";
            this.menuItemScaleCentimetres.Click += new System.EventHandler(this.SetScaleCentimetres);
            // 
            // menuItemScaleMetric
            // 
            this.menuItemScaleMetric.Name = "menuItemScaleMetric";
            this.menuItemScaleMetric.Text = "Millimetres";
            this.menuItemScaleMetric.Click += new System.EventHandler(this.SetRulerUnitsToMillimetres);
            // 
            // menuItemScaleInches
            // 
            this.menuItemScaleInches.Name = "menuItemScaleInches";
            this.menuItemScaleInches.Text = "Inches";
            this.menuItemScaleInches.Click += new System.EventHandler(this.SetScaleInches);
            // 
            // menuItemScalePoints
            // 
            this.menuItemScalePoints.Name = "menuItemScalePoints";
            this.menuItemScalePoints.Text = "Points";
            this.menuItemScalePoints.Click += new System.EventHandler(this.SetRulerUnitsToPoints);
            // 
            // menuItemScalePixels
            // 
            this.menuItemScalePixels.Name = "menuItemScalePixels";
            this.menuItemScalePixels.Text = "Pixels";
            this.menuItemScalePixels.Click += new System.EventHandler(this.SetScalePixels);
            // 
            // toolsMenuItem
            // 
            this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.settingsMenuItem,
                this.languageMenuItem,
                this.optionsSeparator1,
                this.imageSelectMenuItem,
                this.optionsSeparator2,
                this.exitMenuItem});
            this.toolsMenuItem.Name = "toolsMenuItem";
            this.toolsMenuItem.Text = "Tools";
            // 
            // settingsMenuItem
            // 
            this.settingsMenuItem.Name = "settingsMenuItem";
            this.settingsMenuItem.Text = "Settings...";
            this.settingsMenuItem.Click += new System.EventHandler(this.OnSettingsClick);
            // 
            // languageMenuItem
            // 
            this.languageMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.languageFirstMenuItem,
                this.languageSecondMenuItem,
                this.languageThirdMenuItem});
            this.languageMenuItem.Name = "languageMenuItem";
            this.languageMenuItem.Text = "Language";
            // 
            // languageFirstMenuItem
            // 
            this.languageFirstMenuItem.Name = "languageFirstMenuItem";
            this.languageFirstMenuItem.Text = Licensing.StringPool.ReadString(14236);
            this.languageFirstMenuItem.Click += new System.EventHandler(this.OnLanguageFirstClick);
            // 
            // languageSecondMenuItem
            // 
            this.languageSecondMenuItem.Name = "languageSecondMenuItem";
            this.languageSecondMenuItem.Text = Licensing.StringPool.ReadString(14247);
            this.languageSecondMenuItem.Click += new System.EventHandler(this.OnLanguageSecondClick);
            // 
            // languageThirdMenuItem
            // 
            this.languageThirdMenuItem.Name = "languageThirdMenuItem";
            this.languageThirdMenuItem.Text = Licensing.StringPool.ReadString(14258);
            this.languageThirdMenuItem.Click += new System.EventHandler(this.OnLanguageThirdClick);
            // 
            // optionsSeparator1
            // 
            this.optionsSeparator1.Name = "optionsSeparator1";
            // 
            // imageSelectMenuItem
            // 
            this.imageSelectMenuItem.Name = "imageSelectMenuItem";
            this.imageSelectMenuItem.Text = "Image selection tool";
            this.imageSelectMenuItem.Click += new System.EventHandler(this.RunHelperProcess);
            // 
            // slideshowMenuItem
            // 
            this.slideshowMenuItem.Name = "slideshowMenuItem";
            this.slideshowMenuItem.Text = "Slideshow of the first photo's folder...";
            this.slideshowMenuItem.Click += new System.EventHandler(this.OnSlideshowClick);
            // 
            // sendEmailMenuItem
            // 
            this.sendEmailMenuItem.Name = "sendEmailMenuItem";
            this.sendEmailMenuItem.Text = "Send by e-mail...";
            this.sendEmailMenuItem.Click += new System.EventHandler(this.OnSendEmailClick);
            // 
            // optionsSeparator2
            // 
            this.optionsSeparator2.Name = "optionsSeparator2";
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "Exit";
            this.exitMenuItem.Click += new System.EventHandler(this.OnExitClick);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.helpTopicsMenuItem,
                this.websiteMenuItem,
                this.homePageMenuItem,
                this.supportMenuItem,
                this.helpSeparator1,
                this.licenceInfoMenuItem,
                this.purchaseMenuItem,
                this.uninstallMenuItem,
                this.helpSeparator2,
                this.versionMenuItem,
                this.aboutMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Text = "Help";
            // 
            // helpTopicsMenuItem
            // 
            this.helpTopicsMenuItem.Name = "helpTopicsMenuItem";
            this.helpTopicsMenuItem.Text = "Help";
            this.helpTopicsMenuItem.Click += new System.EventHandler(this.OpenHelpFile);
            // 
            // websiteMenuItem
            // 
            this.websiteMenuItem.Name = "websiteMenuItem";
            this.websiteMenuItem.Text = "Website";
            this.websiteMenuItem.Click += new System.EventHandler(this.OpenWebsiteLink);
            // 
            // homePageMenuItem
            // 
            this.homePageMenuItem.Name = "homePageMenuItem";
            this.homePageMenuItem.Text = "Home page";
            this.homePageMenuItem.Click += new System.EventHandler(this.OpenHomePage);
            // 
            // supportMenuItem
            // 
            this.supportMenuItem.Name = "supportMenuItem";
            this.supportMenuItem.Text = "Support";
            this.supportMenuItem.Click += new System.EventHandler(this.OpenSupportPage);
            // 
            // helpSeparator1
            // 
            this.helpSeparator1.Name = "helpSeparator1";
            // 
            // licenceInfoMenuItem
            // 
            this.licenceInfoMenuItem.Name = "licenceInfoMenuItem";
            this.licenceInfoMenuItem.Text = "Licence information...";
            this.licenceInfoMenuItem.Click += new System.EventHandler(this.OnLicenceInfoClick);
            // 
            // purchaseMenuItem
            // 
            this.purchaseMenuItem.Name = "purchaseMenuItem";
            this.purchaseMenuItem.Text = "Purchase...";
            this.purchaseMenuItem.Click += new System.EventHandler(this.OnOpenWebsiteClick);
            // 
            // uninstallMenuItem
            // 
            this.uninstallMenuItem.Name = "uninstallMenuItem";
            this.uninstallMenuItem.Text = "Uninstall questionnaire...";
            this.uninstallMenuItem.Click += new System.EventHandler(this.ShowUninstallQuestionnaire);
            // 
            // helpSeparator2
            // 
            this.helpSeparator2.Name = "helpSeparator2";
            // 
            // versionMenuItem
            // 
            this.versionMenuItem.Name = "versionMenuItem";
            this.versionMenuItem.Text = "Version...";
            this.versionMenuItem.Click += new System.EventHandler(this.OnAboutClick);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Text = "About...";
            this.aboutMenuItem.Click += new System.EventHandler(this.ShowAboutDialog);
            // 
            // saveDialog
            // 
            this.saveDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.OnSaveDialogFileOk);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.StopScrollTimers);
            // 
            // timer3
            // 
            this.timer3.Enabled = true;
            this.timer3.Interval = 1000;
            this.timer3.Tick += new System.EventHandler(this.OnBackgroundTimerTick);
            // 
            // frmImage
            // 
            this.AllowDrop = true;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.mainMenuStrip);
            this.Controls.Add(this.toolsGroupBox);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.comparePanel);
            this.Controls.Add(this.mainPanel);
            this.KeyPreview = true;
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "frmImage";
            this.Padding = new System.Windows.Forms.Padding(0, 24, 0, 0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Photo Side by Side";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosedSaveSettings);
            this.Load += new System.EventHandler(this.FormLoaded);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmImage_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.frmImage_DragOver);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownZoomModifiers);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUpZoomModifiers);
            this.Resize += new System.EventHandler(this.OnFormResize);
            this.mainPanel.ResumeLayout(false);
            this.comparePanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.mainGroupBox.ResumeLayout(false);
            this.toolsGroupBox.ResumeLayout(false);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comparePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOverviewMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOverviewCompare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompare)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel compareToolsPanel;
        private CustomMainMenuItem mainPrintSetupMenuItem;
        private CustomMainMenuItem mainReloadMenuItem;
        private CustomMainMenuItem mainRotate180MenuItem;
        private CustomMainMenuItem mainSharpenMenuItem;
        private CustomMainMenuItem mainImageInfoMenuItem;
        private CustomMainMenuItem mainExplorerMenuItem;
        private CustomMainMenuItem compareOpenMenuItem;
        private CustomMainMenuItem compareCloseMenuItem;
        private CustomMainMenuItem compareSaveAsMenuItem;
        private CustomMainMenuItem comparePrintMenuItem;
        private CustomMainMenuItem comparePrintPreviewMenuItem;
        private CustomMainMenuItem comparePrintSetupMenuItem;
        private CustomMainMenuItem compareReloadMenuItem;
        private CustomMainMenuItem compareRotate90MenuItem;
        private CustomMainMenuItem compareRotate270MenuItem;
        private CustomMainMenuItem compareRotate180MenuItem;
        private CustomMainMenuItem compareFlipHorizontalMenuItem;
        private CustomMainMenuItem compareFlipVerticalMenuItem;
        private CustomMainMenuItem compareSharpenMenuItem;
        private CustomMainMenuItem compareBrightnessMenuItem;
        private CustomMainMenuItem compareCropMenuItem;
        private CustomMainMenuItem compareImageInfoMenuItem;
        private CustomMainMenuItem compareExplorerMenuItem;
        private CustomMainMenuItem selectionMenuItem;
        private CustomMainMenuItem toolsMenuItem;
        private CustomMainMenuItem settingsMenuItem;
        private CustomMainMenuItem languageFirstMenuItem;
        private CustomMainMenuItem languageSecondMenuItem;
        private CustomMainMenuItem languageThirdMenuItem;
        private CustomMainMenuItem imageSelectMenuItem;
        private CustomMainMenuItem slideshowMenuItem;
        private CustomMainMenuItem sendEmailMenuItem;
        private CustomMainMenuItem websiteMenuItem;
        private CustomMainMenuItem homePageMenuItem;
        private CustomMainMenuItem uninstallMenuItem;
        private CustomButton mainFirstButton;
        private CustomButton mainPreviousButton;
        private CustomButton mainNextButton;
        private CustomButton mainLastButton;
        private CustomButton mainCropButton;
        private CustomButton compareSaveButton;
    }
}
