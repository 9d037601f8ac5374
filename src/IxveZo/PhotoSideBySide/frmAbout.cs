/*
 * Builds a fixed-size About dialog. InitializeComponent creates two auto-sized labels and an OK
 * button, which is also the accept button. The constructor then fills the caption and labels from
 * Notifier.AppTitle, localized text and LDT.
 */
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Help's about box: the program's title and version, and the licence date the licence code
    /// stores in LDT.
    /// </summary>
    public class frmAbout : CustomForm
    {
        /// <summary>
        /// The constructor reads this field only once. Set it before the dialog is created, because
        /// later changes do not reach a dialog that is already open.
        /// </summary>
        public static string LDT = "";

        private System.ComponentModel.IContainer components = null;
        private Label lblTitle;
        private Label lblLicenceDate;
        private CustomButton okBtn;

        public frmAbout()
        {
            // Must come first, because the labels are null until InitializeComponent creates them.
            this.InitializeComponent();
            this.Text = LocalizedStrings.LocalizeText("About") + " " + Notifier.AppTitle;
            this.lblTitle.Text = Notifier.AppTitle;
            this.lblLicenceDate.Text = LocalizedStrings.LocalizeText("Licence date:") + " " + LDT;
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
            this.lblTitle = new Label();
            this.lblLicenceDate = new Label();
            this.okBtn = new CustomButton();
            base.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(20, 20);
            this.lblTitle.Name = "lblTitle";
            // 
            // lblLicenceDate
            // 
            this.lblLicenceDate.AutoSize = true;
            this.lblLicenceDate.Location = new System.Drawing.Point(20, 55);
            this.lblLicenceDate.Name = "lblLicenceDate";
            // 
            // okBtn
            // 
            this.okBtn.DialogResult = DialogResult.OK;
            this.okBtn.Image = ImageResources.check;
            this.okBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.okBtn.Location = new System.Drawing.Point(135, 90);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(100, 29);
            this.okBtn.Text = "OK";
            this.okBtn.UseVisualStyleBackColor = true;
            // 
            // frmAbout
            // 
            base.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(370, 135);
            base.Controls.Add(this.okBtn);
            base.Controls.Add(this.lblLicenceDate);
            base.Controls.Add(this.lblTitle);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmAbout";
            base.StartPosition = FormStartPosition.CenterParent;
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
