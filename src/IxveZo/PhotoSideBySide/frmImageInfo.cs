using System;
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// The photo's file name, file size, dimensions and date, and its comments to edit. Comments
    /// holds the edited text after OK.
    /// </summary>
    public class frmImageInfo : CustomForm
    {
        public string Comments;

        private System.ComponentModel.IContainer components = null;
        private Label lblFile;
        private Label lblSize;
        private Label lblDimensions;
        private Label lblDate;
        private Label lblComments;
        private TextBox txtComments;
        private CustomButton btnOK;
        private CustomButton btnCancel;

        public frmImageInfo(string filepath, string comments, MoleImage moleImage, ImageArgs imageArgs)
        {
            InitializeComponent();
            System.IO.FileInfo fi = new System.IO.FileInfo(filepath);
            lblFile.Text = LocalizedStrings.LocalizeText("File name") + ": " + fi.Name;
            lblSize.Text = LocalizedStrings.LocalizeText("File size") + ": " + fi.Length.ToString("N0") + " " + LocalizedStrings.LocalizeText("bytes");
            lblDimensions.Text = LocalizedStrings.LocalizeText("Dimensions") + ": " + imageArgs.bmp.Width + " x " + imageArgs.bmp.Height;
            lblDate.Text = LocalizedStrings.LocalizeText("Date") + ": " + fi.LastWriteTime.ToString();
            txtComments.Text = comments;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Comments = txtComments.Text;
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
            this.lblFile = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblDimensions = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblComments = new System.Windows.Forms.Label();
            this.txtComments = new System.Windows.Forms.TextBox();
            this.btnOK = new IxveZo.PhotoSideBySide.CustomButton();
            this.btnCancel = new IxveZo.PhotoSideBySide.CustomButton();
            this.SuspendLayout();
            // 
            // lblFile
            // 
            this.lblFile.AutoEllipsis = true;
            this.lblFile.Location = new System.Drawing.Point(12, 12);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(360, 20);
            // 
            // lblSize
            // 
            this.lblSize.Location = new System.Drawing.Point(12, 35);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(360, 20);
            // 
            // lblDimensions
            // 
            this.lblDimensions.Location = new System.Drawing.Point(12, 58);
            this.lblDimensions.Name = "lblDimensions";
            this.lblDimensions.Size = new System.Drawing.Size(360, 20);
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(12, 81);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(360, 20);
            // 
            // lblComments
            // 
            this.lblComments.Location = new System.Drawing.Point(12, 110);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(360, 20);
            this.lblComments.Text = LocalizedStrings.LocalizeText("Comments");
            // 
            // txtComments
            // 
            this.txtComments.AcceptsReturn = true;
            this.txtComments.Location = new System.Drawing.Point(12, 133);
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComments.Size = new System.Drawing.Size(360, 100);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(216, 243);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = LocalizedStrings.LocalizeText("OK");
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 243);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = LocalizedStrings.LocalizeText("Cancel");
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmImageInfo
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 280);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtComments);
            this.Controls.Add(this.lblComments);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblDimensions);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImageInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = LocalizedStrings.LocalizeText("Image information");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
