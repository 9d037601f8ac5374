/*
 * Plays a list of image files as a looping cross-fade slideshow in a fixed-size window. On load
 * each file is decoded, scaled to fit the picture box and cached. A timer then moves a shared fade
 * percentage and invalidates the box, and the paint handler draws the current and next image with
 * complementary alpha. When the percentage passes its end, the tick waits a second, makes the next
 * image current and reverses direction, so each fade starts where the last one stopped. The
 * isPainting flag keeps the tick from changing shared state during a paint, and the buttons start,
 * stop or rewind the timer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
	public class frmPlayImage : CustomForm
	{
		
		
		/// <summary>
		/// Fade position in percent, moved by fadeStep each tick; it overshoots to 110 or -10 for
		/// one tick, and that overshoot triggers the image swap.
		/// </summary>
		private int fadeProgress;
		
		
		private Image nextImage;
		
		
		private Image currentImage;
		
		
		/// <summary>
		/// Overwritten with the last scaled size in Load and with the next image's size in every
		/// paint.
		/// </summary>
		private int imageWidth;
		
		
		private int imageHeight;
		
		
		/// <summary>
		/// True only while picImage_Paint runs; the timer tick spins on it so it never changes the
		/// images or progress in the middle of drawing a frame.
		/// </summary>
		private bool isPainting;
		
		private IContainer components;
		
		private System.Windows.Forms.PictureBox picImage;
		
		private CustomButton btnPlay;
		
		private CustomButton btnPause;
		
		private CustomButton btnBeginning;
		
		private System.Windows.Forms.Timer tmrFade;
		
		private ToolTip toolTip1;
		
		private CustomButton btnExit;
		
		
		private ArrayList alFilePaths = new ArrayList();
		
		private ArrayList alDateTaken = new ArrayList();
		
		/// <summary>
		/// Scaled bitmaps in the same order as alFilePaths; nextIndex also indexes alDateTaken, so
		/// that list needs at least as many entries.
		/// </summary>
		private ArrayList alImages = new ArrayList();
		
		/// <summary>
		/// Index of nextImage. It starts at 1 because the first pair is images 0 and 1.
		/// </summary>
		private int nextIndex = 1;
		
		/// <summary>
		/// Percent per tick: with 10, one fade takes ten repaints (10 through 100) plus the
		/// overshoot tick.
		/// </summary>
		private int fadeStep = 10;
		
		private int remainingProgress = 100;
		
		
		/// <summary>
		/// Direction of fadeProgress; the paint handler swaps its alpha formulas with it so the
		/// incoming image always grows more opaque.
		/// </summary>
		private bool fadingIn = true;
		
		
		
		public frmPlayImage (ArrayList _alfilepaths, ArrayList _aldatetaken, string title)
		{
			// Runs before the lists are assigned, which replace the empty lists from the field
			// initializers.
			initializeComponent();
			alFilePaths = _alfilepaths;
			alDateTaken = _aldatetaken;
			
			SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
			
			this.Text = title;
		}
		
		
		
		
		
		
		
		
		private void frmPlayImage_Load (object sender, EventArgs e)
		{
			// A cross-fade needs a pair, so with fewer than two files the form shows a message and
			// cancels.
			if (alFilePaths.Count < 2)
			{
				Notifier.ShowMessage(StringPool.ReadString(24447));
				DialogResult = DialogResult.Cancel;
				return;
			}
			
			
			for (int i = 0; i < alFilePaths.Count; i++)
			{
				Image img;
				try
				{
					img = Image.FromFile(alFilePaths[i].ToString());
				}
				catch
				{
					// Formats GDI+ cannot decode (camera raw) fall back to FreeImage.
					img = FreeImageLoader.LoadRawBitmap(alFilePaths[i].ToString());
				}
				
				// The smaller ratio fits the image inside the box and keeps its aspect: a
				// 4000x2000 image in an 800x600 box gives ratios 0.2 and 0.3, so 0.2 and an
				// 800x400 bitmap.
				float ratioX = (float)picImage.Width / (float)img.Width;
				float ratioY = (float)picImage.Height / (float)img.Height;
				
				float ratio;
				if (ratioX < ratioY) ratio = ratioX;
				else ratio = ratioY;
				
				imageWidth = (int)(img.Width * ratio);
				imageHeight = (int)(img.Height * ratio);
				
				Image resizedimg = new Bitmap(img, imageWidth, imageHeight);
				
				alImages.Add(resizedimg);
				
				// The scaled Bitmap is a separate image, so the full-size decode is released at
				// once.
				img.Dispose();
			}
			
			
			
			
			
			
			currentImage = (Image)(alImages[0]);
			
			if (alImages.Count > 1)
			{
				
				nextImage = (Image)(alImages[1]);
				
				
				
				
				tmrFade.Enabled = true;
			}
			
			else
			{
				
				nextImage = (Image)(alImages[0]);
			}
			
			
			picImage.Invalidate();
		}
		
		
		
		
		
		private void tmrFade_Tick (object sender, EventArgs e)
		{
			
			// Pumps messages until any paint in progress has finished before touching the shared
			// progress and images.
			while (isPainting)
			{
				
				System.Windows.Forms.Application.DoEvents();
			}
			
			
			
			if (fadingIn)
			{
				fadeProgress = fadeProgress + fadeStep;
				remainingProgress = remainingProgress - fadeStep;
			}
			
			else
			{
				fadeProgress = fadeProgress - fadeStep;
				remainingProgress = remainingProgress + fadeStep;
			}
			
			
			
			
			// The && pairs bind before ||, so this is true only when progress has passed the end
			// in the current direction; otherwise the tick repaints one frame and returns.
			if (fadingIn && (fadeProgress > 100) || (!fadingIn && fadeProgress < 0))
			{
			}
			
			else
			{
				
				while (isPainting)
				{
					
					System.Windows.Forms.Application.DoEvents();
				}
				
				
				
				picImage.Invalidate();
				
				
				while (isPainting)
				{
					
					System.Windows.Forms.Application.DoEvents();
				}
				
				return;
			}
			
			
			// This runs on the UI thread, so the window holds the finished frame for one second
			// before the swap.
			System.Threading.Thread.Sleep(1000);
			
			
			// The image that has just become fully visible becomes the current one.
			currentImage = nextImage;
			
			
			// Clamp back to the end and reverse: 110 becomes 100 with fadingIn false, and in that
			// mode the current image is drawn at alpha 1 and the new next one at 0, so the view
			// does not jump.
			if (fadingIn && fadeProgress > 100)
			{
				fadingIn = false;
				fadeProgress = 100;
				nextIndex++;
			}
			
			else if (!fadingIn && fadeProgress < 0)
			{
				fadingIn = true;
				fadeProgress = 0;
				nextIndex++;
			}
			
			
			// Wrap so the show loops back to the first image.
			if (nextIndex >= alImages.Count)
			{
				nextIndex = 0;
			}
			
			
			
			while (isPainting)
			{
				
				System.Windows.Forms.Application.DoEvents();
			}
			nextImage = (Image)(alImages[nextIndex]);
			
			
			picImage.Invalidate();
			
			
			while (isPainting)
			{
				
				System.Windows.Forms.Application.DoEvents();
			}
		}
		
		
		
		private void picImage_Paint (object sender, PaintEventArgs e)
		{
			
			isPainting = true;
			
			
			e.Graphics.Clear(picImage.BackColor);
			
			
			// Both images are drawn unscaled at the top-left corner, the next one over the current
			// one, each with its own alpha.
			int width = currentImage.Width;
			int height = currentImage.Height;
			
			float currentAlpha = 0.0f;
			if (fadingIn)
			{
				// Fading in at 30%, the current image gets alpha 0.7 and the next 0.3; fading out,
				// the formulas swap, so as progress falls from 100 to 0 the next image still rises
				// from 0 to 1.
				currentAlpha = 1.0f - ((float)fadeProgress / 100.0f);
			}
			
			else
			{
				currentAlpha = (float)fadeProgress / 100.0f;
			}
			
			// Identity matrix except the alpha entry, which scales only each pixel's opacity.
			float[][] currentMatrixElements = 
			{
				new float[] { 1, 0, 0, 0, 0 },
				new float[] { 0, 1, 0, 0, 0 },
				new float[] { 0, 0, 1, 0, 0 },
				new float[] { 0, 0, 0, currentAlpha, 0 },
				new float[] { 0, 0, 0, 0, 1 },
			};
			
			ColorMatrix clrMatrix = new ColorMatrix(currentMatrixElements);
			ImageAttributes imgAttributes = new ImageAttributes();
			imgAttributes.SetColorMatrix(clrMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			
			
			
			
			
			
			
			
			
			
			// The three points are the destination's upper-left, upper-right and lower-left
			// corners, so the image is drawn at its own size with no skew.
			Point[] points = {new Point(0, 0), new Point(width, 0), new Point(0, height)};
			e.Graphics.DrawImage(currentImage, points,
			    new Rectangle(0, 0, currentImage.Width, currentImage.Height),
			    GraphicsUnit.Pixel, imgAttributes);
			imgAttributes.Dispose();
			
			
			
			
			
			
			
			
			
			imageWidth = nextImage.Width;
			imageHeight = nextImage.Height;
			
			
			float nextAlpha = 0.0f;
			if (fadingIn)
			{
				nextAlpha = (float)fadeProgress / 100.0f;
			}
			
			else
			{
				nextAlpha = 1.0f - ((float)fadeProgress / 100.0f);
			}
			
			
			float[][] nextMatrixElements = 
			{
				new float[] { 1, 0, 0, 0, 0 },
				new float[] { 0, 1, 0, 0, 0 },
				new float[] { 0, 0, 1, 0, 0 },
				new float[] { 0, 0, 0, nextAlpha, 0 },
				new float[] { 0, 0, 0, 0, 1 },
			};
			
			ColorMatrix clrMatrix2 = new ColorMatrix(nextMatrixElements);
			ImageAttributes imgAttributes2 = new ImageAttributes();
			imgAttributes2.SetColorMatrix(clrMatrix2, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			
			
			Point[] points2 = {new Point(0, 0), new Point(imageWidth, 0), new Point(0, imageHeight)};
			e.Graphics.DrawImage(nextImage, points2,
			    new Rectangle(0, 0, nextImage.Width, nextImage.Height), GraphicsUnit.Pixel, imgAttributes2);
			imgAttributes2.Dispose();
			
			
			
			
			
			
			// Caption at the top-left with the date entry that matches the incoming image.
			e.Graphics.DrawString(alDateTaken[nextIndex].ToString(), this.Font, Brushes.Black, 5.0f, 5.0f);
			
			
			
			
			// Cleared last so a waiting tick resumes only after both images and the caption are
			// drawn.
			isPainting = false;
		}
		
		
		
		private void frmPlayImage_FormClosing (object sender, FormClosingEventArgs e)
		{
			
			// Stopping the timer first keeps a tick from drawing images that are being disposed.
			tmrFade.Enabled = false;
			
			if (nextImage != null) nextImage.Dispose();
			if (currentImage != null) currentImage.Dispose();
			
			
			
			
			for (int i = 0; i < alImages.Count; i++)
			{
				Image img = (Image)alImages[i];
				
				if (img != null) img.Dispose();
			}
			
			System.GC.WaitForPendingFinalizers();
			System.GC.Collect();
		}
		
		
		private void btnPlay_Click (object sender, EventArgs e)
		{
			
			tmrFade.Enabled = true;
		}
		
		
		private void btnPause_Click (object sender, EventArgs e)
		{
			
			tmrFade.Enabled = false;
		}
		
		
		private void btnBeginning_Click (object sender, EventArgs e)
		{
			
			// Rewind also stops playback; Play must be pressed to run again from the first pair.
			tmrFade.Enabled = false;
			
			
			currentImage = (Image)(alImages[0]);
			
			if (alImages.Count > 1)
			{
				nextImage = (Image)(alImages[1]);
			}
			
			else
			{
				nextImage = (Image)(alImages[0]);
			}
			
			// Same starting state as after Load: pair 0 and 1, progress 0, fading in.
			nextIndex = 1;
			fadeProgress = 0;
			
			
			fadingIn = true;
			
			
			picImage.Invalidate();
		}
		
		private void btnExit_Click (object sender, EventArgs e)
		{
			
			// Setting DialogResult closes the form when it was shown with ShowDialog.
			DialogResult = DialogResult.OK;
		}
		
		protected override void Dispose(bool disposing)
		{
			
			
			if (disposing)
			{
				// components owns the timer and tooltip created in initializeComponent.
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		private void initializeComponent()
		{
			components = new Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlayImage));
			tmrFade = new System.Windows.Forms.Timer(components);
			btnBeginning = new CustomButton();
			btnPause = new CustomButton();
			btnPlay = new CustomButton();
			picImage = new System.Windows.Forms.PictureBox();
			toolTip1 = new ToolTip(components);
			btnExit = new CustomButton();
			((System.ComponentModel.ISupportInitialize)(picImage)).BeginInit();
			SuspendLayout();
			
			tmrFade.Tick += new System.EventHandler(tmrFade_Tick);
			
			// Each control's layout comes from the form's resources, keyed by a name read from
			// StringPool.
			resources.ApplyResources(btnBeginning, StringPool.ReadString(24591));
			btnBeginning.Image = ImageResources.media_beginning;
			btnBeginning.Name = StringPool.ReadString(24591);
			toolTip1.SetToolTip(btnBeginning, resources.GetString(StringPool.ReadString(24610)));
			btnBeginning.UseVisualStyleBackColor = true;
			btnBeginning.Click += new System.EventHandler(btnBeginning_Click);
			
			resources.ApplyResources(btnPause, StringPool.ReadString(24645));
			btnPause.Image = ImageResources.media_pause;
			btnPause.Name = StringPool.ReadString(24645);
			toolTip1.SetToolTip(btnPause, resources.GetString(StringPool.ReadString(24662)));
			btnPause.UseVisualStyleBackColor = true;
			btnPause.Click += new System.EventHandler(btnPause_Click);
			
			resources.ApplyResources(btnPlay, StringPool.ReadString(24695));
			btnPlay.Image = ImageResources.media_play_green;
			btnPlay.Name = StringPool.ReadString(24695);
			toolTip1.SetToolTip(btnPlay, resources.GetString(StringPool.ReadString(24710)));
			btnPlay.UseVisualStyleBackColor = true;
			btnPlay.Click += new System.EventHandler(btnPlay_Click);
			
			resources.ApplyResources(picImage, StringPool.ReadString(24741));
			picImage.Name = StringPool.ReadString(24741);
			picImage.TabStop = false;
			picImage.Paint += new System.Windows.Forms.PaintEventHandler(picImage_Paint);
			
			resources.ApplyResources(btnExit, StringPool.ReadString(10107));
			btnExit.Image = ImageResources.exit;
			btnExit.Name = StringPool.ReadString(10107);
			btnExit.UseVisualStyleBackColor = true;
			btnExit.Click += new System.EventHandler(btnExit_Click);
			
			resources.ApplyResources(this, StringPool.ReadString(956));
			Controls.Add(btnExit);
			Controls.Add(btnBeginning);
			Controls.Add(btnPause);
			Controls.Add(btnPlay);
			Controls.Add(picImage);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			
			Name = StringPool.ReadString(24766);
			// These handlers do the slideshow's setup and teardown.
			Load += new System.EventHandler(frmPlayImage_Load);
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmPlayImage_FormClosing);
			((System.ComponentModel.ISupportInitialize)(picImage)).EndInit();
			ResumeLayout(false);
		}
		#endregion
	}
	
}
