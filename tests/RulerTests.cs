using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Lyquidity.UtilityLibrary.Controls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// M13 rulers (shown and hidden, units, the hovered position in the info box) and M14
    /// measuring (the real size set from two clicked points, then a measured distance).
    /// </summary>
    public class RulerTests
    {
        [Fact]
        public void RulersShowAndHideTakeTheUnitsAndShowTheHoveredPosition()
        {
            App.Fresh(App.Photo("ruler-view.jpg"));
            PictureBox pb = App.Get<PictureBox>("mainPictureBox");
            RulerControl h = App.Get<RulerControl>("rlMainHorizontal"), v = App.Get<RulerControl>("rlMainVertical");
            Rectangle before = App.Ui(() => pb.Bounds);
            App.Click("tiViewRuler");
            Assert.True(App.Ui(() => h.Visible && v.Visible));
            Assert.Equal(Rectangle.FromLTRB(before.Left + v.Width, before.Top + h.Height, before.Right, before.Bottom), App.Ui(() => pb.Bounds));
            App.Click("tiViewRuler");
            Assert.False(App.Ui(() => h.Visible || v.Visible));
            Assert.Equal(before, App.Ui(() => pb.Bounds));
            App.Click("tiViewRuler");

            foreach (var (item, mode) in new[] { ("menuItemScaleCentimetres", enumScaleMode.smCentimetres), ("menuItemScaleInches", enumScaleMode.smInches),
                ("menuItemScalePoints", enumScaleMode.smPoints), ("menuItemScaleMetric", enumScaleMode.smMillimetres), ("menuItemScalePixels", enumScaleMode.smPixels) })
            {
                App.Click(item);
                Assert.True(App.Ui(() => App.Get<ToolStripMenuItem>(item).Checked), item);
                Assert.Equal(new[] { mode, mode }, App.Ui(() => new[] { h.ScaleMode, v.ScaleMode }));
            }

            // In pixels the rulers read photo pixels: the mouse at (61, 41) of the view is at
            // (61, 41) / scale of the photo.
            float scale = App.Get<ImageArgs>("MainImageArgs").Scale;
            MoveMouse(pb, 61, 41);
            string info = App.Ui(() => App.Get<TextBox>("txtMainInfo").Text);
            Assert.Contains("X: " + (61 / scale).ToString("f0") + "\r\nY: " + (41 / scale).ToString("f0"), info);
            Assert.EndsWith("PIXELS", info);
        }

        [Fact]
        public void RealSizeFromTwoPointsThenAMeasuredDistanceAgrees()
        {
            App.Fresh(App.Photo("ruler-size.jpg"));
            App.Click("menuItemScaleCentimetres");
            Form dlg = ClickTwoPoints();
            App.Ui(() => { App.Field<TextBox>(dlg, "txtDistance").Text = "5"; App.Field<Button>(dlg, "okBtn").PerformClick(); });
            App.Until(() => !dlg.Visible && !App.Field<bool>(App.Form, "isMeasuringActualSize"));
            Assert.True(App.Get<ImageArgs>("MainImageArgs").RulerScaleWasSet);

            // Half the distance set (100 pixels for 5 cm) measures 2.5 cm.
            App.Click("tiViewRulerMeasureDistance");
            PictureBox pb = App.Get<PictureBox>("mainPictureBox");
            App.Ui(() => App.Raise(pb, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 30, 0)));
            App.Post(() => App.Raise(pb, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 70, 0)));
            Form box = App.WaitDialog();
            Assert.Contains("2.50 CM", App.MessageText(box));
            App.Ui(() => box.Close());
        }

        [Fact]
        public void AnEntryThatIsNotAPositiveNumberIsRefused()
        {
            App.Fresh(App.Photo("ruler-refuse.jpg"));
            Form dlg = ClickTwoPoints();
            foreach (string entry in new[] { "0", "five" })
            {
                App.Ui(() => App.Field<TextBox>(dlg, "txtDistance").Text = entry);
                App.Post(() => App.Field<Button>(dlg, "okBtn").PerformClick());
                Form box = App.WaitDialog(f => f != dlg);
                Assert.Contains("positive number", App.MessageText(box));
                App.Ui(() => box.Close());
                Assert.True(App.Ui(() => dlg.Visible));
            }
            Assert.False(App.Get<ImageArgs>("MainImageArgs").RulerScaleWasSet);
            App.Ui(() => dlg.Close());
        }

        /// <summary>
        /// "Set actual size from two points" on the first photo, then clicks at (20, 30) and
        /// (120, 30): returns the dialog that asks for the real distance.
        /// </summary>
        static Form ClickTwoPoints()
        {
            bool notice = IxveZo.PhotoSideBySide.Properties.Settings.Default.MsgActualSizeScale;
            ToolStripItem item = App.Get<ToolStripItem>("mainActualSizeMenuItem");
            App.Post(() => item.PerformClick());
            if (notice)
            {
                Form n = App.WaitDialog<frmMessageCheckbox>();
                App.Ui(() => App.Field<Button>(n, "okBtn").PerformClick());
            }
            PictureBox pb = App.Get<PictureBox>("mainPictureBox");
            App.Ui(() => App.Raise(pb, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 30, 0)));
            App.Post(() => App.Raise(pb, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 120, 30, 0)));
            return App.WaitDialog<frmActualSizeScale>();
        }

        /// <summary>
        /// A mouse move posted to the control's window as the X server's would come: through the
        /// message loop, where the rulers follow it, to the control's MouseMove.
        /// </summary>
        static void MoveMouse(Control c, int x, int y)
        {
            Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI"), msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo post = xplat.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            App.Ui(() => post.Invoke(null, new object[] { c.Handle, Enum.ToObject(msg, 0x200), IntPtr.Zero, (IntPtr)((y << 16) | x) }));
            App.Idle();
        }
    }
}
