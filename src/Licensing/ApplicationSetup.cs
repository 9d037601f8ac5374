using System.IO;
using IxveZo.PhotoSideBySide;

namespace Licensing
{
	/// <summary>
	/// What the start needs before the first window: the data folder, the settings and the stored
	/// recent photos.
	/// </summary>
	internal static class ApplicationSetup
	{
		public static void Initialize()
		{
			Directory.CreateDirectory(AppSettings.DataFolder);
			AppSettings.LoadSettings();
			frmOpenedImages.GetRecentImages();
		}
	}
}
