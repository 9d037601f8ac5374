namespace IxveZo.PhotoSideBySide
{
    partial class frmImage
    {
        // SKELETON: to be written
        private void InitializeComponent()
        {
        }
    }
}
