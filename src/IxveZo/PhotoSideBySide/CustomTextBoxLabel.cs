using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Multi-line text box for a photo's comments.
    /// </summary>
    public class CustomTextBoxLabel : TextBox
    {
        public CustomTextBoxLabel()
        {
            this.Multiline = true;
            this.ScrollBars = ScrollBars.Vertical;
        }
    }
}
