using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// The licence's message: expired, or ending soon. The statics keep the last message and what
    /// it was given for the main window, which shows the days-remaining message again when it closes.
    /// </summary>
    public class frmPurchase : CustomForm
    {
        public static DisplayMessageType1 Msg;
        public static bool RenMove;
        public static string Datefrom = "";
        public static string Datelast = "";

        private System.ComponentModel.IContainer components = null;
        private Label lblMessage;
        private CustomButton okBtn;

        public frmPurchase(DisplayMessageType1 msg) : this(msg, "", "")
        {
        }

        public frmPurchase(DisplayMessageType1 msg, string datefrom, string datelast)
        {
            this.InitializeComponent();
            Msg = msg;
            Datefrom = datefrom;
            Datelast = datelast;
            RenMove = msg == DisplayMessageType1.License_N_Days_Remaining;
            this.Text = Notifier.AppTitle;
            this.lblMessage.Text = LocalizedStrings.LocalizeText(msg == DisplayMessageType1.License_Expired ? "Your licence has expired." : "Your licence ends soon.");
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
            this.lblMessage = new Label();
            this.okBtn = new CustomButton();
            base.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(20, 20);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(330, 55);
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
            // frmPurchase
            // 
            base.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(370, 135);
            base.Controls.Add(this.okBtn);
            base.Controls.Add(this.lblMessage);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmPurchase";
            base.StartPosition = FormStartPosition.CenterScreen;
            base.ResumeLayout(false);
        }
    }
}
