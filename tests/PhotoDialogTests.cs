/*
 * Drives the program's dialogs and checks their effect on the main view. Brightness and gamma
 * repaint at once, and Cancel undoes them. The info dialog shows the file and keeps edited
 * comments. The overlay follows opacity and offset. Full screen zooms, links the panes with Shift
 * and closes on Escape. The slideshow plays, pauses, restarts and exits. Each test starts from
 * App.Fresh with generated photos, opens a dialog and awaits it with App.WaitDialog, changes
 * controls inside App.Ui, and reads private state by reflection through App.Field.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Brightness and contrast, image information, overlay, full screen and slideshow.
    /// </summary>
    public class PhotoDialogTests
    {
        /// <summary>
        /// Compares two snapshots on every third pixel in each direction, so a 200 x 150 image is
        /// checked at 67 x 50 points. b must be at least as large as a, because GetPixel throws for
        /// a point outside the bitmap.
        /// </summary>
        static bool Same(Bitmap a, Bitmap b)
        {
            for (int y = 0; y < a.Height; y += 3)
                for (int x = 0; x < a.Width; x += 3)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                        return false;
            return true;
        }

        /// <summary>
        /// Holds Shift down as Mono's X11 keyboard state sees it (Control.ModifierKeys).
        /// </summary>
        static void Shift(bool down)
        {
            // The keyboard object is a static non-public field of Mono's X11 backend, so it is
            // read with a null target.
            object kb = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // Sets or clears the entry's 0x80 bit. Every Shift(true) needs a matching
            // Shift(false), or later code would still see Shift held.
            App.Field<byte[]>(kb, "key_state_table")[0x10] = (byte)(down ? 0x80 : 0);
        }

        /// <summary>
        /// A key pressed on the control that has the focus, as its window message.
        /// </summary>
        static void Press(Form f, Keys key)
        {
            // Falls back to the form itself when no control has the focus.
            Control c = f.ActiveControl ?? f;
            // The protected WndProc is called directly by reflection, with the key code as wParam,
            // so the key is handled synchronously. It must run on the UI thread, which is why
            // callers wrap Press in App.Ui. Reading c.Handle creates the handle if there is none
            // yet.
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { Message.Create(c.Handle, 0x100, (IntPtr)key, IntPtr.Zero) });
        }

        [Fact]
        public void BrightnessIsPaintedAtOnceAndCancelRestoresIt()
        {
            App.Fresh(App.Photo("pd-bright.png"));
            ImageArgs ia = App.Get<ImageArgs>("MainImageArgs");
            Bitmap before = App.Snap(ia.PictureBox);
            // The menu click is posted, and WaitDialog then returns the open dialog so the test
            // can drive it while it stays up.
            App.Post(() => App.Click("brightnessMenuItem"));
            Form f = App.WaitDialog<frmImageBrightnessContrast>();
            // Darker brightness makes no pixel lighter: a channel stops at 0.
            App.Ui(() => App.Field<TrackBar>(f, "tbBrightness").Value = -50);
            // A trackbar value of -50 becomes a brightness of -0.5, and the view has already
            // repainted without any OK.
            Assert.Equal(-0.5f, ia.Brightness);
            Bitmap darker = App.Snap(ia.PictureBox);
            Assert.False(Same(before, darker));
            // Compares HSL brightness on the same every-third-pixel grid that Same uses.
            for (int y = 0; y < before.Height; y += 3)
                for (int x = 0; x < before.Width; x += 3)
                    Assert.True(darker.GetPixel(x, y).GetBrightness() <= before.GetPixel(x, y).GetBrightness(), x + "," + y);
            // Gamma is compared against the darkened shot, so it must change the picture on top of
            // the brightness change.
            App.Ui(() => App.Field<TrackBar>(f, "tbGamma").Value = 200);
            Assert.False(Same(darker, App.Snap(ia.PictureBox)));
            // Cancel must put brightness, contrast and gamma back to 0, 1 and 1.
            App.Ui(() => App.Field<Button>(f, "btnCancel").PerformClick());
            // The values are read only after the dialog has hidden.
            App.Until(() => !f.Visible);
            Assert.Equal(new[] { 0f, 1f, 1f }, new[] { ia.Brightness, ia.Contrast, ia.Gamma });
            // After Cancel, the repainted view matches the shot taken before the dialog opened.
            Assert.True(Same(before, App.Snap(ia.PictureBox)));
        }

        [Fact]
        public void InfoShowsTheFileAndOkStoresTheEditedComments()
        {
            App.Fresh(App.Photo("pd-info.png"));
            App.Post(() => App.Click("mainImageInfoMenuItem"));
            Form f = App.WaitDialog<frmImageInfo>();
            // MessageText gathers the dialog's text, which must show the file name and the size
            // the test photo was made with.
            string text = App.MessageText(f);
            Assert.Contains("pd-info.png", text);
            Assert.Contains("200 x 150", text);
            // Both steps run in one UI call, so OK reads the new text.
            App.Ui(() => { App.Field<TextBox>(f, "txtComments").Text = "edited here"; App.Field<Button>(f, "btnOK").PerformClick(); });
            // Storing the comments needs the database, which Mono lacks: its error is shown.
            Form error = App.WaitDialog(x => !(x is frmImageInfo));
            Assert.Contains("saving this comment", App.MessageText(error));
            App.Ui(() => error.Close());
            TextBox box = App.Get<TextBox>("mainCommentsBox");
            // The main window's comment box shows the edited text even though saving failed.
            Assert.Equal("edited here", App.Ui(() => box.Text));
        }

        [Fact]
        public void OverlayFollowsOpacityAndPositionAndClosingRestoresTwoPanes()
        {
            // The second photo is 120 x 90, and the point below is scaled from that size.
            App.Fresh(App.Photo("pd-over1.png"), App.Photo("pd-over2.png", 120, 90));
            // The overlay window is not awaited as a dialog: a plain click returns, and the window
            // is reached through the static Instance.
            App.Click("overlayButton");
            frmOverlayProperties f = frmOverlayProperties.Instance;
            ImageArgs ia = App.Get<ImageArgs>("MainImageArgs");
            // While overlaid, the compare pane is hidden, and the main view uses the compare
            // pane's ImageArgs as its overlay source.
            Assert.False(App.Get<Panel>("comparePanel").Visible);
            Assert.Same(App.Get<ImageArgs>("CompareImageArgs"), ia.OverlayCompareImageArgs);
            // Moves the middle of the second photo's dark square (45, 33 of 120 x 90) to the top
            // left corner, and shows it fully opaque.
            Point p = new Point(45 * ia.OverlayWidth / 120, 33 * ia.OverlayHeight / 90);
            Bitmap before = App.Snap(ia.PictureBox);
            App.Ui(() => { App.Field<TrackBar>(f, "tbOpacity").Value = 100; App.Field<NumericUpDown>(f, "numX").Value = -p.X; App.Field<NumericUpDown>(f, "numY").Value = -p.Y; });
            // Opacity 100 becomes 1, and the offsets are stored as given. For example, with an
            // overlay drawn at 240 x 180, p is (90, 66) by integer division, and the overlay sits
            // at (-90, -66).
            Assert.Equal(new[] { 1f, -p.X, -p.Y }, new[] { ia.OverlayOpacity, ia.OverlayX, ia.OverlayY });
            // Pixel (2, 2) is not black before and is black afterwards, which shows the dark
            // square now covers the corner at full opacity.
            Assert.NotEqual(Color.Black.ToArgb(), before.GetPixel(2, 2).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), App.Snap(ia.PictureBox).GetPixel(2, 2).ToArgb());

            // Closing the window must clear Instance, show the compare pane again and drop the
            // overlay source.
            App.Ui(() => f.Close());
            Assert.Null(frmOverlayProperties.Instance);
            Assert.True(App.Get<Panel>("comparePanel").Visible);
            Assert.Null(ia.OverlayCompareImageArgs);
        }

        [Fact]
        public void FullScreenZoomsByClickLinksWithShiftDrawsTheGridAndClosesOnEscape()
        {
            // One photo: no second pane; a click zooms in. At 800% the photo is larger than the
            // screen.
            Action<string> zoom = name => App.Ui(() => { ComboBox cmb = App.Get<ComboBox>(name); cmb.Text = "800"; App.Raise(cmb, "OnKeyPress", new KeyPressEventArgs('\r')); });
            App.Fresh(App.Photo("pd-full1.png"));
            // Zoom is set by typing 800 into the pane's combo box and raising its protected
            // OnKeyPress with Enter.
            zoom("mainZoomComboBox");
            App.Post(() => App.Click("fullScreenButton"));
            Form f = App.WaitDialog<frmImageFullscreen>();
            PictureBox main = App.Field<PictureBox>(f, "picMain");
            Assert.False(App.Ui(() => App.Field<PictureBox>(f, "picCompare").Visible));
            // Each left click adds 0.15 to the pane's scale; for example, 2 becomes 2.15. The
            // check allows for float rounding to three decimals.
            float scale = App.Field<float>(f, "coeffMain");
            App.Ui(() => App.Raise(main, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0)));
            Assert.Equal(scale + 0.15f, App.Field<float>(f, "coeffMain"), 3);
            // Each scroll bar's last position shows the photo's last column and row.
            Func<string, bool> reachEnd = size => App.Ui(() =>
            {
                // Field names are built from the pane name, so "Main" reads f_hmain, f_vmain,
                // picMain and f_iMainBitmapWidth.
                ScrollBar hs = App.Field<ScrollBar>(f, "f_h" + size.ToLower()), vs = App.Field<ScrollBar>(f, "f_v" + size.ToLower());
                PictureBox p = App.Field<PictureBox>(f, "pic" + size);
                // At least one bar must be enabled. An enabled bar's last reachable value, Maximum
                // - LargeChange + 1, must equal the bitmap's extent beyond the box. For example, a
                // 1600-pixel-wide bitmap in a 1000-pixel box needs 600, such as Maximum 699 with
                // LargeChange 100.
                return (hs.Enabled || vs.Enabled) && (!hs.Enabled || hs.Maximum - hs.LargeChange + 1 == App.Field<int>(f, "f_i" + size + "BitmapWidth") - p.Width)
                    && (!vs.Enabled || vs.Maximum - vs.LargeChange + 1 == App.Field<int>(f, "f_i" + size + "BitmapHeight") - p.Height);
            });
            Assert.True(reachEnd("Main"));
            // Entering the photo gives the focus to its scroll bar; Escape there closes the window.
            App.Ui(() => { App.Raise(main, "OnMouseEnter", EventArgs.Empty); Press(f, Keys.Escape); });
            // The window must hide after Escape before the next Fresh.
            App.Until(() => !f.Visible);

            // Both photos, with no grid and then the 25-pixel grid; Shift links the panes' zoom.
            App.Fresh(App.Photo("pd-full2.png"), App.Photo("pd-full3.png"));
            // Only the compare pane is zoomed here, and that is the pane reachEnd checks on each
            // pass.
            zoom("compareZoomComboBox");
            Bitmap[] shots = new Bitmap[2];
            for (int i = 0; i < 2; i++)
            {
                // The first pass draws with no grid and the second with the grid, each in a newly
                // opened full screen window.
                App.Click(i == 0 ? "noGridButton" : "gridButton");
                App.Post(() => App.Click("fullScreenButton"));
                f = App.WaitDialog<frmImageFullscreen>();
                main = App.Field<PictureBox>(f, "picMain");
                Assert.True(App.Ui(() => App.Field<PictureBox>(f, "picCompare").Visible));
                shots[i] = App.Snap(main);
                float[] scales = { App.Field<float>(f, "coeffMain"), App.Field<float>(f, "coeffCompare") };
                // Shift is held only around the click, inside one UI call, so the click sees it
                // and nothing after it does.
                App.Ui(() => { Shift(true); App.Raise(main, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0)); Shift(false); });
                // With Shift held, one click must add 0.15 to both panes' scales.
                Assert.Equal(new[] { scales[0] + 0.15f, scales[1] + 0.15f }, new[] { App.Field<float>(f, "coeffMain"), App.Field<float>(f, "coeffCompare") });
                Assert.True(reachEnd("Compare"));
                App.Ui(() => Press(f, Keys.Escape));
                App.Until(() => !f.Visible);
            }
            // The grid must change the full screen picture, so the two shots differ.
            Assert.False(Same(shots[0], shots[1]));
        }

        [Fact]
        public void SlideshowPlaysPausesRestartsAndExitsAndNeedsTwoPhotos()
        {
            // The folder ends up with a.png, b.png and a raw c.dng, and the slideshow collects the
            // whole folder, not only the opened photo.
            Directory.CreateDirectory(Path.Combine(App.Dir, "pd-show"));
            App.Photo("pd-show/b.png");
            // A camera raw photo plays too, read through FreeImage.
            DngMaker.Write(Path.Combine(App.Dir, "pd-show", "c.dng"));
            App.Fresh(App.Photo("pd-show/a.png"));
            App.Post(() => App.Click("slideshowMenuItem"));
            Form f = App.WaitDialog<frmPlayImage>();
            // alImages holds all three files, the raw one included.
            Assert.Equal(3, App.Field<System.Collections.ArrayList>(f, "alImages").Count);
            Timer fade = App.Field<Timer>(f, "tmrFade");
            // Playing: the fade advances.
            App.Until(() => App.Field<int>(f, "fadeProgress") != 0);
            App.Ui(() => App.Field<Button>(f, "btnPause").PerformClick());
            Assert.False(App.Ui(() => fade.Enabled));
            App.Ui(() => App.Field<Button>(f, "btnPlay").PerformClick());
            Assert.True(App.Ui(() => fade.Enabled));
            // Beginning stops the fade timer, sets fadeProgress back to 0 and points nextIndex at
            // 1.
            App.Ui(() => App.Field<Button>(f, "btnBeginning").PerformClick());
            Assert.False(App.Ui(() => fade.Enabled));
            Assert.Equal(new[] { 0, 1 }, new[] { App.Field<int>(f, "fadeProgress"), App.Field<int>(f, "nextIndex") });
            App.Ui(() => App.Field<Button>(f, "btnExit").PerformClick());
            App.Until(() => !f.Visible);

            // A folder with a single photo, so the slideshow has too few to play.
            Directory.CreateDirectory(Path.Combine(App.Dir, "pd-lone"));
            App.Fresh(App.Photo("pd-lone/a.png"));
            App.Post(() => App.Click("slideshowMenuItem"));
            Form message = App.WaitDialog(x => !(x is frmPlayImage));
            // The message must carry this code, and the slideshow window opens behind it.
            Assert.Contains("/S24447", App.MessageText(message));
            f = App.WaitDialog<frmPlayImage>();
            // Closing the message is what must make the slideshow window hide.
            App.Ui(() => message.Close());
            App.Until(() => !f.Visible);
        }
    }
}
