using System;
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    // SKELETON: to be written
    public class frmUninstallQuestionnaire : CustomForm
    {
        public frmUninstallQuestionnaire() { }
        public frmUninstallQuestionnaire(bool uninstall) { }
    }
}
