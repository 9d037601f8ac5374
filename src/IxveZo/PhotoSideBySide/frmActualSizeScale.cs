using System;
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    // SKELETON: to be written
    public class frmActualSizeScale : CustomForm
    {
        public frmActualSizeScale(System.Drawing.Point start, System.Drawing.Point end, ImageArgs imageArgs) { }
        public static void MeasureDistance(ImageArgs imageArgs, System.Drawing.Point start, System.Drawing.Point end) { }
    }
}
