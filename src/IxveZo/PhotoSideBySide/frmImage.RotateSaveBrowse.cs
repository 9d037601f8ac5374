/*
 * Handles mouse-enter, crop, rotate, flip, save, browse and comment-saving for the viewer's two
 * images, a main one and a compare one, each held in an ImageArgs. Most click handlers are thin
 * wrappers that pick one of the two ImageArgs and pass it to a shared routine, so the same edit,
 * save, crop and browse code serves both sides. Edits change the bitmap in place after a clone is
 * kept in UndoBmp, then refresh the dimensions and repaint. Browsing lists the image files in the
 * current file's folder, sorts them and loads a neighbour through LoadPhoto. Comments typed for
 * each image are written to the Images table when their text box loses focus, and again when the
 * form closes.
 */
namespace IxveZo.PhotoSideBySide
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Licensing;

    /// <summary>
    /// Main UI of applcation which displayes images
    /// </summary>
    public partial class frmImage : CustomForm
    {
        /// <summary>
        /// Runs when the cursor enters either picture box; sender must be a PictureBox, or the cast
        /// throws before the try block starts.
        /// </summary>
        public void OnPictureMouseEnter(object sender, EventArgs e)
        {
            // Hiding happens before the bounds check, so the opened-images window is hidden even
            // when the handler returns early below.
            frmOpenedImages.Instance.Hide();

            PictureBox pic = (PictureBox)sender;
            
            try
            {
                // When the cursor is outside the client area, the handler stops and the cursor and
                // focus stay as they were. Any exception from the check is ignored and the handler
                // carries on as if the cursor were inside.
                Region reg = new Region(pic.ClientRectangle);

                if (reg == null)
                {
                    return;
                }
                else
                {
                    // Cursor.Position is in screen coordinates, so it is converted to the picture
                    // box's client coordinates before the test.
                    bool vis = reg.IsVisible(pic.PointToClient(Cursor.Position));
                    // The region is released before either branch, so the early return below does
                    // not skip the Dispose.
                    reg.Dispose();
                    if (vis)
                    {
                        //cursor in bounds for sure
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch
            {
                ;
            }

            // With either zoom mode on, the cursor file is loaded from the img folder under the
            // startup path on every enter; with both off, null lets the control fall back to its
            // default cursor.
            if (ZoomInZoomOut || SmartZoom)
            {
                pic.Cursor = new Cursor(Application.StartupPath + @"\img\zoom.cur");
            }
            else
            {
                pic.Cursor = null;
            }

            // Focus goes to the vertical scroll bar of the same picture, unless that picture's
            // horizontal bar already has focus, in which case focus stays there.
            if (pic == mainPictureBox)
            {
                if (!mainHScroll.Focused)
                {
                    mainVScroll.Focus();
                }
            }
            else if (pic == comparePictureBox)
            {
                if (!compareHScroll.Focused)
                {
                    compareVScroll.Focus();
                }
            }
        }

        /// <summary>
        /// Puts the active image straight into waiting for its first crop corner with both zoom
        /// tools off; unlike StartCrop it shows no sync prompt and leaves the other image's modes
        /// unchanged.
        /// </summary>
        private void StartRectangularSelection(object sender, EventArgs e)
        {
            this.ZoomInZoomOut = false;
            this.SmartZoom = false;

            this.ActiveImageArgs.ZoomMode = ZOOM_MODE.NoActiveMode;
            this.ActiveImageArgs.CropMode = CROP_MODE.CropLeftTopWaiting;
        }

        private void StartCrop(ImageArgs ia)
        {
            // With synchronisation on, the user is asked first; only a Yes answer turns
            // synchronisation off for the whole application, and the crop starts either way.
            if (AppSettings.SyncEnabled)
            {
                frmMessageCheckbox syncPrompt = new frmMessageCheckbox(LocalizedStrings.LocalizeText("Rectangular selection of spot image."), "");
                
                if (syncPrompt.ShowDialog() == DialogResult.Yes)
                {
                    AppSettings.SyncEnabled = false;
                }
                syncPrompt.Dispose();
            }

            // Clearing both zoom flags also means OnPictureMouseEnter picks the default cursor
            // rather than the zoom cursor on the next enter.
            this.ZoomInZoomOut = false;
            this.SmartZoom = false;

            // An ia that is neither of the two image args gets no mode change, though the zoom
            // flags above are already cleared.
            if (ia == this.MainImageArgs)
            {
                ia.ZoomMode = ZOOM_MODE.NoActiveMode;
                ia.CropMode = CROP_MODE.CropLeftTopWaiting;

                // Only the chosen image waits for its top-left corner. The other image leaves crop
                // mode, so both are never in that mode together.
                if (this.CompareImageArgs != null)
                {
                    this.CompareImageArgs.ZoomMode = ZOOM_MODE.NoActiveMode;
                    this.CompareImageArgs.CropMode = CROP_MODE.NoActiveMode;
                }
            }
            else if (ia == this.CompareImageArgs)
            {
                ia.ZoomMode = ZOOM_MODE.NoActiveMode;
                ia.CropMode = CROP_MODE.CropLeftTopWaiting;

                if (this.MainImageArgs != null)
                {
                    this.MainImageArgs.ZoomMode = ZOOM_MODE.NoActiveMode;
                    this.MainImageArgs.CropMode = CROP_MODE.NoActiveMode;
                }
            }
        }

        /// <summary>
        /// Opens the brightness and contrast dialog modally on the main image and disposes it once
        /// it closes.
        /// </summary>
        private void ShowMainBrightnessContrast(object sender, EventArgs e)
        {
            frmImageBrightnessContrast f = new frmImageBrightnessContrast(this.MainImageArgs);
            f.ShowDialog();
            f.Dispose();
        }

        private void ZoomToolButtonClick(object sender, EventArgs e)
        {
            this.ZoomToolClick(null, null);
        }

        private void ShowMainImageInfo(object sender, EventArgs e)
        {
            this.ImageInformation(this.MainImageArgs);
        }

        /// <summary>
        /// The main image is made active before the shared fit handler runs, since that handler
        /// receives null sender and args and so gets no image from them.
        /// </summary>
        private void FitMainToWindowClick(object sender, EventArgs e)
        {
            this.ActiveImageArgs = this.MainImageArgs;
            this.FitImageToWindow(null, null);
        }

        /// <summary>
        /// Same pattern as fitting: the main image becomes active, then the shared crop button
        /// handler runs.
        /// </summary>
        private void CropMainButtonClick(object sender, EventArgs e)
        {
            this.ActiveImageArgs = this.MainImageArgs;
            this.btnCrop_Click(null, null);
        }

        /// <summary>
        /// The main image menu handlers below each pass MainImageArgs to a shared edit routine.
        /// </summary>
        private void RotateMain90Click(object sender, EventArgs e)
        {
            this.Rotate90Image(this.MainImageArgs);
        }

        /// <summary>
        /// Rotates clockwise by 90 degrees
        /// </summary>
        /// <param name="ia"></param>
        private void Rotate90Image(ImageArgs ia)
        {
            //turning image 90 degrees is very easy:
            ia.UndoBmp = (Image)ia.bmp.Clone();
            // UndoBmp already holds a clone taken just before, so the rotation can edit bmp in
            // place and one undo step can bring it back.
            ia.bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
            // A quarter turn swaps width and height, for example 800x600 becomes 600x800, so the
            // stored dimensions are refreshed before the repaint.
            ia.SetDimensions();
            // Invalidate only queues a repaint; the picture box redraws from the changed bitmap on
            // its next paint.
            ia.PictureBox.Invalidate();
        }

        private void RotateMain270Click(object sender, EventArgs e)
        {
            this.Rotate270Image(this.MainImageArgs);
        }

        /// <summary>
        /// Rotates counterclockwise by 90 degrees
        /// </summary>
        /// <param name="ia"></param>
        private void Rotate270Image(ImageArgs ia)
        {
            //turning image 90 degrees is very easy:
            ia.UndoBmp = (Image)ia.bmp.Clone();
            // Rotate270 with no flip turns the image a quarter turn counterclockwise; as with the
            // clockwise turn, width and height swap.
            ia.bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
            ia.SetDimensions();
            ia.PictureBox.Invalidate();
        }

        private void RotateMain180Click(object sender, EventArgs e)
        {
            this.Rotate180Image(this.MainImageArgs);
        }

        private void Rotate180Image(ImageArgs ia)
        {
            //turning image 180 degrees is very easy:
            ia.UndoBmp = (Image)ia.bmp.Clone();
            // A half turn leaves width and height unchanged; SetDimensions is still called, as
            // after every edit here.
            ia.bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
            ia.SetDimensions();
            ia.PictureBox.Invalidate();
        }

        private void FlipMainHorizontalClick(object sender, EventArgs e)
        {
            this.FlipHorizontalImage(this.MainImageArgs);
        }

        private void FlipHorizontalImage(ImageArgs ia)
        {
            //flipping image horizontal
            ia.UndoBmp = (Image)ia.bmp.Clone();
            // FlipX mirrors the image left to right; its size does not change.
            ia.bmp.RotateFlip(RotateFlipType.RotateNoneFlipX);
            ia.SetDimensions();
            ia.PictureBox.Invalidate();
        }

        private void FlipMainVerticalClick(object sender, EventArgs e)
        {
            this.FlipVerticalImage(this.MainImageArgs);
        }

        private void FlipVerticalImage(ImageArgs ia)
        {
            //flipping image vertical
            ia.UndoBmp = (Image)ia.bmp.Clone();
            // A half turn followed by a mirror in X equals a mirror top to bottom: rotating moves
            // pixel (x, y) to (W-1-x, H-1-y), and the X flip then moves it to (x, H-1-y).
            ia.bmp.RotateFlip(RotateFlipType.Rotate180FlipX);

            ia.SetDimensions();
            ia.PictureBox.Invalidate();
        }

        /// <summary>
        /// The compare image handlers below reuse the same edit routines with CompareImageArgs.
        /// </summary>
        private void FlipCompareHorizontalClick(object sender, EventArgs e)
        {
            this.FlipHorizontalImage(this.CompareImageArgs);
        }

        private void FlipCompareVerticalClick(object sender, EventArgs e)
        {
            this.FlipVerticalImage(this.CompareImageArgs);
        }

        private void RotateCompare270Click(object sender, EventArgs e)
        {
            this.Rotate270Image(this.CompareImageArgs);
        }

        private void RotateCompare90Click(object sender, EventArgs e)
        {
            this.Rotate90Image(this.CompareImageArgs);
        }

        private void RotateCompare180Click(object sender, EventArgs e)
        {
            this.Rotate180Image(this.CompareImageArgs);
        }

        /// <summary>
        /// Saves the main image
        /// </summary>
        private void SaveMainImage(object sender, EventArgs e)
        {
            //save changed main image
            this.MainImageArgs.bmp.Save(this.MainImageArgs.Filepath, this.MainImageArgs.ImageFormat);
        }

        /// <summary>
        /// Lets the user choose a new name and format for the main image; the ImageArgs keeps its
        /// old Filepath after saving.
        /// </summary>
        private void SaveMainImageAs(object sender, EventArgs e)
        {
            //new file name, set Save As dialog properties:
            saveDialog.Filter = Notifier.ImageFileFilter;
            saveDialog.InitialDirectory = this.MainImageArgs.Filepath;

            // The extension loses its dot, for example "a.JPG" gives "JPG", and that text chooses
            // which filter entry is preselected.
            string ext = Path.GetExtension(this.MainImageArgs.Filepath).Replace(".", "");

            saveDialog.FilterIndex = Notifier.ImageFormatToIndex(ext);
            // The suggested name is the current file name without its extension.
            saveDialog.FileName = Path.GetFileNameWithoutExtension(this.MainImageArgs.Filepath);

            // The FileOk handler sets the flag, so clearing it first means the image is saved only
            // when the user accepts a file name.
            isSaveConfirmed = false;

            saveDialog.ShowDialog();

            if (isSaveConfirmed)
            {
                // The format is derived from the chosen file name's extension, not from the filter
                // entry the user left selected.
                this.MainImageArgs.bmp.Save(saveDialog.FileName, Notifier.FilenameToImageFormat(saveDialog.FileName));
            }
        }

        /// <summary>
        /// Writes a thumbnail that fits within 150x150 while keeping the aspect ratio, to a path
        /// made from currentImage by Notifier.RemoveSpecialChars.
        /// </summary>
        private void SaveThumbnail(string currentImage, Image img)
        {
            Image thumb = null;
            int maxWidth = 150;
            int maxHeight = 150;

            // determine if scaling will be off width or hieght
            int scaledHeight = maxWidth * img.Height / img.Width;
            // Both candidate sizes use integer arithmetic, so fractions are dropped: a 1000x333
            // image gives scaledHeight 150*333/1000 = 49.
            int scaledWidth = maxHeight * img.Width / img.Height;

            // Scaling is uneeded for very tiny images;
            if (img.Height > maxHeight || img.Width > maxWidth)
            {
                // A wide image such as 600x400 gives scaledHeight 150*400/600 = 100, which fits,
                // so the thumb is 150x100.
                if (scaledHeight <= maxHeight)
                {
                    thumb = img.GetThumbnailImage(maxWidth, scaledHeight, null, System.IntPtr.Zero);
                }
                else
                {
                    // Taller images land here. For 400x600, scaledHeight is 225, above 150, so
                    // scaledWidth 150*400/600 = 100 gives a 100x150 thumb.
                    thumb = img.GetThumbnailImage(scaledWidth, maxHeight, null, System.IntPtr.Zero);
                }
            }
            else
            {
                // An image already within 150x150 on both sides is saved at its own size.
                thumb = img;
            }

            string thumbPath = Notifier.RemoveSpecialChars(currentImage);
            // The thumbnail is written as JPEG whatever the source format was.
            thumb.Save(thumbPath, System.Drawing.Imaging.ImageFormat.Jpeg);

            thumb.Dispose();
        }

        /// <summary>
        /// FileOk is raised only when the user accepts a file name, so a cancelled dialog leaves
        /// the flag false.
        /// </summary>
        private void OnSaveDialogFileOk(object sender, CancelEventArgs e)
        {
            this.isSaveConfirmed = true;
        }

        /// <summary>
        /// Overwrites the compare image's file with its current bitmap in its stored format, with
        /// no confirmation.
        /// </summary>
        private void SaveCompareImage(object sender, EventArgs e)
        {
            this.CompareImageArgs.bmp.Save(this.CompareImageArgs.Filepath, this.CompareImageArgs.ImageFormat);
        }

        /// <summary>
        /// Mirrors SaveMainImageAs for the compare image, sharing the same dialog and the same
        /// isSaveConfirmed flag.
        /// </summary>
        private void SaveCompareImageAs(object sender, EventArgs e)
        {
            //new file name, set Save As dialog properties:
            saveDialog.Filter = Notifier.ImageFileFilter;
            saveDialog.InitialDirectory = this.CompareImageArgs.Filepath;

            string ext = Path.GetExtension(this.CompareImageArgs.Filepath).Replace(".", "");

            saveDialog.FilterIndex = Notifier.ImageFormatToIndex(ext);
            saveDialog.FileName = Path.GetFileNameWithoutExtension(this.CompareImageArgs.Filepath);

            isSaveConfirmed = false;

            saveDialog.ShowDialog();

            if (isSaveConfirmed)
            {
                this.CompareImageArgs.bmp.Save(saveDialog.FileName, Notifier.FilenameToImageFormat(saveDialog.FileName));
            }
        }

        /// <summary>
        /// Unlike CropMainButtonClick, the menu path goes through StartCrop, so it shows the sync
        /// prompt and clears the compare image's crop mode.
        /// </summary>
        private void CropMainMenuClick(object sender, EventArgs e)
        {
            this.ActiveImageArgs = this.MainImageArgs;
            this.StartCrop(MainImageArgs);
        }

        private void ShowCompareBrightnessContrast(object sender, EventArgs e)
        {
            frmImageBrightnessContrast f = new frmImageBrightnessContrast(this.CompareImageArgs);
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// Same as the main crop menu, with the roles of the two images swapped.
        /// </summary>
        private void CropCompareMenuClick(object sender, EventArgs e)
        {
            this.ActiveImageArgs = this.CompareImageArgs;
            this.StartCrop(CompareImageArgs);
        }

        /// <summary>
        /// Goes to first image in Folder
        /// </summary>
        /// <param name="ia"></param>
        private void LoadFirstPhoto(ImageArgs ia)
        {
            // Loads the first entry of the sorted folder list; the flag passed to LoadPhoto is
            // true only when ia is the main image args.
            ArrayList imagesNames = GetSiblingImages(ia.Filepath);

            LoadPhoto(imagesNames[0].ToString(), (ia == this.MainImageArgs));
        }

        /// <summary>
        /// This will load the last imager
        /// </summary>
        /// <param name="ia"></param>
        private void LoadLastPhoto(ImageArgs ia)
        {
            ArrayList imagesNames = GetSiblingImages(ia.Filepath);

            // Count - 1 is the index of the last entry of the sorted list.
            LoadPhoto(imagesNames[imagesNames.Count - 1].ToString(), (ia == this.MainImageArgs));
        }

        /// <summary>
        /// This will reads the FilePath and suggest an ArrayList of images
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private ArrayList GetSiblingImages(string filePath)
        {
            // The list is sorted with ArrayList's default string comparison, so first, last, next
            // and previous all follow that order rather than the order GetFiles returns.
            ArrayList imagesNames = new ArrayList();

            // Only the folder holding filePath is read, not its subfolders, and GetFiles returns
            // full paths, which IndexOf in the browse methods compares against Filepath.
            string[] files = Directory.GetFiles(Path.GetDirectoryName(filePath));

            for (int i = 0; i <= files.GetUpperBound(0); i++)
            {
                // Files whose extension Notifier.CheckImageExtension rejects are left out of the
                // list.
                if (Notifier.CheckImageExtension(files[i]))
                {
                    imagesNames.Add(files[i]);
                }
            }

            //sort list
            imagesNames.Sort();

            return imagesNames;
        }

        /// <summary>
        /// Loads the next image
        /// </summary>
        /// <param name="ia"></param>
        private void LoadNextPhoto(ImageArgs ia)
        {
            ArrayList imagesNames = GetSiblingImages(ia.Filepath);

            // IndexOf compares exact strings; if Filepath is not found it returns -1, so next
            // loads the first image. With 5 images and the current at index 4, 4 + 1 < 5 fails and
            // nothing is loaded.
            int index = imagesNames.IndexOf(ia.Filepath);

            if (index + 1 < imagesNames.Count)
            {
                LoadPhoto(imagesNames[index + 1].ToString(), (ia == this.MainImageArgs));
            }

        }

        /// <summary>
        /// Loads the previous photo
        /// </summary>
        /// <param name="ia"></param>
        private void LoadPreviousPhoto(ImageArgs ia)
        {
            ArrayList imagesNames = GetSiblingImages(ia.Filepath);

            // At index 0, or when the path is not found and IndexOf gives -1, nothing is loaded.
            int index = imagesNames.IndexOf(ia.Filepath);

            if (index - 1 >= 0)
            {
                LoadPhoto(imagesNames[index - 1].ToString(), (ia == this.MainImageArgs));
            }

        }

        /// <summary>
        /// The toolbar browse buttons act only on the main image.
        /// </summary>
        private void LoadFirstPhotoClick(object sender, EventArgs e)
        {
            this.LoadFirstPhoto(this.MainImageArgs);
        }

        private void LoadPreviousPhotoClick(object sender, EventArgs e)
        {
            this.LoadPreviousPhoto(this.MainImageArgs);
        }

        private void LoadNextPhotoClick(object sender, EventArgs e)
        {
            this.LoadNextPhoto(this.MainImageArgs);
        }

        private void LoadLastPhotoClick(object sender, EventArgs e)
        {
            this.LoadLastPhoto(this.MainImageArgs);
        }

        #region Comments Main Image in DB
        /// <summary>
        /// Stores the main image's comment and ruler scale in the database when its text box loses
        /// focus; HandleFormClosing also calls it directly with null arguments.
        /// </summary>
        public void txtMainComments_Leave(object sender, EventArgs e)
        {
            if (this.MainImageArgs != null && this.MainImageArgs.MoleImage != null)
            {
                try
                {
                    // Trimmed texts are compared, so a change in leading or trailing spaces alone
                    // writes nothing unless a ruler scale was set. Nothing here clears
                    // RulerScaleWasSet, so once it is true every leave writes the row again.
                    if (this.mainCommentsBox.Text.Trim() != this.MainImageArgs.MoleImage.Comments.Trim() || this.MainImageArgs.RulerScaleWasSet)
                    {
                        // The count is read from ImagesView, while rows are inserted into and
                        // updated in the Images table.
                        int iRecordsFound = CountImageRecords(this.MainImageArgs.MoleImage.Path);
                        if (iRecordsFound == 0)
                        {
                            //if somehow the image could not be found in the DB, create it:
                            Database.CloseDBConnection(); //so that dll database can be altered

                            // OleDb binds parameters by position, not by name, so the AddWithValue
                            // calls must follow the order of the placeholders in the SQL text.
                            using (OleDbCommand cmd = Database.Connection.CreateCommand())
                            {
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.CommandText = "INSERT INTO Images(Path, Comments, RulerScale) VALUES (@path, @comment, @rulerscale)";
                                cmd.Parameters.AddWithValue("@path", this.MainImageArgs.MoleImage.Path);
                                cmd.Parameters.AddWithValue("@comment", this.mainCommentsBox.Text);
                                cmd.Parameters.AddWithValue("@rulerscale", this.MainImageArgs.RulerScale);
                                cmd.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            Database.CloseDBConnection(); //so that dll database can be altered
                            using (OleDbCommand cmd = Database.Connection.CreateCommand())
                            {
                                cmd.CommandType = System.Data.CommandType.Text;
                                // Here the parameters go comment, rulerscale, path, matching the
                                // SET list before the WHERE clause.
                                cmd.CommandText = "UPDATE Images SET Comments=@comment, RulerScale=@rulerscale WHERE Path=@path ";
                                cmd.Parameters.AddWithValue("@comment", this.mainCommentsBox.Text);
                                cmd.Parameters.AddWithValue("@rulerscale", this.MainImageArgs.RulerScale);
                                cmd.Parameters.AddWithValue("@path", this.MainImageArgs.MoleImage.Path);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    // The in-memory comments change only after the write succeeds; an exception
                    // skips these lines, so the texts still differ and the next leave tries the
                    // write again.
                    this.MainImageArgs.Comments = this.mainCommentsBox.Text;
                    this.MainImageArgs.MoleImage.Comments = this.mainCommentsBox.Text;
                }
                catch (Exception ex)
                {
                    Notifier.ShowErr("An error has occurred when saving this comment", ex);
                }
            }
        }
        #endregion

        #region Comments Compare Image in DB
        /// <summary>
        /// Same steps as the main comment handler, for the compare image and its text box.
        /// </summary>
        public void txtCompareComments_Leave(object sender, EventArgs e)
        {
            if (this.CompareImageArgs != null)
            {
                if (this.CompareImageArgs.MoleImage != null)
                {
                    try
                    {
                        if (this.compareCommentsBox.Text.Trim() != this.CompareImageArgs.MoleImage.Comments.Trim() || this.CompareImageArgs.RulerScaleWasSet)
                        {
                            int iRecordsFound = CountImageRecords(this.CompareImageArgs.MoleImage.Path);
                            if (iRecordsFound == 0)
                            {
                                //if somehow the image could not be found in the DB, create it:
                                Database.CloseDBConnection(); //so that dll database can be altered
                                using (OleDbCommand cmd = Database.Connection.CreateCommand())
                                {
                                    cmd.CommandType = System.Data.CommandType.Text;
                                    cmd.CommandText = "INSERT INTO Images(Path, Comments, RulerScale) VALUES (@path, @comment, @rulerscale)";
                                    cmd.Parameters.AddWithValue("@path", this.CompareImageArgs.MoleImage.Path);
                                    cmd.Parameters.AddWithValue("@comment", this.compareCommentsBox.Text);
                                    cmd.Parameters.AddWithValue("@rulerscale", this.CompareImageArgs.RulerScale);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            else
                            {
                                Database.CloseDBConnection(); //so that dll database can be altered
                                using (OleDbCommand cmd = Database.Connection.CreateCommand())
                                {
                                    cmd.CommandType = System.Data.CommandType.Text;
                                    cmd.CommandText = "UPDATE Images SET Comments=@comment, RulerScale=@rulerscale WHERE Path=@path ";
                                    cmd.Parameters.AddWithValue("@comment", this.compareCommentsBox.Text);
                                    cmd.Parameters.AddWithValue("@rulerscale", this.CompareImageArgs.RulerScale);
                                    cmd.Parameters.AddWithValue("@path", this.CompareImageArgs.MoleImage.Path);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                        this.CompareImageArgs.Comments = this.compareCommentsBox.Text;
                        this.CompareImageArgs.MoleImage.Comments = this.compareCommentsBox.Text;
                    }
                    catch (Exception ex)
                    {
                        Notifier.ShowErr("An error has occurred when saving this comment", ex);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns how many rows in ImagesView have exactly this path; 0 makes the caller insert a
        /// row, any other count makes it update every matching row.
        /// </summary>
        private static int CountImageRecords(string path)
        {
            using (OleDbCommand cmd = Database.Connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "SELECT COUNT(*) FROM ImagesView WHERE ImagesView.Path=@path";
                cmd.Parameters.AddWithValue("@path", path);
                // ExecuteScalar yields the single COUNT value, which is converted to int.
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// OnFormClosing, Comments where updated inDB
        /// </summary>
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            // Both comment handlers run on close, so an edit still in a focused text box whose
            // Leave has not fired is saved too.
            if (this.MainImageArgs != null)
            {
                this.txtMainComments_Leave(null, null);
            }

            if (this.CompareImageArgs != null)
            {
                this.txtCompareComments_Leave(null, null);
            }

            // Depending on static state of the purchase form, a purchase dialog is built on close;
            // with a start date it receives the date pair and is shown modally.
            if(frmPurchase.RenMove && frmPurchase.Msg != 0)
            {
                if (frmPurchase.Datefrom != string.Empty)
                {
                    frmPurchase f = new frmPurchase(frmPurchase.Msg, frmPurchase.Datefrom, frmPurchase.Datelast);
                    DialogResult rest = f.ShowDialog();
                }
                else
                {
                    frmPurchase f = new frmPurchase(frmPurchase.Msg);
                }
            }
        }

        /// <summary>
        /// ResetFlatStyles runs first, so the flat style set on the centre-lines button afterwards
        /// is the one that remains.
        /// </summary>
        private void SetGridStyleOne(object sender, EventArgs e)
        {
            this.GridStyle = 1;

            this.ResetFlatStyles();
            this.centreLinesButton.FlatStyle = FlatStyle.Flat;
        }
    }
}
