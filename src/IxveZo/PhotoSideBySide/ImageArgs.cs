/*
 * Holds one loaded photo together with the form controls that display it: the picture box, scroll
 * bars, zoom combo and track bar, overview box, info and comment text boxes, and a pair of rulers.
 * The constructor decodes the file and copies it into a new Bitmap. It then wires in the controls
 * and picks the main or compare rulers. Setting Scale, Left or Top pushes the new value into those
 * controls right away, so the control fields must be assigned before these setters run.
 * SetDimensions and SetScrollbars then size the view from the scaled bitmap, and Clone makes a
 * second instance that shares the same bitmap.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Lyquidity.UtilityLibrary.Controls;
using Microsoft.Win32;

namespace IxveZo.PhotoSideBySide
{
    public class ImageArgs : ICloneable, IDisposable
	{
		public String Filepath = "", Comments = "", Diagnosis = "";
		public int Rotate;
        public bool Mirror = false;
		public System.Drawing.Image bmp;		
		public int ScrollTop, ScrollLeft;
        /// <summary>
        /// Changed by the Left and Top setters, which move these offsets by the scroll distance
        /// while an overlay image is attached.
        /// </summary>
        public int OverlayOffsetX = 0, OverlayOffsetY = 0;
        public float OverlayOpacity;
        public int OverlayX = 0, OverlayY = 0;
        public int OverlayWidth = 0, OverlayHeight = 0;
        public float OverlayScale;
        public ImageArgs OverlayCompareImageArgs = null;
        public bool picMouseDown;
        public int LastPicMouseMoveX = -1;
        public int LastPicMouseMoveY = -1;
        public float ScaleStep = 0.0025f;

        public ZOOM_MODE ZoomMode;
        public int ZoomModeLeft;
        public int ZoomModeTop;
        public int ZoomModeRight;
        public int ZoomModeBottom;
        public CROP_MODE CropMode;
        public Point CropModeLeftTop = Point.Empty;
        public Point CropModeRightBottom = Point.Empty;
        public int OldHScrollValue = -1;
        public int OldVScrollValue = -1;

        private int iLeft = 0;
        /// <summary>
        /// The scroll position is clamped to the range 0 to Width - PictureBox.Width. For example,
        /// with a 2000-pixel scaled image in an 800-pixel box, a request of 1500 is stored as 1200.
        /// </summary>
        public int Left
        {
            get
            {
                return iLeft;
            }
            set
            {
                int iOldLeft = iLeft;
                if (value <= 0)
                    iLeft = 0;
                else
                {
                    if (value > Width - PictureBox.Width)
                        iLeft = Width - PictureBox.Width;
                    else
                        iLeft = value;
                }
                // StartValue is set to 0 before PixelToScaleValue runs, so the pixel offset is
                // converted while the ruler starts at zero.
                if (RulerHorizontal != null)
                {
                    RulerHorizontal.StartValue = 0;
                    RulerHorizontal.StartValue = RulerHorizontal.PixelToScaleValue(iLeft);
                }
                if (OverlayCompareImageArgs != null)
                {
                    if (!frmImage.Instance.InHandleZoom)
                    {
                        // The offset moves by the requested value minus the old position, not by
                        // the clamped result. It is left alone while the form reports it is inside
                        // a zoom.
                        OverlayOffsetX = OverlayOffsetX + (value - iOldLeft);
                    }
                }
                PicOverview.Invalidate();
            }
        }

        private int iTop = 0;
        public int Top
        {
            get
            {
                return iTop;
            }
            set
            {
                int iOldTop = iTop;
                if (value <= 0)
                    iTop = 0;
                else
                {
                    if (value > Height - PictureBox.Height)
                        iTop = Height - PictureBox.Height;
                    else
                        iTop = value;
                }
                if (RulerVertical != null)
                {
                    RulerVertical.StartValue = 0;
                    RulerVertical.StartValue = RulerVertical.PixelToScaleValue(iTop);
                }
                if (OverlayCompareImageArgs != null)
                {
                    if (!frmImage.Instance.InHandleZoom)
                    {
                        OverlayOffsetY = OverlayOffsetY + (value - iOldTop);
                    }
                }
                PicOverview.Invalidate();
            }
        }

        /// <summary>
        /// A value of -1 means the DPI has not been read yet; the first read takes the form's
        /// horizontal DPI and caches it for every later call.
        /// </summary>
        float _fLogicalDPI = -1;
        float fLogicalDPI
        {
            get
            {
                if (_fLogicalDPI < 0)
                {
                    using (Graphics gr = frmImage.Instance.CreateGraphics())
                    {
                        _fLogicalDPI = gr.DpiX;
                    }
                    return _fLogicalDPI;
                }
                else
                    return _fLogicalDPI;
            }
        }

        /// <summary>
        /// Each ruler unit has a base pixel count, scaled by the ruler zoom and, for non-pixel
        /// units, by DPI/480. For example, centimetres at zoom 1 on a 96 DPI screen give 262 * 96 /
        /// 480 = 52.4, which rounds to 52.
        /// </summary>
        public double PixelsPerScaleValue
        {
            get
            {
                int iPixelsPerScaleValue = 100;
                if (RulerHorizontal.ScaleMode == enumScaleMode.smCentimetres)
                    iPixelsPerScaleValue = 262;
                else if (RulerHorizontal.ScaleMode == enumScaleMode.smMillimetres)
                    iPixelsPerScaleValue = 27;
                else if (RulerHorizontal.ScaleMode == enumScaleMode.smInches)
                    iPixelsPerScaleValue = 660;
                else if (RulerHorizontal.ScaleMode == enumScaleMode.smPoints)
                    iPixelsPerScaleValue = 660;
                else if (RulerHorizontal.ScaleMode == enumScaleMode.smPixels)
                    iPixelsPerScaleValue = 100;

                if (RulerHorizontal.ScaleMode == enumScaleMode.smPixels)
                    return Convert.ToInt32(iPixelsPerScaleValue * RulerHorizontal.ZoomFactor);
                else
                    return Convert.ToInt32((iPixelsPerScaleValue * RulerHorizontal.ZoomFactor * (fLogicalDPI / 480)));
            }
        }

        /// <summary>
        /// Does nothing unless the ruler view is switched on and both rulers exist. The zoom factor
        /// is the product of Scale and RulerScale, computed in decimal.
        /// </summary>
        public void SetRulerZoomFactor()
        {
            if (frmImage.Instance.tiViewRuler.Checked)
            {
                if (RulerHorizontal != null && RulerVertical != null)
                {                    
                    RulerHorizontal.ZoomFactor = (double)((decimal)Scale * RulerScale);
                    RulerVertical.ZoomFactor = (double)((decimal)Scale * RulerScale);
                }
            }
        }

        private float fScale = 1;
        /// <summary>
        /// Static, so it is shared by all instances. It is true only while a Scale assignment is
        /// running, and the finally block clears it even if a step throws.
        /// </summary>
        public static bool InScaleChange = false;
        public float Scale
        {
            get
            {
                return fScale;
            }
            set
            {
                try
                {
                    InScaleChange = true;

                    // On the first assignment OldScale still holds -1 and takes the new value;
                    // after that it keeps the value being replaced.
                    if (OldScale == -1)
                    {
                        OldScale = value;
                    }
                    else
                        OldScale = fScale;

                    fScale = value;
                    int iScale = (int)(fScale * 100);
                    TxtInfo.Text = Filename;
                    CmbZoom.Text = iScale.ToString() + Licensing.StringPool.ReadString(11829);
                    // The track bar is clamped to its own range. For example, a Scale of 1.5 gives
                    // iScale 150, which shows as the maximum on a bar whose Maximum is 100.
                    TbZoom.Value = Math.Max(TbZoom.Minimum, Math.Min(iScale, TbZoom.Maximum));

                    if (frmImage.Instance.tiViewRuler.Checked)
                    {
                        if (RulerHorizontal != null && RulerVertical != null)
                        {
                            try
                            {
                                SetRulerZoomFactor();

                                RulerHorizontal.Visible = true;
                                RulerVertical.Visible = true;
                            }
                            catch
                            {
                                // If updating the ruler zoom throws, both rulers are hidden
                                // instead of showing stale values.
                                RulerHorizontal.Visible = false;
                                RulerVertical.Visible = false;
                            }
                        }
                    }

                    PicOverview.Invalidate();
                }
                finally
                {
                    InScaleChange = false;
                }
            }
        }

        public float OldScale = -1;

        public ComboBox CmbZoom;
        public TrackBar TbZoom;
        public OverviewPictureBox PicOverview;
        public decimal RulerScale = 1;
        public bool RulerScaleWasSet;

        /// <summary>
        /// Width and Height read these values truncated to int, so a scaled size such as 499.8 is
        /// reported as 499.
        /// </summary>
        public float fWidth, fHeight;

        public int Width
        {
            get
            {
                return (int)fWidth;
            }
            set
            {
                fWidth = value;
            }
        }
        public int Height
        {
            get
            {
                return (int)fHeight;
            }
            set
            {
                fHeight = value;
            }
        }

        /// <summary>
        /// For example, a 1000x800 bitmap at Scale 0.5 gives 500x400. Call it after Scale changes
        /// and before SetScrollbars or Left/Top, which clamp against this size.
        /// </summary>
        public void SetDimensions()
        {
            Width = (int)(bmp.Width * Scale);
            Height = (int)(bmp.Height * Scale);
        }

        public PictureBox PictureBox;
        public Panel Panel;
        public HScrollBar HScrollBar;
        public VScrollBar VScrollBar;
        public TextBox TxtInfo;
        public CustomTextBoxLabel TxtComments, TxtDiagnosis;
        public bool InSetBrightnessContrastGamma = false;
        public float Brightness;
        public float Contrast = 1f;
        public float Gamma = 1f;
        public System.Drawing.Imaging.PixelFormat PixelFormat;
        public MoleImage MoleImage;
        public System.Drawing.Imaging.ImageFormat ImageFormat;
        private Image _UndoBmp = null;
        public RulerControl RulerVertical = null;
        public RulerControl RulerHorizontal = null;
        public double RulerVerticalHooverValue = 0.0;
        public double RulerHorizontalHooverValue = 0.0;

        public bool OpenedWithFreeImage = false;

        /// <summary>
        /// The file is first tried with Image.FromFile and then with the FreeImage loader. If both
        /// fail, NotValidImageTypeException is thrown.
        /// </summary>
        public ImageArgs(string filepath, PictureBox picbox, Panel pnl, ComboBox cmbzoom, TrackBar tbzoom, OverviewPictureBox picoverview, HScrollBar hsb, VScrollBar vsb, TextBox txtinfo, MoleImage mi, CustomTextBoxLabel txtcomments, CustomTextBoxLabel txtdiagnosis, bool set_scrollbars, bool is_main_imgargs)
        {
            try
            {
                bmp = Image.FromFile(filepath);
            }
            catch
            {
                try
                {                    
                    bmp = Licensing.FreeImageLoader.LoadRawBitmap(filepath);
                }
                catch
                {
                    throw new NotValidImageTypeException();
                }
                // Set only when the fallback loader produced the image.
                OpenedWithFreeImage = true;
            }

            TxtInfo = txtinfo;
            // The format and pixel format are recorded from the decoded image before the Bitmap
            // copy replaces it.
            PixelFormat = bmp.PixelFormat;
            ImageFormat = bmp.RawFormat;
            // Mono's libgdiplus frees a 24-bit image twice when it is turned after it was drawn, so
            // the photo is kept as a 32-bit copy.
            bmp = new Bitmap(bmp);
            CmbZoom = cmbzoom;
            TbZoom = tbzoom;
            PicOverview = picoverview;
            // The backing fields are written directly because the Left and Top setters read
            // PictureBox, which is still unassigned here.
            iLeft = 0;
            iTop = 0;
            
            Width = bmp.Width;
            Height = bmp.Height;
            Rotate = 0;
            // The Scale setter writes to TxtInfo, CmbZoom, TbZoom and PicOverview, so these must
            // already be assigned. The rulers are still null here, so the setter skips the ruler
            // branch.
            Scale = 1.0f;
            Filepath = filepath;      
            
            PictureBox = picbox;
            Panel = pnl;
            HScrollBar = hsb;
            VScrollBar = vsb;

            IsMainImgArgs = is_main_imgargs;
            
            this.MoleImage = mi;
            this.TxtComments = txtcomments;
            this.TxtDiagnosis = txtdiagnosis;
            if (this.MoleImage != null)
            {
                this.Comments = mi.Comments;
                this.Diagnosis = mi.Diagnosis;
                this.TxtComments.Text = mi.Comments;
            }

            // Clone passes false, so only a fresh load sizes the scroll bars here.
            if (set_scrollbars)
                SetScrollbars();

            System.IO.FileInfo fi = new System.IO.FileInfo(filepath);
            Filename = fi.Name;
            TxtInfo.Text = fi.Name;

            if (is_main_imgargs)
            {
                RulerHorizontal = frmImage.Instance.rlMainHorizontal;
                RulerVertical = frmImage.Instance.rlMainVertical;
            }
            else
            {
                RulerHorizontal = frmImage.Instance.rlCompareHorizontal;
                RulerVertical = frmImage.Instance.rlCompareVertical;
            }

            // Building any instance, including one made by Clone, closes an open overlay
            // properties window after notifying the form.
            if (frmOverlayProperties.Instance != null)
            {
                frmImage.Instance.OnOverlayClose();

                frmOverlayProperties.Instance.Close();
                frmOverlayProperties.Instance = null;
            }
        }

        public bool IsMainImgArgs = true;
        public string Filename = "";


        /// <summary>
        /// Each scroll bar is enabled only when the scaled image is larger than the picture box on
        /// that axis; otherwise the position is reset to 0. The box is repainted only when an axis
        /// was reset.
        /// </summary>
        public void SetScrollbars()
        {
            bool bDidInval = false;
            if (PictureBox.Width < Width)
            {
                HScrollBar.Enabled = true;
                HScrollBar.Maximum = Width;
            }
            else
            {
                Left = 0;
                HScrollBar.Enabled = false;
                bDidInval = true;
            }

            if (PictureBox.Height < Height)
            {
                VScrollBar.Enabled = true;
                VScrollBar.Maximum = Height;
            }
            else
            {
                Top = 0;
                VScrollBar.Enabled = false;
                bDidInval = true;
            }

            // ScrollBar.Value throws when outside Minimum to Maximum, so an out-of-range position
            // falls back to 0.
            try
            {
                HScrollBar.Value = Left;
            }
            catch
            {
                HScrollBar.Value = 0;
            }

            try
            {
                VScrollBar.Value = Top;
            }
            catch
            {
                VScrollBar.Value = 0;
            }


            try
            {
                // Both steps are a tenth of the scaled size, for example 300 for a 3000-pixel
                // width. Errors from setting them are ignored.
                HScrollBar.SmallChange = HScrollBar.Maximum / 10;
                HScrollBar.LargeChange = HScrollBar.Maximum / 10;
            }
            catch
            { }

            try
            {
                VScrollBar.SmallChange = VScrollBar.Maximum / 10;
                VScrollBar.LargeChange = VScrollBar.Maximum / 10;
            }
            catch
            { }

            if (frmImage.Instance != null)
            {
                frmImage.Instance.OnPictureMouseEnter(PictureBox, null);
            }

            if (bDidInval)
                PictureBox.Invalidate();
        }

        public Object Clone()
        {
            // Calling the constructor reads the file from disk again and closes any overlay
            // properties window. After that, only the fields assigned below are copied from this
            // instance.
            ImageArgs clone = new ImageArgs(Filepath, PictureBox, Panel, CmbZoom, TbZoom, PicOverview, HScrollBar, VScrollBar, TxtInfo, MoleImage, TxtComments, TxtDiagnosis, false, IsMainImgArgs);
            clone.Filename = Filename;
            // The clone shares this Image object, so disposing either instance disposes the bitmap
            // for both; the one the constructor read is disposed.
            clone.bmp.Dispose();
            clone.bmp = bmp;
            // The size comes first: Left and Top are clamped against it.
            clone.Width = Width;
            clone.Height = Height;
            clone.Left = Left;
            clone.Top = Top;
            clone.Rotate = Rotate;
            // Scale is assigned after Filename so that its setter writes the copied name into the
            // shared info box.
            clone.Scale = Scale;
            clone.Brightness = Brightness;
            clone.Gamma = Gamma;
            clone.Contrast = Contrast;
            clone.Comments = Comments;
            clone.Diagnosis = Diagnosis;
            return clone;
        }

        public Image UndoBmp
        {
            get
            {
                return _UndoBmp;
            }
            set
            {
                // Replacing the undo image disposes the previous one, so a caller must not keep
                // using an image it has handed over.
                if (_UndoBmp != null)
                    _UndoBmp.Dispose();

                _UndoBmp = value;
                // The undo item for the matching side is enabled only when an undo image exists,
                // and Save is enabled either way. Any exception while reaching the form is
                // ignored.
                try
                {
                    if (this == frmImage.Instance.MainImageArgs)
                    {
                        frmImage.Instance.tiMainUndo.Enabled = value != null;
                        frmImage.Instance.tiMainSave.Enabled = true;
                    }
                    else if (this == frmImage.Instance.CompareImageArgs)
                    {
                        frmImage.Instance.tiCompareUndo.Enabled = value != null;
                        frmImage.Instance.tiCompareSave.Enabled = true;
                    }
                }
                catch
                {}
            }
        }

        public void Dispose()
        {
            // Disposes both images this instance holds, including a bitmap shared with a clone.
            bmp.Dispose();
            if (UndoBmp != null)
                UndoBmp.Dispose();
        }
	}

    /// <summary>
    /// Thrown by the ImageArgs constructor when neither loader can read the file.
    /// </summary>
    public class NotValidImageTypeException : Exception
    {
        public NotValidImageTypeException()
        {}
    }
}
