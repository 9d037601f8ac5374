/*
 * Shows one bitmap, or two side by side, across the primary screen, each pane with its own zoom
 * factor, scroll position and optional grid overlay. The caller passes the bitmaps plus ImageArgs
 * from the window that opened this one. Load copies each pane's scale, scaled size and
 * proportional scroll position from those ImageArgs, then sizes the scroll bars. Offsets go
 * through clamping properties that read the scaled size and the picture box size, so both must be
 * set before any offset is assigned. Clicks zoom about the clicked point, Shift mirrors the zoom
 * onto the other pane, scroll bars pan, and each Paint draws the shifted bitmap and then the grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IxveZo.PhotoSideBySide;
using Licensing;

namespace IxveZo.PhotoSideBySide {
	public class frmImageFullscreen : CustomForm {

		/// <summary>
		/// Refers to the open form from Load until FormClosed, and is null outside that span.
		/// </summary>
		public static frmImageFullscreen Instance = null;

		private System.ComponentModel.IContainer components = null;

		PictureBox picMain;
		Label lblText;
		Bitmap bmpMain = null;
		Bitmap bmpCompare = null;
		ImageArgs f_imgargsMain = null;
		ImageArgs f_imgargsCompare = null;
		/// <summary>
		/// True only through the two-bitmap constructor; Load picks the single or split layout from
		/// it.
		/// </summary>
		bool splitMode = false;
        
		/// <summary>
		/// Zoom factor of each pane; the drawn size of a bitmap is its raw size times this factor.
		/// </summary>
		float coeffMain = 1;
		float coeffCompare = 1;
		/// <summary>
		/// Added on each left click and subtracted on each right click. A right click that would
		/// bring a factor to zero or below is ignored.
		/// </summary>
		float coeffZoom = 0.15f;
        
		/// <summary>
		/// Scroll offsets in scaled pixels, meaning how far each bitmap is shifted left and up when
		/// painted.
		/// </summary>
		int leftMain = 0;
		int topMain = 0;
		int leftCompare = 0;
		int topCompare = 0;
		/// <summary>
		/// Scaled sizes, not raw bitmap sizes. Load takes them from ImageArgs and zoom clicks
		/// recompute them from the raw bitmap.
		/// </summary>
		int f_iMainBitmapWidth = 0;
		int f_iMainBitmapHeight = 0;
		int f_iCompareBitmapWidth = 0;
		int f_iCompareBitmapHeight = 0;
		private System.Windows.Forms.HScrollBar f_hmain;
		private System.Windows.Forms.VScrollBar f_vmain;
		PictureBox picCompare;
		private System.Windows.Forms.HScrollBar f_hcompare;
		private System.Windows.Forms.VScrollBar f_vcompare;

		public frmImageFullscreen(Bitmap bmp,ImageArgs imgargs_main) {			
			InitializeComponent();			
			
			
			this.bmpMain = bmp;
			f_imgargsMain = imgargs_main;
			
		}

		public frmImageFullscreen(Bitmap bmp,Bitmap bmpcompare,ImageArgs imgargs_main,ImageArgs imgargs_compare) {
			InitializeComponent();			
			
			
			this.bmpMain = bmp;
			this.bmpCompare = bmpcompare;
			splitMode = true;

			f_imgargsMain = imgargs_main;
			f_imgargsCompare = imgargs_compare;
		}

		/// <summary>
		/// Clamps to the range 0 to (scaled width - box width), and to 0 when the image fits in the
		/// box. Example: scaled width 1200 and box width 800 turn 500 into 400 and -20 into 0.
		/// </summary>
		public int MainLeft {
			get { return leftMain; }
			set {
				if(value<=0) {
					leftMain = 0;
					return;
				}

				if(picMain.Width>=f_iMainBitmapWidth) {
					leftMain = 0;
					return;
				}

				if(value>(f_iMainBitmapWidth-picMain.Width)) {
					leftMain = f_iMainBitmapWidth-picMain.Width;
					return;
				}

				leftMain = value;
			}
		}
		
		/// <summary>
		/// Same clamping as MainLeft, applied to the vertical axis against the box height.
		/// </summary>
		public int MainTop {
			get { return topMain; }
			set {
				if(value<=0) {
					topMain = 0;
					return;
				}

				if(picMain.Height>=f_iMainBitmapHeight) {
					topMain = 0;
					return;
				}

				if(value>(f_iMainBitmapHeight-picMain.Height)) {
					topMain = f_iMainBitmapHeight-picMain.Height;
					return;
				}

				topMain = value;
			}
		}		

		/// <summary>
		/// Same clamping for the compare pane, using picCompare and the compare scaled sizes.
		/// </summary>
		public int CompareLeft {
			get { return leftCompare; }
			set {
				if(value<=0) {
					leftCompare = 0;
					return;
				}

				if(picCompare.Width>=f_iCompareBitmapWidth) {
					leftCompare = 0;
					return;
				}

				if(value>(f_iCompareBitmapWidth-picCompare.Width)) {
					leftCompare = f_iCompareBitmapWidth-picCompare.Width;
					return;
				}

				leftCompare = value;
			}
		}
		
		public int CompareTop {
			get { return topCompare; }
			set {
				if(value<=0) {
					topCompare = 0;
					return;
				}

				if(picCompare.Height>=f_iCompareBitmapHeight) {
					topCompare = 0;
					return;
				}

				if(value>(f_iCompareBitmapHeight-picCompare.Height)) {
					topCompare = f_iCompareBitmapHeight-picCompare.Height;
					return;
				}

				topCompare = value;
			}
		}

		/// <summary>
		/// Double buffering plus user painting avoid flicker when the panes repaint on every scroll
		/// or zoom.
		/// </summary>
		private void frmImageFullscreen_Load(object sender, EventArgs e) {
			Instance = this;

			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			
			
			this.Left = 0;
			this.Top = 0;
			this.Width = Screen.PrimaryScreen.Bounds.Width;
			this.Height = Screen.PrimaryScreen.Bounds.Height;

			picMain.Left = 0;
			picMain.Top = 0;
			
			// In single mode the main pane fills the client area, less one scroll bar on each
			// axis.
			if(splitMode == false) {
				picMain.Width = this.ClientRectangle.Width-f_vmain.Width;
				picMain.Height = this.ClientRectangle.Height-f_hmain.Height;
				
				f_hmain.Left = 0;
				f_hmain.Width = this.Width-f_vmain.Width;
				f_hmain.Top = this.Height-f_hmain.Height;

				coeffMain = f_imgargsMain.Scale;
				f_iMainBitmapWidth = f_imgargsMain.Width;
				f_iMainBitmapHeight = f_imgargsMain.Height;				
				int maxOffsetX = f_iMainBitmapWidth-picMain.Width;
				int maxOffsetY = f_iMainBitmapHeight-picMain.Height;
				// Carries over the main window's scroll position as a proportion. Example: maxOffsetX
				// 800, Left 50, Maximum 100 gives 400. Multiplying before dividing keeps integer
				// precision.
				MainLeft = maxOffsetX * f_imgargsMain.Left / f_imgargsMain.HScrollBar.Maximum;
				MainTop = maxOffsetY * f_imgargsMain.Top / f_imgargsMain.VScrollBar.Maximum;
			}
			else {
				// Each pane takes half the client width minus one vertical bar. Example: client
				// width 1920 and bar width 17 give panes 943 wide, and picCompare then starts at
				// 960.
				picMain.Width = this.ClientRectangle.Width/2-f_vmain.Width;
				picMain.Height = this.Height-f_hmain.Height;
				picCompare.Width = picMain.Width;
				picCompare.Height = picMain.Height;

				picMain.Left = 0;
				picCompare.Left = picMain.Right+f_vmain.Width;
				picCompare.Top = 0;
				picCompare.Visible = true;
				f_hcompare.Visible = true;
				f_vcompare.Visible = true;
				
				f_vcompare.Left = picCompare.Right;
				f_vcompare.Top = 0;
				f_vcompare.Height = this.Height;

				f_hcompare.Left = picCompare.Left;
				f_hcompare.Width = picCompare.Width;
				f_hcompare.Top = this.Height-f_hcompare.Height;


				coeffMain = f_imgargsMain.Scale;
				f_iMainBitmapWidth = f_imgargsMain.Width;
				f_iMainBitmapHeight = f_imgargsMain.Height;
				int maxOffsetX = f_iMainBitmapWidth-picMain.Width;
				int maxOffsetY = f_iMainBitmapHeight-picMain.Height;
				MainLeft = maxOffsetX * f_imgargsMain.Left / f_imgargsMain.HScrollBar.Maximum;
				MainTop = maxOffsetY * f_imgargsMain.Top / f_imgargsMain.VScrollBar.Maximum;
			
				coeffCompare = f_imgargsCompare.Scale;
				f_iCompareBitmapWidth = f_imgargsCompare.Width;
				f_iCompareBitmapHeight = f_imgargsCompare.Height;				
				maxOffsetX = f_iCompareBitmapWidth-picCompare.Width;
				maxOffsetY = f_iCompareBitmapHeight-picCompare.Height;
				CompareLeft = maxOffsetX * f_imgargsCompare.Left / f_imgargsCompare.HScrollBar.Maximum;
				CompareTop = maxOffsetY * f_imgargsCompare.Top / f_imgargsCompare.VScrollBar.Maximum;

				f_hmain.Left = 0;
				f_hmain.Width = picMain.Width;
				f_hmain.Top = this.Height-f_hmain.Height;

				// Loads the pane cursor from a file under the application start-up folder.
				picCompare.Cursor = new Cursor(Application.StartupPath+StringPool.ReadString(12617));
			}
			
			f_vmain.Left = picMain.Right;
			f_vmain.Top = 0;
			f_vmain.Height = this.Height-f_hmain.Height;
			picMain.Cursor = new Cursor(Application.StartupPath+StringPool.ReadString(12617));

			// The scroll bars are set after the offsets so that their Value shows the clamped
			// position. In single mode the compare sizes are still zero, so setCompareScrollBars
			// disables both compare bars.
			setMainScrollBars();
			setCompareScrollBars();

			picMain.Invalidate();
			picCompare.Invalidate();
		}

		private void frmImageFullscreen_KeyPress(object sender, KeyPressEventArgs e) {

		}

		private void frmImageFullscreen_KeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode==Keys.Escape) {
				// Setting DialogResult closes the form when it was shown with ShowDialog.
				this.DialogResult = DialogResult.OK;
			}
		}

		private void picMain_Paint(object sender, PaintEventArgs e) {
			Graphics g = e.Graphics;
			
			g.Clear(picMain.BackColor);
			
			// Draws at the negated offsets and stretches to the scaled size, so only the part of
			// the image that has been scrolled to falls inside the box.
			g.DrawImage(bmpMain,-MainLeft,-MainTop,f_iMainBitmapWidth,f_iMainBitmapHeight);
			
			drawGrid(f_imgargsMain,g);
		}

		/// <summary>
		/// Picks the main or compare pane by comparing references with f_imgargsMain, then draws
		/// the style chosen in frmImage.Instance.GridStyle. Styles other than 1 and 2 draw nothing.
		/// </summary>
		private void drawGrid(ImageArgs imgargsTarget,Graphics g) {
			int currentLeft = -1;
			int currentWidth = -1;
			int currentHeight = -1;
			int currentTop = -1;
			float currentCoeff = 0;
			int currentPictureboxWidth = -1;
			int currentPictureboxHeight = -1;

			if(imgargsTarget == f_imgargsMain) {
				currentLeft = MainLeft;
				currentWidth = f_iMainBitmapWidth;	
				currentHeight = f_iMainBitmapHeight;
				currentTop = MainTop;
				currentCoeff = coeffMain;
				currentPictureboxWidth = picMain.Width;
				currentPictureboxHeight = picMain.Height;
			}
			else {
				currentLeft = CompareLeft;
				currentWidth = f_iCompareBitmapWidth;
				currentHeight = f_iCompareBitmapHeight;
				currentTop = CompareTop;
				currentCoeff = coeffCompare;
				currentPictureboxWidth = picCompare.Width;
				currentPictureboxHeight = picCompare.Height;
			}

			// Style 1 draws one vertical and one horizontal line through the centre of the scaled
			// image, moved by the scroll offset.
			if((frmImage.Instance.GridStyle == 1)) {
				int midWidth = currentWidth/2;
				int midHeight = currentHeight/2;

				if((midWidth>=currentLeft) && (midWidth<=currentLeft+currentWidth)) {
					g.DrawLine(Pens.Black,new Point(midWidth-currentLeft,0),new Point(midWidth-currentLeft,currentHeight));
				}

				if((midHeight>=currentTop) && (midHeight<=currentTop+currentHeight)) {
					g.DrawLine(Pens.Black,new Point(0,midHeight-currentTop),new Point(currentWidth,midHeight-currentTop));
				}

				return;
			}

			if((frmImage.Instance.GridStyle == 2)) {
				
				int gridLineX = 1;
				int gridLineY = 1;

				float currentLeftOriginalScale = (float)currentLeft/currentCoeff;
				float currentTopOriginalScale = (float)currentTop/currentCoeff;

				// Lines are limited to the smaller of the scaled image and the box, so they stop
				// where the image ends.
				int drawMaxWidth = currentWidth;
				if(currentPictureboxWidth<drawMaxWidth) {
					drawMaxWidth = currentPictureboxWidth;				
				}
			
				int drawMaxHeight = currentHeight;
				if(drawMaxHeight>currentPictureboxHeight) {
					drawMaxHeight = currentPictureboxHeight;
				}

				SolidBrush brush = new SolidBrush(Color.FromArgb(125,Color.Black));
				Pen p = new Pen(brush);

				int iGridWidth = 25;

				// With a positive coeff each step moves the line further right, so the loop ends
				// once a line falls beyond drawMaxWidth.
				while(true) {
					int currentX = (int)((gridLineX * iGridWidth - currentLeftOriginalScale) * currentCoeff);

					if((currentX>=0) && (currentX<=drawMaxWidth))
						g.DrawLine(p,new Point(currentX,0),new Point(currentX,drawMaxHeight));
					
					if(currentX > drawMaxWidth)
						break;
					
					gridLineX++;
				}

				while(true) {
					int currentY = (int)((gridLineY * iGridWidth - currentTopOriginalScale) * currentCoeff);

					if((currentY>=0) && (currentY<=drawMaxHeight))
						g.DrawLine(p,new Point(0,currentY),new Point(drawMaxWidth,currentY));

					if(currentY > drawMaxHeight)
						break;
					gridLineY++;
				}
				p.Dispose();
				brush.Dispose();
			}
		}

		private void picCompare_Paint(object sender, PaintEventArgs e) {
			Graphics g = e.Graphics;
			
			g.Clear(picCompare.BackColor);
			
			g.DrawImage(bmpCompare,-CompareLeft,-CompareTop,f_iCompareBitmapWidth,f_iCompareBitmapHeight);

			drawGrid(f_imgargsCompare,g);
		}

		/// <summary>
		/// A bar is enabled only when the scaled image is larger than the box, and its Maximum is
		/// then the overflow in pixels.
		/// </summary>
		private void setMainScrollBars() {
			if(picMain.Width<f_iMainBitmapWidth) {
				f_hmain.Enabled = true;
				f_hmain.Maximum = f_iMainBitmapWidth-picMain.Width;
			}
			else 
				f_hmain.Enabled = false;

			if(picMain.Height<f_iMainBitmapHeight) {
				f_vmain.Enabled = true;
				f_vmain.Maximum = f_iMainBitmapHeight-picMain.Height;
			}
			else 
				f_vmain.Enabled = false;

			// Assigning a Value outside Minimum to Maximum throws ArgumentOutOfRangeException, so
			// the bar falls back to 0.
			try {
				f_hmain.Value = MainLeft;
			}
			catch {
				f_hmain.Value = 0;
			}

			try {
				f_vmain.Value = MainTop;
			}
			catch {
				f_vmain.Value = 0;
			}

			try {
				// Step is a tenth of the range. Example: Maximum 800 gives 80. A bar stops at
				// Maximum - LargeChange + 1, so Maximum grows by LargeChange - 1 to reach the end.
				f_hmain.SmallChange = f_hmain.Maximum/10;
				f_hmain.LargeChange = f_hmain.Maximum/10;
				if(picMain.Width<f_iMainBitmapWidth)
					f_hmain.Maximum += f_hmain.LargeChange-1;
			}
			catch{}

			try {
				f_vmain.SmallChange = f_vmain.Maximum/10;
				f_vmain.LargeChange = f_vmain.Maximum/10;
				if(picMain.Height<f_iMainBitmapHeight)
					f_vmain.Maximum += f_vmain.LargeChange-1;
			}
			catch{}		
		}

		/// <summary>
		/// Same steps as setMainScrollBars, applied to the compare pane's bars and sizes.
		/// </summary>
		private void setCompareScrollBars() {
			if(picCompare.Width<f_iCompareBitmapWidth) {
				f_hcompare.Enabled = true;
				f_hcompare.Maximum = f_iCompareBitmapWidth-picCompare.Width;
			}
			else 
				f_hcompare.Enabled = false;

			if(picCompare.Height<f_iCompareBitmapHeight) {
				f_vcompare.Enabled = true;
				f_vcompare.Maximum = f_iCompareBitmapHeight-picCompare.Height;
			}
			else 
				f_vcompare.Enabled = false;

			try {
				f_hcompare.Value = CompareLeft;
			}
			catch {
				f_hcompare.Value = 0;
			}

			try {
				f_vcompare.Value = CompareTop;
			}
			catch {
				f_vcompare.Value = 0;
			}

			try {
				f_hcompare.SmallChange = f_hcompare.Maximum/10;
				f_hcompare.LargeChange = f_hcompare.Maximum/10;
				if(picCompare.Width<f_iCompareBitmapWidth)
					f_hcompare.Maximum += f_hcompare.LargeChange-1;
			}
			catch{}

			try {
				f_vcompare.SmallChange = f_vcompare.Maximum/10;
				f_vcompare.LargeChange = f_vcompare.Maximum/10;
				if(picCompare.Height<f_iCompareBitmapHeight)
					f_vcompare.Maximum += f_vcompare.LargeChange-1;
			}
			catch{}		
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Each scroll handler focuses its bar, stores the new offset through the clamping
		/// property, and repaints that pane.
		/// </summary>
		private void vscroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
			this.f_vmain.Focus();
			MainTop = e.NewValue;
			picMain.Invalidate();
		}

		private void hscroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
			this.f_hmain.Focus();
			MainLeft = e.NewValue;
			picMain.Invalidate();
		}

		/// <summary>
		/// Left click zooms in and right click zooms out; other buttons do nothing.
		/// </summary>
		private void picMain_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {
			float prevCoeff = coeffMain;
			
			if(e.Button == MouseButtons.Left)
				coeffMain = coeffMain+coeffZoom;
			else if(e.Button == MouseButtons.Right) {
				float reducedCoeff = coeffMain-coeffZoom;
				if(reducedCoeff>0)
					coeffMain = reducedCoeff;
				else
					return;
			}
			else
				return;

			// Maps the clicked point to its position in the new scale. Example: coeff 1 to 1.15,
			// click X 100 with bar Value 200 gives (300*1.15)/1 = 345; with box width 800 the
			// offset becomes 345-400 = -55, which clamps to 0.
			int centerX = (int)(((e.X+f_hmain.Value)*coeffMain)/prevCoeff);
			int centerY = (int)(((e.Y+f_vmain.Value)*coeffMain)/prevCoeff);

			f_iMainBitmapWidth = (int)(bmpMain.Width * coeffMain);
			f_iMainBitmapHeight = (int)(bmpMain.Height * coeffMain);

			MainLeft = centerX - picMain.Width/2;
			MainTop = centerY - picMain.Height/2;

			setMainScrollBars();

			picMain.Invalidate();

			// With Shift held the zoom is repeated on the compare pane. The null sender stops that
			// handler from mirroring back here.
			if((Control.ModifierKeys == Keys.Shift) && (sender!=null) && (bmpCompare!=null)){
				int X = -1;
				int Y = -1;
				// Limits the click point to the other pane's scaled size before passing it on.
				if(e.X > f_iCompareBitmapWidth)
					X = f_iCompareBitmapWidth;
				else
					X = e.X;

				if(e.Y>f_iCompareBitmapHeight)
					Y = f_iCompareBitmapHeight;
				else
					Y = e.Y;

				MouseEventArgs newArgs = new MouseEventArgs(e.Button,e.Clicks,X,Y,e.Delta);

				picCompare_MouseClick(null,newArgs);
			}
		}

		/// <summary>
		/// Matches picMain_MouseClick for the compare pane, and mirrors to the main pane when Shift
		/// is held.
		/// </summary>
		private void picCompare_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {

			float prevCoeff = coeffCompare;
			
			if(e.Button == MouseButtons.Left)
				coeffCompare = coeffCompare+coeffZoom;
			else if(e.Button == MouseButtons.Right) {
				float reducedCoeff = coeffCompare-coeffZoom;
				if(reducedCoeff>0)
					coeffCompare = reducedCoeff;
				else
					return;
			}
			else
				return;

			int centerX = (int)(((e.X+f_hcompare.Value)*coeffCompare)/prevCoeff);
			int centerY = (int)(((e.Y+f_vcompare.Value)*coeffCompare)/prevCoeff);

			f_iCompareBitmapWidth = (int)(bmpCompare.Width * coeffCompare);
			f_iCompareBitmapHeight = (int)(bmpCompare.Height * coeffCompare);

			CompareLeft = centerX - picCompare.Width/2;
			CompareTop = centerY - picCompare.Height/2;

			setCompareScrollBars();

			picCompare.Invalidate();

			if((Control.ModifierKeys == Keys.Shift) && (sender!=null)){
				int X = -1;
				int Y = -1;
				if(e.X > f_iMainBitmapWidth)
					X = f_iMainBitmapWidth;
				else
					X = e.X;

				if(e.Y>f_iMainBitmapHeight)
					Y = f_iMainBitmapHeight;
				else
					Y = e.Y;

				MouseEventArgs newArgs = new MouseEventArgs(e.Button,e.Clicks,X,Y,e.Delta);

				picMain_MouseClick(null,newArgs);
			}
		}

		private void f_vcompare_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
			this.f_vcompare.Focus();
			CompareTop = e.NewValue;
			picCompare.Invalidate();
		}

		private void f_hcompare_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
			this.f_hcompare.Focus();
			CompareLeft = e.NewValue;
			picCompare.Invalidate();
		}

		private void frmImageFullscreen_FormClosed(object sender, FormClosedEventArgs e) {
			Instance = null;
		}

		private void picMain_Click(object sender, EventArgs e) {
			
		}

		/// <summary>
		/// Returns early when the cursor is not inside the box's bounds. Otherwise it focuses that
		/// pane's vertical bar, unless the pane's horizontal bar already has focus.
		/// </summary>
		private void giveFocus(PictureBox pic) {
			try {
				Region r = new Region(pic.Bounds);
				bool visible = r.IsVisible(Cursor.Position);
				r.Dispose();

				if(visible == false)
					return;			
			}
			catch {
			}

			if(pic == picMain) {
				if(f_hmain.Focused==false) {
					this.f_vmain.Focus();
				}
			}
			else if (pic == picCompare) {
				if(f_hcompare.Focused==false) {
					this.f_vcompare.Focus();
				}
			}
		}

		private void GenericControl_MouseEnter(object sender, EventArgs e) {
			giveFocus((PictureBox)sender);
		}

		/// <summary>
		/// Creates the panes and their scroll bars and wires every handler used above. The control
		/// names and resource keys come from StringPool lookups.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImageFullscreen));
			this.picMain = new System.Windows.Forms.PictureBox();
			this.lblText = new System.Windows.Forms.Label();
			this.f_hmain = new System.Windows.Forms.HScrollBar();
			this.f_vmain = new System.Windows.Forms.VScrollBar();
			this.picCompare = new System.Windows.Forms.PictureBox();
			this.f_hcompare = new System.Windows.Forms.HScrollBar();
			this.f_vcompare = new System.Windows.Forms.VScrollBar();
			((System.ComponentModel.ISupportInitialize)(this.picMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCompare)).BeginInit();
			this.SuspendLayout();

			resources.ApplyResources(this.picMain, StringPool.ReadString(21629));
			this.picMain.Name = StringPool.ReadString(21629);
			this.picMain.TabStop = false;
			this.picMain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picMain_MouseClick);
			this.picMain.Paint += new System.Windows.Forms.PaintEventHandler(this.picMain_Paint);
			this.picMain.MouseEnter += new System.EventHandler(this.GenericControl_MouseEnter);

			resources.ApplyResources(this.lblText, StringPool.ReadString(10050));
			this.lblText.BackColor = System.Drawing.Color.Transparent;
			this.lblText.Name = StringPool.ReadString(10050);

			resources.ApplyResources(this.f_hmain, StringPool.ReadString(15034));
			this.f_hmain.Name = StringPool.ReadString(15034);
			this.f_hmain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hscroll_Scroll);

			resources.ApplyResources(this.f_vmain, StringPool.ReadString(15019));
			this.f_vmain.Name = StringPool.ReadString(15019);
			this.f_vmain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vscroll_Scroll);

			resources.ApplyResources(this.picCompare, StringPool.ReadString(16575));
			this.picCompare.Name = StringPool.ReadString(16575);
			this.picCompare.TabStop = false;
			this.picCompare.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picCompare_MouseClick);
			this.picCompare.Paint += new System.Windows.Forms.PaintEventHandler(this.picCompare_Paint);
			this.picCompare.MouseEnter += new System.EventHandler(this.GenericControl_MouseEnter);

			resources.ApplyResources(this.f_hcompare, StringPool.ReadString(16554));
			this.f_hcompare.Name = StringPool.ReadString(16554);
			this.f_hcompare.Scroll += new System.Windows.Forms.ScrollEventHandler(this.f_hcompare_Scroll);

			resources.ApplyResources(this.f_vcompare, StringPool.ReadString(16533));
			this.f_vcompare.Name = StringPool.ReadString(16533);
			this.f_vcompare.Scroll += new System.Windows.Forms.ScrollEventHandler(this.f_vcompare_Scroll);

			resources.ApplyResources(this, StringPool.ReadString(956));
			this.Controls.Add(this.f_vcompare);
			this.Controls.Add(this.f_hcompare);
			this.Controls.Add(this.picCompare);
			this.Controls.Add(this.f_vmain);
			this.Controls.Add(this.f_hmain);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.picMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = StringPool.ReadString(21646);
			this.Load += new System.EventHandler(this.frmImageFullscreen_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImageFullscreen_FormClosed);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmImageFullscreen_KeyPress);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmImageFullscreen_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.picMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCompare)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
