using System;
using System.Drawing;
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    public partial class frmImage : CustomForm
    {
        // SKELETON: to be written
        private void paintImage(Graphics g, ImageArgs ia) { }
        private void btnFullScreen_Click(object sender, EventArgs e) { }
        private void btnCrop_Click(object sender, EventArgs e) { }
        private void UpdateLanguage() { }
        private void UpdateColors() { }
        private void RefreshTexts() { }
        private void ImageInformation(ImageArgs ia) { }
        private void ShowImageInfo(ImageArgs ia) { }
        private void SaveImage(ImageArgs ia) { }
        private void RefreshImageView(object sender, EventArgs e) { }
        private void frmImage_DragOver(object sender, DragEventArgs e) { }
        private void frmImage_DragDrop(object sender, DragEventArgs e) { }
    }
}
