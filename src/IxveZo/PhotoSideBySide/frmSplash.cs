using System;
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// The start screen with the program's title and version. Bootstrap shows it modally, so its
    /// timer closes it.
    /// </summary>
    public class frmSplash : CustomForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblTitle;
        private Timer tmrClose;

        public frmSplash()
        {
            this.InitializeComponent();
            this.lblTitle.Text = Notifier.AppTitle;
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            this.tmrClose.Enabled = false;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new Label();
            this.tmrClose = new Timer(this.components);
            base.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tmrClose
            // 
            this.tmrClose.Interval = 1500;
            this.tmrClose.Enabled = true;
            this.tmrClose.Tick += new EventHandler(this.tmrClose_Tick);
            // 
            // frmSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(400, 150);
            base.Controls.Add(this.lblTitle);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "frmSplash";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            base.ResumeLayout(false);
        }
    }
}
