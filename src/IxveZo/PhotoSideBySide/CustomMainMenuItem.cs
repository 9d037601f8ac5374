using System;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Main menu item whose copy in a picture's context menu follows its Enabled, Checked and
    /// Text.
    /// </summary>
    public class CustomMainMenuItem : ToolStripMenuItem
    {
        public ToolStripMenuItem ContextMenuToolStripMenuItem;

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (ContextMenuToolStripMenuItem != null)
                ContextMenuToolStripMenuItem.Enabled = this.Enabled;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (ContextMenuToolStripMenuItem != null)
                ContextMenuToolStripMenuItem.Checked = this.Checked;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (ContextMenuToolStripMenuItem != null)
                ContextMenuToolStripMenuItem.Text = this.Text;
        }
    }

    /// <summary>
    /// Context menu copy of a main menu item: a click runs the original's handler.
    /// </summary>
    public class CustomContextMenuItem : ToolStripMenuItem
    {
        public ToolStripMenuItem MainMenuToolStripMenuItem;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (MainMenuToolStripMenuItem != null && !this.HasDropDownItems)
                MainMenuToolStripMenuItem.PerformClick();
        }
    }
}
