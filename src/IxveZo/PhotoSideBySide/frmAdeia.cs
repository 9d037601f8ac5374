/*
 * Shows a fixed-size dialog with one auto-sized label of three newline-separated lines (key,
 * activation and licence date), each after a localized caption. OK accepts and closes the dialog.
 */
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Help's licence information: the licence key, whether it is activated and the licence date,
    /// from LicenseManager's fields (no code assigns the key or activation) and frmAbout.LDT.
    /// </summary>
    public class frmAdeia : CustomForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblLicence;
        private CustomButton okBtn;

        public frmAdeia()
        {
            // Must come before the text assignments, because lblLicence is created here.
            this.InitializeComponent();
            this.Text = LocalizedStrings.LocalizeText("Licence information");
            // IsActivated picks Yes or No, and that word is localized like the captions. All
            // values are read once, when the form is constructed.
            this.lblLicence.Text = LocalizedStrings.LocalizeText("Licence key:") + " " + LicenseManager.LicenseKey + "\n"
                + LocalizedStrings.LocalizeText("Activated:") + " " + LocalizedStrings.LocalizeText(LicenseManager.IsActivated ? "Yes" : "No") + "\n"
                + LocalizedStrings.LocalizeText("Licence date:") + " " + frmAbout.LDT;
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
            this.lblLicence = new Label();
            this.okBtn = new CustomButton();
            base.SuspendLayout();
            // 
            // lblLicence
            // 
            this.lblLicence.AutoSize = true;
            this.lblLicence.Location = new System.Drawing.Point(20, 20);
            this.lblLicence.Name = "lblLicence";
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
            // frmAdeia
            // 
            base.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(370, 135);
            base.Controls.Add(this.okBtn);
            base.Controls.Add(this.lblLicence);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmAdeia";
            base.StartPosition = FormStartPosition.CenterParent;
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
