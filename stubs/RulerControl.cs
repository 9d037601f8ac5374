// Stand-in for Lyquidity's RulerControl (Lyquidity.UtilityLibrary.Controls), a ruler control that
// no package registry serves. Written from what the callers in src/ use: ScaleMode (enumScaleMode),
// StartValue, ZoomFactor, PixelToScaleValue, MouseTrackingOn and the hover event carrying
// RulerControl.HooverValueEventArgs.Value; plus Orientation for the horizontal and vertical rulers.
// It draws a scale in cm, mm, inches, points or pixels and, with MouseTrackingOn, follows the mouse
// over the ruler's container (the picture pane), marks the position and reports its scale value.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Lyquidity.UtilityLibrary.Controls
{
    public enum enumScaleMode { smCentimetres, smMillimetres, smInches, smPoints, smPixels }

    public class RulerControl : Control
    {
        public class HooverValueEventArgs : EventArgs
        {
            public HooverValueEventArgs(double value) { Value = value; }

            /// <summary>The scale value under the mouse, StartValue included.</summary>
            public double Value { get; }
        }

        public delegate void HooverValueEventHandler(object sender, HooverValueEventArgs e);

        /// <summary>Raised while MouseTrackingOn when the mouse moves within the ruler's span.</summary>
        public event HooverValueEventHandler HooverValue;

        enumScaleMode scaleMode = enumScaleMode.smCentimetres;
        Orientation orientation = Orientation.Horizontal;
        double startValue;
        double zoomFactor = 1.0;
        float dpi = -1;          // read from the control's Graphics; -1 until then
        int trackPos = -1;       // mouse position along the ruler, -1 when not shown
        MouseFilter filter;

        public RulerControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public enumScaleMode ScaleMode
        {
            get { return scaleMode; }
            set { double px = startValue * PixelsPerUnit; scaleMode = value; KeepOffset(px); }
        }

        /// <summary>Horizontal: numbers grow left to right; Vertical: top to bottom.</summary>
        public Orientation Orientation
        {
            get { return orientation; }
            set { orientation = value; Invalidate(); }
        }

        /// <summary>Scale value at the ruler's first pixel.</summary>
        public double StartValue
        {
            get { return startValue; }
            set { startValue = value; Invalidate(); }
        }

        /// <summary>Screen pixels per unit are multiplied by this (1 = actual size).</summary>
        public double ZoomFactor
        {
            get { return zoomFactor; }
            set { double px = startValue * PixelsPerUnit; zoomFactor = value; KeepOffset(px); }
        }

        // A new unit or zoom keeps the ruler's pixel offset (the view's scroll position), so
        // StartValue is restated in the new units.
        void KeepOffset(double offsetPixels)
        {
            startValue = offsetPixels / PixelsPerUnit;
            Invalidate();
        }

        public bool MouseTrackingOn
        {
            set
            {
                if (value && filter == null)
                {
                    filter = new MouseFilter(this);
                    Application.AddMessageFilter(filter);
                }
            }
        }

        /// <summary>
        /// Scale value at a pixel position along the ruler: StartValue plus the pixels converted
        /// to units (so with StartValue 0 it converts a pixel distance).
        /// </summary>
        public double PixelToScaleValue(double pixels)
        {
            return startValue + pixels / PixelsPerUnit;
        }

        double PixelsPerUnit
        {
            get
            {
                float d = dpi;
                if (d <= 0 && IsHandleCreated)
                    using (Graphics g = CreateGraphics()) d = dpi = g.DpiX;
                if (d <= 0) d = 96;
                double perUnit;
                switch (scaleMode)
                {
                    case enumScaleMode.smCentimetres: perUnit = d / 2.54; break;
                    case enumScaleMode.smMillimetres: perUnit = d / 25.4; break;
                    case enumScaleMode.smInches: perUnit = d; break;
                    case enumScaleMode.smPoints: perUnit = d / 72.0; break;
                    default: perUnit = 1.0; break;
                }
                double zoom = zoomFactor > 0 && !double.IsInfinity(zoomFactor) ? zoomFactor : 1.0;
                return perUnit * zoom;
            }
        }

        int Length { get { return orientation == Orientation.Horizontal ? Width : Height; } }
        int Thickness { get { return orientation == Orientation.Horizontal ? Height : Width; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            bool horiz = orientation == Orientation.Horizontal;
            int len = Length, thick = Thickness;
            double ppu = PixelsPerUnit;

            // Major step: the smallest 1, 2 or 5 x 10^k units that is at least 50 pixels wide.
            double raw = 50.0 / ppu;
            double pow = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            int mant = raw <= pow ? 1 : raw <= 2 * pow ? 2 : raw <= 5 * pow ? 5 : 10;
            if (mant == 10) { mant = 1; pow *= 10; }
            if (scaleMode == enumScaleMode.smPixels && pow < 1) { pow = 1; mant = 1; }
            double major = mant * pow;
            // Minor ticks: the finest subdivision whose ticks are at least 4 pixels apart.
            int[] choices = mant == 1 ? new[] { 10, 5, 2, 1 } : mant == 2 ? new[] { 4, 2, 1 } : new[] { 5, 1 };
            int n = 1;
            foreach (int c in choices)
            {
                if (major / c * ppu >= 4 && (scaleMode != enumScaleMode.smPixels || major / c >= 1)) { n = c; break; }
            }
            double minor = major / n;

            using (Pen pen = new Pen(ForeColor))
            using (Brush brush = new SolidBrush(ForeColor))
            {
                // Edge line on the side of the picture: bottom for horizontal, right for vertical.
                if (horiz) g.DrawLine(pen, 0, thick - 1, len, thick - 1);
                else g.DrawLine(pen, thick - 1, 0, thick - 1, len);

                long first = (long)Math.Ceiling(startValue / minor);
                for (long i = first; ; i++)
                {
                    double value = i * minor;
                    float pos = (float)((value - startValue) * ppu);
                    if (pos > len) break;
                    long r = ((i % n) + n) % n;
                    int tick = r == 0 ? thick : (n % 2 == 0 && r == n / 2) ? thick * 2 / 5 : thick / 4;
                    if (horiz) g.DrawLine(pen, pos, thick - tick, pos, thick);
                    else g.DrawLine(pen, thick - tick, pos, thick, pos);
                    if (r != 0) continue;

                    string text = Math.Round(value, 6).ToString("0.###", CultureInfo.CurrentCulture);
                    if (horiz)
                        g.DrawString(text, Font, brush, pos + 1, 0);
                    else
                    {
                        // Vertical labels read bottom to top, just below their tick.
                        SizeF size = g.MeasureString(text, Font);
                        var state = g.Save();
                        g.TranslateTransform(0, pos + 1 + size.Width);
                        g.RotateTransform(-90);
                        g.DrawString(text, Font, brush, 0, 0);
                        g.Restore(state);
                    }
                }
            }

            if (trackPos >= 0)
            {
                if (horiz) g.DrawLine(Pens.Red, trackPos, 0, trackPos, thick);
                else g.DrawLine(Pens.Red, 0, trackPos, thick, trackPos);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) RemoveFilter();
            base.Dispose(disposing);
        }

        void RemoveFilter()
        {
            if (filter == null) return;
            Application.RemoveMessageFilter(filter);
            filter = null;
        }

        // Sees every mouse move before its control does, so the hover value is up to date when
        // the picture's own MouseMove handler reads it.
        void OnMouseMoveMessage(IntPtr hwnd, IntPtr lParam)
        {
            if (!IsHandleCreated || !Visible) return;
            Control target = Control.FromHandle(hwnd);
            Control scope = Parent ?? this;
            if (target == null || (target != scope && !scope.Contains(target))) return;

            int lp = unchecked((int)lParam.ToInt64());
            Point p = PointToClient(target.PointToScreen(new Point((short)(lp & 0xFFFF), (short)((lp >> 16) & 0xFFFF))));
            int pos = orientation == Orientation.Horizontal ? p.X : p.Y;
            if (pos < 0 || pos >= Length)
            {
                if (trackPos >= 0) { trackPos = -1; Invalidate(); }
                return;
            }
            if (pos != trackPos) { trackPos = pos; Invalidate(); }
            HooverValue?.Invoke(this, new HooverValueEventArgs(PixelToScaleValue(pos)));
        }

        sealed class MouseFilter : IMessageFilter
        {
            const int WM_MOUSEMOVE = 0x0200;
            readonly RulerControl owner;

            public MouseFilter(RulerControl owner) { this.owner = owner; }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_MOUSEMOVE) owner.OnMouseMoveMessage(m.HWnd, m.LParam);
                return false;
            }
        }
    }
}
