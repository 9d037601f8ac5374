using System;
using System.Drawing;
using System.Windows.Forms;
using Licensing;
using Lyquidity.UtilityLibrary.Controls;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Sets a photo's real size: the user enters the real distance between the two points clicked
    /// on it, in the rulers' unit, and the rulers are zoomed so that they measure that distance.
    /// </summary>
    public class frmActualSizeScale : CustomForm
    {
        private Label lblDistance;
        private TextBox txtDistance;
        private Label lblUnit;
        private CustomButton okBtn;
        private CustomButton cancelBtn;

        private ImageArgs imageArgs;
        /// <summary>
        /// The clicked distance as the rulers measure it now.
        /// </summary>
        private double measured;

        public frmActualSizeScale(Point start, Point end, ImageArgs imageArgs)
        {
            this.InitializeComponent();
            this.imageArgs = imageArgs;
            this.measured = Distance(imageArgs.RulerHorizontal, start, end);
            this.lblUnit.Text = UnitName(imageArgs.RulerHorizontal);
        }

        /// <summary>
        /// Shows the distance between two points of the photo in the rulers' unit.
        /// </summary>
        public static void MeasureDistance(ImageArgs imageArgs, Point start, Point end)
        {
            Notifier.ShowMessage(LocalizedStrings.LocalizeText("Distance") + ": " + Distance(imageArgs.RulerHorizontal, start, end).ToString("f2") + " " + UnitName(imageArgs.RulerHorizontal));
        }

        /// <summary>
        /// Distance between two points of the picture in the ruler's unit at its zoom. The ruler's
        /// StartValue (the scroll offset) cancels out.
        /// </summary>
        private static double Distance(RulerControl ruler, Point start, Point end)
        {
            double dx = end.X - start.X, dy = end.Y - start.Y;
            return ruler.PixelToScaleValue(Math.Sqrt(dx * dx + dy * dy)) - ruler.PixelToScaleValue(0);
        }

        private static string UnitName(RulerControl ruler)
        {
            switch (ruler.ScaleMode)
            {
                case enumScaleMode.smCentimetres: return LocalizedStrings.LocalizeText("CM");
                case enumScaleMode.smMillimetres: return LocalizedStrings.LocalizeText("MM");
                case enumScaleMode.smInches: return LocalizedStrings.LocalizeText("INCH");
                case enumScaleMode.smPoints: return LocalizedStrings.LocalizeText("POINTS");
                default: return LocalizedStrings.LocalizeText("PIXELS");
            }
        }

        /// <summary>
        /// An entry that is not a positive number is refused and the dialog stays open.
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            decimal distance;
            try
            {
                distance = Notifier.ParseDecimal(this.txtDistance.Text);
            }
            catch
            {
                distance = 0;
            }
            if (distance <= 0)
            {
                Notifier.ShowError(LocalizedStrings.LocalizeText("Please enter the distance as a positive number."));
                return;
            }

            // The rulers' zoom is Scale * RulerScale (SetRulerZoomFactor), so scaling RulerScale by
            // measured / distance makes them measure the entered distance.
            this.imageArgs.RulerScale = this.imageArgs.RulerScale * (decimal)this.measured / distance;
            this.imageArgs.RulerScaleWasSet = true;
            this.imageArgs.SetRulerZoomFactor();
            base.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblDistance = new Label();
            this.txtDistance = new TextBox();
            this.lblUnit = new Label();
            this.okBtn = new CustomButton();
            this.cancelBtn = new CustomButton();
            base.SuspendLayout();
            this.lblDistance.AutoSize = true;
            this.lblDistance.Location = new Point(12, 15);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Text = LocalizedStrings.LocalizeText("Real distance between the two points:");
            this.txtDistance.Location = new Point(12, 40);
            this.txtDistance.Name = "txtDistance";
            this.txtDistance.Size = new Size(150, 20);
            this.txtDistance.TabIndex = 0;
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new Point(170, 43);
            this.lblUnit.Name = "lblUnit";
            this.okBtn.Location = new Point(116, 76);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(75, 25);
            this.okBtn.TabIndex = 1;
            this.okBtn.Text = LocalizedStrings.LocalizeText("OK");
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new EventHandler(this.okBtn_Click);
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(197, 76);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(75, 25);
            this.cancelBtn.TabIndex = 2;
            this.cancelBtn.Text = LocalizedStrings.LocalizeText("Cancel");
            this.cancelBtn.UseVisualStyleBackColor = true;
            base.AcceptButton = this.okBtn;
            base.CancelButton = this.cancelBtn;
            base.ClientSize = new Size(284, 113);
            base.Controls.Add(this.cancelBtn);
            base.Controls.Add(this.okBtn);
            base.Controls.Add(this.lblUnit);
            base.Controls.Add(this.txtDistance);
            base.Controls.Add(this.lblDistance);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmActualSizeScale";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Text = LocalizedStrings.LocalizeText("Actual size");
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
