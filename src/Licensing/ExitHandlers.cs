using System;

namespace Licensing
{
	internal static class ExitHandlers
	{
		/// <summary>
		/// Saves the settings when the process ends.
		/// </summary>
		public static void HandleProcessExit(object sender, EventArgs e)
		{
			IxveZo.PhotoSideBySide.Properties.Settings.Default.Save();
		}
	}
}
