/*
 * Handles zooming, scrolling, menu and form events for a form that shows a main image and a
 * compare image side by side. Zoom combo boxes and Enter key presses turn a percent into a scale
 * factor. ZoomMainImage or ZoomCompareImage then rescales the matching image state object, shifts
 * its offsets, updates its scrollbars and repaints its picture box. ActiveImageArgs is shared
 * state that these methods repoint at MainImageArgs or CompareImageArgs, and ZoomCompareImage
 * leaves it on CompareImageArgs. The remaining handlers record scrollbar values, switch ruler
 * units and measuring modes, launch external processes, lay out the panels on resize and release
 * the bitmaps on disposal.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using IxveZo.PhotoSideBySide.Properties;
using Licensing;

using Lyquidity.UtilityLibrary;
using Lyquidity.UtilityLibrary.Controls;

namespace IxveZo.PhotoSideBySide
{
	public partial class frmImage : CustomForm
	{
		#region Private Methods

		/// <summary>
		/// adjust image by the given new scaling coefficient (ignore ZoomMode)
		/// </summary>
		/// <param name="new_scale">new scaling coefficient to adjust image to</param>
		private void ZoomCompareImage(float new_scale)
		{
			try
			{
				// Repoints the shared ActiveImageArgs so every following step works on the compare
				// image's state.
				ActiveImageArgs = CompareImageArgs;
				ActiveImageArgs.ZoomModeRight = this.mainPictureBox.Height / 2;
				ActiveImageArgs.ZoomModeBottom = this.mainPictureBox.Width / 2;

				// The old scale is kept because size and offsets are rescaled by the ratio
				// new/old, not recomputed from scratch.
				float oldScale = ActiveImageArgs.Scale;

				ActiveImageArgs.Scale = new_scale;
				// For example, fWidth 800 at old scale 1 and new scale 0.5 becomes 800 * 0.5 / 1 =
				// 400.
				ActiveImageArgs.fWidth = ActiveImageArgs.fWidth * ActiveImageArgs.Scale / oldScale;
				ActiveImageArgs.fHeight = ActiveImageArgs.fHeight * ActiveImageArgs.Scale / oldScale;
				
				int viewWidth = (int)(ActiveImageArgs.PictureBox.Width / ActiveImageArgs.Scale);
				// Keeps the left edge anchored around the zoom origin. For example, box width 600
				// at scale 2 gives viewWidth 300. With Left 100, ZoomModeLeft 0 and old scale 1, the new
				// Left is -150 + 200 = 50.
				ActiveImageArgs.Left = -viewWidth / 2 + (int)((ActiveImageArgs.Left + ActiveImageArgs.ZoomModeLeft) * ActiveImageArgs.Scale / oldScale);

				// Unlike Left, Top is only rescaled and not shifted by half a view. For example,
				// Top 40 with ZoomModeTop 10, going from scale 1 to 2, gives (40 + 10) * 2 = 100.
				ActiveImageArgs.Top = (int)((ActiveImageArgs.Top + ActiveImageArgs.ZoomModeTop) * ActiveImageArgs.Scale / oldScale);

				// Scrollbars are recomputed after Left and Top change, so their ranges match the
				// new image size.
				ActiveImageArgs.SetScrollbars();

				comparePictureBox.Invalidate();

				// With synchronized zoom, the main image gets the same scale through the same
				// steps, and then the shared pointer is set back to the compare image.
				if (chkSyncZoom.Checked)
				{
					ActiveImageArgs = MainImageArgs;
					ActiveImageArgs.ZoomModeRight = this.mainPictureBox.Height / 2;
					ActiveImageArgs.ZoomModeBottom = this.mainPictureBox.Width / 2;

					oldScale = ActiveImageArgs.Scale;

					ActiveImageArgs.Scale = new_scale;
					ActiveImageArgs.fWidth = ActiveImageArgs.fWidth * ActiveImageArgs.Scale / oldScale;
					ActiveImageArgs.fHeight = ActiveImageArgs.fHeight * ActiveImageArgs.Scale / oldScale;
				
					viewWidth = (int)(ActiveImageArgs.PictureBox.Width / ActiveImageArgs.Scale);
					ActiveImageArgs.Left = -viewWidth / 2 + (int)((ActiveImageArgs.Left + ActiveImageArgs.ZoomModeLeft) * ActiveImageArgs.Scale / oldScale);

					ActiveImageArgs.Top = (int)((ActiveImageArgs.Top + ActiveImageArgs.ZoomModeTop) * ActiveImageArgs.Scale / oldScale);

					ActiveImageArgs.SetScrollbars();

					mainPictureBox.Invalidate();

					ActiveImageArgs = CompareImageArgs;
				}
			}
			catch
			{
                // On any failure, the zoom is retried with the compare image's OldScale.
                this.ZoomCompareImage(this.CompareImageArgs.OldScale);
			}
		}

		/// <summary>
		/// adjust image by the given new scaling coefficient(ignore ZoomMode) 
		/// </summary>
		/// <param name="new_scale">new scaling coefficient to adjust image to</param>
		// The cmbZoomMain_SelectedIndexChanged event calls this method
		private void ZoomMainImage(float new_scale)
		{
			try
			{
				// Repoints the shared ActiveImageArgs at the main image. Any later handler that
				// relies on the compare image must set it again.
				ActiveImageArgs = MainImageArgs;
				ActiveImageArgs.ZoomModeRight = this.mainPictureBox.Height / 2;
				ActiveImageArgs.ZoomModeBottom = this.mainPictureBox.Width / 2;

				float oldScale = ActiveImageArgs.Scale;

				ActiveImageArgs.Scale = new_scale;
				ActiveImageArgs.fWidth = ActiveImageArgs.fWidth * ActiveImageArgs.Scale / oldScale;
				ActiveImageArgs.fHeight = ActiveImageArgs.fHeight * ActiveImageArgs.Scale / oldScale;
				
				int viewWidth = (int)(ActiveImageArgs.PictureBox.Width / ActiveImageArgs.Scale);
				ActiveImageArgs.Left = -viewWidth / 2 + (int)((ActiveImageArgs.Left + ActiveImageArgs.ZoomModeLeft) * ActiveImageArgs.Scale / oldScale);

				ActiveImageArgs.Top = (int)((ActiveImageArgs.Top + ActiveImageArgs.ZoomModeTop) * ActiveImageArgs.Scale / oldScale);

				ActiveImageArgs.SetScrollbars();

				this.mainPictureBox.Invalidate();
			}
			catch
			{
                // On any failure, the zoom is retried with the main image's OldScale.
                this.ZoomMainImage(this.MainImageArgs.OldScale);
			}
		}
		
		/// <summary>
		/// occurs when the main image zoom was changed
		/// </summary>
		public void cmbZoomMain_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Returns unless the user is working the combo box, so selection changes made by code
			// do not trigger a zoom.
			if (this.ActiveControl != sender) return;
			// Mono clears the selection when FitImageToWindow selects an entry this list lacks.
			if (this.mainZoomComboBox.SelectedIndex < 0) return;
			// The -1 is a starting value that each matching branch below replaces.
			float newScale = -1;

			//number
			if (this.mainZoomComboBox.SelectedIndex < this.mainZoomComboBox.Items.Count - 3 - 1)
			{
				// Entries below index Count - 4 are taken as plain percents. For example, with 10
				// items, indices 0 to 5 are parsed, and "150%" gives 150 / 100 = 1.5. int.Parse
				// throws if the text is not an integer.
				string strValue = this.mainZoomComboBox.Text.ToString().Replace("%", "");
				int percent = int.Parse(strValue);
				float percentf = (float)percent;
				float percentBase = 100;

				newScale = percentf / percentBase;
			}
			else
				//Original size
				if (this.mainZoomComboBox.SelectedItem.ToString() == LocalizedStrings.LocalizeText("Original image size (%s%)"))
				newScale = ActiveImageArgs.OldScale;
			else
				//Actual size on screen
				if (this.mainZoomComboBox.SelectedItem.ToString() == LocalizedStrings.LocalizeText("Actual size on screen (%s%)"))
				newScale = 1.0f;
			else
				//stretch to fill the view
				if (this.mainZoomComboBox.SelectedItem.ToString() == LocalizedStrings.LocalizeText("Stretch to fill the view"))
			{
				// Stretching is handled by FitImageToWindow on the main image instead of a scale
				// factor, so the method returns before ZoomMainImage.
				ActiveImageArgs = MainImageArgs;
				FitImageToWindow(null, null);
				return;				
			}
            
			ZoomMainImage(newScale);
		}

		/// <summary>
		/// occurs when the key press on the main zoom factor is done
		/// </summary>
		private void OnMainZoomKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only the Enter key applies a typed zoom value. Setting Handled suppresses further
			// processing of that key.
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
				string strValue = this.mainZoomComboBox.Text.Replace("%", "");
				int percent = -1;
				float newScale;
				try
				{
					// The parsed value is cast to int, so fractions are dropped: "150.7" gives 150
					// and a scale of 1.5.
					decimal parsedValue = Notifier.ParseDecimal(strValue);
					percent = (int)parsedValue;
					float percentf = percent;
					float percentBase = 100;

					newScale = percentf / percentBase;
				}
				catch
				{
					// If the text cannot be parsed, the main image goes back to its OldScale.
					newScale = MainImageArgs.OldScale;
				}

				ZoomMainImage(newScale);
			}
		}

		/// <summary>
		/// occurs when the key press on the compare zoom factor is done
		/// </summary>
		private void OnCompareZoomKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
				// Works the same way as the main zoom key press, but on the compare combo box and
				// compare image state.
				string strValue = this.compareZoomComboBox.Text.Replace("%", "");
				int percent = -1;
				float newScale;
				try
				{
					decimal parsedValue = Notifier.ParseDecimal(strValue);
					percent = (int)parsedValue;
					float percentf = percent;
					float percentBase = 100;

					newScale = percentf / percentBase;
				}
				catch
				{
					newScale = CompareImageArgs.OldScale;
				}

				ZoomCompareImage(newScale);
			}			
		}

		/// <summary>
		/// Store the correct value for scrollbar changed standalone events
		/// </summary>
		private void OnMainVScrollChanged(object sender, System.EventArgs e)
		{
			// The null check covers scroll events that fire before an image is loaded.
			if (this.MainImageArgs != null) this.MainImageArgs.OldVScrollValue = this.mainVScroll.Value;
		}
		/// <summary>
		/// Store the correct value for scrollbar changed standalone events
		/// </summary>
		private void OnCompareVScrollChanged(object sender, System.EventArgs e)
		{
			if (this.CompareImageArgs != null) this.CompareImageArgs.OldVScrollValue = this.compareVScroll.Value;
		}
		/// <summary>
		/// Store the correct value for scrollbar changed standalone events
		/// </summary>
		private void OnMainHScrollChanged(object sender, System.EventArgs e)
		{
			if (this.MainImageArgs != null) this.MainImageArgs.OldHScrollValue = this.mainHScroll.Value;
		}
		/// <summary>
		/// Store the correct value for scrollbar changed standalone events
		/// </summary>
		private void OnCompareHScrollChanged(object sender, System.EventArgs e)
		{
			if (this.CompareImageArgs != null) this.CompareImageArgs.OldHScrollValue = this.compareHScroll.Value;
		}

		#region Menu Functions

		private void OpenMainFileExternally(object sender, System.EventArgs e)
		{
			// The path is wrapped in quotes so that a path containing spaces reaches Explorer as
			// one argument.
			string Command = string.Format("\"{0}\"", MainImageArgs.Filepath);
			System.Diagnostics.ProcessStartInfo si = new System.Diagnostics.ProcessStartInfo();
			si.FileName = "Explorer";
			si.UseShellExecute = true;
			si.Arguments = Command;

            System.Diagnostics.Process.Start(si);
		}


		private void OpenCompareFileExternally(object sender, System.EventArgs e)
		{
			string Command = string.Format("\"{0}\"", CompareImageArgs.Filepath);
			System.Diagnostics.ProcessStartInfo si = new System.Diagnostics.ProcessStartInfo();
			si.FileName = "Explorer";
			si.UseShellExecute = true;
			si.Arguments = Command;

            System.Diagnostics.Process.Start(si);
		}
		
		#endregion

		#region Main Form Events

		/// <summary>
		/// While no main image is loaded, the prompt is drawn centred horizontally on the main
		/// picture box width, at half its height.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);
			if (MainImageArgs == null)
			{
				Font aFont = new Font(FontFamily.GenericSansSerif, 18);
				SizeF sizef = e.Graphics.MeasureString(LocalizedStrings.LocalizeText("Open the first image"), aFont);
				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				e.Graphics.DrawString(LocalizedStrings.LocalizeText("Open the first image"), aFont, Brushes.Black, new PointF(this.mainPictureBox.Width / 2 - sizef.Width / 2, this.mainPictureBox.Height/2));
				// The font is created on each paint and disposed here, after drawing.
				aFont.Dispose();
			}
		}

		private void HandleNoOp(object sender, System.EventArgs e)
		{
		}

		private void RunHelperProcess(object sender, System.EventArgs e)
		{
            System.Diagnostics.Process p = new System.Diagnostics.Process();

            // Runs ImageSelect.exe from the application's startup folder.
            p.StartInfo.FileName = Application.StartupPath + "\\ImageSelect.exe";
            p.StartInfo.Arguments = string.Empty;
            p.Start();

            Thread.Sleep(300);
            while (!p.HasExited) Application.DoEvents();

            // A nonzero exit code from the helper is reported as an error.
            if (p.ExitCode != 0) Notifier.ShowError("The image selection tool encountered a problem.");
		}
		
		private void SetRulerUnitsToPoints(object sender, System.EventArgs e)
		{
			// The menu checks act as a single choice: every unit item is cleared except the chosen
			// one.
			menuItemScaleCentimetres.Checked = false;
			menuItemScaleInches.Checked = false;
			menuItemScalePixels.Checked = false;
			menuItemScaleMetric.Checked = false;
			menuItemScalePoints.Checked = true;

			// All four rulers, horizontal and vertical on both sides, are switched together so
			// their units match.
			this.rlMainHorizontal.ScaleMode = enumScaleMode.smPoints;
			this.rlCompareHorizontal.ScaleMode = enumScaleMode.smPoints;
			this.rlMainVertical.ScaleMode = enumScaleMode.smPoints;
			this.rlCompareVertical.ScaleMode = enumScaleMode.smPoints;

		}		
		
		private void SetRulerUnitsToMillimetres(object sender, System.EventArgs e)
		{
			menuItemScaleCentimetres.Checked = false;
			menuItemScaleInches.Checked = false;
			menuItemScalePixels.Checked = false;
			menuItemScaleMetric.Checked = true;
			menuItemScalePoints.Checked = false;

			this.rlMainHorizontal.ScaleMode = enumScaleMode.smMillimetres;
			this.rlCompareHorizontal.ScaleMode = enumScaleMode.smMillimetres;
			this.rlMainVertical.ScaleMode = enumScaleMode.smMillimetres;
			this.rlCompareVertical.ScaleMode = enumScaleMode.smMillimetres;
		}

        void OnMeasureDistanceClick(object sender, EventArgs e)
        {
            // The ruler is turned on first if it is hidden, and the measure points are reset so a
            // new measurement starts empty.
            if (!tiViewRuler.Checked) OnViewRulerClick(null, null);

            this.measureStartPoint = Point.Empty;
            this.measureEndPoint = Point.Empty;

            this.isMeasuringDistance = true;
        }

        void OnActualSizeClick(object sender, EventArgs e)
        {
            // The notice is shown only while the setting allows it. Answering Yes turns it off for
            // later clicks.
            if (IxveZo.PhotoSideBySide.Properties.Settings.Default.MsgActualSizeScale)
            {
                frmMessageCheckbox frm = new frmMessageCheckbox(LocalizedStrings.LocalizeText("100% zoom in FastPictureViewer is not showing the actual size.\n\nYou need to right-click on the image with the mouse and select \"Actual size\" from the menu."), "");

                if (frm.ShowDialog() == DialogResult.Yes)
                    IxveZo.PhotoSideBySide.Properties.Settings.Default.MsgActualSizeScale = false;
            }

            if (!tiViewRuler.Checked) OnViewRulerClick(null, null);

            this.measureStartPoint = Point.Empty;
            this.measureEndPoint = Point.Empty;

            // Same setup as distance measuring, but sets the actual-size measuring flag.
            this.isMeasuringActualSize = true;
        }

		private void OnFormResize(object sender, System.EventArgs e)
		{
			// Layout is skipped while minimized.
			if(this.WindowState != FormWindowState.Minimized)
			{
				if (CompareImageArgs != null)
				{
					// With a compare image, the client width is split in halves: width 1000 gives
					// two 500-wide panels, and the compare panel starts at x 500.
					this.mainPanel.Width = this.ClientRectangle.Width / 2;
					this.comparePanel.Width = this.ClientRectangle.Width / 2;
					this.comparePanel.Left = this.ClientRectangle.Width / 2;
					this.comparePanel.Height = this.mainPanel.Height;
					this.comparePictureBox.Height = this.mainPictureBox.Height;
				}
				else
				{
					// With only the main image, its panel takes the form width less 20.
					this.mainPanel.Width = this.Width - 20;
				}
			}
		}

		private void OnMainPictureMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Ends a mouse drag on the main image and restores the default cursor.
			MainImageArgs.picMouseDown = false;
			MainImageArgs.PictureBox.Cursor = null;
		}

		private void OnComparePictureMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			CompareImageArgs.picMouseDown = false;
			CompareImageArgs.PictureBox.Cursor = null;
		}

		private void StopScrollTimers(object sender, System.EventArgs e)
		{
			// Stops both timers together.
			timer2.Enabled = false;
			timer1.Enabled = false;
		}

		private void OnExitClick(object sender, System.EventArgs e)
		{
			// Ends the process at once with exit code 0, without the normal form close sequence.
			System.Environment.Exit(0);
		}

		private void OnBackgroundTimerTick(object sender, System.EventArgs e)
		{
			// The timer is disabled before the check, so the trial check runs once, also when it
			// refuses.
			timer3.Enabled = false;
			TrialChecker.ValidateTrial();
		}
        #endregion
		#region Help
		private void OnOpenWebsiteClick(object sender, System.EventArgs e)
		{
            // Opens the website address through the system's default handler.
            System.Diagnostics.Process.Start(Notifier.WebsiteUrl);
		}

		private void OnLicenceInfoClick(object sender, System.EventArgs e)
		{
			// Shows the frmAdeia dialog modally.
			frmAdeia frmAdeia = new frmAdeia();
			DialogResult dlgResult = frmAdeia.ShowDialog();
		}
		#endregion
        #endregion

		protected override void Dispose(bool disposing)
		{
			// Bitmaps are released only on an explicit dispose, and only when the components
			// container exists.
			if (disposing && components != null)
			{
				if (MainImageArgs != null && MainImageArgs.bmp != null)
					MainImageArgs.bmp.Dispose();

				if (CompareImageArgs != null && CompareImageArgs.bmp != null)
					CompareImageArgs.bmp.Dispose();

				if (ActiveImageArgs != null && ActiveImageArgs.bmp != null)
					ActiveImageArgs.bmp.Dispose();

				if (mainPictureBox.Image != null)
					mainPictureBox.Image.Dispose();

				if (comparePictureBox.Image != null)
					comparePictureBox.Image.Dispose();

				components.Dispose();
			}
			// The base form disposal always runs, whether or not the branch above did.
			base.Dispose(disposing);
		}
	}
}
