using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    public partial class frmImage : CustomForm
    {
        /// <summary>
        /// Paints one photo: the bitmap at its scale and offset, turned by its quarter turns,
        /// through its brightness, contrast and gamma; then the overlay (first photo only), the
        /// grid, the crop rectangle, the zoom box and the measuring line.
        /// </summary>
        private void paintImage(Graphics g, ImageArgs ia)
        {
            // The first photo's picture paints before any photo is open.
            if (ia == null)
            {
                return;
            }

            g.Clear(ia.PictureBox.BackColor);

            float w = ia.bmp.Width * ia.Scale;
            float h = ia.bmp.Height * ia.Scale;
            bool turned = ia.Rotate % 2 == 1;

            // The photo is drawn into a copy of the view, turned about its centre, so its turned
            // top-left corner stays at the offset.
            Rectangle view = new Rectangle(Point.Empty, ia.PictureBox.Size);
            Bitmap drawn = new Bitmap(Math.Max(1, view.Width), Math.Max(1, view.Height), PixelFormat.Format32bppArgb);
            Graphics drawnGraphics = Graphics.FromImage(drawn);
            drawnGraphics.TranslateTransform(-ia.Left + (turned ? h : w) / 2, -ia.Top + (turned ? w : h) / 2);
            drawnGraphics.RotateTransform(90 * ia.Rotate);
            // A clone is drawn: libgdiplus keeps a drawn bitmap's pixels in a surface of its own, and
            // a flip made in place afterwards (RotateFlip without a turn) would not show.
            using (Image copy = (Image)ia.bmp.Clone())
                drawnGraphics.DrawImage(copy, new Rectangle((int)(-w / 2), (int)(-h / 2), (int)w, (int)h), 0, 0, ia.bmp.Width, ia.bmp.Height, GraphicsUnit.Pixel);
            drawnGraphics.Dispose();

            // Contrast stretches around mid-grey, brightness is added after it, and a channel
            // stays within 0..255 (a colour matrix would do this on Windows, but libgdiplus wraps
            // the channel round instead).
            float contrast = ia.Contrast;
            float offset = ia.Brightness + 0.5f * (1 - contrast);
            byte[] table = new byte[256];
            for (int i = 0; i < 256; i++)
                table[i] = (byte)Math.Max(0, Math.Min(255, contrast * i + 255 * offset));
            BitmapData data = drawn.LockBits(new Rectangle(Point.Empty, drawn.Size), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            byte[] pixels = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            // Each pixel is blue, green, red, alpha; alpha stays.
            for (int i = 0; i < pixels.Length; i++)
                if (i % 4 != 3)
                    pixels[i] = table[pixels[i]];
            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            drawn.UnlockBits(data);

            ImageAttributes attributes = new ImageAttributes();
            attributes.SetGamma(ia.Gamma);
            g.DrawImage(drawn, view, 0, 0, view.Width, view.Height, GraphicsUnit.Pixel, attributes);
            attributes.Dispose();
            drawn.Dispose();

            // The second photo laid over the first, with OverlayOpacity as its alpha factor.
            if (ia == MainImageArgs && ia.OverlayCompareImageArgs != null)
            {
                Image overlay = ia.OverlayCompareImageArgs.bmp;
                ColorMatrix opacity = new ColorMatrix();
                opacity.Matrix33 = ia.OverlayOpacity;
                ImageAttributes overlayAttributes = new ImageAttributes();
                overlayAttributes.SetColorMatrix(opacity);
                g.DrawImage(overlay, new Rectangle(ia.OverlayX - ia.OverlayOffsetX, ia.OverlayY - ia.OverlayOffsetY, ia.OverlayWidth, ia.OverlayHeight), 0, 0, overlay.Width, overlay.Height, GraphicsUnit.Pixel, overlayAttributes);
                overlayAttributes.Dispose();
            }

            if (GridStyle == 1)
            {
                // Centre lines, as frmImageFullscreen.drawGrid draws them.
                g.DrawLine(Pens.Black, ia.Width / 2 - ia.Left, 0, ia.Width / 2 - ia.Left, ia.Height);
                g.DrawLine(Pens.Black, 0, ia.Height / 2 - ia.Top, ia.Width, ia.Height / 2 - ia.Top);
            }
            else if (GridStyle == 2)
            {
                // A line every 25 photo pixels, limited to the smaller of the photo and the view.
                Pen gridPen = new Pen(Color.FromArgb(125, Color.Black));
                int maxWidth = Math.Min(ia.Width, ia.PictureBox.Width);
                int maxHeight = Math.Min(ia.Height, ia.PictureBox.Height);
                float step = 25 * ia.Scale;
                for (float x = step - ia.Left; x <= maxWidth; x += step)
                    if (x >= 0)
                        g.DrawLine(gridPen, (int)x, 0, (int)x, maxHeight);
                for (float y = step - ia.Top; y <= maxHeight; y += step)
                    if (y >= 0)
                        g.DrawLine(gridPen, 0, (int)y, maxWidth, (int)y);
                gridPen.Dispose();
            }

            if (ia.CropMode == CROP_MODE.CropInProgress || ia.CropMode == CROP_MODE.CropRightBottomDone)
            {
                g.DrawRectangle(blackPen, Rectangle.FromLTRB(ia.CropModeLeftTop.X, ia.CropModeLeftTop.Y, ia.CropModeRightBottom.X, ia.CropModeRightBottom.Y));
            }

            if (ia.ZoomMode == ZOOM_MODE.ZoomInProgress)
            {
                g.FillRectangle(gridHatchBrush, Rectangle.FromLTRB(ia.ZoomModeLeft, ia.ZoomModeTop, ia.ZoomModeRight, ia.ZoomModeBottom));
            }

            // The measuring line, from the first clicked point to the mouse.
            if ((isMeasuringActualSize || isMeasuringDistance) && !measureStartPoint.IsEmpty && !measureEndPoint.IsEmpty)
            {
                g.FillEllipse(blueBrush, measureStartPoint.X - 2, measureStartPoint.Y - 2, 5, 5);
                g.DrawLine(ia == MainImageArgs ? redPen : bluePen, measureStartPoint, measureEndPoint);
            }
        }

        /// <summary>
        /// Shows the first photo full screen, or both photos side by side when a second is open.
        /// </summary>
        private void btnFullScreen_Click(object sender, EventArgs e)
        {
            frmImageFullscreen f;
            if (CompareImageArgs == null)
            {
                f = new frmImageFullscreen((Bitmap)MainImageArgs.bmp, MainImageArgs);
            }
            else
            {
                f = new frmImageFullscreen((Bitmap)MainImageArgs.bmp, (Bitmap)CompareImageArgs.bmp, MainImageArgs, CompareImageArgs);
            }
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// Starts a crop on the active photo.
        /// </summary>
        private void btnCrop_Click(object sender, EventArgs e)
        {
            StartCrop(ActiveImageArgs);
        }

        /// <summary>
        /// Marks the current language's menu item and localizes the texts.
        /// </summary>
        private void UpdateLanguage()
        {
            languageFirstMenuItem.Checked = Properties.Settings.Default.Language == StringPool.ReadString(14236);
            languageSecondMenuItem.Checked = Properties.Settings.Default.Language == StringPool.ReadString(14247);
            languageThirdMenuItem.Checked = Properties.Settings.Default.Language == StringPool.ReadString(14258);
            RefreshTexts();
        }

        /// <summary>
        /// The pictures' colour.
        /// </summary>
        private void UpdateColors()
        {
            mainPictureBox.BackColor = comparePictureBox.BackColor = SystemColors.AppWorkspace;
        }

        /// <summary>
        /// Passes the texts of the window, its labels, buttons and menu items through
        /// LocalizedStrings; text boxes and lists hold the user's data and are left as they are.
        /// </summary>
        private void RefreshTexts()
        {
            this.Text = LocalizedStrings.LocalizeText(this.Text);
            LocalizeTexts(this.Controls);
        }

        private static void LocalizeTexts(IEnumerable items)
        {
            foreach (object item in items)
            {
                if (item is Control && !(item is TextBoxBase) && !(item is ListControl))
                {
                    ((Control)item).Text = LocalizedStrings.LocalizeText(((Control)item).Text);
                    LocalizeTexts(((Control)item).Controls);
                }
                if (item is ToolStrip)
                    LocalizeTexts(((ToolStrip)item).Items);
                if (item is ToolStripItem)
                    ((ToolStripItem)item).Text = LocalizedStrings.LocalizeText(((ToolStripItem)item).Text);
                if (item is ToolStripMenuItem)
                    LocalizeTexts(((ToolStripMenuItem)item).DropDownItems);
            }
        }

        /// <summary>
        /// Shows the photo's information (ShowImageInfo).
        /// </summary>
        private void ImageInformation(ImageArgs ia)
        {
            ShowImageInfo(ia);
        }

        /// <summary>
        /// Shows the photo's information; on OK its edited comments are stored.
        /// </summary>
        private void ShowImageInfo(ImageArgs ia)
        {
            frmImageInfo fImageInfo = new frmImageInfo(ia.Filepath, ia.Comments, ia.MoleImage, ia);
            if (fImageInfo.ShowDialog() == DialogResult.OK)
            {
                ia.Comments = fImageInfo.Comments;
                ia.TxtComments.Text = fImageInfo.Comments;
                if (ia == MainImageArgs)
                    txtMainComments_Leave(null, null);
                else
                    txtCompareComments_Leave(null, null);
            }
        }

        /// <summary>
        /// Saves the photo over its file, in its own format.
        /// </summary>
        private void SaveImage(ImageArgs ia)
        {
            ia.bmp.Save(ia.Filepath, ia.ImageFormat);
        }

        /// <summary>
        /// Redraws the active photo at its current scale.
        /// </summary>
        private void RefreshImageView(object sender, EventArgs e)
        {
            ActiveImageArgs.SetDimensions();
            ActiveImageArgs.SetScrollbars();
            ActiveImageArgs.PictureBox.Invalidate();
        }

        /// <summary>
        /// Files may be dropped on the window.
        /// </summary>
        private void frmImage_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Loads the dropped photos as WndProc does: two go to both photos; one goes to the first
        /// photo when none is open, else to the second.
        /// </summary>
        private void frmImage_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files.Length == 1 && MainImageArgs != null)
            {
                LoadPhoto(files[0], false);
                return;
            }
            SELECTED_FIRST_IMAGE_FILEPATH = files[0];
            SELECTED_SECOND_IMAGE_FILEPATH = files.Length > 1 ? files[1] : "";
            LoadSelectedImages();
        }

        /// <summary>
        /// Slideshow of the photos in the first photo's folder.
        /// </summary>
        private void OnSlideshowClick(object sender, EventArgs e)
        {
            ArrayList files = GetSiblingImages(MainImageArgs.Filepath);
            ArrayList dates = new ArrayList();
            foreach (string file in files)
            {
                dates.Add(File.GetLastWriteTime(file));
            }
            frmPlayImage f = new frmPlayImage(files, dates, Notifier.AppTitle + " - " + Path.GetDirectoryName(MainImageArgs.Filepath));
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// E-mail with the open photos attached.
        /// </summary>
        private void OnSendEmailClick(object sender, EventArgs e)
        {
            StringArrayList attachments = new StringArrayList();
            attachments.Add(MainImageArgs.Filepath);
            if (CompareImageArgs != null)
            {
                attachments.Add(CompareImageArgs.Filepath);
            }
            frmSendEmail f = new frmSendEmail(attachments, "");
            f.ShowDialog();
            f.Dispose();
        }
    }
}
