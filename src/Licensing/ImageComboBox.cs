using System.Drawing;
using System.Windows.Forms;

namespace Licensing
{
	/// <summary>
	/// Owner-drawn, select-only list that can draw an icon from ImageList in front of each item's
	/// text.
	/// </summary>
	class ImageComboBox : ComboBox
	{
        ImageList imageList;
		public ImageComboBox()
		{
			// Set the various style properties

			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		// Accessor for the underlying image list
		public ImageList ImageList
		{
			get
			{
				return imageList;
			}
			set
			{
				imageList = value;
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs ea)
		{
			// Draw the background and any focus rectangles we may
			// be entitled to
			ea.DrawBackground();
			ea.DrawFocusRectangle();
			// Place holder to save having to refer to things via 'ea'
			ImageComboItem item;
			// ImageList must be assigned before the list is drawn, because this line runs outside
			// the try.
			Size szIcon = imageList.ImageSize;
			Rectangle bounds = ea.Bounds;
			// Try getting the ImageComboItem at this index if successful
			// the image is drawn as well as the text, otherwise draw the default

			try
			{
				item = (ImageComboItem)Items[ea.Index];

				if( item.ImageIndex != -1 )
				{
					imageList.Draw( ea.Graphics, bounds.Left, bounds.Top, item.ImageIndex );
					// The text starts one icon width to the right so it does not overlap the icon.
					ea.Graphics.DrawString( item.Text, ea.Font, new SolidBrush( ea.ForeColor ), bounds.Left + szIcon.Width, bounds.Top );
				}
				else
				{
					ea.Graphics.DrawString( item.Text, ea.Font, new SolidBrush( ea.ForeColor ), bounds.Left, bounds.Top );
				}
			}
			catch
			{
                // Reached for items that are not ImageComboItem, which draw their ToString. Index
                // -1 has no item, so the control's Text is drawn.
                if (ea.Index != -1)
                    ea.Graphics.DrawString(Items[ea.Index].ToString(), ea.Font, new SolidBrush(ea.ForeColor), bounds.Left, bounds.Top);
                else
                    ea.Graphics.DrawString(Text, ea.Font, new SolidBrush(ea.ForeColor), bounds.Left, bounds.Top);
			}
			base.OnDrawItem( ea );
		}
	}

	class ImageComboItem
	{
		string text;
		int imageIndex;

		public ImageComboItem() : this( "" )
		{
		}

		/// <summary>
		/// Image index -1 means the item is drawn as text only.
		/// </summary>
		public ImageComboItem( string text ) : this( text, -1 )
		{
		}

		public ImageComboItem( string text, int imageIndex )
		{
			this.text = text;
			this.imageIndex = imageIndex;
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public int ImageIndex
		{
			get
			{
				return imageIndex;
			}
			set
			{
				imageIndex = value;
			}
		}

		public override string ToString()
		{
			return text;
		}
	}
}
