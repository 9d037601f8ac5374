using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Asks why the program is uninstalled, with a box for the answer. Nothing is sent or stored;
    /// OK and Cancel close it.
    /// </summary>
    public class frmUninstallQuestionnaire : CustomForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblQuestion;
        private TextBox txtComment;
        private CustomButton okBtn;
        private CustomButton cancelBtn;

        /// <summary>
        /// From the uninstall argument.
        /// </summary>
        public frmUninstallQuestionnaire() : this(true)
        {
        }

        /// <summary>
        /// uninstall is false from Help, where the program is not being uninstalled.
        /// </summary>
        public frmUninstallQuestionnaire(bool uninstall)
        {
            this.InitializeComponent();
            this.Text = Notifier.AppTitle;
            this.lblQuestion.Text = LocalizedStrings.LocalizeText(uninstall ? "Why do you uninstall the program?" : "What would make you uninstall the program?");
            this.cancelBtn.Text = LocalizedStrings.LocalizeText("Cancel");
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
            this.lblQuestion = new Label();
            this.txtComment = new TextBox();
            this.okBtn = new CustomButton();
            this.cancelBtn = new CustomButton();
            base.SuspendLayout();
            // 
            // lblQuestion
            // 
            this.lblQuestion.AutoSize = true;
            this.lblQuestion.Location = new System.Drawing.Point(20, 15);
            this.lblQuestion.Name = "lblQuestion";
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(20, 40);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.ScrollBars = ScrollBars.Vertical;
            this.txtComment.Size = new System.Drawing.Size(330, 70);
            // 
            // okBtn
            // 
            this.okBtn.DialogResult = DialogResult.OK;
            this.okBtn.Image = ImageResources.check;
            this.okBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.okBtn.Location = new System.Drawing.Point(80, 125);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(100, 29);
            this.okBtn.Text = "OK";
            this.okBtn.UseVisualStyleBackColor = true;
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(190, 125);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(100, 29);
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // frmUninstallQuestionnaire
            // 
            base.AcceptButton = this.okBtn;
            base.CancelButton = this.cancelBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(370, 170);
            base.Controls.Add(this.cancelBtn);
            base.Controls.Add(this.okBtn);
            base.Controls.Add(this.txtComment);
            base.Controls.Add(this.lblQuestion);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmUninstallQuestionnaire";
            base.StartPosition = FormStartPosition.CenterScreen;
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
