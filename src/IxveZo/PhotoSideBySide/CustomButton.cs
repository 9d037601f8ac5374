/*
 * Shows the wait cursor on the parent control while the button's Click handlers run, then restores
 * the parent's earlier cursor. The components container exists only so that Dispose has something
 * to release.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace IxveZo.PhotoSideBySide
{
    public class CustomButton : Button
    {
        private System.ComponentModel.IContainer components;

        public CustomButton() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handlers run synchronously inside base.OnClick, so the wait cursor covers their whole
        /// run. Parent must be set when the click arrives.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            //save the parent cursor so it can be restored afterwards
            Cursor tmpParentCursor = this.Parent.Cursor;
            //change the cursor to wait so that during lenghty data loads the program doesn't look unresponsive
            this.Parent.Cursor = Cursors.WaitCursor;

            base.OnClick(e);

            //reset to the previous cursor
            if (this.Parent != null)
                this.Parent.Cursor = tmpParentCursor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
