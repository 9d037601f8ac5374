/*
 * Lets the user tune one photo's brightness, contrast and gamma while watching the result. The
 * constructor keeps the photo's current values and then sets the trackbars. Each trackbar handler
 * writes its value, divided by 100, into the shared ImageArgs and invalidates that photo's
 * PictureBox so it repaints. On close, any result but OK writes the kept values back and repaints
 * once more.
 */
using System;
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Brightness, contrast and gamma of one photo. Each change is painted at once; closing the
    /// dialog any way but OK puts back the values the photo had when it opened.
    /// </summary>
    public class frmImageBrightnessContrast : CustomForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblBrightness;
        private Label lblContrast;
        private Label lblGamma;
        private TrackBar tbBrightness;
        private TrackBar tbContrast;
        private TrackBar tbGamma;
        private CustomButton btnOK;
        private CustomButton btnCancel;

        private ImageArgs imageArgs;
        /// <summary>
        /// These hold the exact opening values, while the trackbars keep only hundredths, so
        /// closing without OK restores the unrounded originals.
        /// </summary>
        private float oldBrightness, oldContrast, oldGamma;

        public frmImageBrightnessContrast(ImageArgs imageArgs)
        {
            InitializeComponent();
            this.imageArgs = imageArgs;
            oldBrightness = imageArgs.Brightness;
            oldContrast = imageArgs.Contrast;
            oldGamma = imageArgs.Gamma;

            // The trackbars hold hundredths: brightness -1..1 (0 leaves the photo as it is),
            // contrast and gamma 0.1..3 and 0.1..5 (1 leaves it as it is).
            tbBrightness.Value = (int)Math.Round(oldBrightness * 100);
            // InitializeComponent has already attached the handlers, so each assignment here fires
            // one and writes the rounded value back: a gamma of 1.257 becomes 126, then 1.26. That
            // is why the old values are read first. A value outside a trackbar's range throws.
            tbContrast.Value = (int)Math.Round(oldContrast * 100);
            tbGamma.Value = (int)Math.Round(oldGamma * 100);
        }

        private void tbBrightness_ValueChanged(object sender, EventArgs e)
        {
            // For example, -35 becomes -0.35; Invalidate only queues the repaint.
            imageArgs.Brightness = tbBrightness.Value / 100f;
            imageArgs.PictureBox.Invalidate();
        }

        private void tbContrast_ValueChanged(object sender, EventArgs e)
        {
            imageArgs.Contrast = tbContrast.Value / 100f;
            imageArgs.PictureBox.Invalidate();
        }

        private void tbGamma_ValueChanged(object sender, EventArgs e)
        {
            imageArgs.Gamma = tbGamma.Value / 100f;
            imageArgs.PictureBox.Invalidate();
        }

        private void frmImageBrightnessContrast_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only btnOK yields OK; Cancel, Esc through CancelButton and the close box all
            // restore.
            if (DialogResult != DialogResult.OK)
            {
                imageArgs.Brightness = oldBrightness;
                imageArgs.Contrast = oldContrast;
                imageArgs.Gamma = oldGamma;
                imageArgs.PictureBox.Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblBrightness = new System.Windows.Forms.Label();
            this.lblContrast = new System.Windows.Forms.Label();
            this.lblGamma = new System.Windows.Forms.Label();
            this.tbBrightness = new System.Windows.Forms.TrackBar();
            this.tbContrast = new System.Windows.Forms.TrackBar();
            this.tbGamma = new System.Windows.Forms.TrackBar();
            this.btnOK = new IxveZo.PhotoSideBySide.CustomButton();
            this.btnCancel = new IxveZo.PhotoSideBySide.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbGamma)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBrightness
            // 
            this.lblBrightness.Location = new System.Drawing.Point(12, 18);
            this.lblBrightness.Name = "lblBrightness";
            this.lblBrightness.Size = new System.Drawing.Size(80, 20);
            this.lblBrightness.Text = LocalizedStrings.LocalizeText("Brightness");
            // 
            // lblContrast
            // 
            this.lblContrast.Location = new System.Drawing.Point(12, 63);
            this.lblContrast.Name = "lblContrast";
            this.lblContrast.Size = new System.Drawing.Size(80, 20);
            this.lblContrast.Text = LocalizedStrings.LocalizeText("Contrast");
            // 
            // lblGamma
            // 
            this.lblGamma.Location = new System.Drawing.Point(12, 108);
            this.lblGamma.Name = "lblGamma";
            this.lblGamma.Size = new System.Drawing.Size(80, 20);
            this.lblGamma.Text = LocalizedStrings.LocalizeText("Gamma");
            // 
            // tbBrightness
            // 
            this.tbBrightness.LargeChange = 10;
            this.tbBrightness.Location = new System.Drawing.Point(95, 12);
            this.tbBrightness.Maximum = 100;
            this.tbBrightness.Minimum = -100;
            this.tbBrightness.Name = "tbBrightness";
            this.tbBrightness.Size = new System.Drawing.Size(220, 45);
            this.tbBrightness.TickFrequency = 10;
            this.tbBrightness.ValueChanged += new System.EventHandler(this.tbBrightness_ValueChanged);
            // 
            // tbContrast
            // 
            this.tbContrast.LargeChange = 10;
            this.tbContrast.Location = new System.Drawing.Point(95, 57);
            this.tbContrast.Maximum = 300;
            this.tbContrast.Minimum = 10;
            this.tbContrast.Name = "tbContrast";
            this.tbContrast.Size = new System.Drawing.Size(220, 45);
            this.tbContrast.TickFrequency = 10;
            this.tbContrast.Value = 100;
            this.tbContrast.ValueChanged += new System.EventHandler(this.tbContrast_ValueChanged);
            // 
            // tbGamma
            // 
            this.tbGamma.LargeChange = 10;
            this.tbGamma.Location = new System.Drawing.Point(95, 102);
            this.tbGamma.Maximum = 500;
            this.tbGamma.Minimum = 10;
            this.tbGamma.Name = "tbGamma";
            this.tbGamma.Size = new System.Drawing.Size(220, 45);
            this.tbGamma.TickFrequency = 20;
            this.tbGamma.Value = 100;
            this.tbGamma.ValueChanged += new System.EventHandler(this.tbGamma_ValueChanged);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(159, 155);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = LocalizedStrings.LocalizeText("OK");
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(240, 155);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = LocalizedStrings.LocalizeText("Cancel");
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmImageBrightnessContrast
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(327, 192);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbGamma);
            this.Controls.Add(this.tbContrast);
            this.Controls.Add(this.tbBrightness);
            this.Controls.Add(this.lblGamma);
            this.Controls.Add(this.lblContrast);
            this.Controls.Add(this.lblBrightness);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImageBrightnessContrast";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = LocalizedStrings.LocalizeText("Brightness and contrast");
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImageBrightnessContrast_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbGamma)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
