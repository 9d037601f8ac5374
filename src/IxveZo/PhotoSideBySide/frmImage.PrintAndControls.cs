/*
 * Handles printing, grid-style buttons, the second (compare) photo pane, the Ctrl/Shift zoom
 * modifiers and image reloads for the side-by-side form. Printing points a dialog or preview at
 * docMain or docCompare, and their page handlers hand the matching ImageArgs to DrawPrintPage,
 * which lays out one page per image. OpenSendToCompareImage builds CompareImageArgs and splits the
 * client width between the two panes, and CloseCompareView undoes this and points ActiveImageArgs
 * back at the main image. SetMainControlsEnabled and SetCompareControlsEnabled keep menus and
 * buttons consistent, and enable print-both only when both images are loaded. Several handlers
 * reuse shared methods that take no image argument, so they assign ActiveImageArgs first and leave
 * it set afterwards.
 */
namespace IxveZo.PhotoSideBySide
{
    using System;
    using System.Web;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using FreeImageAPI;


    using AForge.Imaging;
    using Microsoft.Win32;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using gdi = System.Drawing;
    using System.Reflection.Emit;
    using IxveZo.PhotoSideBySide.Properties;
    using Licensing;


    public partial class frmImage : CustomForm
    {
        /// <summary>
        /// Sets the grid style before ResetFlatStyles so that its repaint uses the new value, and
        /// flattens this button only after the reset; in the other order the reset would clear the
        /// highlight straight away.
        /// </summary>
        private void SetGridStyleTwo(object sender, EventArgs e)
        {
            GridStyle = 2;
            ResetFlatStyles();
            gridButton.FlatStyle = FlatStyle.Flat;
        }
        /// <summary>
        /// Same sequence as SetGridStyleTwo, but for GridStyle 0 and the no-grid button.
        /// </summary>
        private void SetGridStyleZero(object sender, EventArgs e)
        {
            GridStyle = 0;
            ResetFlatStyles();
            noGridButton.FlatStyle = FlatStyle.Flat;
        }
        /// <summary>
        /// Returns all three grid buttons to Standard and invalidates both picture boxes, so the
        /// main and compare views repaint with whatever GridStyle the caller has just set.
        /// </summary>
        private void ResetFlatStyles()
        {
            noGridButton.FlatStyle = FlatStyle.Standard;
            centreLinesButton.FlatStyle = FlatStyle.Standard;
            gridButton.FlatStyle = FlatStyle.Standard;
            mainPictureBox.Invalidate();
            comparePictureBox.Invalidate();
        }
        /// <summary>
        /// Prints only when the dialog returns OK; cancelling leaves docMain untouched apart from
        /// the print controller set here.
        /// </summary>
        private void ShowMainPrintDialog(object sender, EventArgs e)
        {
            PrintDialog dialog;
            dialog = new PrintDialog();
            // Mono's print and preview dialogs leave their own print controller on the document.
            docMain.PrintController = new StandardPrintController();
            dialog.Document = docMain;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Print raises the document's PrintPage event once per page, which draws the page.
                docMain.Print();
            }
        }
        private void ShowComparePrintDialog(object sender, EventArgs e)
        {
            PrintDialog dialog;
            dialog = new PrintDialog();
            // Resets the controller for the same reason as the main print dialog does.
            docCompare.PrintController = new StandardPrintController();
            dialog.Document = docCompare;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                docCompare.Print();
            }
        }
        /// <summary>
        /// Draws a single page, because HasMorePages keeps its default of false. The date is
        /// right-aligned on the top margin, AppSettings.Note sits one font line below it, the image
        /// starts five font lines down, the comment text takes the bottom four font lines of the
        /// margin area, and a light-gray footer sits just above the bottom edge of the page.
        /// </summary>
        private void DrawPrintPage(ImageArgs args, PrintPageEventArgs e)
        {
            // Runs the Leave handlers of both comment boxes before anything is drawn, so
            // args.Comments is read only after they have run.
            txtMainComments_Leave(null, null);
            txtCompareComments_Leave(null, null);

            {
                float x, y;
                Font font, smallFont;
                string Date;
                int DateWidth;
                x = e.MarginBounds.Left;
                y = e.MarginBounds.Top;
                font = new Font(FontFamily.GenericSansSerif, 10);
                smallFont = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
                Date = DateTime.Now.ToShortDateString();
                // The measured width lets the date's right edge line up exactly with
                // MarginBounds.Right.
                DateWidth = (int)e.Graphics.MeasureString(Date, font).Width;
                e.Graphics.DrawString(Date, font, Brushes.Black,
                 new Point(e.MarginBounds.Right - DateWidth, (int)y));
                e.Graphics.DrawString(AppSettings.Note, font, Brushes.Black,
                 new Point((int)x, (int)y + font.Height));
                {
                    float ScaleWidth, ScaleHeight, ScaleMin;
                    int w, h;
                    ScaleWidth = (float)e.MarginBounds.Width / (float)args.bmp.Width;
                    // Nine font heights are kept free for text: five above the image for the date
                    // and note, and four below it for comments. Example: a 650x900 margin area
                    // with a 16-unit font leaves 900 - 144 = 756 units of height.
                    ScaleHeight = (float)((e.MarginBounds.Height - 9 * font.Height)) / (float)args.bmp.Height;
                    // The smaller factor fits the image both ways and keeps its aspect ratio. For
                    // a 1300x1000 bitmap in that area, ScaleWidth is 0.5 and ScaleHeight is 0.756,
                    // so 0.5 is used and the image is drawn at 650x500. Small images are enlarged
                    // in the same way.
                    if (ScaleWidth < ScaleHeight)
                        ScaleMin = ScaleWidth;
                    else
                        ScaleMin = ScaleHeight;
                    // Casting to int truncates, so the drawn size can be up to one unit smaller
                    // than the exact scaled size.
                    w = (int)(args.bmp.Width * ScaleMin);
                    h = (int)(args.bmp.Height * ScaleMin);
                    e.Graphics.DrawImage(args.bmp, new Rectangle((int)x, (int)y + 5 * font.Height, w, h));
                    // The layout rectangle makes the label and comments wrap across the full
                    // margin width, within the four font lines reserved at the bottom of the
                    // margin area.
                    e.Graphics.DrawString(LocalizedStrings.LocalizeText(StringPool.ReadString(13800)) + StringPool.ReadString(10520) + args.Comments,
                        font, Brushes.Black, new RectangleF(e.MarginBounds.Left, e.MarginBounds.Bottom - 4 * font.Height, e.MarginBounds.Width, 4 * font.Height));
                    // The bold font made at the start is disposed here and replaced by a smaller
                    // regular one for the footer; the Dispose after this block frees that
                    // replacement.
                    smallFont.Dispose();
                    smallFont = new Font(FontFamily.GenericSansSerif, 8);
                    // The footer is placed from PageBounds.Bottom, not MarginBounds.Bottom, so it
                    // lands in the bottom margin, two small-font lines above the page edge.
                    e.Graphics.DrawString(Notifier.AppTitle + StringPool.ReadString(13817), smallFont, Brushes.LightGray,
                        new RectangleF(e.MarginBounds.Left, e.PageBounds.Bottom - 2 * smallFont.Height, e.MarginBounds.Width, 2 * smallFont.Height));
                }
                font.Dispose();
                smallFont.Dispose();
            }
        }
        /// <summary>
        /// Runs the Leave handler only for panes that are loaded, then draws the main image.
        /// DrawPrintPage reads args.bmp, so MainImageArgs must be set whenever docMain prints.
        /// </summary>
        private void OnMainPrintPage(object sender, PrintPageEventArgs e)
        {
            if (MainImageArgs != null)
            {
                txtMainComments_Leave(null, null);
            }
            if (CompareImageArgs != null)
            {
                txtCompareComments_Leave(null, null);
            }
            DrawPrintPage(MainImageArgs, e);
        }
        /// <summary>
        /// Mirrors OnMainPrintPage but draws CompareImageArgs, which must be non-null while
        /// docCompare prints.
        /// </summary>
        private void OnComparePrintPage(object sender, PrintPageEventArgs e)
        {
            if (MainImageArgs != null)
            {
                txtMainComments_Leave(null, null);
            }
            if (CompareImageArgs != null)
            {
                txtCompareComments_Leave(null, null);
            }
            DrawPrintPage(CompareImageArgs, e);
        }
        /// <summary>
        /// The preview renders through the same PrintPage path as real printing. It is disposed
        /// once its modal window closes, and it gets the same controller reset as the print dialog.
        /// </summary>
        private void ShowMainPrintPreview(object sender, EventArgs e)
        {
            PrintPreviewDialog preview;
            preview = new PrintPreviewDialog();
            docMain.PrintController = new StandardPrintController();
            preview.Document = docMain;
            preview.ShowDialog();
            preview.Dispose();
        }
        /// <summary>
        /// The dialog's result is ignored. Any choices confirmed with OK stay in docMain's
        /// PrinterSettings and apply to later previews and prints.
        /// </summary>
        private void ShowMainPrintSetup(object sender, EventArgs e)
        {
            PrintDialog dialog;
            dialog = new PrintDialog();
            dialog.Document = docMain;
            dialog.ShowDialog();
        }
        private void ShowComparePrintPreview(object sender, EventArgs e)
        {
            PrintPreviewDialog preview;
            preview = new PrintPreviewDialog();
            docCompare.PrintController = new StandardPrintController();
            preview.Document = docCompare;
            preview.ShowDialog();
            preview.Dispose();
        }
        /// <summary>
        /// Compare counterpart of ShowMainPrintSetup; settings land on docCompare.
        /// </summary>
        private void ShowComparePrintSetup(object sender, EventArgs e)
        {
            PrintDialog dialog;
            dialog = new PrintDialog();
            dialog.Document = docCompare;
            dialog.ShowDialog();
        }
        /// <summary>
        /// Loads a photo into the right-hand pane. ActiveImageArgs is switched to the new
        /// CompareImageArgs for the sizing steps and restored at the end, so the caller's active
        /// image does not change. MainImageArgs is dereferenced, so a main image must already be
        /// loaded.
        /// </summary>
        public void OpenSendToCompareImage(string filepath, MoleImage mi)
        {
            ImageArgs previousArgs = ActiveImageArgs;
            CompareImageArgs = new ImageArgs(filepath, comparePictureBox, comparePanel, compareZoomComboBox, tbCompare, picOverviewCompare,
             compareHScroll, compareVScroll, txtCompareInfo, mi, compareCommentsBox, null, true, false);
            SetCompareControlsEnabled(true);
            ActiveImageArgs = CompareImageArgs;
            // With an integer halving, a client width of 1001 gives a 500-wide main pane and a
            // compare pane at left 500, width 500. The main pane is resized before
            // MainImageArgs.SetScrollbars so its scrollbars match the narrower pane.
            mainPanel.Width = this.ClientRectangle.Width / 2;
            MainImageArgs.SetScrollbars();
            comparePanel.Width = this.ClientRectangle.Width / 2;
            comparePanel.Left = this.ClientRectangle.Width / 2;
            comparePanel.Height = mainPanel.Height;
            comparePanel.Visible = true;
            comparePictureBox.Height = mainPictureBox.Height;
            compareToggleButton.Text = LocalizedStrings.LocalizeText(StringPool.ReadString(13886));
            // Copying the main scale makes both panes open at the same zoom. Width and Height are
            // then recomputed from it; for example, a 4000x3000 bitmap at 0.25 gives 1000x750
            // before the scrollbars are set.
            CompareImageArgs.Scale = MainImageArgs.Scale;
            ActiveImageArgs.Width = (int)(ActiveImageArgs.bmp.Width * ActiveImageArgs.Scale);
            ActiveImageArgs.Height = (int)(ActiveImageArgs.bmp.Height * ActiveImageArgs.Scale);
            ActiveImageArgs.SetScrollbars();
            ActiveImageArgs.PictureBox.Invalidate();
            // Restores whichever image was active on entry, even if that was null.
            ActiveImageArgs = previousArgs;
        } // AddImageToCompare
        /// <summary>
        /// Enables or disables everything tied to the compare pane. The loop skips the first three
        /// items of secondPhotoMenuItem and four items handled separately below. Save stays off for
        /// images opened through FreeImage, and ruler measuring needs a ruler scale. Those three
        /// items change only while CompareImageArgs is set, so CloseCompareView calls this before
        /// clearing it.
        /// </summary>
        private void SetCompareControlsEnabled(bool enabled)
        {
            toolsGroupBox.Enabled = enabled;
            for (int i = 3; i < secondPhotoMenuItem.DropDownItems.Count; i++)
            {
                if (secondPhotoMenuItem.DropDownItems[i] != tiCompareSave && secondPhotoMenuItem.DropDownItems[i] != tiCompareUndo &&
                       secondPhotoMenuItem.DropDownItems[i] != compareActualSizeMenuItem &&
                       secondPhotoMenuItem.DropDownItems[i] != tiViewRulerMeasureDistanceCompare)
                    secondPhotoMenuItem.DropDownItems[i].Enabled = enabled;
            }
            if (CompareImageArgs != null)
                tiCompareSave.Enabled = enabled && !CompareImageArgs.OpenedWithFreeImage;
            if (CompareImageArgs != null)
                compareActualSizeMenuItem.Enabled = enabled;
            if (CompareImageArgs != null)
                tiViewRulerMeasureDistanceCompare.Enabled = enabled && CompareImageArgs.RulerScaleWasSet;
            toolsGroupBox.Visible = enabled;
            overlayButton.Visible = enabled;
            chkSyncZoom.Visible = enabled;
            picOverviewCompare.Visible = enabled;
            // Print-both is first cleared and then re-enabled only when this pane is being enabled
            // and a main image also exists.
            mainPrintBothMenuItem.Enabled = false;
            comparePrintBothMenuItem.Enabled = false;

            rulerUnitsMenuItem.Enabled = enabled;
            rulerButton.Enabled = enabled;
            if (enabled)
            {
                fullScreenButton.Enabled = true;
                cropButton.Enabled = true;
                noGridButton.Enabled = true;
                centreLinesButton.Enabled = true;
                gridButton.Enabled = true;
                if (MainImageArgs != null)
                {
                    mainPrintBothMenuItem.Enabled = true;
                    comparePrintBothMenuItem.Enabled = true;
                }
            }
            else if (MainImageArgs == null)
            {
                fullScreenButton.Enabled = false;
                cropButton.Enabled = false;
                noGridButton.Enabled = false;
                centreLinesButton.Enabled = false;
                gridButton.Enabled = false;
            }
            if (!enabled)
            {
                // Clears the compare info and comment text when the pane is disabled, so stale
                // text does not reappear on the next open.
                txtCompareInfo.Text = "";
                compareCommentsBox.Text = "";
            }
        }
        /// <summary>
        /// Main-pane counterpart of SetCompareControlsEnabled. The loop starts at index 2 and also
        /// skips rulerUnitsMenuItem, which SetCompareControlsEnabled switches. Save, actual-size
        /// and ruler measuring follow the same conditions as for the compare pane.
        /// </summary>
        private void SetMainControlsEnabled(bool enabled)
        {
            for (int i = 2; i < firstPhotoMenuItem.DropDownItems.Count; i++)
            {
                if (firstPhotoMenuItem.DropDownItems[i] != tiMainSave && firstPhotoMenuItem.DropDownItems[i] != tiMainUndo &&
                       firstPhotoMenuItem.DropDownItems[i] != rulerUnitsMenuItem &&
                       firstPhotoMenuItem.DropDownItems[i] != mainActualSizeMenuItem &&
                       firstPhotoMenuItem.DropDownItems[i] != tiViewRulerMeasureDistance)
                    firstPhotoMenuItem.DropDownItems[i].Enabled = enabled;
            }
            if (MainImageArgs != null)
                tiMainSave.Enabled = enabled && !MainImageArgs.OpenedWithFreeImage;
            if (MainImageArgs != null)
                mainActualSizeMenuItem.Enabled = enabled;
            if (MainImageArgs != null)
                tiViewRulerMeasureDistance.Enabled = enabled && MainImageArgs.RulerScaleWasSet;
            mainPanel.Visible = enabled;
            // bottomPanel itself stays visible. rulerLabel is always shown and enabled, and its
            // other controls follow the flag.
            bottomPanel.Visible = true;
            foreach (Control ctrl in bottomPanel.Controls)
            {
                if (ctrl == rulerLabel)
                {
                    ctrl.Enabled = true;
                    ctrl.Visible = true;
                    continue;
                }
                ctrl.Visible = enabled;
            }
            picOverviewMain.Visible = enabled;
            mainGroupBox.Enabled = enabled;
            compareToggleButton.Enabled = enabled;
            mainPrintBothMenuItem.Enabled = false;
            comparePrintBothMenuItem.Enabled = false;
            if (enabled)
            {
                fullScreenButton.Enabled = true;
                cropButton.Enabled = true;
                noGridButton.Enabled = true;
                centreLinesButton.Enabled = true;
                gridButton.Enabled = true;
                if (CompareImageArgs != null)
                {
                    mainPrintBothMenuItem.Enabled = true;
                    comparePrintBothMenuItem.Enabled = true;
                }
            }
            else if (CompareImageArgs == null)
            {
                fullScreenButton.Enabled = false;
                cropButton.Enabled = false;
                noGridButton.Enabled = false;
                centreLinesButton.Enabled = false;
                gridButton.Enabled = false;
            }
            if (!enabled)
            {
                txtMainInfo.Text = "";
                mainCommentsBox.Text = "";
            }
        }
        /// <summary>
        /// Unlike the compare handlers, this does not change ActiveImageArgs before forwarding.
        /// </summary>
        private void MainZoomToolClick(object sender, EventArgs e)
        {
            ZoomToolClick(null, null);
        }
        private void SaveCompareButtonClick(object sender, EventArgs e)
        {
            SaveImage(CompareImageArgs);
        }
        private void OnCompareSaveEnabledChanged(object sender, EventArgs e)
        {
            // Copies tiCompareSave's Enabled state onto the toolbar button, so both follow the
            // rules in SetCompareControlsEnabled.
            compareSaveButton.Enabled = tiCompareSave.Enabled;
        }
        private void FitCompareToWindowClick(object sender, EventArgs e)
        {
            // FitImageToWindow receives no image, so the compare pane is made active first and
            // stays active afterwards.
            ActiveImageArgs = CompareImageArgs;
            FitImageToWindow(null, null);
        }
        private void RefreshCompareViewClick(object sender, EventArgs e)
        {
            ActiveImageArgs = CompareImageArgs;
            RefreshImageView(null, null);
        }
        /// <summary>
        /// Order matters: SetCompareControlsEnabled(false) runs while CompareImageArgs is still
        /// set, so its save, actual-size and ruler items are disabled. After that the args are
        /// dropped and the main image becomes active again.
        /// </summary>
        private void CloseCompareView(object sender, EventArgs e)
        {
            comparePanel.Visible = false;
            SetCompareControlsEnabled(false);
            // The main pane takes back the whole display width.
            mainPanel.Width = this.DisplayRectangle.Width;
            compareToggleButton.Text = LocalizedStrings.LocalizeText(StringPool.ReadString(13911));
            picOverviewCompare.Visible = false;
            CompareImageArgs = null;
            ActiveImageArgs = MainImageArgs;
        } // RemoveComparePane
        private void ShowMainImageInfoClick(object sender, EventArgs e)
        {
            ShowImageInfo(MainImageArgs);
        }
        private void ShowCompareImageInfo(object sender, EventArgs e)
        {
            ShowImageInfo(CompareImageArgs);
        }
        private void OnFormClosedSaveSettings(object sender, FormClosedEventArgs e)
        {
            Settings.Default.Save();

            // Forces a full collection and waits for pending finalizers before the form finishes
            // closing.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        /// <summary>
        /// Key handling is skipped while the pointer is over either overview picture. Ctrl or Shift
        /// set ZoomInZoomOut or SmartZoom and swap the cursor, but only for a picture box under the
        /// pointer. With the pointer over neither box, no flag is set.
        /// </summary>
        private void OnKeyDownZoomModifiers(object sender, KeyEventArgs e)
        {
            if (picOverviewMain.MouseIsAbove || picOverviewCompare.MouseIsAbove)
                return;
            if (e.KeyCode == Keys.ControlKey)
            {
                // The client rectangle is converted to screen coordinates so it can be tested
                // against Cursor.Position, which is also in screen coordinates.
                Region mainRegion = new Region(mainPictureBox.RectangleToScreen(mainPictureBox.ClientRectangle));
                if (mainRegion.IsVisible(Cursor.Position))
                {
                    mainPictureBox.Cursor = new Cursor(Application.StartupPath + StringPool.ReadString(12617));
                    ZoomInZoomOut = true;
                }
                mainRegion.Dispose();
                // Both boxes are tested, so the flag is set whichever pane the pointer is over.
                Region compareRegion = new Region(comparePictureBox.RectangleToScreen(comparePictureBox.ClientRectangle));
                if (compareRegion.IsVisible(Cursor.Position))
                {
                    comparePictureBox.Cursor = new Cursor(Application.StartupPath + StringPool.ReadString(12617));
                    ZoomInZoomOut = true;
                }
                compareRegion.Dispose();
                return;
            }
            if (e.KeyCode == Keys.ShiftKey)
            {
                Region mainRegion = new Region(mainPictureBox.RectangleToScreen(mainPictureBox.ClientRectangle));
                if (mainRegion.IsVisible(Cursor.Position))
                {
                    mainPictureBox.Cursor = new Cursor(Application.StartupPath + StringPool.ReadString(12617));
                    SmartZoom = true;
                }
                mainRegion.Dispose();
                Region compareRegion = new Region(comparePictureBox.RectangleToScreen(comparePictureBox.ClientRectangle));
                if (compareRegion.IsVisible(Cursor.Position))
                {
                    comparePictureBox.Cursor = new Cursor(Application.StartupPath + StringPool.ReadString(12617));
                    SmartZoom = true;
                }
                compareRegion.Dispose();
                return;
            }
            // Escape only acts on a crop past its top-left corner. It goes back to waiting for that
            // corner and repaints; no crop, or one still waiting, is left unchanged.
            if ((e.KeyCode == Keys.Escape) && (ActiveImageArgs.CropMode > CROP_MODE.CropLeftTopWaiting))
            {
                ActiveImageArgs.CropMode = CROP_MODE.CropLeftTopWaiting;
                ActiveImageArgs.PictureBox.Invalidate();
            }
        }
        /// <summary>
        /// Mirror of the key-down handler. A null cursor returns the box to its default. A flag is
        /// cleared only if the pointer is still over a box when the key is released; otherwise it
        /// stays set.
        /// </summary>
        private void OnKeyUpZoomModifiers(object sender, KeyEventArgs e)
        {
            if (picOverviewMain.MouseIsAbove || picOverviewCompare.MouseIsAbove)
                return;
            if (e.KeyCode == Keys.ControlKey)
            {
                Region mainRegion = new Region(mainPictureBox.RectangleToScreen(mainPictureBox.ClientRectangle));
                if (mainRegion.IsVisible(Cursor.Position))
                {
                    mainPictureBox.Cursor = null;
                    ZoomInZoomOut = false;
                }
                mainRegion.Dispose();
                Region compareRegion = new Region(comparePictureBox.RectangleToScreen(comparePictureBox.ClientRectangle));
                if (compareRegion.IsVisible(Cursor.Position))
                {
                    comparePictureBox.Cursor = null;
                    ZoomInZoomOut = false;
                }
                compareRegion.Dispose();
            }
            if (e.KeyCode == Keys.ShiftKey)
            {
                Region mainRegion = new Region(mainPictureBox.RectangleToScreen(mainPictureBox.ClientRectangle));
                if (mainRegion.IsVisible(Cursor.Position))
                {
                    mainPictureBox.Cursor = null;
                    SmartZoom = false;
                }
                mainRegion.Dispose();
                Region compareRegion = new Region(comparePictureBox.RectangleToScreen(comparePictureBox.ClientRectangle));
                if (compareRegion.IsVisible(Cursor.Position))
                {
                    comparePictureBox.Cursor = null;
                    SmartZoom = false;
                }
                compareRegion.Dispose();
            }
        }
        /// <summary>
        /// Re-reads the main photo from its file, discarding changes held only in memory. The old
        /// image is disposed first, then the new bitmap is shared by the picture box and
        /// MainImageArgs.bmp. FitImageToWindow acts on the main image because of the assignment at
        /// the top.
        /// </summary>
        private void ReloadMainImage(object sender, EventArgs e)
        {
            ActiveImageArgs = MainImageArgs;
            if (mainPictureBox.Image != null)
            {
                mainPictureBox.Image.Dispose();
            }
            // A 32-bit copy, as ImageArgs keeps (libgdiplus frees a turned 24-bit image twice), read
            // through FreeImage when the photo was opened through it.
            mainPictureBox.Image = new Bitmap(MainImageArgs.OpenedWithFreeImage ? FreeImageLoader.LoadRawBitmap(MainImageArgs.Filepath) : gdi.Image.FromFile(MainImageArgs.Filepath));
            MainImageArgs.bmp = mainPictureBox.Image;
            FitImageToWindow(null, null);
        }
        /// <summary>
        /// Compare counterpart of ReloadMainImage; afterwards ActiveImageArgs stays on the compare
        /// image.
        /// </summary>
        private void ReloadCompareImage(object sender, EventArgs e)
        {
            ActiveImageArgs = CompareImageArgs;
            if (comparePictureBox.Image != null)
            {
                comparePictureBox.Image.Dispose();
            }
            // A 32-bit copy, as ImageArgs keeps (libgdiplus frees a turned 24-bit image twice), read
            // through FreeImage when the photo was opened through it.
            comparePictureBox.Image = new Bitmap(CompareImageArgs.OpenedWithFreeImage ? FreeImageLoader.LoadRawBitmap(CompareImageArgs.Filepath) : gdi.Image.FromFile(CompareImageArgs.Filepath));
            CompareImageArgs.bmp = comparePictureBox.Image;
            FitImageToWindow(null, null);
        }
        /// <summary>
        /// The navigation helpers take the image explicitly, so unlike fit and refresh these
        /// handlers leave ActiveImageArgs unchanged.
        /// </summary>
        private void LoadFirstComparePhotoClick(object sender, EventArgs e)
        {
            LoadFirstPhoto(CompareImageArgs);
        }
        private void LoadPreviousComparePhotoClick(object sender, EventArgs e)
        {
            LoadPreviousPhoto(CompareImageArgs);
        }
        private void LoadNextComparePhotoClick(object sender, EventArgs e)
        {
            LoadNextPhoto(CompareImageArgs);
        }
        private void LoadLastComparePhotoClick(object sender, EventArgs e)
        {
            LoadLastPhoto(CompareImageArgs);
        }
    } // frmImage
} // IxveZo.PhotoSideBySide
