/*
 * Sets up the window that shows one image, or two images side by side, and lets the user rotate
 * the image that is currently active. Each image's file path, MoleImage and on-screen controls
 * (picture box, panel, zoom combo, trackbar, overview, scrollbars, info box, comments box) are
 * bundled into an ImageArgs, so later handlers reach them through one object. The single-image and
 * two-image constructors build those bundles after InitializeComponent, and ActiveImageArgs picks
 * which bundle the handlers act on. Static fields keep the latest form and the selected file
 * paths, shared across the whole program.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Threading;
using AForge.Imaging;
using AForge.Imaging.Filters;
using System.Drawing;
using FreeImageAPI;
using Licensing;
using IxveZo.PhotoSideBySide.Properties;
using System.Drawing.Printing;
using System.ComponentModel;
using Lyquidity.UtilityLibrary.Controls;


namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Form that displays one image or a pair of images side by side
    /// </summary>
    public partial class frmImage : CustomForm
    {

        /// <summary>
        /// The current form instance
        /// </summary>
        public static frmImage Instance = null;
        /// <summary>
        /// Static, so every frmImage shares these paths; both start as empty strings and are not
        /// assigned anywhere in this class.
        /// </summary>
        public static string SELECTED_FIRST_IMAGE_FILEPATH = "";
        public static string SELECTED_SECOND_IMAGE_FILEPATH = "";

        /// <summary>
        /// List of the files opened
        /// </summary>
        public static List<String> OpenedImageFilepaths = new System.Collections.Generic.List<string>();


        /// <summary>
        /// Mouse pen for first image in compare mode
        /// </summary>
        Pen redPen = new Pen(Brushes.Red);

        /// <summary>
        /// Mouse pen for second image in compare mode
        /// </summary>
        Pen bluePen = new Pen(Brushes.Blue);

        /// <summary>
        /// Mouse pen brush
        /// </summary>
        Brush blueBrush = Brushes.Blue;

        /// <summary>
        /// Set only by the overloads that take a fullscreen flag, and only after the chained
        /// constructor has finished, so that constructor's setup always sees the default false.
        /// </summary>
        bool fullscreen;

        /// <summary>
        /// Print document for main image
        /// </summary>
        public PrintDocument docMain = new PrintDocument();

        /// <summary>
        /// Print document for compare image
        /// </summary>
        public PrintDocument docCompare = new PrintDocument();

        /// <summary>
        /// Print document to use when printing both images
        /// </summary>
        public PrintDocument docBoth = new PrintDocument();

        /// <summary>
        /// Ths is a scale factor for zooming.The zoom will be increased or decreased by this value
        /// </summary>
        float zoomStep = .1f;

        /// <summary>
        /// Should we zoom in zoom out for this instance
        /// </summary>
        public bool ZoomInZoomOut;

        /// <summary>
        /// Pen to use when drawing lines
        /// </summary>
        Pen blackPen = new Pen(Brushes.Black, 2);

        /// <summary>
        /// Brush usred to draw on texture
        /// </summary>
        HatchBrush gridHatchBrush = new HatchBrush(System.Drawing.Drawing2D.HatchStyle.SmallGrid, Color.LightBlue, Color.FromArgb(0, Color.Black));

        /// <summary>
        /// Point 1 for measurement tool
        /// </summary>
        Point measureStartPoint = Point.Empty;

        /// <summary>
        /// Point 2 for measurement tool
        /// </summary>
        Point measureEndPoint = Point.Empty;

        /// <summary>
        /// Context menu
        /// </summary>
        ContextMenuStrip mainContextMenu = new ContextMenuStrip();

        /// <summary>
        /// Context menu for second image
        /// </summary>
        ContextMenuStrip compareContextMenu = new ContextMenuStrip();

        /// <summary>
        /// Should we use smart zoom - detect the parts of the photo actually containing some texture
        /// </summary>
        public bool SmartZoom;

        /// <summary>
        /// If we are in hand tool for changing zoom
        /// </summary>
        public bool InHandleZoom; //in hand zoom or move

        private int activeIndex;

        /// <summary>
        /// Gets the image args for the main image
        /// </summary>
        public ImageArgs MainImageArgs;

        /// <summary>
        /// Gets the image args for the compare image
        /// </summary>
        public ImageArgs CompareImageArgs;

        /// <summary>
        /// Gets the image args or the active image
        /// </summary>
        public ImageArgs ActiveImageArgs;
        GraphicsState savedGraphicsState;

        private bool isPanning;

        /// <summary>
        /// Is this Plasio
        /// </summary>
        public bool IsPlasio;

        /// <summary>
        /// Grid style setting for the instance image
        /// </summary>
        public int GridStyle;

        /// <summary>
        /// The two-image constructor sets this to true before InitializeComponent runs, so it is
        /// already true during control setup; every other constructor leaves it false.
        /// </summary>
        bool isCompareMode;

        private bool isMeasuringActualSize;
        private bool isMeasuringDistance;
        private bool isSaveConfirmed;
        private bool isPrintingFirstPage;

        /// <summary>
        /// These control fields have no initializers, so each stays null until assigned; the
        /// constructors touch them only after InitializeComponent has run.
        /// </summary>
        private IContainer components;
        private Panel mainPanel;
        private PictureBox mainPictureBox;
        private CustomButton compareToggleButton;
        private Panel bottomPanel;
        private CustomButton zoomToolButton;
        private CustomButton compareZoomInButton;
        private CustomButton compareZoomOutButton;
        private CustomButton compareFitButton;
        private VScrollBar mainVScroll;
        private HScrollBar mainHScroll;
        private GroupBox mainGroupBox;
        private GroupBox compareGroupBox;
        private ToolTip toolTip;
        private Panel comparePanel;
        private VScrollBar compareVScroll;
        private HScrollBar compareHScroll;
        private PictureBox comparePictureBox;
        private Label infoLabel;
        private TrackBar zoomTrackBar;
        private MenuStrip mainMenuStrip;
        private CustomMainMenuItem firstPhotoMenuItem;
        private CustomMainMenuItem openMenuItem;
        private CustomMainMenuItem mainSaveAsMenuItem;
        private CustomMainMenuItem secondPhotoMenuItem;
        private CustomMainMenuItem printMenuItem;
        private CustomMainMenuItem printPreviewMenuItem;
        private CustomMainMenuItem exitMenuItem;
        private CustomMainMenuItem editMenuItem;
        private ToolStripSeparator editSeparator1;
        private CustomMainMenuItem copyMenuItem;
        private CustomMainMenuItem pasteMenuItem;
        private ToolStripSeparator editSeparator2;
        private ToolStripSeparator editSeparator3;
        private CustomMainMenuItem selectAllMenuItem;
        private CustomMainMenuItem clearSelectionMenuItem;
        private CustomMainMenuItem viewMenuItem;
        private CustomMainMenuItem zoomToolMenuItem;
        private CustomMainMenuItem zoomOutMenuItem;
        private CustomMainMenuItem fitToWindowMenuItem;
        private CustomMainMenuItem actualSizeMenuItem;
        public TextBox txtMainInfo;
        public TextBox txtCompareInfo;
        private CustomMainMenuItem gridMenuItem;
        private ToolStripSeparator viewSeparator1;
        private ToolStripSeparator viewSeparator2;
        private SaveFileDialog saveDialog;
        private CustomMainMenuItem smartZoomMenuItem;
        private ToolStripSeparator optionsSeparator1;
        private CustomMainMenuItem rulerMenuItem;
        private CustomMainMenuItem gridStyleMenuItem;
        private ToolStripSeparator optionsSeparator2;
        private CustomMainMenuItem overviewMenuItem;
        private CustomMainMenuItem bottomPanelMenuItem;
        private ToolStripSeparator helpSeparator1;
        private CustomMainMenuItem helpMenuItem;
        private CustomMainMenuItem aboutMenuItem;
        private CustomMainMenuItem helpTopicsMenuItem;
        private CustomMainMenuItem shortcutsMenuItem;
        private CustomMainMenuItem versionMenuItem;
        private CustomMainMenuItem supportMenuItem;
        private CustomMainMenuItem licenceInfoMenuItem;
        private CustomMainMenuItem purchaseMenuItem;
        private CustomMainMenuItem donateMenuItem;
        private CustomMainMenuItem languageMenuItem;
        private ToolStripSeparator helpSeparator2;
        private CustomMainMenuItem exportMenuItem;
        private CustomTextBoxLabel compareCommentsBox;
        private CustomTextBoxLabel mainCommentsBox;
        private CustomButton gridButton;
        private CustomButton centreLinesButton;
        private CustomButton noGridButton;
        private CustomMainMenuItem rotateMenuItem;
        private CustomMainMenuItem rotateLeftMenuItem;
        private CustomMainMenuItem rotateRightMenuItem;
        private CustomMainMenuItem flipHorizontalMenuItem;
        private CustomMainMenuItem flipVerticalMenuItem;
        private CustomMainMenuItem resetRotationMenuItem;
        private CustomMainMenuItem cropMenuItem;
        private CustomMainMenuItem brightnessMenuItem;
        private CustomMainMenuItem contrastMenuItem;
        private GroupBox toolsGroupBox;
        private CustomButton compareFirstButton;
        private CustomButton comparePreviousButton;
        private CustomButton compareNextButton;
        private CustomButton compareLastButton;
        private CustomMainMenuItem alignMenuItem;
        private ToolStripSeparator alignSeparator1;
        private ToolStripSeparator alignSeparator2;
        private CustomMainMenuItem alignTopMenuItem;
        private CustomButton alignButton;
        private ToolStripSeparator alignSeparator3;
        private CustomMainMenuItem alignLeftMenuItem;
        private CustomMainMenuItem alignRightMenuItem;
        private CustomMainMenuItem alignBottomMenuItem;
        private CustomMainMenuItem alignCenterMenuItem;
        private CustomMainMenuItem distributeMenuItem;
        private CustomMainMenuItem matchSizeMenuItem;
        private CustomMainMenuItem matchWidthMenuItem;
        private CustomMainMenuItem matchHeightMenuItem;
        private CustomButton fullScreenButton;
        private ToolStripSeparator syncSeparator1;
        private CustomMainMenuItem syncMenuItem;
        private ToolStripSeparator syncSeparator2;
        private CustomMainMenuItem syncScrollMenuItem;
        private CustomButton overlayButton;
        private CustomMainMenuItem syncZoomMenuItem;
        private CustomMainMenuItem syncRotationMenuItem;
        private CustomMainMenuItem syncSelectionMenuItem;
        private CustomButton cropButton;
        private CustomMainMenuItem swapMenuItem;
        private CustomMainMenuItem swapImagesMenuItem;
        private OpenFileDialog openFileDialog;
        public CustomMainMenuItem tiMainUndo;
        public CustomMainMenuItem tiCompareUndo;
        public CustomMainMenuItem tiMainSave;
        public CustomMainMenuItem tiCompareSave;
        private CustomMainMenuItem undoMenuItem;
        private CustomMainMenuItem redoMenuItem;
        private CustomMainMenuItem mainUndoMenuItem;
        private CustomMainMenuItem compareUndoMenuItem;
        private CustomMainMenuItem mainPrintBothMenuItem;
        private CustomMainMenuItem comparePrintBothMenuItem;
        private CustomMainMenuItem mainHistoryMenuItem;
        private CustomMainMenuItem fullScreenMenuItem;
        private CustomMainMenuItem menuItemScaleCentimetres;
        private CustomMainMenuItem menuItemScaleInches;
        private CustomMainMenuItem menuItemScalePixels;
        public RulerControl rlMainHorizontal;
        public RulerControl rlMainVertical;
        public RulerControl rlCompareHorizontal;
        public RulerControl rlCompareVertical;
        private CustomMainMenuItem rulerToolMenuItem;
        private ToolStripSeparator rulerSeparator;
        private CustomButton rulerButton;
        private Label rulerLabel;
        public TrackBar tbMain;
        private CheckBox chkSyncZoom;
        public TrackBar tbCompare;
        private PictureBox mainOverviewPictureBox;
        private PictureBox compareOverviewPictureBox;
        private ToolStripMenuItem mainViewMenuItem;
        private ToolStripMenuItem compareRefreshMenuItem;
        private ToolStripMenuItem mainZoomMenuItem;
        private ToolStripMenuItem compareZoomMenuItem;
        private ToolStripMenuItem mainScrollMenuItem;
        private ToolStripMenuItem compareScrollMenuItem;
        private ToolStripMenuItem mainRotateMenuItem;
        private ToolStripMenuItem compareRotateMenuItem;
        private ToolStripSeparator viewSeparator3;
        private ToolStripMenuItem mainFitMenuItem;
        private ToolStripMenuItem compareFitMenuItem;
        private ComboBox mainZoomComboBox;
        private ComboBox compareZoomComboBox;
        private CustomMainMenuItem swapMenuItemAlt;
        private ToolStripSeparator swapSeparator;
        private CustomMainMenuItem overviewToggleMenuItem;
        public OverviewPictureBox picOverviewMain;
        public OverviewPictureBox picOverviewCompare;
        private ToolStripMenuItem rulerViewMenuItem;
        private CustomMainMenuItem rulerUnitsMenuItem;
        private ToolStripMenuItem menuItemScalePoints;
        private ToolStripMenuItem menuItemScaleMetric;
        public CustomMainMenuItem tiViewRuler;
        private ToolStripSeparator rulerSeparator2;
        private CustomMainMenuItem mainActualSizeMenuItem;
        private ToolStripSeparator rulerSeparator3;
        private CustomMainMenuItem compareActualSizeMenuItem;
        public CustomMainMenuItem tiViewRulerMeasureDistance;
        public CustomMainMenuItem tiViewRulerMeasureDistanceCompare;
        public System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Timer timer2;
        public System.Windows.Forms.Timer timer3;
        private ToolStripMenuItem mainContextMenuItem;
        private ToolStripMenuItem compareContextMenuItem;
        private ToolStripMenuItem overviewContextMenuItem;

        /// <summary>
        /// Parameterless constructor: builds the controls but creates no ImageArgs, so
        /// MainImageArgs, CompareImageArgs and ActiveImageArgs stay null.
        /// </summary>
        public frmImage()
        {
            InitializeComponent();

            // Overwrites the static Instance, so the most recently constructed form replaces any
            // earlier one as the shared reference.
            Instance = this;

            // Hides the image, bottom and compare panels, because this constructor has no image to
            // show in them.
            mainPanel.Visible = false;
            bottomPanel.Visible = false;
            comparePanel.Visible = false;
        }

        /// <summary>
        /// The body is empty, so InitializeComponent is not called and Instance is not changed;
        /// only the field initializers (pens, brushes, print documents, context menus) run, and
        /// every control field stays null.
        /// </summary>
        public frmImage(bool test)
        {


        }

        /// <summary>
        /// Chains to the single-image constructor, so all of its setup, including setting Instance
        /// and the title, finishes before the fullscreen flag is stored.
        /// </summary>
        public frmImage(string filepath, MoleImage mi, bool fullscreen)
            : this(filepath, mi)
        {
            this.fullscreen = fullscreen;
        }

        /// <summary>
        /// Single-image constructor: only the main side gets an ImageArgs, and CompareImageArgs
        /// stays null.
        /// </summary>
        public frmImage(string filepath, MoleImage mi)
        {
            // Must come first, because the ImageArgs below takes the control fields, which are
            // null until InitializeComponent assigns them.
            InitializeComponent();

            // Wraps the path, the main-side controls and the MoleImage into one ImageArgs; the
            // same main-side controls and flags are used again in the two-image constructor.
            MainImageArgs = new ImageArgs(filepath, mainPictureBox, mainPanel, mainZoomComboBox, tbMain, picOverviewMain, mainHScroll, mainVScroll, txtMainInfo, mi, mainCommentsBox, null, true, true);
            // Handlers such as OnRotateClick act on whatever this points to, so the main image
            // starts as the target.
            ActiveImageArgs = MainImageArgs;

            Instance = this;

            // The title is built from mi.Filepath, not from the filepath argument; a null mi
            // throws a NullReferenceException here, after Instance has already been set.
            this.Text = LocalizedStrings.LocalizeText("Photo Side by Side") + " - " + Notifier.GetDisplayName(mi.Filepath);



        }

        /// <summary>
        /// Same ordering as the single-image fullscreen overload: the two-image setup runs in full
        /// before the flag is stored.
        /// </summary>
        public frmImage(string filepath, MoleImage mi, string filepath2, MoleImage mi2, bool fullscreen)
            : this(filepath, mi, filepath2, mi2)
        {
            this.fullscreen = fullscreen;
        }

        /// <summary>
        /// Two-image constructor: creates both bundles, keeps the main image active and turns on
        /// the compare controls.
        /// </summary>
        public frmImage(string filepath, MoleImage mi, string filepath2, MoleImage mi2)
        {
            // Set before InitializeComponent so the mode flag is already true while the controls
            // are being created.
            isCompareMode = true;

            InitializeComponent();

            // Uses the form width left by InitializeComponent; for example, a form 1000 pixels
            // wide gives a main panel 980 pixels wide. Later layout may change this.
            mainPanel.Width = this.Width - 20;

            // Built with the same main-side controls and flags as the single-image constructor, so
            // the main side behaves the same in both modes.
            MainImageArgs = new ImageArgs(filepath, mainPictureBox, mainPanel, mainZoomComboBox, tbMain, picOverviewMain, mainHScroll, mainVScroll, txtMainInfo, mi, mainCommentsBox, null, true, true);
            // The compare image is not made active here; the user starts out acting on the first
            // image.
            ActiveImageArgs = MainImageArgs;

            Instance = this;

            // The title names only the first image, taken from mi.Filepath; a null mi throws here,
            // before the compare ImageArgs is created.
            this.Text = LocalizedStrings.LocalizeText("Photo Side by Side") + " - " + Notifier.GetDisplayName(mi.Filepath);

            // The compare bundle uses the compare-side controls and differs from the main bundle
            // in its last argument, which is false instead of true.
            CompareImageArgs = new ImageArgs(filepath2, comparePictureBox, comparePanel, compareZoomComboBox, tbCompare, picOverviewCompare, compareHScroll, compareVScroll, txtCompareInfo, mi2, compareCommentsBox, null, true, false);

            // Called only after both ImageArgs exist, so the compare controls are not enabled
            // while CompareImageArgs is still null.
            SetCompareControlsEnabled(true);

        }



        /// <summary>
        /// Rotate image arguments clockwise
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">teh event args</param>
        private void OnRotateClick(object sender, EventArgs e)
        {

            // Each click adds one to the counter and nothing here wraps it, so four clicks leave
            // it 4 higher; ImageArgs and the drawing code decide what angle a value means. On a
            // form built by a constructor that creates no ImageArgs, ActiveImageArgs is null and
            // this line throws.
            ActiveImageArgs.Rotate++;

            // Invalidate only queues a repaint of the active picture box, so the new rotation
            // shows up the next time that box paints, not during this call.
            ActiveImageArgs.PictureBox.Invalidate();





        }



    }
}
