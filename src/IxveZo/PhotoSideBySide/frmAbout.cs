using System;
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    // SKELETON: to be written
    public class frmAbout : CustomForm
    {
        public static string LDT = "";
        public frmAbout() { }
    }
}
