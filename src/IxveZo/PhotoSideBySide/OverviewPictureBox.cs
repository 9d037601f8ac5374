using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
	/// <summary>
	/// Thumbnail of a photo that frames, in orange, the part of the original shown in
	/// ImageArgs.PictureBox; a click moves that view.
	/// </summary>
	public class OverviewPictureBox : PictureBox
	{
		public ImageArgs ImageArgs;

		/// <summary>
		/// The box's size before the first thumbnail shrank it.
		/// </summary>
		private Size maxSize = Size.Empty;

		public OverviewPictureBox() 
		{
			this.Cursor = Cursors.Hand;
		}

		public void LoadImageArgs(ImageArgs imgargs)
		{
			this.ImageArgs = imgargs;

			Image thumbnail = null;
		
			if (maxSize.IsEmpty)
				maxSize = this.Size;
			int WidthMax=maxSize.Width;
			int HeightMax=maxSize.Height;

			// Fits the bitmap into the box while keeping its aspect ratio. Box 200x150 and bitmap
			// 4000x2000 give 200*2000/4000=100, which is at most 150, so the thumbnail is 200x100.
			int MaxHeightFromWidth=(WidthMax*this.ImageArgs.bmp.Height/this.ImageArgs.bmp.Width);
			int MaxWidthFromHeight=(HeightMax*this.ImageArgs.bmp.Width/this.ImageArgs.bmp.Height);

			if (MaxHeightFromWidth<=HeightMax) 
			{
				thumbnail = new Bitmap(this.ImageArgs.bmp,WidthMax,MaxHeightFromWidth);
			} 
			else
			{
				thumbnail = new Bitmap(this.ImageArgs.bmp,MaxWidthFromHeight,HeightMax);
			}
			if (this.Image != null)
				this.Image.Dispose();
			this.Image = thumbnail;
			// The box shrinks to the thumbnail, so click coordinates map directly onto it; a later
			// call fits within the box's first size.
			this.Width=thumbnail.Width;
			this.Height=thumbnail.Height;
		}

		public bool MouseIsAbove=false;

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			base.OnPaint (pe);

			if (this.ImageArgs!=null)
			{
				//It's a thumbnail, so coordinates needs to be converted:

				//Left, top and corners:
				int rec_left=
					FromOriginalToThumbnailWidth(this.ImageArgs.Left);
				int rec_top=
					FromOriginalToThumbnailHeight(this.ImageArgs.Top);

				//SELCTION RECTANGLE:
				//Selection square size (original size):
				float PictureWidth=this.ImageArgs.PictureBox.Width;
				// The frame is the view box size in original pixels, scaled to the thumbnail.
				int rec_rightwidth=
					FromOriginalToThumbnailWidth((int)PictureWidth);
				
				//Eliminates bounds overflows (right size):
				rec_rightwidth=
					Math.Max(
					0,
					Math.Min(
					rec_left+rec_rightwidth,
					this.Width-3)
					-rec_left);

				float PictureHeight=this.ImageArgs.PictureBox.Height;
				int rec_rightheight=
					FromOriginalToThumbnailHeight((int)PictureHeight);
				
				//Eliminates bounds overflows (right size):
				rec_rightheight=
					Math.Max(
					0,
					Math.Min(
					rec_top+rec_rightheight,
					this.Height-3)
					-rec_top);

				pe.Graphics.DrawRectangle(System.Drawing.Pens.Orange,
					rec_left,
					rec_top,
					rec_rightwidth,
					rec_rightheight);
			}

		}

		/// <summary>
		/// Original to thumbnail pixels, truncated. A 200-wide thumbnail of a 4000-wide image maps
		/// 1000 to 50.
		/// </summary>
		public int FromOriginalToThumbnailWidth(int original)
		{
			float thumbnailWidth=this.Image.Width;
			float originalX=original;
			float imageWidth=(float)this.ImageArgs.Width;
			float thumbnailX=thumbnailWidth*originalX/imageWidth;
			return (int)thumbnailX;
		}

		public int FromOriginalToThumbnailHeight(int original)
		{
			float thumbnailHeight=this.Image.Height;
			float originalY=original;
			float imageHeight=(float)this.ImageArgs.Height;
			float thumbnailY=thumbnailHeight*originalY/imageHeight;
			return (int)thumbnailY;
		}

		/// <summary>
		/// Reverse of the thumbnail scaling: 50 on a 200-wide thumbnail of a 4000-wide image gives
		/// 1000.
		/// </summary>
		public int FromRelativeToOriginalWidth(int relative)
		{
			float thumbnailWidth=(float)this.Image.Width;
			float relativeX=(float)relative;
			float imageWidth=(float)this.ImageArgs.Width;
			float originalX=relativeX*imageWidth/thumbnailWidth;
			return (int)originalX;
		}

		public int FromRelativeToOriginalHeight(int relative)
		{
			float thumbnailHeight=(float)this.Image.Height;
			float relativeY=(float)relative;
			float imageHeight=(float)this.ImageArgs.Height;
			float originalY=relativeY*imageHeight/thumbnailHeight;
			return (int)originalY;
		}

		/// <summary>
		/// The flag marks this as a replayed click, so it does not bounce back to the other
		/// thumbnail; finally clears it even if the click throws.
		/// </summary>
		public void DoMouseClick(MouseEventArgs e)
		{
			try
			{
				IsOtherImageClicked=true;
				this.OnMouseClick(e);
			}
			finally
			{
				IsOtherImageClicked=false;
			}
		}
		
		protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
		{
			if (!this.Visible || this.ImageArgs == null) return;

			base.OnMouseClick (e);

			int relativeX=Math.Max(0,Math.Min(e.X,this.Width));
			int relativeY=Math.Max(0,Math.Min(e.Y,this.Height));

			int X=FromRelativeToOriginalWidth(relativeX);
			int Y=FromRelativeToOriginalHeight(relativeY);

			// Centres the view on the clicked point, clamped at 0 on the left and top only.
			int left=Math.Max(0,X-this.ImageArgs.PictureBox.Width/2);
			int top=Math.Max(0,Y-this.ImageArgs.PictureBox.Height/2);

			this.ImageArgs.Left=left;
			this.ImageArgs.Top=top;

			this.ImageArgs.PictureBox.Invalidate();

			//When selecting the upper thumbnail, the lower should also be updated and vice versa
			//But this is done only when the mouse click is a user event, not code
			if (!IsOtherImageClicked)
			{
				if ((ModifierKeys & Keys.Shift) == Keys.Shift) //Link only if shift is pressed!
				{
					if (this.ImageArgs==frmImage.Instance.MainImageArgs)
					{
						// The same thumbnail coordinates are replayed on the other thumbnail.
						frmImage.Instance.picOverviewCompare.DoMouseClick(e);
					}
					else
					{
						frmImage.Instance.picOverviewMain.DoMouseClick(e); 
					}
				}
			}
		}

		bool IsOtherImageClicked=false;

		#region Windows Form Designer generated code


		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);
			MouseIsAbove=true;

			//It's important to use the cursor hand everywhere, so the thumbnails get an own one
			if (frmImage.Instance.MainImageArgs!=null) frmImage.Instance.MainImageArgs.PictureBox.Cursor=null;
			if (frmImage.Instance.CompareImageArgs!=null) frmImage.Instance.CompareImageArgs.PictureBox.Cursor=null;
			
			this.Cursor=Cursors.Hand;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			MouseIsAbove=false;
		}

	}
}
