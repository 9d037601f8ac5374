using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Base of every form of the program.
    /// </summary>
    public class CustomForm : Form
    {
    }
}
