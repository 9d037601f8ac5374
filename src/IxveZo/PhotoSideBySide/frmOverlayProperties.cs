using System;
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Opacity and position of the second photo laid over the first. Each change goes to the
    /// first photo's Overlay fields and is painted at once; closing ends the overlay.
    /// </summary>
    public class frmOverlayProperties : CustomForm
    {
        /// <summary>
        /// The open window, or null when none is open.
        /// </summary>
        public static frmOverlayProperties Instance;

        private System.ComponentModel.IContainer components = null;
        private Label lblOpacity;
        private Label lblX;
        private Label lblY;
        private TrackBar tbOpacity;
        private NumericUpDown numX;
        private NumericUpDown numY;

        public frmOverlayProperties()
        {
            InitializeComponent();
            Instance = this;
            // Opening the overlay leaves the opacity alone, so it starts at the trackbar's value.
            frmImage.Instance.MainImageArgs.OverlayOpacity = tbOpacity.Value / 100f;
        }

        private void tbOpacity_ValueChanged(object sender, EventArgs e)
        {
            frmImage.Instance.MainImageArgs.OverlayOpacity = tbOpacity.Value / 100f;
            frmImage.Instance.RefreshOverlay();
        }

        private void numX_ValueChanged(object sender, EventArgs e)
        {
            frmImage.Instance.MainImageArgs.OverlayX = (int)numX.Value;
            frmImage.Instance.RefreshOverlay();
        }

        private void numY_ValueChanged(object sender, EventArgs e)
        {
            frmImage.Instance.MainImageArgs.OverlayY = (int)numY.Value;
            frmImage.Instance.RefreshOverlay();
        }

        private void frmOverlayProperties_FormClosed(object sender, FormClosedEventArgs e)
        {
            frmImage.Instance.OnOverlayClose();
            Instance = null;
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
            this.lblOpacity = new System.Windows.Forms.Label();
            this.lblX = new System.Windows.Forms.Label();
            this.lblY = new System.Windows.Forms.Label();
            this.tbOpacity = new System.Windows.Forms.TrackBar();
            this.numX = new System.Windows.Forms.NumericUpDown();
            this.numY = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.tbOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).BeginInit();
            this.SuspendLayout();
            // 
            // lblOpacity
            // 
            this.lblOpacity.Location = new System.Drawing.Point(8, 14);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(60, 20);
            this.lblOpacity.Text = LocalizedStrings.LocalizeText("Opacity");
            // 
            // lblX
            // 
            this.lblX.Location = new System.Drawing.Point(8, 58);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(20, 20);
            this.lblX.Text = LocalizedStrings.LocalizeText("X");
            // 
            // lblY
            // 
            this.lblY.Location = new System.Drawing.Point(110, 58);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(20, 20);
            this.lblY.Text = LocalizedStrings.LocalizeText("Y");
            // 
            // tbOpacity
            // 
            this.tbOpacity.LargeChange = 10;
            this.tbOpacity.Location = new System.Drawing.Point(70, 8);
            this.tbOpacity.Maximum = 100;
            this.tbOpacity.Name = "tbOpacity";
            this.tbOpacity.Size = new System.Drawing.Size(140, 45);
            this.tbOpacity.TickFrequency = 10;
            this.tbOpacity.Value = 50;
            this.tbOpacity.ValueChanged += new System.EventHandler(this.tbOpacity_ValueChanged);
            // 
            // numX
            // 
            this.numX.Location = new System.Drawing.Point(30, 56);
            this.numX.Maximum = new decimal(10000);
            this.numX.Minimum = new decimal(-10000);
            this.numX.Name = "numX";
            this.numX.Size = new System.Drawing.Size(70, 20);
            this.numX.ValueChanged += new System.EventHandler(this.numX_ValueChanged);
            // 
            // numY
            // 
            this.numY.Location = new System.Drawing.Point(132, 56);
            this.numY.Maximum = new decimal(10000);
            this.numY.Minimum = new decimal(-10000);
            this.numY.Name = "numY";
            this.numY.Size = new System.Drawing.Size(70, 20);
            this.numY.ValueChanged += new System.EventHandler(this.numY_ValueChanged);
            // 
            // frmOverlayProperties
            // 
            this.ClientSize = new System.Drawing.Size(218, 90);
            this.Controls.Add(this.numY);
            this.Controls.Add(this.numX);
            this.Controls.Add(this.tbOpacity);
            this.Controls.Add(this.lblY);
            this.Controls.Add(this.lblX);
            this.Controls.Add(this.lblOpacity);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmOverlayProperties";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = LocalizedStrings.LocalizeText("Overlay");
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOverlayProperties_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.tbOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
