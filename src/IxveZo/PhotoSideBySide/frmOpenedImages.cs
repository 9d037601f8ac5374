/*
 * Keeps a most-recent-first list of image paths in the RecentImages setting as one "||"-joined
 * string, copies it into frmImage.OpenedImageFilepaths, and shows those paths as thumbnails in a
 * flow panel whenever the form is activated. Double-clicking a thumbnail asks frmImage.Instance to
 * load that photo, as an overlay or side by side depending on the two checkboxes, then hides the
 * form. A hover border is painted straight onto the thumbnail, so scroll and wheel handlers redraw
 * it. One shared form is reached through Instance, which builds a new one after disposal.
 */
namespace IxveZo.PhotoSideBySide
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Licensing;

    public class frmOpenedImages : CustomForm
    {
        /// <summary>
        /// Backing field for Instance; replaced by the getter once the form is disposed.
        /// </summary>
        private static frmOpenedImages instance = null;
        /// <summary>
        /// Thumbnail that last got the hover border, so scrolling can repaint it and the next hover
        /// can erase it.
        /// </summary>
        private PictureBox hoveredPic = null;
        private IContainer components = null;
        private FlowLayoutPanel flow;
        private CheckBox overlayChk;
        private CheckBox sbsChk;
        /// <summary>
        /// The paths this form shows a thumbnail of. Holds lowercased paths, making the duplicate
        /// check case-insensitive.
        /// </summary>
        private List<string> shownImagePaths = new List<string>();
        private Button btnClearList;

        public frmOpenedImages()
        {
            this.InitializeComponent();
            // Scrolling repaints the thumbnails and wipes the border drawn in thumb_MouseEnter, so
            // both scroll paths draw it again.
            this.flow.Scroll += new ScrollEventHandler(this.flow_Scroll);
            this.flow.MouseWheel += new MouseEventHandler(this.flow_MouseWheel);
        }

        private void flow_MouseWheel(object sender, MouseEventArgs e)
        {
            if (this.hoveredPic != null)
            {
                this.thumb_MouseEnter(this.hoveredPic, null);
            }
        }

        private void flow_Scroll(object sender, ScrollEventArgs e)
        {
            if (this.hoveredPic != null)
            {
                this.thumb_MouseEnter(this.hoveredPic, null);
            }
        }

        /// <summary>
        /// Skips a path already shown, compared in lowercase. Tries Image.FromFile first and falls
        /// back to FreeImageLoader.LoadRawBitmap. If the fallback also throws, the error is logged
        /// and no thumbnail is added.
        /// </summary>
        private void addThumbnail(string filepath)
        {
            if (!shownImagePaths.Contains(filepath.ToLower()))
            {
                try
                {
                    ucPicThumbnail thumb = new ucPicThumbnail();
                    thumb.picbox.SizeMode = PictureBoxSizeMode.Zoom;
                    try
                    {
                        thumb.picbox.Image = Image.FromFile(filepath);
                    }
                    catch
                    {
                        thumb.picbox.Image = FreeImageLoader.LoadRawBitmap(filepath);
                    }
                    thumb.txtInfo.Text = Path.GetFileName(filepath);
                    thumb.toolTip1.SetToolTip(thumb.txtInfo, filepath);
                    // The path is recorded only after its image loaded, so a path that failed is
                    // tried again on the next activation.
                    shownImagePaths.Add(filepath.ToLower());
                    // Tag keeps the path in its original case for picbox_DoubleClick.
                    thumb.picbox.Tag = filepath;
                    thumb.picbox.DoubleClick += new EventHandler(this.picbox_DoubleClick);
                    thumb.picbox.BorderStyle = BorderStyle.None;
                    thumb.picbox.MouseEnter += new EventHandler(this.thumb_MouseEnter);
                    thumb.picbox.MouseLeave += new EventHandler(this.thumb_MouseLeave);
                    this.flow.Controls.Add(thumb);
                    return;
                }
                catch
                {
                    Notifier.LogError("Error loading thumbnail for " + filepath);
                    return;
                }
            }
        }

        public static List<string> ArrayToListString(string[] items)
        {
            List<string> list = new List<string>();
            for (int i = 0; i < items.Length; i++)
            {
                list.Add(items[i]);
            }
            return list;
        }

        /// <summary>
        /// Adds the stored paths to OpenedImageFilepaths without clearing it first. MaxRecentImages
        /// of 0 means no limit; for example "a.jpg||b.jpg||" with a limit of 1 adds only a.jpg.
        /// Duplicates in the shared list become single thumbnails through addThumbnail's check.
        /// </summary>
        public static void GetRecentImages()
        {
            string recentImages = Properties.Settings.Default.RecentImages;
            string[] paths = recentImages.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
            if (Properties.Settings.Default.MaxRecentImages == 0)
            {
                for (int j = 0; j < paths.Length; j++)
                {
                    frmImage.OpenedImageFilepaths.Add(paths[j]);
                }
            }
            else
            {
                for (int i = 0; (i < paths.Length) && (i < Properties.Settings.Default.MaxRecentImages); i++)
                {
                    frmImage.OpenedImageFilepaths.Add(paths[i]);
                }
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmOpenedImages));
            this.flow = new FlowLayoutPanel();
            this.overlayChk = new CheckBox();
            this.sbsChk = new CheckBox();
            this.btnClearList = new Button();
            base.SuspendLayout();
            manager.ApplyResources(this.flow, "flow");
            this.flow.Name = "flow";
            manager.ApplyResources(this.overlayChk, "overlayChk");
            this.overlayChk.BackColor = System.Drawing.Color.Transparent;
            this.overlayChk.Name = "overlayChk";
            this.overlayChk.UseVisualStyleBackColor = false;
            this.overlayChk.CheckedChanged += new EventHandler(this.overlayChk_CheckedChanged);
            manager.ApplyResources(this.sbsChk, "sbsChk");
            this.sbsChk.BackColor = System.Drawing.Color.Transparent;
            this.sbsChk.Checked = true;
            this.sbsChk.CheckState = CheckState.Checked;
            this.sbsChk.Name = "sbsChk";
            this.sbsChk.UseVisualStyleBackColor = false;
            this.sbsChk.CheckedChanged += new EventHandler(this.sbsChk_CheckedChanged);
            manager.ApplyResources(this.btnClearList, "btnClearList");
            this.btnClearList.Image = ImageResources.brush4;
            this.btnClearList.Name = "btnClearList";
            this.btnClearList.UseVisualStyleBackColor = true;
            this.btnClearList.Click += new EventHandler(this.btnClearList_Click);
            manager.ApplyResources(this, "$this");
            base.Controls.Add(this.btnClearList);
            base.Controls.Add(this.sbsChk);
            base.Controls.Add(this.overlayChk);
            base.Controls.Add(this.flow);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "frmOpenedImages";
            base.Activated += new EventHandler(this.frmOpenedImages_Activated);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Lowercases the path and moves it to the front, dropping any older copy. It then keeps at
        /// most MaxRecentImages entries (0 means all), adds each kept entry to OpenedImageFilepaths
        /// and writes the setting back. Example: stored "b||c||", adding "A" with a limit of 2
        /// gives "a||b||".
        /// </summary>
        public static void AddImageToRecent(string filepath)
        {
            filepath = filepath.ToLower();
            string recentImages = Properties.Settings.Default.RecentImages;
            string[] paths = recentImages.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
            List<string> list = ArrayToListString(paths);
            if (list.IndexOf(filepath) >= 0)
            {
                list.RemoveAt(list.IndexOf(filepath));
            }
            list.Insert(0, filepath);
            string newRecentImages = "";
            if (Properties.Settings.Default.MaxRecentImages == 0)
            {
                for (int j = 0; j < list.Count; j++)
                {
                    frmImage.OpenedImageFilepaths.Add(list[j]);
                    newRecentImages = newRecentImages + list[j] + "||";
                }
            }
            else
            {
                for (int i = 0; (i < list.Count) && (i < Properties.Settings.Default.MaxRecentImages); i++)
                {
                    frmImage.OpenedImageFilepaths.Add(list[i]);
                    newRecentImages = newRecentImages + list[i] + "||";
                }
            }
            Properties.Settings.Default.RecentImages = newRecentImages;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs on every activation and adds thumbnails only for paths not yet shown. The mode is
        /// reset each time: overlay when frmImage has no MainImageArgs, side by side otherwise.
        /// </summary>
        private void frmOpenedImages_Activated(object sender, EventArgs e)
        {
            for (int i = 0; i < frmImage.OpenedImageFilepaths.Count; i++)
            {
                this.addThumbnail(frmImage.OpenedImageFilepaths[i]);
            }
            if (frmImage.Instance.MainImageArgs == null)
            {
                this.overlayChk.Checked = true;
                this.sbsChk.Checked = false;
            }
            else
            {
                this.overlayChk.Checked = false;
                this.sbsChk.Checked = true;
            }
        }

        /// <summary>
        /// Ticking one mode unticks the other. Unticking never ticks the other, so both can be off,
        /// which picbox_DoubleClick treats as not overlay.
        /// </summary>
        private void overlayChk_CheckedChanged(object sender, EventArgs e)
        {
            if (this.overlayChk.Checked)
            {
                this.sbsChk.Checked = false;
            }
        }

        /// <summary>
        /// Hides rather than closes, so Instance keeps returning this same form and its thumbnails.
        /// </summary>
        private void picbox_DoubleClick(object sender, EventArgs e)
        {
            PictureBox box = (PictureBox) sender;
            if (this.overlayChk.Checked)
            {
                frmImage.Instance.LoadPhoto(box.Tag.ToString(), true);
            }
            else
            {
                frmImage.Instance.LoadPhoto(box.Tag.ToString(), false);
            }
            base.Hide();
        }

        private void sbsChk_CheckedChanged(object sender, EventArgs e)
        {
            if (this.sbsChk.Checked)
            {
                this.overlayChk.Checked = false;
            }
        }

        private void thumb_MouseEnter(object sender, EventArgs e)
        {
            PictureBox thumbPictb = (PictureBox) sender;
            // A border drawn through CreateGraphics lasts only until the control repaints. Width-1
            // and Height-1 keep the right and bottom edges inside the control.
            Graphics graphics = thumbPictb.CreateGraphics();
            graphics.DrawRectangle(Pens.Black, 0, 0, thumbPictb.Width - 1, thumbPictb.Height - 1);
            graphics.Dispose();
            if ((this.hoveredPic != null) && (this.hoveredPic != thumbPictb))
            {
                // Invalidating the previous thumbnail repaints it and so erases its border.
                this.hoveredPic.Invalidate();
            }
            this.hoveredPic = thumbPictb;
            // Focus on the flow panel lets wheel events reach flow_MouseWheel.
            Instance.flow.Focus();
        }

        private void thumb_MouseLeave(object sender, EventArgs e)
        {
            PictureBox box = (PictureBox) sender;
        }

        /// <summary>
        /// Clears the thumbnails, the stored setting, the shared path list and the duplicate
        /// tracker together. If shownImagePaths kept old entries, the same paths could never be
        /// shown again.
        /// </summary>
        private void btnClearList_Click(object sender, EventArgs e)
        {
            this.flow.Controls.Clear();
            Properties.Settings.Default.RecentImages = "";
            frmImage.OpenedImageFilepaths.Clear();
            shownImagePaths.Clear();
        }

        public static frmOpenedImages Instance
        {
            get
            {
                // Builds a new form when none exists or the old one was disposed, since a disposed
                // form cannot be shown again.
                if ((instance == null) || instance.IsDisposed)
                {
                    instance = new frmOpenedImages();
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }
    }
}
