/*
 * Loads image files into the main or compare viewer of a side-by-side photo form and handles the
 * commands around them: open dialogs, sharpen and undo, print, language, ruler and mouse-down
 * measuring or cropping. LoadPhoto is the hub: the open dialogs, LoadSelectedImages and
 * WM_COPYDATA messages from another process all funnel file paths into it, with a flag choosing
 * the main or compare slot. It looks up stored comments and a ruler scale for the photo by its
 * IPTC path, builds a fresh ImageArgs bound to that side's controls, and points the shared
 * ActiveImageArgs at it. Later handlers read MainImageArgs, CompareImageArgs and ActiveImageArgs
 * from the form, so a side has to be loaded before its sharpen, undo or ruler actions can act on
 * it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using AForge.Imaging.Filters;

using System.IO;

using System.Data;

using Licensing;

namespace IxveZo.PhotoSideBySide
{
    public partial class frmImage : CustomForm
    {
        #region LoadPhoto
        /// <summary>
        /// Loads one image in the class ImageArgs
        /// Based upon the paramater, it loads the image in either the main instance (MainImageArgs) or the compare instance (CompareImageArgs)
        /// </summary>
        /// <param name="filepath">Full filepath of the image</param>
        /// <param name="is_main_imageargs">Sets if this will be loaded as MainImage or CompareImage. If the value is "true" it will
        /// be loaded as MainImage</param>
        public void LoadPhoto(string filepath, bool is_main_imageargs)
        {
            // The outer try exists only so the finally block restores the cursor, including on the
            // early returns for invalid image files.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Defaults for a photo with no stored data: scale 1, no ruler scale, and a
                // MoleImage that holds only the file path set below.
                MoleImage mole_image = new MoleImage();
                decimal scale = 1;
                bool ruler_scale_was_set = false;
                string iptc_path;

                // Metadata lookup is best effort: any exception in this block is shown to the user
                // and loading continues with the defaults above.
                try
                {
                    iptc_path = Notifier.RetrieveIptcFromImage(filepath);
                    // An empty IPTC path skips the database lookup, so comments, path and date
                    // stay unset on mole_image.
                    if (iptc_path != "")
                    {
                        //Attempt to load the Database table containing detailed IPTC information for a given photo
                        DataTable dt = Database.RetrieveTableData("SELECT * FROM ImageData WHERE IptcPath='" + Database.FixSqlLikeQueryString(iptc_path) + "'");

                        FileInfo fi = new FileInfo(filepath);
                        // The file's last write time is used as the date taken.
                        DateTime date_image_taken = fi.LastWriteTime;

                        string comments = "";
                        // Only the first matching row is used; with no row, the comments stay
                        // empty and the ruler scale stays unset.
                        if (dt.Rows.Count > 0)
                        {
                            comments = dt.Rows[0]["Comments"].ToString();
                            // A Ruler value that Convert.ToDecimal cannot convert throws here,
                            // before mole_image is filled, so none of the three values below are
                            // set for this photo.
                            scale = Convert.ToDecimal(dt.Rows[0]["Ruler"]);
                            ruler_scale_was_set = true;
                        }

                        mole_image.Comments = comments;
                        mole_image.Path = iptc_path;
                        mole_image.DateTaken = date_image_taken;
                    }
                }
                catch (Exception ex)
                {
                    Notifier.ShowError(ex);
                }

                //opening image - get the real filepath here
                mole_image.Filepath = filepath;

                //proceed loading of the image into the arrays

                if (is_main_imageargs)
                {
                    // A new ImageArgs replaces the old one; if the constructor rejects the file,
                    // the previous MainImageArgs stays as it was and the method returns.
                    try
                    {
                        //MainImage
                        MainImageArgs = new ImageArgs(filepath, mainPictureBox, mainPanel, mainZoomComboBox, tbMain, picOverviewMain, mainHScroll, mainVScroll, txtMainInfo, null, mainCommentsBox, null, true, true);
                    }
                    catch (NotValidImageTypeException)
                    {
                        Notifier.ShowMessage("Not a valid image filepath specified");
                        return;
                    }

                    //add the filepath to the list of recently opened image filepaths
                    frmOpenedImages.AddImageToRecent(filepath.ToLower());

                    // ActiveImageArgs is switched to the new main image before its mole data,
                    // comments box and ruler scale are set through it.
                    MainImageArgs.SetScrollbars();
                    ActiveImageArgs = MainImageArgs;
                    ActiveImageArgs.MoleImage = mole_image;
                    ActiveImageArgs.TxtComments.Text = mole_image.Comments;
                    ActiveImageArgs.RulerScaleWasSet = ruler_scale_was_set;
                    ActiveImageArgs.RulerScale = scale;

                    FitImageToWindow(null, null);

                    picOverviewMain.LoadImageArgs(MainImageArgs);

                    // With a stored ruler scale, the zoom factor is derived from it and the zoom
                    // combo handler is called directly so that zoom takes effect.
                    if (ruler_scale_was_set)
                    {
                        ActiveImageArgs.SetRulerZoomFactor();
                        Instance.cmbZoomMain_SelectedIndexChanged(MainImageArgs.CmbZoom, null);
                    }
                    SetMainControlsEnabled(true);
                }
                else
                {
                    // Remembered so the active image can be switched back after the compare image
                    // has been sized against the main one.
                    ImageArgs previous_active_image_args = ActiveImageArgs;

                    //CompareImage
                    try
                    {
                        CompareImageArgs = new ImageArgs(filepath, comparePictureBox, comparePanel, compareZoomComboBox, tbCompare, picOverviewCompare, compareHScroll, compareVScroll, txtCompareInfo, null, compareCommentsBox, null, true, false);
                    }
                    catch (NotValidImageTypeException)
                    {
                        Notifier.ShowMessage("Not a valid image filepath specified");
                        return;
                    }

                    //add the filepath to the list of recently opened image filepaths
                    frmOpenedImages.AddImageToRecent(filepath.ToLower());

                    CompareImageArgs.SetScrollbars();
                    ActiveImageArgs = CompareImageArgs;
                    ActiveImageArgs.MoleImage = mole_image;
                    ActiveImageArgs.TxtComments.Text = mole_image.Comments;
                    ActiveImageArgs.RulerScaleWasSet = ruler_scale_was_set;
                    ActiveImageArgs.RulerScale = scale;

                    // The client area is split in halves with integer division: width 1000 gives
                    // main 0–500 and compare 500–1000; width 1001 gives two 500-pixel panels with
                    // one pixel left over.
                    mainPanel.Width = this.ClientRectangle.Width / 2;
                    comparePanel.Width = this.ClientRectangle.Width / 2;
                    comparePanel.Left = this.ClientRectangle.Width / 2;
                    comparePanel.Height = mainPanel.Height;
                    comparePanel.Visible = true;
                    comparePictureBox.Height = mainPictureBox.Height;

                    compareToggleButton.Text = LocalizedStrings.LocalizeText("tabControl1_Compare");

                    // When a main image exists, the compare image takes the main image's scale so
                    // both sides show the same zoom, e.g. a 3000-pixel-wide bitmap at scale 0.25
                    // becomes 750 pixels wide.
                    if (MainImageArgs != null)
                    {
                        CompareImageArgs.Scale = MainImageArgs.Scale;
                        ActiveImageArgs.Width = (int)(ActiveImageArgs.bmp.Width * ActiveImageArgs.Scale);
                        ActiveImageArgs.Height = (int)(ActiveImageArgs.bmp.Height * ActiveImageArgs.Scale);

                        ActiveImageArgs.SetScrollbars();
                        ActiveImageArgs.PictureBox.Invalidate();

                        // ActiveImageArgs goes back to whatever was active before, so loading a
                        // compare image does not take focus from the main one.
                        ActiveImageArgs = previous_active_image_args;
                        MainImageArgs.SetScrollbars();
                        mainPictureBox.Invalidate();
                    }                    
                    else
                    {
                        // Without a main image, the compare image is fitted to the window and
                        // stays the active image.
                        FitImageToWindow(null, null);
                    }

                    comparePictureBox.Invalidate();

                    picOverviewCompare.LoadImageArgs(CompareImageArgs);

                    // Same ruler-based zoom as on the main side, but through the compare zoom
                    // combo handler.
                    if (ruler_scale_was_set)
                    {
                        CompareImageArgs.SetRulerZoomFactor();
                        Instance.cmbZoomCompare_SelectedIndexChanged(CompareImageArgs.CmbZoom, null);
                    }
                    SetCompareControlsEnabled(true);
                }

                // The title is built from the stored IPTC paths: main and compare gives "main -
                // compare - AppTitle", compare alone gives " - compare - AppTitle".
                string new_title = "";
                if (MainImageArgs != null)
                {
                    new_title = MainImageArgs.MoleImage.Path;
                }
                if (CompareImageArgs != null)
                {
                    new_title = new_title + " - " + CompareImageArgs.MoleImage.Path;
                }
                new_title = new_title + " - " + Notifier.AppTitle;

                //enable menu tools
                tiViewRuler.Enabled = true;
                fullScreenMenuItem.Enabled = true;

                this.Text = new_title;
            }
            finally
            {
                // Setting the cursor to null returns it to the control's default once the wait is
                // over.
                Cursor.Current = null;
            }
        }
        #endregion

        #region Open compare
        /// <summary>
        /// Opens one or more files for the compare side; the dialog starts in the last compare
        /// folder, or in the last main folder if none was saved.
        /// </summary>
        private void OnOpenCompareClick(object sender, EventArgs e)
        {
            openFileDialog.Filter = Notifier.ImageFileFilter;
            openFileDialog.FileName = "";

            if (Properties.Settings.Default.LastFolderCompare != string.Empty)
            {
                openFileDialog.InitialDirectory = Properties.Settings.Default.LastFolderCompare;
            }
            else
            {
                openFileDialog.InitialDirectory = Properties.Settings.Default.LastFolderMain;
            }

            openFileDialog.Multiselect = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Only the first selected file is loaded; every further selection is just added to
                // the recent images list.
                for (int i = 0; i < openFileDialog.FileNames.Length; i++)
                {
                    if (i == 0)
                    {
                        LoadPhoto(openFileDialog.FileName, false);
                        // The folder is remembered after the load, so the next compare dialog
                        // opens there.
                        Properties.Settings.Default.LastFolderCompare = Path.GetDirectoryName(openFileDialog.FileName);
                    }
                    else
                    {
                        frmOpenedImages.AddImageToRecent(openFileDialog.FileNames[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Same as the compare dialog but loads into the main side and remembers the main folder.
        /// </summary>
        private void OnOpenMainClick(object sender, EventArgs e)
        {
            openFileDialog.Filter = Notifier.ImageFileFilter;
            openFileDialog.FileName = "";
            openFileDialog.InitialDirectory = Properties.Settings.Default.LastFolderMain;
            openFileDialog.Multiselect = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                for (int i = 0; i < openFileDialog.FileNames.Length; i++)
                {
                    if (i == 0)
                    {
                        LoadPhoto(openFileDialog.FileName, true);
                        Properties.Settings.Default.LastFolderMain = Path.GetDirectoryName(openFileDialog.FileName);
                    }
                    else
                    {
                        frmOpenedImages.AddImageToRecent(openFileDialog.FileNames[i]);
                    }
                }
            }
        }
        #endregion

        #region Sharpen
        private void OnSharpenMainClick(object sender, EventArgs e)
        {
            ApplySharpen(MainImageArgs);
        }
        private void OnSharpenCompareClick(object sender, EventArgs e)
        {
            ApplySharpen(CompareImageArgs);
        }
        /// <summary>
        /// Sharpens the image specified
        /// </summary>
        /// <param name="ia"></param>
        private void ApplySharpen(ImageArgs ia)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The current bitmap is kept so it can be disposed once ia.bmp points at the
                // sharpened copy.
                System.Drawing.Image old_bmp = ia.bmp;
                // Each sharpen overwrites UndoBmp, so undo always returns to the state just before
                // the latest sharpen.
                ia.UndoBmp = (System.Drawing.Image)ia.bmp.Clone();

                //apply the sharpen on the clone and save it as the image bitmap
                Bitmap clone = (Bitmap)ia.bmp.Clone();
                // AForge's FormatImage converts the clone, if needed, into a pixel format its
                // filters accept before the filter runs.
                AForge.Imaging.Image.FormatImage(ref clone);
                // GaussianSharpen with sigma 4 and an 11-pixel kernel.
                GaussianSharpen sharpen = new AForge.Imaging.Filters.GaussianSharpen(4, 11);
                sharpen.ApplyInPlace(clone);
                ia.bmp = clone;

                // The old bitmap is disposed only after ia.bmp has been switched to the new one.
                old_bmp.Dispose();

                ia.PictureBox.Invalidate();
            }
            finally
            {
                Cursor.Current = null;
            }
        }
        /// <summary>
        /// Restores the main bitmap from a clone of UndoBmp, recomputes the dimensions, then clears
        /// UndoBmp so only one step can be undone.
        /// </summary>
        void OnUndoMainClick(object sender, EventArgs e)
        {
            MainImageArgs.bmp = (System.Drawing.Image)MainImageArgs.UndoBmp.Clone();
            MainImageArgs.SetDimensions();
            MainImageArgs.UndoBmp = null;
            mainPictureBox.Invalidate();
        }
        /// <summary>
        /// Compare-side counterpart of the main undo, with the same single-step rule.
        /// </summary>
        void OnUndoCompareClick(object sender, EventArgs e)
        {
            CompareImageArgs.bmp = (System.Drawing.Image)CompareImageArgs.UndoBmp.Clone();
            CompareImageArgs.SetDimensions();
            CompareImageArgs.UndoBmp = null;
            comparePictureBox.Invalidate();
        }
        #endregion Sharpen

        #region Selected images
        /// <summary>
        /// Loads paths chosen elsewhere: both paths fill main and compare; a first path alone fills
        /// main, hides the compare panel and widens the main panel to the form width minus 20; a
        /// second path without a first is ignored.
        /// </summary>
        private void LoadSelectedImages()
        {
            if (SELECTED_FIRST_IMAGE_FILEPATH != "")
            {
                if (SELECTED_SECOND_IMAGE_FILEPATH != "")
                {
                    LoadPhoto(SELECTED_FIRST_IMAGE_FILEPATH, true);
                    LoadPhoto(SELECTED_SECOND_IMAGE_FILEPATH, false);
                }
                else
                {
                    comparePanel.Visible = false;
                    mainPanel.Width = this.Width - 20;
                    LoadPhoto(SELECTED_FIRST_IMAGE_FILEPATH, true);
                    SetCompareControlsEnabled(false);
                }
            }

            // Both paths are cleared after each call, so the same selection is not loaded again on
            // the next call.
            SELECTED_FIRST_IMAGE_FILEPATH = "";
            SELECTED_SECOND_IMAGE_FILEPATH = "";
        }
        #endregion

        #region WndProc
        /// <summary>
        /// Receives WM_COPYDATA messages whose string is parsed as a command line, and responds to
        /// WM_ACTIVATEAPP; base.WndProc runs afterwards for every message.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case MessageHelper.WM_COPYDATA:
                    MessageHelper.COPYDATASTRUCT cds = new MessageHelper.COPYDATASTRUCT();
                    Type t = cds.GetType();  // retrieve the copydatastruct type
                    // The COPYDATASTRUCT is read from the message's LParam using its runtime type.
                    cds = (MessageHelper.COPYDATASTRUCT)m.GetLParam(t);

                    string args = cds.lpData;
                    // The whole received string is handed to the argument parser as one argument;
                    // the parsed file list is then read back from Notifier.CommandLineFiles.
                    string[] str_args = { args };
                    ArgumentHandler.ParseArgs(str_args);

                    string[] parsed_filepaths = Notifier.CommandLineFiles;

                    if (parsed_filepaths.Length > 0)
                    {
                        string first_filepath = "";
                        string second_filepath = "";

                        // The first two non-empty paths are kept; every path, including any beyond
                        // the second, is added to the recent list in lower case.
                        for (int i = 0; i < parsed_filepaths.Length; i++)
                        {
                            if (first_filepath == "")
                            {
                                first_filepath = parsed_filepaths[i];
                            }
                            else if (second_filepath == "")
                            {
                                second_filepath = parsed_filepaths[i];
                            }
                            frmOpenedImages.AddImageToRecent(parsed_filepaths[i].ToLower());
                        }

                        // Nothing is loaded when no non-empty path was found.
                        if (first_filepath == "" && second_filepath == "")
                        {
                        }
                        else if (first_filepath != "" && second_filepath != "")
                        {
                            LoadPhoto(first_filepath, true);
                            LoadPhoto(second_filepath, false);
                        }
                        else if (first_filepath != "" && second_filepath == "")
                        {
                            // With a single path, an empty main slot takes it and the view
                            // collapses to one wide panel; if a main image is already shown, the
                            // path goes to the compare side instead.
                            if (MainImageArgs == null)
                            {
                                LoadPhoto(first_filepath, true);
                                comparePanel.Visible = false;
                                mainPanel.Width = this.Width - 20;
                                SetCompareControlsEnabled(false);
                            }
                            else
                            {
                                LoadPhoto(first_filepath, false);
                            }
                        }
                        else if (second_filepath != "" && first_filepath == "")
                        {
                            if (MainImageArgs == null)
                            {
                                LoadPhoto(second_filepath, true);
                                comparePanel.Visible = false;
                                mainPanel.Width = this.Width - 20;
                                SetCompareControlsEnabled(false);
                            }
                            else
                            {
                                LoadPhoto(second_filepath, false);
                            }
                        }
                    }

                    break;

                case MessageHelper.WM_ACTIVATEAPP:
                    // On app activation, the form is maximized and shown.
                    this.WindowState = FormWindowState.Maximized;
                    this.Show();
                    break;
            }
            base.WndProc(ref m);
        }
        #endregion
        #region Toolstrip File
        /// <summary>
        /// The modal settings dialog is disposed explicitly, since a form shown with ShowDialog is
        /// not disposed when it closes.
        /// </summary>
        private void OnSettingsClick(object sender, EventArgs e)
        {
            frmSettings frm = new frmSettings();
            frm.ShowDialog();
            frm.Dispose();
        }
        #region Print

        private void OnPrintClick(object sender, EventArgs e)
        {
            PrintBothDocuments();
        }
        private void OnPrintMenuClick(object sender, EventArgs e)
        {
            PrintBothDocuments();
        }
        /// <summary>
        /// StandardPrintController prints without the progress dialog; isPrintingFirstPage is set
        /// to true right before each print run.
        /// </summary>
        private void PrintBothDocuments()
        {
            PrintDialog docPrintDialog = new PrintDialog();            
            docPrintDialog.Document = docBoth;
            docBoth.PrintController = new System.Drawing.Printing.StandardPrintController();

            if (docPrintDialog.ShowDialog() == DialogResult.OK)
            {             
                isPrintingFirstPage = true;
                docBoth.Print();
            }
        }
        #endregion
        #region Toolstrip Help
        /// <summary>
        /// The About dialog is shown modally and disposed once closed.
        /// </summary>
        private void OnAboutClick(object sender, EventArgs e)
        {
            frmAbout frm = new frmAbout();
            frm.ShowDialog();
            frm.Dispose();
        }

        #endregion
        #endregion
        #region Mouse down/up events
        private void OnMainPictureMouseDown(object sender, MouseEventArgs e)
        {
            HandlePictureMouseDown(MainImageArgs, e);
        }
        /// <summary>
        /// MouseDown handling shared by the main and the compare image
        /// </summary>
        /// <param name="imgArgs"></param>
        /// <param name="e"></param>
        private void HandlePictureMouseDown(ImageArgs imgArgs, MouseEventArgs e)
        {
            if (imgArgs == null)
            {
                return;
            }

            //if measuring distance in actual size mode
            if (isMeasuringActualSize)
            {
                // Measuring takes two clicks: the first stores the start point, the second opens
                // the actual-size scale dialog and ends the mode; Point.IsEmpty also treats a
                // click at (0,0) as no start point.
                if (measureStartPoint.IsEmpty)
                {
                    measureStartPoint = new Point(e.X, e.Y);
                }
                else
                {
                    measureEndPoint = new Point(e.X, e.Y);
                    frmActualSizeScale frm = new frmActualSizeScale(measureStartPoint, measureEndPoint, imgArgs);
                    frm.ShowDialog();

                    isMeasuringActualSize = false;
                }
            }
            //if measuring distance in cm with ruler
            else if (isMeasuringDistance)
            {
                // Same two-click pattern, but the second click measures the distance with the
                // ruler scale instead of opening a dialog.
                if (measureStartPoint.IsEmpty)
                {
                    measureStartPoint = new Point(e.X, e.Y);
                }
                else
                {
                    measureEndPoint = new Point(e.X, e.Y);
                    frmActualSizeScale.MeasureDistance(imgArgs, measureStartPoint, measureEndPoint);

                    isMeasuringDistance = false;
                }
            }

            // While waiting for the top-left corner, this click fixes it and the crop is in progress.
            if (imgArgs.CropMode == CROP_MODE.CropLeftTopWaiting)
            {
                imgArgs.CropModeLeftTop = new Point(e.X, e.Y);
                imgArgs.CropMode = CROP_MODE.CropInProgress;
            }

            // The press position and picMouseDown flag are stored for the move handling that
            // follows the press.
            imgArgs.LastPicMouseMoveX = e.X;
            imgArgs.LastPicMouseMoveY = e.Y;
            imgArgs.picMouseDown = true;

            // The hand cursor appears only for a plain press, not while Ctrl or Shift is held.
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control && (Control.ModifierKeys & Keys.Shift) != Keys.Shift)
            {
                imgArgs.PictureBox.Cursor = Cursors.Hand;
            }
        }
        private void OnComparePictureMouseDown(object sender, MouseEventArgs e)
        {
            HandlePictureMouseDown(CompareImageArgs, e);
        }
        #endregion
        #region Language
        /// <summary>
        /// Each language menu item passes a language value read from StringPool by index to
        /// ChangeLanguage.
        /// </summary>
        private void OnLanguageFirstClick(object sender, EventArgs e)
        {
            ChangeLanguage(StringPool.ReadString(14236));
        }
        private void OnLanguageSecondClick(object sender, EventArgs e)
        {
            ChangeLanguage(StringPool.ReadString(14247));
        }
        private void OnLanguageThirdClick(object sender, EventArgs e)
        {
            ChangeLanguage(StringPool.ReadString(14258));
        }
        #endregion
        #region Image ruler
        /// <summary>
        /// changed view ruler - also issue checked atttribute to menu item view ruler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnViewRulerClick(object sender, EventArgs e)
        {
            // Layout is changed only when the main vertical ruler's visibility disagrees with the
            // new check state; SetRulerVisible shifts controls by fixed amounts, so calling it
            // twice in the same direction would shift them twice.
            tiViewRuler.Checked = !tiViewRuler.Checked;

            if (tiViewRuler.Checked == true)
            {
                if (rlMainVertical.Visible == false)
                {
                    SetRulerVisible(true);
                }
            }
            else
            {
                if (rlMainVertical.Visible == true)
                {
                    SetRulerVisible(false);
                }
            }
        }
        /// <summary>
        /// Make images re-assigned vs ruler - when the ruler is shown or hidden
        /// </summary>
        /// <param name="ruler_visible"></param>
        void SetRulerVisible(bool ruler_visible)
        {
            if (ruler_visible == true)
            {
                // With a 30-pixel ruler, a box at Left 0 and Width 800 moves to Left 30 with Width
                // 770.
                mainPictureBox.Left = mainPictureBox.Left + rlMainVertical.Width;
                mainPictureBox.Width = mainPictureBox.Width - rlMainVertical.Width;
                mainPictureBox.Height = mainPictureBox.Height - rlMainHorizontal.Height;
                mainPictureBox.Top = mainPictureBox.Top + rlMainHorizontal.Height;

                rlMainVertical.Left = 0;
                rlMainVertical.Top = rlMainHorizontal.Height;

                rlMainHorizontal.Left = rlMainVertical.Width;
                rlMainHorizontal.Top = 0;

                rlMainHorizontal.Visible = true;
                rlMainVertical.Visible = true;
                rlMainHorizontal.Width = mainPictureBox.Width;
                rlMainVertical.Height = mainPictureBox.Height;

                mainVScroll.Top = rlMainHorizontal.Height;
                // The scroll bars are shortened by the ruler size so they line up with the reduced
                // picture area.
                mainVScroll.Height = mainVScroll.Height - rlMainHorizontal.Height;

                mainHScroll.Left = rlMainVertical.Width;
                mainHScroll.Width = mainHScroll.Width - rlMainVertical.Width;

                //Compare
                comparePictureBox.Left = comparePictureBox.Left + rlCompareVertical.Width;
                comparePictureBox.Width = comparePictureBox.Width - rlCompareVertical.Width;
                comparePictureBox.Height = comparePictureBox.Height - rlCompareHorizontal.Height;
                comparePictureBox.Top = comparePictureBox.Top + rlCompareHorizontal.Height;

                rlCompareVertical.Left = 0;
                rlCompareVertical.Top = rlCompareHorizontal.Height;

                rlCompareHorizontal.Left = rlCompareVertical.Width;
                rlCompareHorizontal.Top = 0;

                rlCompareHorizontal.Visible = true;
                rlCompareVertical.Visible = true;
                rlCompareHorizontal.Width = comparePictureBox.Width;
                rlCompareVertical.Height = comparePictureBox.Height;

                compareVScroll.Top = rlCompareHorizontal.Height;
                compareVScroll.Height = compareVScroll.Height - rlCompareHorizontal.Height;


                compareHScroll.Left = rlCompareVertical.Width;
                compareHScroll.Width = compareHScroll.Width - rlCompareVertical.Width;

                //set the zoom for both
                if (MainImageArgs != null)
                {
                    ZoomMainImage(MainImageArgs.Scale);
                    mainActualSizeMenuItem.Enabled = true;
                    tiViewRulerMeasureDistance.Enabled = true;
                    MainImageArgs.SetRulerZoomFactor();
                }
                if (CompareImageArgs != null)
                {
                    ZoomCompareImage(CompareImageArgs.Scale);
                    compareActualSizeMenuItem.Enabled = true;
                    tiViewRulerMeasureDistanceCompare.Enabled = true;
                    CompareImageArgs.SetRulerZoomFactor();
                }
            }
            else
            {
                mainPictureBox.Left = mainPictureBox.Left - rlMainVertical.Width;
                mainPictureBox.Width = mainPictureBox.Width + rlMainVertical.Width;
                mainPictureBox.Height = mainPictureBox.Height + rlMainHorizontal.Height;
                mainPictureBox.Top = mainPictureBox.Top - rlMainHorizontal.Height;

                rlMainVertical.Left = 0;
                rlMainVertical.Top = rlMainHorizontal.Height;

                rlMainHorizontal.Left = rlMainVertical.Width;
                rlMainHorizontal.Top = 0;

                rlMainHorizontal.Visible = false;
                rlMainVertical.Visible = false;

                // The scroll bars go back to the panel edges and regain the length they lost to
                // the rulers.
                mainVScroll.Top = 0;
                mainVScroll.Height = mainVScroll.Height + rlMainHorizontal.Height;

                mainHScroll.Left = 0;
                mainHScroll.Width = mainHScroll.Width + rlMainVertical.Width;

                //Compare
                comparePictureBox.Left = comparePictureBox.Left - rlCompareVertical.Width;
                comparePictureBox.Width = comparePictureBox.Width + rlCompareVertical.Width;
                comparePictureBox.Height = comparePictureBox.Height + rlCompareHorizontal.Height;
                comparePictureBox.Top = comparePictureBox.Top - rlCompareHorizontal.Height;

                rlCompareVertical.Left = 0;
                rlCompareVertical.Top = rlCompareHorizontal.Height;

                rlCompareHorizontal.Left = rlCompareVertical.Width;
                rlCompareHorizontal.Top = 0;

                rlCompareHorizontal.Visible = false;
                rlCompareVertical.Visible = false;

                // All measuring menu items are disabled on both sides, whether or not an image is
                // loaded, because they depend on a visible ruler.
                mainActualSizeMenuItem.Enabled = false;
                tiViewRulerMeasureDistance.Enabled = false;
                compareActualSizeMenuItem.Enabled = false;
                tiViewRulerMeasureDistanceCompare.Enabled = false;

                compareVScroll.Top = 0;
                compareVScroll.Height = compareVScroll.Height + rlCompareHorizontal.Height;


                compareHScroll.Left = 0;
                compareHScroll.Width = compareHScroll.Width + rlCompareVertical.Width;
            }
        }
        #endregion
    }
}
