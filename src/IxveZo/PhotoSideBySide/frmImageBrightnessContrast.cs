using System;
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    // SKELETON: to be written
    public class frmImageBrightnessContrast : CustomForm
    {
        public frmImageBrightnessContrast(ImageArgs imageArgs) { }
    }
}
