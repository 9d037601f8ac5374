using System;
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    // SKELETON: to be written
    public class frmAdeia : CustomForm
    {
        public frmAdeia() { }
    }
}
