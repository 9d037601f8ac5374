/*
 * Handles the side-by-side viewer's form load, language switching, printing, mouse zooming and
 * cropping, scrolling, and panel layout for the main photo and the compare photo. Each photo's
 * scale, offset, bitmap and mode state lives in MainImageArgs or CompareImageArgs. ActiveImageArgs
 * points at whichever one the current action applies to. The click handlers set ActiveImageArgs
 * before calling HandleZoomClick, and SmartZoom then replays the same click on the other photo.
 * Scroll handlers move one photo and, while Shift is held, move the other by the same delta.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Resources;

using System.Media;

using Licensing;

namespace IxveZo.PhotoSideBySide
{
    public partial class frmImage : CustomForm
    {
        /// <summary>
        /// The language is written to the settings before SetLanguage runs, which takes no
        /// argument. Only when SetLanguage returns true are texts refreshed, a notice shown,
        /// settings saved and the application relaunched.
        /// </summary>
        private void ChangeLanguage(string lang)
        {
            Properties.Settings.Default.Language = lang;

            if (frmLanguage.SetLanguage())
            {
                RefreshTexts();

                Notifier.Notify(StringPool.ReadString(11903));

                // Saving before Process.Start means the new instance starts with the stored
                // settings on disk, including the language set above.
                Properties.Settings.Default.Save();

                // A second copy of the executable is started first, then Exit ends this one, so
                // the restart is requested while this process still runs.
                System.Diagnostics.Process.Start(Application.ExecutablePath);

                Application.Exit();
            }
        }

        /// <summary>
        /// Runs the form's startup in order: registers this form as Instance after the title is
        /// set, then decides between an empty layout and loading the selected images. It then wires
        /// the three print documents, applies fullscreen, shows the zoom prompt, builds context
        /// menus and records command-line files as recent.
        /// </summary>
        private void FormLoaded(object sender, EventArgs e)
        {
            UpdateHelper.InitializeCheckVersion();

            UpdateLanguage();

            this.Text = Notifier.AppTitle;

            Instance = this;

            UpdateColors();

            rlCompareHorizontal.MouseTrackingOn = true;
            rlCompareVertical.MouseTrackingOn = true;
            rlMainHorizontal.MouseTrackingOn = true;
            rlMainVertical.MouseTrackingOn = true;

            mainPictureBox.Focus();

            // DoubleBuffer together with AllPaintingInWmPaint and UserPaint makes the form paint
            // into an off-screen buffer inside WM_PAINT, skipping the separate background erase
            // that causes flicker.
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);

            // Both paths must be exactly empty strings for this branch. With no photo, the compare
            // panel is hidden, the main panel takes nearly the full form width and both control
            // sets are disabled.
            if (SELECTED_FIRST_IMAGE_FILEPATH == "" && SELECTED_SECOND_IMAGE_FILEPATH == "")
            {
                comparePanel.Visible = false;

                mainPanel.Width = this.Width - 20;

                SetCompareControlsEnabled(false);
                SetMainControlsEnabled(false);
            }
            else
            {
                LoadSelectedImages();
            }

            // PrintBothPage sets isPrintingFirstPage to false on its first call, so that flag has
            // to be true when a docBoth job starts for both pages to come out.
            docMain.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnMainPrintPage);
            docCompare.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnComparePrintPage);
            docBoth.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintBothPage);

            if (fullscreen)
            {
                // The full-screen button handler is reused directly with null sender and
                // arguments.
                btnFullScreen_Click(null, null);
            }

            // The prompt appears only while ZoomEnabled is true, and a Yes answer sets it to
            // false, so later loads that read this setting skip the dialog.
            if (AppSettings.ZoomEnabled)
            {
                frmMessageCheckbox msg = new frmMessageCheckbox(LocalizedStrings.LocalizeText(StringPool.ReadString(12010)), "");
                if (msg.ShowDialog() == DialogResult.Yes)
                {
                    AppSettings.ZoomEnabled = false;
                }
            }

            InitializeContextMenus();

            // InitializeContextMenus runs first so mainContextMenu exists when it is attached to
            // the picture box.
            mainPictureBox.ContextMenuStrip = mainContextMenu;

            if (Notifier.CommandLineFiles != null)
            {
                // Index 0 is skipped. Each later entry that IsFileSupported accepts is lowercased
                // and added to recents. For example, {x, b.JPG, c.txt} adds "b.jpg" only, if .txt
                // is unsupported.
                for (int i = 1; i < Notifier.CommandLineFiles.Length; ++i)
                {
                    if (Notifier.IsFileSupported(Notifier.CommandLineFiles[i]))
                    {
                        frmOpenedImages.AddImageToRecent(Notifier.CommandLineFiles[i].ToLower());
                    }
                }
            }
        }


        /// <summary>
        /// Prints two pages. While isPrintingFirstPage is true, both comment boxes are committed,
        /// the main picture goes on this page and another page is requested. The next call prints
        /// the compare picture and ends the job.
        /// </summary>
        private void PrintBothPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (isPrintingFirstPage)
            {
                // The Leave handlers are called directly so any text still in the comment boxes is
                // stored before the page is drawn.
                if (MainImageArgs != null)
                {
                    txtMainComments_Leave(null, null);
                }

                if (CompareImageArgs != null)
                {
                    txtCompareComments_Leave(null, null);
                }

                // The flag is cleared before drawing, so the next callback in this job takes the
                // else branch.
                isPrintingFirstPage = false;

                DrawPrintPage(MainImageArgs, e);

                // HasMorePages = true makes the print framework raise PrintPage again, which
                // prints the compare page.
                e.HasMorePages = true;
            }
            else
            {
                DrawPrintPage(CompareImageArgs, e);

                e.HasMorePages = false;
            }
        }

        private void PaintMainImage(object sender, PaintEventArgs e)
        {
            // Painting is skipped while the form is minimized.
            if (this.WindowState != FormWindowState.Minimized)
            {
                paintImage(e.Graphics, MainImageArgs);
            }

        }

        /// <summary>
        /// handle zooming with mouse
        /// </summary>
        private void HandleZoomClick(object sender, MouseEventArgs e)
        {
            // InHandleZoom stays true for the whole call. The finally block clears it on every
            // exit, including the early returns.
            try
            {
                InHandleZoom = true;

                if (ActiveImageArgs == null)
                {
                    return;
                }

                // The chain checks zoom modes before crop modes, so crop steps run only when
                // ZoomMode is neither ZoomActive nor ZoomInProgress. The first zoom click only
                // records the top-left corner.
                if (ActiveImageArgs.ZoomMode == ZOOM_MODE.ZoomActive)
                { //select zoom
                    ActiveImageArgs.ZoomModeLeft = e.X;
                    ActiveImageArgs.ZoomModeTop = e.Y;

                    ActiveImageArgs.ZoomMode = ZOOM_MODE.ZoomInProgress;
                }
                else if (ActiveImageArgs.ZoomMode == ZOOM_MODE.ZoomInProgress)
                { //zoom
                    // The mode is reset before the height check, so even a rejected box ends the
                    // zoom-box selection.
                    ActiveImageArgs.ZoomMode = ZOOM_MODE.NoActiveMode;

                    ActiveImageArgs.ZoomModeRight = e.X;
                    ActiveImageArgs.ZoomModeBottom = e.Y;

                    int selectionHeight = ActiveImageArgs.ZoomModeBottom - ActiveImageArgs.ZoomModeTop;

                    // A box with no height, or one drawn upwards, leaves the scale as it is.
                    if (selectionHeight <= 0)
                    {
                        return;
                    }

                    float prevScale = ActiveImageArgs.Scale;

                    // The new scale comes from height alone, so the box's height fills the picture
                    // box. Example: box height 100 in a 400-high picture box at scale 1 gives
                    // hScale 4 and Scale 4.
                    float hScale = (float)ActiveImageArgs.PictureBox.Height / selectionHeight;

                    ActiveImageArgs.Scale = prevScale * hScale;
                    ActiveImageArgs.fWidth = (ActiveImageArgs.Width * ActiveImageArgs.Scale) / prevScale;
                    ActiveImageArgs.fHeight = (ActiveImageArgs.Height * ActiveImageArgs.Scale) / prevScale;

                    // The view is placed so the box's left edge, scaled, sits half a scaled
                    // picture-box width right of Left. Example: width 800, Scale 4, prevScale 1,
                    // Left 0, ZoomModeLeft 100 gives newPBWidth 200 and Left 400 − 100 = 300. Top
                    // becomes (0 + 50) × 4 = 200 for ZoomModeTop 50.
                    int newPBWidth = (int)(ActiveImageArgs.PictureBox.Width / ActiveImageArgs.Scale);

                    ActiveImageArgs.Left = -newPBWidth / 2 + (int)(((ActiveImageArgs.Left + ActiveImageArgs.ZoomModeLeft) * ActiveImageArgs.Scale) / prevScale);
                    ActiveImageArgs.Top = (int)(((ActiveImageArgs.Top + ActiveImageArgs.ZoomModeTop) * ActiveImageArgs.Scale) / prevScale);

                    ActiveImageArgs.SetScrollbars();

                    ActiveImageArgs.PictureBox.Invalidate();
                }
                else if (ActiveImageArgs.CropMode == CROP_MODE.CropInProgress)
                { //select crop
                    // The crop's top-left corner is recorded elsewhere. This click fixes the
                    // bottom-right corner, and the next click decides whether to apply it.
                    ActiveImageArgs.CropMode = CROP_MODE.CropRightBottomDone;

                    ActiveImageArgs.CropModeRightBottom = new System.Drawing.Point(e.X, e.Y);
                }
                else if (ActiveImageArgs.CropMode == CROP_MODE.CropRightBottomDone)
                { //set crop
                    System.Drawing.Region cropRegion = new System.Drawing.Region(new System.Drawing.Rectangle(ActiveImageArgs.CropModeLeftTop.X, ActiveImageArgs.CropModeLeftTop.Y,
                        ActiveImageArgs.CropModeRightBottom.X - ActiveImageArgs.CropModeLeftTop.X,
                        ActiveImageArgs.CropModeRightBottom.Y - ActiveImageArgs.CropModeLeftTop.Y));

                    System.Drawing.Point clickPoint = new System.Drawing.Point(e.X, e.Y);

                    // Only a click inside the selected rectangle applies the crop. A click outside
                    // leaves CropMode at CropRightBottomDone, so the user can click again.
                    if (cropRegion.IsVisible(clickPoint))
                    {//inside crop
                        // Screen corners become bitmap pixels by adding the scroll offset and
                        // dividing by Scale. Example: Left 100, CropModeLeftTop.X 50, Scale 2
                        // gives cropX1 75.
                        int cropX1 = (int)((ActiveImageArgs.Left + ActiveImageArgs.CropModeLeftTop.X) / ActiveImageArgs.Scale);
                        int cropY1 = (int)((ActiveImageArgs.Top + ActiveImageArgs.CropModeLeftTop.Y) / ActiveImageArgs.Scale);
                        int cropX2 = (int)((ActiveImageArgs.Left + ActiveImageArgs.CropModeRightBottom.X) / ActiveImageArgs.Scale);
                        int cropY2 = (int)((ActiveImageArgs.Top + ActiveImageArgs.CropModeRightBottom.Y) / ActiveImageArgs.Scale);

                        System.Drawing.Bitmap bmp = (System.Drawing.Bitmap)ActiveImageArgs.bmp;

                        // A copy of the full bitmap is kept in UndoBmp before it is replaced by
                        // the cropped image.
                        ActiveImageArgs.UndoBmp = (Image)ActiveImageArgs.bmp.Clone();

                        System.Drawing.Image croppedImage = bmp.Clone(new System.Drawing.Rectangle(cropX1, cropY1, cropX2 - cropX1, cropY2 - cropY1), ActiveImageArgs.bmp.PixelFormat);

                        ActiveImageArgs.CropMode = CROP_MODE.NoActiveMode;

                        ActiveImageArgs.bmp = croppedImage;

                        ActiveImageArgs.PictureBox.Image = croppedImage;

                        ActiveImageArgs.Left = 0;
                        ActiveImageArgs.Top = 0;

                        ActiveImageArgs.SetScrollbars();

                        // FitImageToWindow then resets Scale, size and offsets for the smaller
                        // bitmap, so the cropped image fills the box.
                        FitImageToWindow(null, null);
                    }

                    // The region is disposed whether or not the crop was applied.
                    cropRegion.Dispose();
                }

                // Click zoom: the left button adds zoomStep and the right button subtracts it. Any
                // other button, or a right click that would make the scale zero or negative,
                // returns without changing anything.
                if (ZoomInZoomOut || SmartZoom)
                {
                    float prevScale = ActiveImageArgs.Scale;

                    if (e.Button == System.Windows.Forms.MouseButtons.Left)
                    {
                        ActiveImageArgs.Scale = ActiveImageArgs.Scale + zoomStep;
                    }
                    else if (e.Button == System.Windows.Forms.MouseButtons.Right && ActiveImageArgs.Scale - zoomStep > 0f)
                    {
                        ActiveImageArgs.Scale = ActiveImageArgs.Scale - zoomStep;
                    }
                    else
                    {
                        return;
                    }

                    //zooming to the middle
                    int scaledClickX = (int)(((e.X + ActiveImageArgs.HScrollBar.Value) * ActiveImageArgs.Scale) / prevScale);
                    int scaledClickY = (int)(((e.Y + ActiveImageArgs.VScrollBar.Value) * ActiveImageArgs.Scale) / prevScale);

                    int diffX = scaledClickX - ActiveImageArgs.Left;
                    int diffY = scaledClickY - ActiveImageArgs.Top;

                    ActiveImageArgs.Left = (ActiveImageArgs.Left + diffX) - (ActiveImageArgs.PictureBox.Width / 2);
                    ActiveImageArgs.Top = (ActiveImageArgs.Top + diffY) - (ActiveImageArgs.PictureBox.Height / 2);

                    if (ActiveImageArgs == MainImageArgs)
                    {
                        // While the overlay properties window is open, the overlay scale, offsets
                        // and position are multiplied by the same Scale/prevScale ratio as the
                        // main photo. Its size comes from the compare bitmap, so this path reads
                        // CompareImageArgs.bmp.
                        if (frmOverlayProperties.Instance != null)
                        {
                            ActiveImageArgs.OverlayScale = ActiveImageArgs.OverlayScale * (ActiveImageArgs.Scale / prevScale);
                            int newOffsetX = (int)((ActiveImageArgs.OverlayOffsetX * ActiveImageArgs.Scale) / prevScale);
                            int newOffsetY = (int)((ActiveImageArgs.OverlayOffsetY * ActiveImageArgs.Scale) / prevScale);
                            int newOverlayX = (int)((ActiveImageArgs.OverlayX * ActiveImageArgs.Scale) / prevScale);
                            int newOverlayY = (int)((ActiveImageArgs.OverlayY * ActiveImageArgs.Scale) / prevScale);

                            ActiveImageArgs.OverlayOffsetX = newOffsetX;
                            ActiveImageArgs.OverlayOffsetY = newOffsetY;
                            ActiveImageArgs.OverlayX = newOverlayX;
                            ActiveImageArgs.OverlayY = newOverlayY;
                            ActiveImageArgs.OverlayWidth = (int)(CompareImageArgs.bmp.Width * ActiveImageArgs.OverlayScale);
                            ActiveImageArgs.OverlayHeight = (int)(CompareImageArgs.bmp.Height * ActiveImageArgs.OverlayScale);
                        }
                    }

                    // fWidth and fHeight are recomputed from the bitmap size each time instead of
                    // being scaled from their previous values.
                    ActiveImageArgs.fWidth = ActiveImageArgs.bmp.Width * ActiveImageArgs.Scale;
                    ActiveImageArgs.fHeight = ActiveImageArgs.bmp.Height * ActiveImageArgs.Scale;

                    ActiveImageArgs.SetScrollbars();

                    ActiveImageArgs.PictureBox.Invalidate();
                }

                if (SmartZoom)
                {
                    // The mirrored call passes a null sender, so it fails this test and cannot
                    // mirror back, which stops the recursion after one level.
                    if (sender != null && CompareImageArgs != null)
                    {
                        if (mainPictureBox == (PictureBox)sender)
                        {
                            ActiveImageArgs = CompareImageArgs;
                            int x = -1, y = -1;

                            // Only the upper bound is clamped: a coordinate past the other photo's
                            // Width or Height is cut to it. Example: e.X 900 with width 640 gives
                            // x 640.
                            if (e.X > CompareImageArgs.Width)
                            {
                                x = CompareImageArgs.Width;
                            }
                            else
                            {
                                x = e.X;
                            }

                            if (e.Y > CompareImageArgs.Height)
                            {
                                y = CompareImageArgs.Height;
                            }
                            else
                            {
                                y = e.Y;
                            }

                            MouseEventArgs clampedArgs = new MouseEventArgs(e.Button, e.Clicks, x, y, e.Delta);

                            // The nested call runs the whole handler on the compare photo,
                            // including its own zoom-box and crop modes. Its finally clears
                            // InHandleZoom before this outer call finishes.
                            this.HandleZoomClick(null, clampedArgs);

                            // ActiveImageArgs goes back to the clicked photo once the mirrored
                            // zoom is done.
                            ActiveImageArgs = MainImageArgs;

                            comparePictureBox.Invalidate();
                        }
                        else if (comparePictureBox == (PictureBox)sender)
                        {
                            ActiveImageArgs = MainImageArgs;

                            int x = -1, y = -1;

                            if (e.X > MainImageArgs.Width)
                            {
                                x = MainImageArgs.Width;
                            }
                            else
                            {
                                x = e.X;
                            }

                            if (e.Y > MainImageArgs.Height)
                            {
                                y = MainImageArgs.Height;
                            }
                            else
                            {
                                y = e.Y;
                            }

                            MouseEventArgs clampedArgs = new MouseEventArgs(e.Button, e.Clicks, x, y, e.Delta);

                            // Same mirroring in the other direction: the main photo gets the
                            // clamped click, and the compare photo becomes active again
                            // afterwards.
                            this.HandleZoomClick(null, clampedArgs);

                            ActiveImageArgs = CompareImageArgs;

                            mainPictureBox.Invalidate();
                        }
                    }
                }
            }
            finally
            {
                InHandleZoom = false;
            }
        }



        private void MainImageMouseClick(object sender, MouseEventArgs e)
        {
            // ActiveImageArgs must be set before HandleZoomClick, which works only on the active
            // photo.
            ActiveImageArgs = MainImageArgs;

            HandleZoomClick(sender, e);
        }

        private void CompareImageMouseClick(object sender, MouseEventArgs e)
        {
            ActiveImageArgs = CompareImageArgs;

            HandleZoomClick(sender, e);
        }

        private void MarkMainPanelClicked(object sender, MouseEventArgs e)
        {
            // Both panel handlers only set isPanning to true. Nothing in these handlers clears it.
            isPanning = true;
        }

        private void MarkComparePanelClicked(object sender, MouseEventArgs e)
        {
            isPanning = true;
        }

        private void MainVerticalScroll(object sender, ScrollEventArgs e)
        {
            mainVScroll.Focus();

            if (MainImageArgs == null)
            {
                return;
            }

            // The scrollbar value is used directly as the photo's vertical offset in scaled
            // pixels.
            MainImageArgs.Top = e.NewValue;

            MainImageArgs.PictureBox.Invalidate();

            if (CompareImageArgs != null && (System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                // With Shift held, the compare photo moves by the change since the previous main
                // scroll, clamped to the compare scrollbar's range, and that bar is synced.
                // Example: old 100 and new 130 give diff 30, and a compare Top of 500 with Maximum
                // 510 becomes 510.
                int diff = e.NewValue - MainImageArgs.OldVScrollValue;
                CompareImageArgs.Top = Math.Max(compareVScroll.Minimum, Math.Min(CompareImageArgs.Top + diff, compareVScroll.Maximum));
                CompareImageArgs.PictureBox.Invalidate();

                compareVScroll.Value = CompareImageArgs.Top;
            }

            // The old value is updated even without Shift, so each linked move uses only the last
            // event's delta.
            MainImageArgs.OldVScrollValue = e.NewValue;
        }

        private void MainHorizontalScroll(object sender, ScrollEventArgs e)
        {
            if (MainImageArgs == null)
            {
                return;
            }

            mainHScroll.Focus();

            MainImageArgs.Left = e.NewValue;

            MainImageArgs.PictureBox.Invalidate();

            if (CompareImageArgs != null && (System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                int diff = e.NewValue - MainImageArgs.OldHScrollValue;
                CompareImageArgs.Left = Math.Max(compareHScroll.Minimum, Math.Min(CompareImageArgs.Left + diff, compareHScroll.Maximum));
                CompareImageArgs.PictureBox.Invalidate();

                compareHScroll.Value = CompareImageArgs.Left;
            }

            MainImageArgs.OldHScrollValue = e.NewValue;
        }

        private void ZoomToolClick(object sender, EventArgs e)
        {
            // This only turns on click zoom for HandleZoomClick, and nothing here turns it off.
            ZoomInZoomOut = true;
        }

        private void ZoomOutClick(object sender, EventArgs e)
        {
            float newScale = ActiveImageArgs.Scale - zoomStep;

            // A step that would make the scale zero or negative is refused and nothing changes.
            if (newScale > 0f)
            {
                ActiveImageArgs.Scale = newScale;
            }
            else
            {
                return;
            }

            ActiveImageArgs.Width = (int)(ActiveImageArgs.bmp.Width * ActiveImageArgs.Scale);
            ActiveImageArgs.Height = (int)(ActiveImageArgs.bmp.Height * ActiveImageArgs.Scale);

            // Offsets shrink by the zoom step as a fraction. Example: zoomStep 0.25 and Left 400
            // give Left 300.
            ActiveImageArgs.Left = (int)(ActiveImageArgs.Left - zoomStep * ActiveImageArgs.Left);
            ActiveImageArgs.Top = (int)(ActiveImageArgs.Top - zoomStep * ActiveImageArgs.Top);

            ActiveImageArgs.SetScrollbars();

            ActiveImageArgs.PictureBox.Invalidate();
        }

        private void ToggleBottomPanel(object sender, EventArgs e)
        {
            // When the bottom panel is shown, it is hidden with the second photo's box over it, and
            // the panels and picture boxes are sized to the full display height. When it is
            // hidden, it is shown and everything is shortened by its height.
            if (bottomPanel.Visible)
            {
                bottomPanel.Visible = false;
                toolsGroupBox.Visible = false;
                mainPanel.Height = this.DisplayRectangle.Height;
                mainPictureBox.Height = this.DisplayRectangle.Height - mainHScroll.Height;
                mainHScroll.Top = this.DisplayRectangle.Height - mainHScroll.Height;

                mainVScroll.Height = mainPictureBox.Height;

                comparePanel.Height = this.DisplayRectangle.Height;

                comparePictureBox.Height = this.DisplayRectangle.Height - mainHScroll.Height;
                compareHScroll.Top = this.DisplayRectangle.Height - mainHScroll.Height;

                compareVScroll.Height = comparePictureBox.Height;
            }
            else
            {
                bottomPanel.Visible = true;
                // The tools group comes back only when a compare photo is loaded.
                toolsGroupBox.Visible = CompareImageArgs != null;
                // Example: display height 700, bottom panel 150 and scrollbar 17 give a panel
                // height of 550, a picture box height of 533 and the scrollbar at 533. The compare
                // side also uses mainHScroll.Height.
                mainPanel.Height = this.DisplayRectangle.Height - bottomPanel.Height;
                mainPictureBox.Height = this.DisplayRectangle.Height - bottomPanel.Height - mainHScroll.Height;
                mainHScroll.Top = this.DisplayRectangle.Height - mainHScroll.Height - bottomPanel.Height;

                mainVScroll.Height = mainPictureBox.Height;

                comparePanel.Height = this.DisplayRectangle.Height - bottomPanel.Height;

                comparePictureBox.Height = this.DisplayRectangle.Height - bottomPanel.Height - mainHScroll.Height;
                compareHScroll.Top = this.DisplayRectangle.Height - mainHScroll.Height - bottomPanel.Height;

                compareVScroll.Height = comparePictureBox.Height;
            }
        }

        private void FitImageToWindow(object sender, EventArgs e)
        {
            // The smaller of the width and height ratios is used so the whole bitmap fits.
            // Example: an 800×600 box and a 1600×900 bitmap give 0.5 and 0.667, so Scale 0.5 and
            // 800×450.
            float newW = (float)ActiveImageArgs.PictureBox.Width / ActiveImageArgs.bmp.Width;
            float newH = (float)ActiveImageArgs.PictureBox.Height / ActiveImageArgs.bmp.Height;
            float newScale;

            if (newW < newH)
            {
                newScale = newW;
            }
            else
            {
                newScale = newH;
            }

            ActiveImageArgs.Scale = newScale;
            ActiveImageArgs.Width = (int)(ActiveImageArgs.bmp.Width * ActiveImageArgs.Scale);
            ActiveImageArgs.Height = (int)(ActiveImageArgs.bmp.Height * ActiveImageArgs.Scale);


            ActiveImageArgs.Left = 0;
            ActiveImageArgs.Top = 0;

            ActiveImageArgs.SetScrollbars();

            ActiveImageArgs.PictureBox.Invalidate();

            // The zoom combo box is set to a fixed localized entry to show that a fitted scale is
            // in use.
            ActiveImageArgs.CmbZoom.SelectedItem = LocalizedStrings.LocalizeText(StringPool.ReadString(11855));
        }

        private void ShowImageInfo(object sender, EventArgs e)
        {
            frmImageInfo fImageInfo = new frmImageInfo(MainImageArgs.Filepath, MainImageArgs.Comments, MainImageArgs.MoleImage, MainImageArgs);
            // Only on OK are the dialog's comments copied to the photo, the text box and, through
            // the Leave handler, the stored comments.
            if (fImageInfo.ShowDialog() == DialogResult.OK)
            {
                MainImageArgs.Comments = fImageInfo.Comments;

                mainCommentsBox.Text = fImageInfo.Comments;

                txtMainComments_Leave(null, null);
            }
        }

        private void RefreshCompare(object sender, EventArgs e)
        {
            // Only the main picture box is repainted.
            mainPictureBox.Invalidate();
        }

        private void ToggleCompareView(object sender, EventArgs e)
        {
            // The compare panel's visibility decides whether this opens or closes the compare
            // view.
            if (!comparePanel.Visible)
            {
                OnOpenCompareClick(null, null);
            }
            else
            {
                CloseCompareView(null, null);
            }
        }

        private void PaintCompareView(object sender, PaintEventArgs e)
        {
            if (CompareImageArgs == null)
            {
                // With no compare photo, a placeholder string is drawn. It is centered
                // horizontally, with its top edge at half the box height.
                System.Drawing.Font fnt = new Font(FontFamily.GenericSansSerif, 18);

                SizeF size = e.Graphics.MeasureString(LocalizedStrings.LocalizeText(StringPool.ReadString(12558)), fnt);

                e.Graphics.DrawString(LocalizedStrings.LocalizeText(StringPool.ReadString(12558)), fnt, System.Drawing.Brushes.Black, new PointF(
                    this.comparePictureBox.Width / 2 - size.Width / 2, this.comparePictureBox.Height / 2));
                // The font is created on each paint and disposed here.
                fnt.Dispose();
            }
            else
            {
                paintImage(e.Graphics, CompareImageArgs);
            }
        }

        private void CompareHorizontalScroll(object sender, ScrollEventArgs e)
        {
            compareHScroll.Focus();

            // Same linking as the main scroll handlers in reverse: Shift moves the main photo by
            // this bar's delta, clamped to the main scrollbar's range.
            CompareImageArgs.Left = e.NewValue;

            CompareImageArgs.PictureBox.Invalidate();

            if (MainImageArgs != null)
            {
                if ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    int diff = e.NewValue - CompareImageArgs.OldHScrollValue;
                    MainImageArgs.Left = Math.Max(mainHScroll.Minimum, Math.Min(MainImageArgs.Left + diff, mainHScroll.Maximum));
                    MainImageArgs.PictureBox.Invalidate();
                    mainHScroll.Value = MainImageArgs.Left;
                }
            }

            // Stored on every scroll so the next linked move uses only the latest delta.
            CompareImageArgs.OldHScrollValue = e.NewValue;
        }

        private void CompareVerticalScroll(object sender, ScrollEventArgs e)
        {
            compareVScroll.Focus();

            CompareImageArgs.Top = e.NewValue;

            CompareImageArgs.PictureBox.Invalidate();

            if (MainImageArgs != null)
            {
                if ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    // Example: old 40 and new 10 give diff −30, and a main Top of 20 is clamped to
                    // the scrollbar Minimum.
                    int diff = e.NewValue - CompareImageArgs.OldVScrollValue;
                    MainImageArgs.Top = Math.Max(mainVScroll.Minimum, Math.Min(MainImageArgs.Top + diff, mainVScroll.Maximum));
                    MainImageArgs.PictureBox.Invalidate();

                    mainVScroll.Value = MainImageArgs.Top;
                }
            }

            CompareImageArgs.OldVScrollValue = e.NewValue;
        }
    }
}
