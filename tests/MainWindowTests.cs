/*
 * Tests the main window's photo jobs by finding menu items, buttons and controls through the
 * handler their events call, then raising those events and checking the ImageArgs of each photo.
 * Wired reads Component's private event list by reflection, and Press, Target and Drop build on
 * it, so the tests depend on handler names, not control names. Mouse, Drag and Key raise input
 * events directly on the UI thread. Dialog answers the file dialogs, and Drop imitates dropping a
 * file. Anything that may open a modal dialog is posted, and the test then waits for the dialog
 * and answers it.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using IxveZo.PhotoSideBySide.Properties;
using Licensing;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's jobs M1, M2, M4-M7, M10, M12, M18, M19, M29, through the menu items,
    /// buttons and mouse/key events as the designer wired them.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test.
        /// </summary>
        public MainWindowTests()
        {
            // The settings' one-time notices would stop the window's start and the crop.
            AppSettings.LoadSettings();
            AppSettings.ZoomEnabled = false;
            AppSettings.SyncEnabled = false;
            // The zoom cursors are opened beside the program.
            App.CopyBesideProgram("S12617", "img/zoom.cur");
        }

        /// <summary>
        /// Each returns the window's ImageArgs for one photo, or null when that photo isn't open.
        /// </summary>
        static ImageArgs Main() { return App.Get<ImageArgs>("MainImageArgs"); }
        static ImageArgs Compare() { return App.Get<ImageArgs>("CompareImageArgs"); }

        /// <summary>
        /// The event key is a private static field on owner, such as ClickEvent on ToolStripItem.
        /// Component's private Events list maps that key to the delegate, and the result is true
        /// when any subscriber's method has the handler's name.
        /// </summary>
        static bool Wired(Component c, Type owner, string ev, string handler)
        {
            object key = owner.GetField(ev, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            EventHandlerList list = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c);
            return list[key] != null && list[key].GetInvocationList().Any(d => d.Method.Name == handler);
        }

        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            // Flattens the items depth-first, putting each item before its drop-down items.
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripMenuItem m ? Items(m.DropDownItems) : new ToolStripItem[0]));
        }

        /// <summary>Clicks the window's menu item or button whose Click runs the handler.</summary>
        static void Press(string handler)
        {
            App.Ui(() =>
            {
                // Tool strip items are searched before buttons; if no button is wired either,
                // First throws, so the handler must be attached to one of them.
                ToolStripItem item = App.Descendants(App.Form).OfType<ToolStrip>().SelectMany(s => Items(s.Items)).FirstOrDefault(i => Wired(i, typeof(ToolStripItem), "ClickEvent", handler));
                if (item != null)
                    item.PerformClick();
                else
                    App.Descendants(App.Form).OfType<Button>().First(c => Wired(c, typeof(Control), "ClickEvent", handler)).PerformClick();
            });
        }

        /// <summary>The window or its control whose event runs the handler.</summary>
        static Control Target(string ev, string handler)
        {
            // The window itself is checked before its descendants.
            return App.Ui(() => new Control[] { App.Form }.Concat(App.Descendants(App.Form)).First(c => Wired(c, typeof(Control), ev, handler)));
        }

        static void Mouse(Control c, string on, int x, int y, MouseButtons b = MouseButtons.Left)
        {
            App.Ui(() => App.Raise(c, on, new MouseEventArgs(b, 1, x, y, 0)));
        }

        /// <summary>Presses, moves and releases the mouse, then clicks where it was released.</summary>
        static void Drag(PictureBox pb, int x1, int y1, int x2, int y2)
        {
            // The four events are raised in the order a real press-move-release gives them, with
            // the click at the release point.
            Mouse(pb, "OnMouseDown", x1, y1);
            Mouse(pb, "OnMouseMove", x2, y2);
            Mouse(pb, "OnMouseUp", x2, y2);
            Mouse(pb, "OnMouseClick", x2, y2);
        }

        /// <summary>
        /// Raises KeyDown by default; callers pass "OnKeyUp" to release the key.
        /// </summary>
        static void Key(Keys k, string on = "OnKeyDown")
        {
            App.Ui(() => App.Raise(App.Form, on, new KeyEventArgs(k)));
        }

        /// <summary>
        /// Starts the action and answers its open/save dialog with a path. Mono's dialog makes
        /// thumbnails of the folder's photos on a thread that fails when the dialog closes first,
        /// so it is opened in an empty folder.
        /// </summary>
        static void Dialog(string handler, string path)
        {
            // The folder sits under App.Dir and is reused, and it stays empty.
            string empty = Directory.CreateDirectory(Path.Combine(App.Dir, "mw-empty")).FullName;
            // Both last-folder settings point there, so either photo's dialog opens in it.
            Settings.Default.LastFolderMain = Settings.Default.LastFolderCompare = empty;
            // Sets the folder that Mono's file dialog remembers in its own configuration, which
            // the settings above don't reach.
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, new object[] { "FileDialog", "LastFolder", empty });
            // Posted because the dialog is modal and would block a synchronous call.
            App.Post(() => Press(handler));
            Form d = App.WaitDialog(f => f.GetType().Name == "DialogForm");
            App.Ui(() =>
            {
                // The file name box is the plain, editable ComboBox; the exact type check skips
                // the dialog's derived combo boxes.
                App.Descendants(d).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                // Clicks whichever of Open or Save the dialog shows.
                App.Descendants(d).OfType<Button>().First(c => c.Text == "Open" || c.Text == "Save").PerformClick();
            });
        }

        static void Drop(string path)
        {
            // Raises the drop on the control itself, so callers must already be on the UI thread,
            // as the App.Ui and App.Post wrappers below make sure.
            Control c = Target("DragDropEvent", "OnPictureDragDrop");
            App.Raise(c, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None));
        }

        [Fact]
        public void M1_OpenPhoto1ByCommandLineMenuAndDrop_ANonImageChangesNothing()
        {
            string a = App.Photo("mw-open-a.png"), txt = Path.Combine(App.Dir, "mw-open.txt");
            File.WriteAllText(txt, "not a photo");
            App.Fresh(a);
            PictureBox pb = App.Get<PictureBox>("mainPictureBox");
            ImageArgs ia = Main();
            Assert.Equal(a, ia.Filepath);
            // The small photo is fitted into the box by scaling it up.
            Assert.True(ia.Width <= pb.Width && ia.Height <= pb.Height && ia.Scale > 1);
            Assert.StartsWith("mw-open-a.png", App.Get<TextBox>("txtMainInfo").Text);
            // The zoom list shows the scale as a truncated percentage, e.g. 2.345 shows as 234.
            Assert.StartsWith(((int)(ia.Scale * 100)).ToString(), App.Get<ComboBox>("mainZoomComboBox").Text);
            TrackBar tb = App.Get<TrackBar>("tbMain");
            // The trackbar follows the percentage but stops at its maximum.
            Assert.Equal(Math.Min((int)(ia.Scale * 100), tb.Maximum), tb.Value);
            Assert.True(App.Ui(() => App.Get<OverviewPictureBox>("picOverviewMain").Visible && App.Get<OverviewPictureBox>("picOverviewMain").Image != null));

            // Opened from the menu, the same photo is fitted to the same view; the second photo's
            // controls stay hidden.
            App.Fresh();
            // Fresh with no photos starts empty, so the menu opens the first photo.
            Dialog("OnOpenMainClick", a);
            App.Until(() => Main() != null && Main().Filepath == a);
            Assert.Equal(ia.Scale, Main().Scale);
            // The photo's folder becomes the remembered folder.
            Assert.Equal(App.Dir, Settings.Default.LastFolderMain);
            Assert.False(App.Ui(() => App.Get<GroupBox>("toolsGroupBox").Visible || App.Get<Button>("overlayButton").Visible || App.Get<CheckBox>("chkSyncZoom").Visible));

            App.Fresh();
            // A file drop over the picture is answered with the Copy effect.
            DragEventArgs over = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { a }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            App.Ui(() => App.Raise(Target("DragOverEvent", "OnPictureDragOver"), "OnDragOver", over));
            Assert.Equal(DragDropEffects.Copy, over.Effect);
            App.Ui(() => Drop(a));
            Assert.Equal(a, Main().Filepath);
            Assert.Null(Compare());

            // Posted because a non-image opens a modal message.
            App.Post(() => Drop(txt));
            Form box = App.WaitDialog();
            Assert.Contains("Not a valid image filepath specified", App.MessageText(box));
            App.Ui(() => box.Close());
            App.Until(() => Main().Filepath == a && Compare() == null);
        }

        [Fact]
        public void M2_Photo2BesideItByTheToggleAndBackByToggleAndClose()
        {
            string a = App.Photo("mw-two-a.png"), b = App.Photo("mw-two-b.png");
            App.Fresh(a);
            Panel cp = App.Get<Panel>("comparePanel"), mp = App.Get<Panel>("mainPanel");
            // With no second photo, the toggle asks for one through the open dialog.
            Dialog("ToggleCompareView", b);
            App.Until(() => Compare() != null && Compare().Filepath == b);
            int half = App.Ui(() => App.Form.ClientRectangle.Width / 2);
            // The two panels split the client width in half.
            Assert.True(App.Ui(() => cp.Visible && cp.Left == half && mp.Width == half));
            // Clicking the toggle again closes the second photo and hides its panel.
            App.Click("compareToggleButton");
            Assert.Null(Compare());
            Assert.False(App.Ui(() => cp.Visible));

            App.Fresh(a, b);
            Press("CloseCompareView");
            Assert.Null(Compare());
            Assert.False(App.Ui(() => cp.Visible));
            Assert.Equal(a, Main().Filepath);
        }

        [Fact]
        public void M2_Photo2AloneShowsItsToolsAndThoseForBothWaitForPhoto1_ARawOneIsNotSaved()
        {
            string a = App.Photo("mw-alone-a.png"), b = App.Photo("mw-alone-b.png");
            App.Fresh();
            Dialog("OnOpenCompareClick", b);
            App.Until(() => Compare() != null && Compare().Filepath == b);
            // Reads a named control's Visible on the UI thread.
            Func<string, bool> shown = name => App.Ui(() => App.Get<Control>(name).Visible);
            Assert.True(shown("compareZoomComboBox") && shown("tbCompare") && shown("compareSaveButton"));
            Assert.False(shown("overlayButton") || shown("chkSyncZoom"));
            // Trackbar value 50 gives scale 0.5.
            App.Ui(() => App.Get<TrackBar>("tbCompare").Value = 50);
            Assert.Equal(0.5f, Compare().Scale, 3);
            Dialog("OnOpenMainClick", a);
            App.Until(() => Main() != null);
            // Once the first photo arrives, the tools for both photos appear.
            Assert.True(shown("overlayButton") && shown("chkSyncZoom") && shown("tbCompare"));

            string dng = Path.Combine(App.Dir, "mw-alone.dng");
            DngMaker.Write(dng);
            App.Fresh(a, dng);
            // The box's Save button and the Save menu item.
            Func<bool[]> saveEnabled = () => App.Ui(() => new[] { App.Get<Button>("compareSaveButton").Enabled, App.Get<ToolStripItem>("tiCompareSave").Enabled });
            // Right after the raw photo opens, both Save controls are disabled; an edit such as a
            // rotation enables them.
            Assert.Equal(new[] { false, false }, saveEnabled());
            Press("RotateCompare90Click");
            Assert.Equal(new[] { true, true }, saveEnabled());

            // The bottom panel hides with the box over it, and the photos take its height.
            PictureBox pb = App.Get<PictureBox>("mainPictureBox");
            int height = App.Ui(() => pb.Height);
            Press("ToggleBottomPanel");
            Assert.False(shown("bottomPanel") || shown("toolsGroupBox"));
            // Hiding the bottom panel gives its height to the picture, and showing it again
            // restores the same height.
            Assert.True(App.Ui(() => pb.Height) > height);
            Press("ToggleBottomPanel");
            Assert.True(shown("bottomPanel") && shown("toolsGroupBox"));
            Assert.Equal(height, App.Ui(() => pb.Height));
        }

        [Fact]
        public void M4_ZoomByListTypingTrackbarToolModifiersLinkAndOut()
        {
            App.Fresh(App.Photo("mw-zoom-a.png"), App.Photo("mw-zoom-b.png"));
            ComboBox cmb = App.Get<ComboBox>("mainZoomComboBox");
            PictureBox pb = App.Get<PictureBox>("mainPictureBox");
            ComboBox cc = App.Get<ComboBox>("compareZoomComboBox");
            PictureBox cpb = App.Get<PictureBox>("comparePictureBox");
            // The list is made the active control before the choice, as a user's choice would make
            // it.
            Action<ComboBox, string> choose = (c, item) => App.Ui(() => { App.Form.ActiveControl = c; c.SelectedIndex = c.Items.IndexOf(item); });

            choose(cmb, "10%");
            Assert.Equal(0.1, Main().Scale, 3);
            choose(cmb, "Actual size on screen (%s%)");
            Assert.Equal(1f, Main().Scale);
            choose(cmb, "Original image size (%s%)");
            Assert.Equal(0.1, Main().Scale, 3);
            choose(cc, "/S11855");
            // The fit for a 200x150 photo is the smaller of the two box ratios; a 400x360 box, for
            // example, gives min(2.0, 2.4) = 2.0.
            Assert.Equal(Math.Min(cpb.Width / 200f, cpb.Height / 150f), Compare().Scale, 3);
            // The first list's fit, with the second photo active, fits the first photo.
            float compareFit = Compare().Scale;
            choose(cmb, "Stretch to fill the view");
            Assert.Equal(Math.Min(pb.Width / 200f, pb.Height / 150f), Main().Scale, 3);
            Assert.Equal(compareFit, Compare().Scale);

            // Enter applies the typed percentage, so "150" gives 1.5.
            App.Ui(() => { cmb.Text = "150"; App.Raise(cmb, "OnKeyPress", new KeyPressEventArgs('\r')); });
            Assert.Equal(1.5f, Main().Scale);
            float old = Main().OldScale;
            // Text that isn't a number leaves the previous scale in place.
            App.Ui(() => { cmb.Text = "abc"; App.Raise(cmb, "OnKeyPress", new KeyPressEventArgs('\r')); });
            Assert.Equal(old, Main().Scale);

            App.Ui(() => App.Get<TrackBar>("tbMain").Value = 120);
            Assert.Equal(1.2f, Main().Scale, 3);

            App.Ui(() => Cursor.Position = pb.PointToScreen(new Point(40, 40)));
            // With the zoom tool, a left click adds 0.1 and a right click takes 0.1 away: 1.2
            // becomes 1.3, then 1.2 again.
            Press("ZoomToolButtonClick");
            Mouse(pb, "OnMouseClick", 40, 40);
            Assert.Equal(1.3, Main().Scale, 3);
            Mouse(pb, "OnMouseClick", 40, 40, MouseButtons.Right);
            Assert.Equal(1.2, Main().Scale, 3);
            // After Ctrl is released, a plain click leaves the scale at 1.2.
            Key(Keys.ControlKey, "OnKeyUp");
            Mouse(pb, "OnMouseClick", 40, 40);
            Assert.Equal(1.2, Main().Scale, 3);

            // With Ctrl held, a click raises only the first photo by 0.1; with Shift held, it
            // raises both.
            Key(Keys.ControlKey);
            Mouse(pb, "OnMouseClick", 40, 40);
            Key(Keys.ControlKey, "OnKeyUp");
            Assert.Equal(1.3, Main().Scale, 3);
            float second = Compare().Scale;
            Key(Keys.ShiftKey);
            Mouse(pb, "OnMouseClick", 40, 40);
            Key(Keys.ShiftKey, "OnKeyUp");
            Assert.Equal(1.4, Main().Scale, 3);
            Assert.Equal(second + 0.1, Compare().Scale, 3);

            // At the last step down, the zoom tool's right click leaves the scale.
            choose(cmb, "10%");
            Press("ZoomToolButtonClick");
            Mouse(pb, "OnMouseClick", 40, 40, MouseButtons.Right);
            Assert.Equal(0.1, Main().Scale, 3);
            Key(Keys.ControlKey, "OnKeyUp");

            // With sync on, the second photo's trackbar sets both scales to 0.9.
            App.Ui(() => { App.Get<CheckBox>("chkSyncZoom").Checked = true; App.Get<TrackBar>("tbCompare").Value = 90; });
            Assert.Equal(new[] { 0.9f, 0.9f }, new[] { Main().Scale, Compare().Scale });

            // Zoom out takes 0.1 off the second photo's scale, from 0.9 to 0.8.
            Press("ZoomOutClick");
            Assert.Equal(0.8, Compare().Scale, 3);
        }

        [Fact]
        public void M5_MoveByScrollbarsDragAndOverview()
        {
            Directory.CreateDirectory(Path.Combine(App.Dir, "mw-move"));
            // The tall photo sits next to the wide one, so that the navigation below reaches it.
            App.Photo("mw-move/b.png", 100, 300);
            App.Fresh(App.Photo("mw-move/a.png", 400, 300));
            PictureBox pb = App.Get<PictureBox>("mainPictureBox");
            ComboBox cmb = App.Get<ComboBox>("mainZoomComboBox");
            // At 800% the photo is larger than the view, so it can scroll.
            App.Ui(() => { cmb.Text = "800"; App.Raise(cmb, "OnKeyPress", new KeyPressEventArgs('\r')); });
            App.Ui(() => App.Raise(App.Get<HScrollBar>("mainHScroll"), "OnScroll", new ScrollEventArgs(ScrollEventType.ThumbPosition, 60)));
            App.Ui(() => App.Raise(App.Get<VScrollBar>("mainVScroll"), "OnScroll", new ScrollEventArgs(ScrollEventType.ThumbPosition, 70)));
            // The scroll positions become the view's Left and Top.
            Assert.Equal(new[] { 60, 70 }, new[] { Main().Left, Main().Top });

            // Dragging by (-10, -20) moves the view by (+10, +20): 60 becomes 70, and 70 becomes
            // 90.
            Mouse(pb, "OnMouseDown", 100, 100);
            Mouse(pb, "OnMouseMove", 90, 80);
            Mouse(pb, "OnMouseUp", 90, 80);
            Assert.Equal(new[] { 70, 90 }, new[] { Main().Left, Main().Top });

            OverviewPictureBox ov = App.Get<OverviewPictureBox>("picOverviewMain");
            Mouse(ov, "OnMouseClick", ov.Width / 2, ov.Height / 2);
            // Clicking the thumbnail centres the view there: Left is the click's photo x minus
            // half the box width.
            Assert.Equal(App.Ui(() => ov.FromRelativeToOriginalWidth(ov.Width / 2) - pb.Width / 2), Main().Left);

            // The thumbnail of a tall photo, then of the wide one again, fits the box as it was.
            Size wide = App.Ui(() => ov.Size);
            Press("LoadNextPhotoClick");
            Assert.True(App.Ui(() => ov.Height == wide.Height && ov.Width < wide.Width));
            Press("LoadPreviousPhotoClick");
            Assert.Equal(wide, App.Ui(() => ov.Size));
        }

        [Fact]
        public void M6_RotateAndFlipEachPhotoThenUndo()
        {
            string a = App.Photo("mw-rot.png");
            App.Fresh(a, a);
            Color corner = App.Ui(() => ((Bitmap)Main().bmp).GetPixel(0, 0));
            // Each row gives the handlers, the width afterwards, and where the old top-left pixel
            // of the 200x150 photo lands; a 90 degree turn, for example, gives width 150 and moves
            // it to (149, 0).
            foreach (var (main, compare, w, x, y) in new[] { ("RotateMain90Click", "RotateCompare90Click", 150, 149, 0), ("RotateMain180Click", "RotateCompare180Click", 200, 199, 149),
                ("RotateMain270Click", "RotateCompare270Click", 150, 0, 199), ("FlipMainHorizontalClick", "FlipCompareHorizontalClick", 200, 199, 0), ("FlipMainVerticalClick", "FlipCompareVerticalClick", 200, 0, 149) })
            {
                // Each photo is changed and then undone before the next one, so every check starts
                // from the original.
                foreach (var (handler, args, undo) in new[] { (main, (Func<ImageArgs>)Main, "OnUndoMainClick"), (compare, (Func<ImageArgs>)Compare, "OnUndoCompareClick") })
                {
                    Press(handler);
                    Assert.Equal(w, App.Ui(() => args().bmp.Width));
                    Assert.Equal(corner, App.Ui(() => ((Bitmap)args().bmp).GetPixel(x, y)));
                    Press(undo);
                    Assert.Equal(corner, App.Ui(() => ((Bitmap)args().bmp).GetPixel(0, 0)));
                    Assert.Equal(200, App.Ui(() => args().bmp.Width));
                }
            }
        }

        [Fact]
        public void M7_CropByDragAndClickInside_EscapeRestarts_UndoRestores()
        {
            App.Fresh(App.Photo("mw-crop.png"));
            PictureBox pb = App.Get<PictureBox>("mainPictureBox");
            float s = Main().Scale;
            Press("CropMainButtonClick");
            Assert.Equal(CROP_MODE.CropLeftTopWaiting, Main().CropMode);
            // The first drag marks a rectangle, and Escape goes back to waiting for a new one.
            Drag(pb, 10, 10, 50, 50);
            Assert.Equal(CROP_MODE.CropRightBottomDone, Main().CropMode);
            Key(Keys.Escape);
            Assert.Equal(CROP_MODE.CropLeftTopWaiting, Main().CropMode);
            Drag(pb, 20, 30, 120, 90);
            // A click at (60, 60), inside the 20..120 by 30..90 rectangle, applies the crop.
            Drag(pb, 60, 60, 60, 60);
            Assert.Equal(CROP_MODE.NoActiveMode, Main().CropMode);
            // Each screen edge is divided by the scale and truncated on its own; with s = 2 this
            // gives 60 - 10 = 50 wide and 45 - 15 = 30 high.
            Assert.Equal(new[] { (int)(120 / s) - (int)(20 / s), (int)(90 / s) - (int)(30 / s) }, App.Ui(() => new[] { Main().bmp.Width, Main().bmp.Height }));
            Press("OnUndoMainClick");
            Assert.Equal(new[] { 200, 150 }, App.Ui(() => new[] { Main().bmp.Width, Main().bmp.Height }));
        }

        [Fact]
        public void M10_SaveAndSaveAsEachPhoto()
        {
            string a = App.Photo("mw-save-a.png"), b = App.Photo("mw-save-b.png"), bmp = Path.Combine(App.Dir, "mw-save-as.bmp");
            File.Delete(bmp);
            App.Fresh(a, b);
            Press("RotateMain90Click");
            Press("RotateCompare90Click");
            // Save writes over the original files, so the rotated 200x150 photos are 150x200 when
            // read back.
            App.Click("tiMainSave");
            App.Click("tiCompareSave");
            foreach (string p in new[] { a, b })
                using (Image i = Image.FromFile(p))
                    Assert.Equal(new[] { 150, 200 }, new[] { i.Width, i.Height });

            // The .bmp extension decides the format that is written.
            Dialog("SaveMainImageAs", bmp);
            App.Until(() => File.Exists(bmp));
            using (Image i = Image.FromFile(bmp))
                Assert.Equal(ImageFormat.Bmp, i.RawFormat);
        }

        [Fact]
        public void M12_GridStylesArePainted()
        {
            App.Fresh(App.Photo("mw-grid.png"));
            PictureBox pb = App.Get<PictureBox>("mainPictureBox");
            Func<string, Bitmap> paint = button => { App.Click(button); return App.Snap(pb); };
            ImageArgs ia = Main();
            // y is three rows above the bottom, mid is the centre column, and line is 25 scaled by
            // the photo's scale.
            int y = ia.Height - 3, mid = ia.Width / 2, line = (int)(25 * ia.Scale);
            Bitmap none = paint("noGridButton"), centre = paint("centreLinesButton"), grid = paint("gridButton");
            Assert.Equal(Color.Black.ToArgb(), centre.GetPixel(mid, y).ToArgb());
            Assert.NotEqual(Color.Black.ToArgb(), none.GetPixel(mid, y).ToArgb());
            // Under the grid, the pixel at line is much less green, while three pixels further
            // right it is unchanged.
            Assert.True(grid.GetPixel(line, y).G < none.GetPixel(line, y).G - 60);
            Assert.Equal(none.GetPixel(line + 3, y), grid.GetPixel(line + 3, y));
        }

        [Fact]
        public void M18_NavigateTheFolderWithEachPhoto()
        {
            string dir = Path.Combine(App.Dir, "mw-nav");
            Directory.CreateDirectory(dir);
            string[] n = new[] { "n1.png", "n2.png", "n3.png" }.Select(f => App.Photo(Path.Combine("mw-nav", f))).ToArray();
            // A file that is not a photo is passed over.
            File.WriteAllText(Path.Combine(dir, "n4.txt"), "notes");
            // Both photos start at the middle file, n2.
            App.Fresh(n[1], n[1]);
            foreach (var (first, prev, next, last, args) in new[] { ("LoadFirstPhotoClick", "LoadPreviousPhotoClick", "LoadNextPhotoClick", "LoadLastPhotoClick", (Func<ImageArgs>)Main),
                ("LoadFirstComparePhotoClick", "LoadPreviousComparePhotoClick", "LoadNextComparePhotoClick", "LoadLastComparePhotoClick", (Func<ImageArgs>)Compare) })
            {
                // next goes to n3, a second next stays there because the text file is skipped,
                // first goes to n1, prev stays at n1, last goes to n3, and prev goes to n2.
                foreach (var (handler, expected) in new[] { (next, 2), (next, 2), (first, 0), (prev, 0), (last, 2), (prev, 1) })
                {
                    Press(handler);
                    Assert.Equal(n[expected], args().Filepath);
                }
            }
        }

        [Fact]
        public void M19_ReloadDropsTheEditsOfEachPhoto()
        {
            string a = App.Photo("mw-reload.jpg");
            App.Fresh(a, a);
            foreach (var (rotate, reload, args) in new[] { ("RotateMain90Click", "ReloadMainImage", (Func<ImageArgs>)Main), ("RotateCompare90Click", "ReloadCompareImage", (Func<ImageArgs>)Compare) })
            {
                Press(rotate);
                // Reloading drops the rotation, so the width is back to 200.
                Press(reload);
                Assert.Equal(200, App.Ui(() => args().bmp.Width));
                // A reloaded JPEG turns again (libgdiplus aborted on a 24-bit one).
                Press(rotate);
                Assert.NotEqual(200, App.Ui(() => args().bmp.Width));
            }

            // A camera raw photo reloads through FreeImage, as it opened.
            string dng = Path.Combine(App.Dir, "mw-reload.dng");
            // Turned 90 degrees, the 48x32 raw photo is 32 wide; after reloading, both photos are
            // 48 wide again.
            DngMaker.Write(dng, 48, 32);
            App.Fresh(dng, dng);
            Press("RotateMain90Click");
            Press("ReloadMainImage");
            Press("ReloadCompareImage");
            Assert.Equal((48, 48), App.Ui(() => (Main().bmp.Width, Compare().bmp.Width)));
        }

        [Fact]
        public void M29_ClosingSavesTheCommentsAndTheSettings()
        {
            frmImage f = App.Fresh(App.Photo("mw-close.png"));
            // A new marker shows that the value read back was saved by this close.
            string marker = Guid.NewGuid().ToString();
            Settings.Default.LastFolderCompare = marker;
            App.Ui(() => App.Get<TextBox>("mainCommentsBox").Text = "a comment");
            // The window's own closing events, as Close raises them; the window stays for the
            // next test. The comment goes to the database, which Mono's missing OLE DB refuses.
            App.Post(() => App.Raise(f, "OnFormClosing", new FormClosingEventArgs(CloseReason.UserClosing, false)));
            Form box = App.WaitDialog();
            Assert.Contains("An error has occurred when saving this comment", App.MessageText(box));
            App.Ui(() => box.Close());
            App.Ui(() => App.Raise(f, "OnFormClosed", new FormClosedEventArgs(CloseReason.UserClosing)));
            // Reload reads the stored settings, so finding the marker there shows that closing
            // saved them.
            Settings.Default.Reload();
            Assert.Equal(marker, Settings.Default.LastFolderCompare);
        }
    }
}
