/*
 * Part of the side-by-side image form that handles its rulers, mouse movement over the two
 * pictures, context menus, the overlay mode, zoom controls and help menu commands. Each picture
 * has an ImageArgs object (MainImageArgs, CompareImageArgs), and handlers make one of them
 * ActiveImageArgs while they work. Mouse-move handlers do that only for the duration of the call.
 * The zoom handlers leave ActiveImageArgs set to the view they changed. Ruler hover events store
 * positions in these objects, and UpdateInfoText later reads them to write the info box. The
 * context menus are built once by copying the main menu trees, and each copy and its source keep a
 * link to one another.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Lyquidity.UtilityLibrary ;
using Lyquidity.UtilityLibrary.Controls ;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
	public partial class frmImage : CustomForm 
	{
        #region Ruler Units
        /// <summary>
        /// Makes the three scale menu items act as a radio group and puts all four rulers on the
        /// same unit, so the main and compare views always measure alike.
        /// </summary>
        void SetScaleCentimetres(object sender, System.EventArgs e)
        {
            menuItemScaleCentimetres.Checked = true;
            menuItemScaleInches.Checked = false;
            menuItemScalePixels.Checked = false;
            menuItemScaleMetric.Checked = false;
            menuItemScalePoints.Checked = false;

            rlMainHorizontal.ScaleMode = enumScaleMode.smCentimetres;
            rlCompareHorizontal.ScaleMode = enumScaleMode.smCentimetres;
            rlMainVertical.ScaleMode = enumScaleMode.smCentimetres;
            rlCompareVertical.ScaleMode = enumScaleMode.smCentimetres;
        }

        void SetScaleInches(object sender,System.EventArgs e)
        {
            menuItemScaleCentimetres.Checked = false;
            menuItemScaleInches.Checked = true;
            menuItemScalePixels.Checked = false;
            menuItemScaleMetric.Checked = false;
            menuItemScalePoints.Checked = false;

            rlMainHorizontal.ScaleMode = enumScaleMode.smInches;
            rlCompareHorizontal.ScaleMode = enumScaleMode.smInches;
            rlMainVertical.ScaleMode = enumScaleMode.smInches;
            rlCompareVertical.ScaleMode = enumScaleMode.smInches;
        }

        /// <summary>
        /// Same pattern as the other scale setters, with pixels as the unit.
        /// </summary>
        void SetScalePixels(object sender,System.EventArgs e)
        {
            menuItemScaleCentimetres.Checked = false;
            menuItemScaleInches.Checked = false;
            menuItemScalePixels.Checked = true;
            menuItemScaleMetric.Checked = false;
            menuItemScalePoints.Checked = false;

            rlMainHorizontal.ScaleMode = enumScaleMode.smPixels;
            rlCompareHorizontal.ScaleMode = enumScaleMode.smPixels;
            rlMainVertical.ScaleMode = enumScaleMode.smPixels;
            rlCompareVertical.ScaleMode = enumScaleMode.smPixels;
		}
        #endregion
        #region rulers
        /// <summary>
        /// Only stores the hovered ruler value. The info text shows it on the next mouse move over
        /// the picture, through UpdateInfoText.
        /// </summary>
        void OnMainRulerHorizontalHoover(object sender, RulerControl.HooverValueEventArgs e)
        {
            MainImageArgs.RulerHorizontalHooverValue = e.Value;
        }

        void OnMainRulerVerticalHoover(object sender, RulerControl.HooverValueEventArgs e)
        {
            MainImageArgs.RulerVerticalHooverValue = e.Value;
        }

        /// <summary>
        /// The compare view keeps its own hover values, so each picture's info box shows its own
        /// ruler positions.
        /// </summary>
        void OnCompareRulerHorizontalHoover(object sender, RulerControl.HooverValueEventArgs e)
        {
            CompareImageArgs.RulerHorizontalHooverValue = e.Value;
        }

        void OnCompareRulerVerticalHoover(object sender, RulerControl.HooverValueEventArgs e)
        {
            CompareImageArgs.RulerVerticalHooverValue = e.Value;
        }
        #endregion

        #region main viewport events
		void OnMainPictureMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Bails out before any state change if no main image is loaded, or while the pointer
			// is over the small overview picture, so the overview's own handling is not disturbed.
			if (this.MainImageArgs == null)
				return;
			
			if (picOverviewMain.MouseIsAbove == true)
				return;			

			// In a measuring mode, moves before a start point is set are ignored. After that, each
			// move only updates the end point and repaints the measurement line.
			if (isMeasuringActualSize || isMeasuringDistance)
			{
				if (measureStartPoint.IsEmpty == false)
				{
					measureEndPoint = new Point(e.X, e.Y);
					mainPictureBox.Invalidate();
				}
				return;				
			}

			// The active args are swapped in only for this call and restored at the end, so code
			// that reads ActiveImageArgs later still sees the previously active view.
			ImageArgs lastImageArgs = this.ActiveImageArgs;
			this.ActiveImageArgs = MainImageArgs;
			UpdateInfoText(this.ActiveImageArgs);

			// Priority order: a zoom rectangle being dragged, then a crop rectangle, then panning.
			// Only one of them runs per move.
			if (ActiveImageArgs.ZoomMode == ZOOM_MODE.ZoomInProgress)
			{
				ActiveImageArgs.ZoomModeRight = e.X;
				ActiveImageArgs.ZoomModeBottom = e.Y;
				ActiveImageArgs.PictureBox.Invalidate();
			}
			else if (ActiveImageArgs.CropMode == CROP_MODE.CropInProgress)
			{
				ActiveImageArgs.CropModeRightBottom = new Point(e.X, e.Y);
				ActiveImageArgs.PictureBox.Invalidate();					
			}
			else if (ActiveImageArgs.picMouseDown == true)
			{
				// Panning only happens when at least one scroll bar is enabled. The offset moves
				// opposite to the pointer: a 10-pixel drag to the right makes Left 10 smaller, so
				// the image follows the cursor.
				if (ActiveImageArgs.HScrollBar.Enabled == true || ActiveImageArgs.VScrollBar.Enabled == true)
				{
					int deltaPixelsX = ActiveImageArgs.LastPicMouseMoveX - e.X;
					int deltaPixelsY = ActiveImageArgs.LastPicMouseMoveY - e.Y;

					ActiveImageArgs.Left += deltaPixelsX;
					ActiveImageArgs.Top += deltaPixelsY;
					// The last position is stored after every step, so each move applies only the
					// distance since the previous event.
					ActiveImageArgs.LastPicMouseMoveX = e.X;
					ActiveImageArgs.LastPicMouseMoveY = e.Y;
					ActiveImageArgs.PictureBox.Invalidate();
				}
			}
			this.ActiveImageArgs = lastImageArgs;
		}

        /// <summary>
        /// Mirror of the main handler for the compare picture: same order of checks, the same zoom,
        /// crop and pan cases, and the same restore of ActiveImageArgs.
        /// </summary>
        void OnComparePictureMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.CompareImageArgs == null)
				return;
			
			if (picOverviewCompare.MouseIsAbove == true)
				return;			

			// While measuring, only the end point is recorded and repainted. Zoom, crop and pan are
			// skipped.
			if (isMeasuringActualSize || isMeasuringDistance)
			{
				if (measureStartPoint.IsEmpty == false)
				{
					measureEndPoint = new Point(e.X, e.Y);
					comparePictureBox.Invalidate();
				}
				return;				
			}

			// The swap and restore work as in the main handler.
			ImageArgs lastImageArgs = this.ActiveImageArgs;
			this.ActiveImageArgs = CompareImageArgs;
			UpdateInfoText(this.ActiveImageArgs);

			if (ActiveImageArgs.ZoomMode == ZOOM_MODE.ZoomInProgress)
			{
				ActiveImageArgs.ZoomModeRight = e.X;
				ActiveImageArgs.ZoomModeBottom = e.Y;
				ActiveImageArgs.PictureBox.Invalidate();
			}
			else if (ActiveImageArgs.CropMode == CROP_MODE.CropInProgress)
			{
				ActiveImageArgs.CropModeRightBottom = new Point(e.X, e.Y);
				ActiveImageArgs.PictureBox.Invalidate();					
			}
			else if (ActiveImageArgs.picMouseDown == true)
			{
				// The pan delta is last position minus current position, as in the main view.
				if (ActiveImageArgs.HScrollBar.Enabled == true || ActiveImageArgs.VScrollBar.Enabled == true)
				{
					int deltaPixelsX = ActiveImageArgs.LastPicMouseMoveX - e.X;
					int deltaPixelsY = ActiveImageArgs.LastPicMouseMoveY - e.Y;

					ActiveImageArgs.Left += deltaPixelsX;
					ActiveImageArgs.Top += deltaPixelsY;
					ActiveImageArgs.LastPicMouseMoveX = e.X;
					ActiveImageArgs.LastPicMouseMoveY = e.Y;
					ActiveImageArgs.PictureBox.Invalidate();
				}
			}
			this.ActiveImageArgs = lastImageArgs;
		}

		/// <summary>
		/// Rewrites the stats tail of the info box without touching the text above it. Anything
		/// from the blank line plus the localized "X: " onward is cut off first, so repeated calls
		/// replace the stats instead of appending them again.
		/// </summary>
		private void UpdateInfoText(ImageArgs argsActive)
		{
			string sInfo = argsActive.TxtInfo.Text;
			int StatsWhereBegins = sInfo.IndexOf("\r\n\r\n" + LocalizedStrings.LocalizeText("X") + ": ");
			if (StatsWhereBegins >= 0)
			{
				sInfo = sInfo.Substring(0, StatsWhereBegins);
			}

            if (tiViewRuler.Checked == true)
            {
                // "f0" rounds each ruler value to a whole number, so 12.6 shows as 13. The Y label
                // is not run through localization, unlike X.
                sInfo += "\r\n\r\n" + LocalizedStrings.LocalizeText("X") + ": " +
                    argsActive.RulerHorizontalHooverValue.ToString("f0") + "\r\n" +
                  "Y" + ": " +
                    argsActive.RulerVerticalHooverValue.ToString("f0") + "\r\n\r\n";

                // A unit label is added only for centimetres, inches and pixels. For other scale
                // settings the coordinates appear with no unit.
                if (menuItemScaleCentimetres.Checked == true)
                    sInfo += LocalizedStrings.LocalizeText("CM");
                else if (menuItemScaleInches.Checked == true)
                    sInfo += LocalizedStrings.LocalizeText("INCH");
                else if (menuItemScalePixels.Checked == true)
                    sInfo += LocalizedStrings.LocalizeText("PIXELS");

                // Assigning only when the text differs avoids resetting the box on every mouse
                // move when nothing changed.
                if (argsActive.TxtInfo.Text != sInfo)
                    argsActive.TxtInfo.Text = sInfo;
            }
		}
        #endregion

		#region menu events
		/// <summary>
		/// Gives each picture box its own context menu. Both menus share one Opening handler, and
		/// each menu is filled from the top-level items of the matching photo menu.
		/// </summary>
		private void InitializeContextMenus()
		{
			mainPictureBox.ContextMenuStrip = this.mainContextMenu;
			comparePictureBox.ContextMenuStrip = this.compareContextMenu;

            this.mainContextMenu.Opening += new System.ComponentModel.CancelEventHandler(OnContextMenuOpening);
            this.compareContextMenu.Opening += new System.ComponentModel.CancelEventHandler(OnContextMenuOpening);

            for (int i = 0; i < firstPhotoMenuItem.DropDownItems.Count; i++ )
            {
                CopyMenuItem(true, firstPhotoMenuItem.DropDownItems[i], null);   
            }

            for (int i = 0; i < secondPhotoMenuItem.DropDownItems.Count; i++)
            {
                CopyMenuItem(false, secondPhotoMenuItem.DropDownItems[i], null);
            }
		}

        void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A right-click with Shift or Ctrl held shows no context menu, because the Opening
            // event is cancelled.
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None || (Control.ModifierKeys & Keys.Control) != Keys.None)
            {
                e.Cancel = true;
            }
        }
		/// <summary>
		/// Recursively copies one main-menu entry into a context menu, under miParent, or at the
		/// top level when miParent is null. Separators become new separators with no link back to
		/// the source.
		/// </summary>
		private void CopyMenuItem(bool isMainView, ToolStripItem miOriginal, ToolStripMenuItem miParent)
		{
            if (miOriginal is ToolStripSeparator)
            {
                if (isMainView == true)
                {
                    if (miParent != null)
                        miParent.DropDownItems.Add(new ToolStripSeparator());
                    else
                        mainContextMenu.Items.Add(new ToolStripSeparator());
                }
                else
                {
                    if (miParent != null)
                        miParent.DropDownItems.Add(new ToolStripSeparator());
                    else
                        compareContextMenu.Items.Add(new ToolStripSeparator());
                }

                return;
            }

            // The copy takes the text, image and enabled state of the source, but is always made
            // visible whatever the source's visibility.
            CustomContextMenuItem mi = new CustomContextMenuItem();
            mi.Text = miOriginal.Text;
            mi.Image = miOriginal.Image;
            mi.Visible = true;
            mi.Enabled = miOriginal.Enabled;
            
            if (isMainView == true)
            {
                // Links the copy back to its main-menu source, so a click or state change on one
                // side can be tied to the other.
                mi.MainMenuToolStripMenuItem = (ToolStripMenuItem)miOriginal;
                if (miParent != null)
                {
                    miParent.DropDownItems.Add(mi);
                }
                else
                {
                    mainContextMenu.Items.Add(mi);
                }
            }
            else
            {
                mi.MainMenuToolStripMenuItem = (ToolStripMenuItem)miOriginal;
                if (miParent != null)
                {
                    miParent.DropDownItems.Add(mi);
                }
                else
                {
                    compareContextMenu.Items.Add(mi);
                }                
            }

            if (!(miOriginal is ToolStripMenuItem))
                return;

            // For real menu items the source also gets a link to its copy. Its children are then
            // copied depth first with the new item as parent, so the submenu order matches the
            // main menu.
            CustomMainMenuItem miMain = (CustomMainMenuItem)miOriginal;
            miMain.ContextMenuToolStripMenuItem = mi;
            for (int i = 0; i < ((ToolStripMenuItem)miOriginal).DropDownItems.Count; i++)
            {
                CopyMenuItem(isMainView, ((ToolStripMenuItem)miOriginal).DropDownItems[i], mi);
            }

		}
		#endregion

		#region picOverlay
		/// <summary>
		/// The overlay is painted on the main picture box, so repainting that box refreshes it.
		/// </summary>
		public void RefreshOverlay()
		{
			mainPictureBox.Invalidate();
		}

        private void OnOverlayOpenClick(object sender, System.EventArgs e)
        {
            frmOverlayProperties frmOverlay = new frmOverlayProperties();
            // Places the properties window so its bottom-right corner lines up with the compare
            // picture's bottom-right corner, in screen coordinates. It is shown modeless and kept
            // on top.
            Point ptOverlay = comparePanel.PointToScreen(new Point(comparePictureBox.Right - frmOverlay.Width, comparePictureBox.Bottom - frmOverlay.Height));
            frmOverlay.Left = ptOverlay.X;
            frmOverlay.Top = ptOverlay.Y;
            frmOverlay.Show();
            frmOverlay.TopMost = true;

            // The overlay starts with no offset, and the compare image's current scale and size
            // are copied into the main args, so it first appears as it did in the compare view.
            MainImageArgs.OverlayCompareImageArgs = CompareImageArgs;
            MainImageArgs.OverlayOffsetX = 0;
            MainImageArgs.OverlayOffsetY = 0;
            MainImageArgs.OverlayScale = CompareImageArgs.Scale;
            MainImageArgs.OverlayWidth = CompareImageArgs.Width;
            MainImageArgs.OverlayHeight = CompareImageArgs.Height;

            // The compare panel is hidden, and the main panel stretches to the form width minus 20
            // pixels while the overlay is open.
            comparePanel.Visible = false;

            mainPanel.Width = this.Width - 20;
            RefreshOverlay();
        }

        private void OnPictureDragOver(object sender, DragEventArgs e)
        {
            // Forwards to the form's own drag handlers, so dropping onto a picture acts the same
            // as dropping onto the form.
            frmImage_DragOver(sender, e);
        }

        private void OnPictureDragDrop(object sender, DragEventArgs e)
        {
            frmImage_DragDrop(sender, e);
        }

		/// <summary>
		/// Undoes OnOverlayOpenClick: the client width is split in half between the two panels
		/// again (an 1000-pixel client gives 500 each, with compare starting at 500), and the
		/// compare panel is shown at the main panel's height.
		/// </summary>
		public void OnOverlayClose()
		{
			mainPanel.Width = this.ClientRectangle.Width / 2;			
			comparePanel.Width = this.ClientRectangle.Width / 2;
			comparePanel.Left = this.ClientRectangle.Width / 2;						
			comparePanel.Height = mainPanel.Height;
			comparePanel.Visible = true;
			comparePictureBox.Height = mainPictureBox.Height;
            
			// Every overlay field on the main args goes back to null or zero, so the next paint of
			// the main picture draws no overlay.
			MainImageArgs.OverlayCompareImageArgs = null;
			MainImageArgs.OverlayHeight = 0;
			MainImageArgs.OverlayOffsetX = 0;
			MainImageArgs.OverlayOffsetY = 0;
			MainImageArgs.OverlayOpacity = 0;
			MainImageArgs.OverlayScale = 0;
			MainImageArgs.OverlayWidth = 0;
			MainImageArgs.OverlayX = 0;
			MainImageArgs.OverlayY = 0;

			mainPictureBox.Invalidate();
			// The compare picture box size changed while hidden, so its scroll bars are
			// recomputed.
			CompareImageArgs.SetScrollbars();
		}
        #endregion

        #region info events
        private void OnIdleEvent(object sender, System.EventArgs e)
        {
        }

        void ShowOpenedImagesList(object sender, System.EventArgs e)
		{			
			// Uses the shared instance. It is pinned to x = 0 and sized to the bottom panel's
			// width. Its top is set so its bottom edge meets the bottom panel's top: with the
			// panel at 500 and the list 200 high, the client y is 300, converted to screen
			// coordinates.
			frmOpenedImages.Instance.Left = 0;
			frmOpenedImages.Instance.Top = this.PointToScreen(new Point(0, bottomPanel.Top - frmOpenedImages.Instance.Height)).Y ;
			frmOpenedImages.Instance.Width = bottomPanel.Width;
			frmOpenedImages.Instance.Show();
			frmOpenedImages.Instance.BringToFront();
		}

        #endregion

        #region tb events
        private void OnMainZoomTrackChanged(object sender, System.EventArgs e)
        {
            // InScaleChange is a static guard. While it is set, track bar changes made by code
            // during a scale update are ignored instead of starting another rescale.
            if (ImageArgs.InScaleChange == true)
                return;

            ActiveImageArgs = MainImageArgs;
            ActiveImageArgs.ZoomModeRight = mainPictureBox.Height / 2;
            ActiveImageArgs.ZoomModeBottom = mainPictureBox.Width / 2;

            float oldScale = ActiveImageArgs.Scale;

            TrackBar tbSender = sender as TrackBar;

            // The track bar value is a percentage, so 150 becomes a scale of 1.5.
            float fvalue = tbSender.Value;
            float percentBase = 100;

            float newScale = fvalue / percentBase;
            ActiveImageArgs.Scale = newScale;

            // The scaled image size follows the ratio of new to old scale: 500 wide at scale 1
            // becomes 1000 at scale 2.
            ActiveImageArgs.fWidth = ActiveImageArgs.fWidth * ActiveImageArgs.Scale / oldScale;
            ActiveImageArgs.fHeight = ActiveImageArgs.fHeight * ActiveImageArgs.Scale / oldScale;


            // viewWidth is the view width in image pixels at the new scale. An 800-pixel box at
            // scale 2 gives 400, so Left is shifted back by 200.
            int viewWidth = (int)(ActiveImageArgs.PictureBox.Width / ActiveImageArgs.Scale);

            // Example with a 800-pixel box, Left 100, ZoomModeLeft 0 and a zoom from 1 to 2:
            // viewWidth is 400, so Left = -200 + 200 = 0.
            ActiveImageArgs.Left = -viewWidth / 2 + (int)((float)(ActiveImageArgs.Left + ActiveImageArgs.ZoomModeLeft) * ActiveImageArgs.Scale / oldScale);
            ActiveImageArgs.Top = (int)((float)(ActiveImageArgs.Top + ActiveImageArgs.ZoomModeTop) * ActiveImageArgs.Scale / oldScale);            

            // Scroll bar ranges depend on the new size and offsets, so they are reset before the
            // repaint.
            ActiveImageArgs.SetScrollbars();

            mainPictureBox.Invalidate();
        }

        private void OnCompareZoomTrackChanged(object sender, System.EventArgs e)
        {
            if (ImageArgs.InScaleChange == true)
                return;

            // Same rescale as the main handler, applied to the compare view.
            ActiveImageArgs = CompareImageArgs;
            ActiveImageArgs.ZoomModeRight = mainPictureBox.Height / 2;
            ActiveImageArgs.ZoomModeBottom = mainPictureBox.Width / 2;

            float oldScale = ActiveImageArgs.Scale;

            TrackBar tbSender = sender as TrackBar;

            float fvalue = tbSender.Value;
            float percentBase = 100;

            float newScale = fvalue / percentBase;
            ActiveImageArgs.Scale = newScale;

            ActiveImageArgs.fWidth = ActiveImageArgs.fWidth * ActiveImageArgs.Scale / oldScale;
            ActiveImageArgs.fHeight = ActiveImageArgs.fHeight * ActiveImageArgs.Scale / oldScale;

            int viewWidth = (int)(ActiveImageArgs.PictureBox.Width / ActiveImageArgs.Scale);            
            ActiveImageArgs.Left = -viewWidth / 2 + (int)((float)(ActiveImageArgs.Left + ActiveImageArgs.ZoomModeLeft) * ActiveImageArgs.Scale / oldScale);
            ActiveImageArgs.Top = (int)((float)(ActiveImageArgs.Top + ActiveImageArgs.ZoomModeTop) * ActiveImageArgs.Scale / oldScale);            

            ActiveImageArgs.SetScrollbars();
            comparePictureBox.Invalidate();


            // With synced zoom, the main view is rescaled to the same new scale by the same steps.
            // ActiveImageArgs is then set back to the compare args.
            if (chkSyncZoom.Checked == true)
            {
                ActiveImageArgs = MainImageArgs;
                ActiveImageArgs.ZoomModeRight = mainPictureBox.Height / 2;
                ActiveImageArgs.ZoomModeBottom = mainPictureBox.Width / 2;
                oldScale = ActiveImageArgs.Scale;

                ActiveImageArgs.Scale = newScale;
                ActiveImageArgs.fWidth = ActiveImageArgs.fWidth * ActiveImageArgs.Scale / oldScale;
                ActiveImageArgs.fHeight = ActiveImageArgs.fHeight * ActiveImageArgs.Scale / oldScale;

                viewWidth = (int)(ActiveImageArgs.PictureBox.Width / ActiveImageArgs.Scale);
                ActiveImageArgs.Left = -viewWidth / 2 + (int)((float)(ActiveImageArgs.Left + ActiveImageArgs.ZoomModeLeft) * ActiveImageArgs.Scale / oldScale);
                ActiveImageArgs.Top = (int)((float)(ActiveImageArgs.Top + ActiveImageArgs.ZoomModeTop) * ActiveImageArgs.Scale / oldScale);

                ActiveImageArgs.SetScrollbars();
                mainPictureBox.Invalidate();
                ActiveImageArgs = CompareImageArgs;
            }            
        }
		#endregion

		#region menus

		private void OpenHelpFile(object sender, System.EventArgs e)
		{
			// Hands the License-English.htm path under the application folder to Process.Start.
			System.Diagnostics.Process.Start(Application.StartupPath + "//License-English.htm");
		}

		private void OpenWebsiteLink(object sender, System.EventArgs e)
		{
            System.Diagnostics.Process.Start(Notifier.WebsiteUrl);
		}

		private void ShowAboutDialog(object sender, System.EventArgs e)
		{
			frmAbout frmAboutDialog = new frmAbout();
			frmAboutDialog.ShowDialog();
		}

		private void OpenSupportPage(object sender, System.EventArgs e)
		{
			// The URL comes from StringPool and is opened with Process.Start.
			System.Diagnostics.Process.Start(StringPool.ReadString(14393));
		}

		private void OpenHomePage(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start(StringPool.ReadString(9842));
		}

		private void ShowUninstallQuestionnaire(object sender, System.EventArgs e)
		{
            // Shown modally, so the form waits until the questionnaire closes.
            frmUninstallQuestionnaire frmUninstallThis = new frmUninstallQuestionnaire(false);
            frmUninstallThis.ShowDialog();
		}

		#endregion

        #region events
        public void cmbZoomCompare_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Reacts only when the combo box itself has focus, so index changes made by code while
            // focus is elsewhere do not trigger a rescale.
            if (this.ActiveControl != sender)
                return;

            float newScale = -1;
            // Every entry except the last four is a percentage like "50%", parsed to a scale of
            // 0.5. With 10 items, indices 0 to 5 take this path.
            if (compareZoomComboBox.SelectedIndex < compareZoomComboBox.Items.Count - 3 - 1 )
            {
                string percentText = compareZoomComboBox.SelectedItem.ToString().Replace("%", "");
                int iPercent = int.Parse(percentText);

                float percent = (float)(iPercent) / (float)(100);
                newScale = percent;
            }
            else if (compareZoomComboBox.SelectedItem.ToString() == LocalizedStrings.LocalizeText(StringPool.ReadString(11882)))
            {
                newScale = ActiveImageArgs.OldScale;
            }
            else if (compareZoomComboBox.SelectedItem.ToString() == LocalizedStrings.LocalizeText(StringPool.ReadString(11832)))
            {
                newScale = 1;                
            }
            else if (compareZoomComboBox.SelectedItem.ToString() == LocalizedStrings.LocalizeText(StringPool.ReadString(11855)))
            {
                // The fit command returns early. It fits the main image first when zoom is synced,
                // then the compare image, and skips ZoomCompareImage.
                if (chkSyncZoom.Checked == true)
                {
                    ActiveImageArgs = MainImageArgs;
                    FitImageToWindow(null, null);
                }

                ActiveImageArgs = CompareImageArgs;
                FitCompareToWindowClick(null, null);                
                return;
            }

            // Reached with the parsed percentage or the chosen special scale. If no special entry
            // matched, newScale is still -1 here.
            ZoomCompareImage(newScale);
        }
        #endregion
	}
}
