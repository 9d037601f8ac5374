/*
 * Edits stored preferences in a modal dialog. On Load, the controls are filled from
 * Licensing.AppSettings and Properties.Settings.Default. Apply checks the input, writes it back,
 * and moves the new zoom bounds onto the two track bars of frmImage.Instance, so that form must
 * exist before Apply is clicked. Close and a successful Apply set DialogResult, which closes the
 * dialog and tells the caller the outcome.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace IxveZo.PhotoSideBySide
{
    public partial class frmSettings : CustomForm
    {
        /// <summary>
        /// Set in the constructor, so it always points at the most recently constructed settings
        /// form.
        /// </summary>
        public static frmSettings Instance;

        public frmSettings()
        {
            InitializeComponent();

            Instance = this;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and returns Cancel from ShowDialog.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnFolderBrowse_Click(object sender, EventArgs e)
        {
            if (FolderBrowser.ShowDialog() == DialogResult.OK)
            {
                txtClientImagesFolder.Text = FolderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// Assigning a NumericUpDown Value outside its Minimum..Maximum throws, so a stored value
        /// below a control's Minimum fails here.
        /// </summary>
        private void frmSettings_Load(object sender, EventArgs e)
        {
            txtClientImagesFolder.Text = Licensing.AppSettings.LastFolder;
            txtPersonalDetails.Text = Licensing.AppSettings.Note;
            numZoomSliderMax.Value = (decimal)IxveZo.PhotoSideBySide.Properties.Settings.Default.ZoomSliderMax;
            numZoomSliderMin.Value = (decimal)IxveZo.PhotoSideBySide.Properties.Settings.Default.ZoomSliderMin;
            numMaxRecentImages.Value = (decimal)IxveZo.PhotoSideBySide.Properties.Settings.Default.MaxRecentImages;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only paths are rejected before the existence check.
            if (txtClientImagesFolder.Text.Trim() == "")
            {
                Licensing.Notifier.ShowError(Licensing.StringPool.ReadString(29366));
                return;
            }

            if (!Directory.Exists(txtClientImagesFolder.Text))
            {
                Licensing.Notifier.ShowError(Licensing.StringPool.ReadString(29366));
                return;
            }

            // Equal bounds are allowed; only min greater than max is refused.
            if (numZoomSliderMin.Value > numZoomSliderMax.Value)
            {
                Licensing.Notifier.ShowError(Licensing.StringPool.ReadString(29457));
                return;
            }

            Licensing.AppSettings.LastFolder = txtClientImagesFolder.Text;
            Licensing.AppSettings.Note = txtPersonalDetails.Text;
            IxveZo.PhotoSideBySide.Properties.Settings.Default.ZoomSliderMax = (int)numZoomSliderMax.Value;
            IxveZo.PhotoSideBySide.Properties.Settings.Default.ZoomSliderMin = (int)numZoomSliderMin.Value;
            //frmImage use the new boundaries
            
            //modify the Minimum and Maximum properties of the TrackBar control
            //first, restore its Value to minimum, then modify minimum and maximum values
            //finally, restore its value, at its closest value within minimum and maximum
            int tbMainValue = frmImage.Instance.tbMain.Value;
            frmImage.Instance.tbMain.Value = frmImage.Instance.tbMain.Minimum;
            frmImage.Instance.tbMain.Minimum = IxveZo.PhotoSideBySide.Properties.Settings.Default.ZoomSliderMin;
            frmImage.Instance.tbMain.Maximum = IxveZo.PhotoSideBySide.Properties.Settings.Default.ZoomSliderMax;
            // Clamps the saved value into the new range: with old value 150 and range 10..100, Min
            // gives 100 and Max keeps 100; with old value 5, Min gives 5 and Max raises it to 10.
            frmImage.Instance.tbMain.Value = Math.Max(frmImage.Instance.tbMain.Minimum, Math.Min(tbMainValue, frmImage.Instance.tbMain.Maximum));

            // Same save, reset, rebound and clamp sequence for the comparison slider.
            int tbCompareValue = frmImage.Instance.tbCompare.Value;
            frmImage.Instance.tbCompare.Value = frmImage.Instance.tbCompare.Minimum;
            frmImage.Instance.tbCompare.Minimum = IxveZo.PhotoSideBySide.Properties.Settings.Default.ZoomSliderMin;
            frmImage.Instance.tbCompare.Maximum = IxveZo.PhotoSideBySide.Properties.Settings.Default.ZoomSliderMax;
            frmImage.Instance.tbCompare.Value = Math.Max(frmImage.Instance.tbCompare.Minimum, Math.Min(tbCompareValue, frmImage.Instance.tbCompare.Maximum));

            IxveZo.PhotoSideBySide.Properties.Settings.Default.MaxRecentImages = (int)numMaxRecentImages.Value;
            // Reached only when every check passed; each early return leaves the dialog open with
            // nothing saved.
            this.DialogResult = DialogResult.OK;
        }
    }
}
