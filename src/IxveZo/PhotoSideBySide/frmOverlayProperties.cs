using System;
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    // SKELETON: to be written
    public class frmOverlayProperties : CustomForm
    {
        public static frmOverlayProperties Instance;
        public frmOverlayProperties() { Instance = this; }
    }
}
