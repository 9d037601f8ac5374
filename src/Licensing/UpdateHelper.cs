using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;

namespace Licensing
{
	/// <summary>
	/// The start's update check against the update server.
	/// </summary>
	internal static class UpdateHelper
	{
		/// <summary>
		/// The update server's version file, plain text holding the newest version (app.config).
		/// </summary>
		public static string VersionURL = ConfigurationManager.AppSettings["VersionURL"] ?? "";

		/// <summary>
		/// Offers the update when the server names a newer version than this build's; a server
		/// that can't be reached or read lets the window open as usual, without a message.
		/// </summary>
		public static void InitializeCheckVersion()
		{
			string newest;
			try
			{
				WebRequest request = WebRequest.Create(VersionURL);
				request.Timeout = 2000;
				using (WebResponse response = request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
					newest = reader.ReadToEnd().Trim();

				if (new Version(newest) <= new Version(Application.ProductVersion))
					return;
			}
			catch
			{
				return;
			}

			if (MessageBox.Show("Version " + newest + " of Photo Side by Side is available.\n\nDownload and install it now?", Notifier.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				new frmDownloadUpdate().ShowDialog();
		}
	}
}
