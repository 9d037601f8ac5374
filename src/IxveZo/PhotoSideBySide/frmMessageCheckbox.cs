/*
 * Shows a message with one checkbox and an OK button, and reports whether the box was ticked
 * through DialogResult: Yes when ticked, No otherwise.
 */
namespace IxveZo.PhotoSideBySide
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Licensing;

    public class frmMessageCheckbox : CustomForm
    {
        private IContainer components = null;
        private CheckBox chkBox;
        private Label lbl;
        private CustomButton okBtn;

        public frmMessageCheckbox(string lblDesc, string chkDesc)
        {
            this.InitializeComponent();
            this.lbl.Text = lblDesc;
            // An empty caption leaves the checkbox text that InitializeComponent loaded from the
            // form's resources.
            if (chkDesc != string.Empty)
            {
                this.chkBox.Text = chkDesc;
            }
        }

        /// <summary>
        /// The caller reads the checkbox state only through this DialogResult, which is set on each
        /// OK click.
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            if (this.chkBox.Checked)
            {
                base.DialogResult = DialogResult.Yes;
            }
            else
            {
                base.DialogResult = DialogResult.No;
            }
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
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmMessageCheckbox));
            this.chkBox = new CheckBox();
            this.lbl = new Label();
            this.okBtn = new CustomButton();
            base.SuspendLayout();
            manager.ApplyResources(this.chkBox, "chkBox");
            this.chkBox.BackColor = System.Drawing.Color.Transparent;
            this.chkBox.Name = "chkBox";
            this.chkBox.UseVisualStyleBackColor = false;
            this.lbl.BackColor = System.Drawing.Color.Transparent;
            manager.ApplyResources(this.lbl, "lbl");
            this.lbl.Name = "lbl";
            this.okBtn.Image = ImageResources.check;
            manager.ApplyResources(this.okBtn, "okBtn");
            this.okBtn.Name = "okBtn";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new EventHandler(this.okBtn_Click);
            manager.ApplyResources(this, "$this");
            base.Controls.Add(this.okBtn);
            base.Controls.Add(this.lbl);
            base.Controls.Add(this.chkBox);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmMessageCheckbox";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
