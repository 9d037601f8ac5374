/*
 * Draws every list item itself. An item whose text starts with the localized form of pooled string
 * 936 is drawn in a regular 10-point sans-serif font, shifted 30 pixels right. Every other item is
 * drawn bold at the left edge.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Text;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    public class CustomComboBox : ComboBox
    {
        private System.ComponentModel.IContainer components;

        public CustomComboBox()
            : base()
        {
            InitializeComponent();
            // OwnerDrawFixed sends all item painting to OnDrawItem, with one fixed item height;
            // without it the override below is never called.
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();

            // Index is -1 when there is no item to draw, so only the background is painted.
            if (e.Index < 0)
                return;

            if (Items[e.Index].ToString().StartsWith(LocalizedStrings.LocalizeText(StringPool.ReadString(936))))
            {
                e.Graphics.DrawString(
                    Items[e.Index].ToString(),
                    new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular),
                    System.Drawing.Brushes.Black,
                    new PointF(e.Bounds.Left + 30, e.Bounds.Top));
            }
            else
            {
                e.Graphics.DrawString(
                    Items[e.Index].ToString(),
                    new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold),
                    System.Drawing.Brushes.Black,
                    new PointF(e.Bounds.Left, e.Bounds.Top));
            }

            // Drawn after the text, so the focus outline lies on top when the item has focus.
            e.DrawFocusRectangle();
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
