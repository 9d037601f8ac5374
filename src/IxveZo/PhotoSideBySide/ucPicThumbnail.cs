/*
 * Shows a 150x150 picture box above a read-only text box at y 150, in a 150x170 control; the
 * picture box, text box and tooltip are public for other code to fill.
 */
namespace IxveZo.PhotoSideBySide
{
	using Licensing;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;

	public class ucPicThumbnail : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		public System.Windows.Forms.PictureBox picbox;

		public System.Windows.Forms.TextBox txtInfo;

		public System.Windows.Forms.ToolTip toolTip1;

		public ucPicThumbnail()
		{
			this.InitializeComponent();
		}

		private void txtInfo_MouseEnter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Disposing components also releases the tooltip, which was created inside that container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.picbox = new System.Windows.Forms.PictureBox();
			this.txtInfo = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)this.picbox).BeginInit();
			base.SuspendLayout();
			this.picbox.Location = new System.Drawing.Point(0, 0);
			this.picbox.Name = "picbox";
			this.picbox.Size = new System.Drawing.Size(150, 150);
			this.picbox.TabIndex = 0;
			this.picbox.TabStop = false;
			this.txtInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.txtInfo.Location = new System.Drawing.Point(2, 150);
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.ReadOnly = true;
			this.txtInfo.Size = new System.Drawing.Size(147, 20);
			this.txtInfo.TabIndex = 1;
			this.txtInfo.TabStop = false;
			this.txtInfo.MouseEnter += new System.EventHandler(this.txtInfo_MouseEnter);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.txtInfo);
			base.Controls.Add(this.picbox);
			base.Name = "ucPicThumbnail";
			base.Size = new System.Drawing.Size(150, 170);
			((System.ComponentModel.ISupportInitialize)this.picbox).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
