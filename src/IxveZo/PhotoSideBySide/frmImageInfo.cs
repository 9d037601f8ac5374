using System;
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    // SKELETON: to be written
    public class frmImageInfo : CustomForm
    {
        public string Comments;
        public frmImageInfo(string filepath, string comments, MoleImage moleImage, ImageArgs imageArgs) { Comments = comments; }
    }
}
