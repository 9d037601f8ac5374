using System;
using System.Configuration;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Licensing
{
	/// <summary>
	/// The program's messages, its title and start arguments, and what it knows of image files.
	/// </summary>
	internal static class Notifier
	{
		public static string AppTitle = "Photo Side by Side " + Application.ProductVersion;

		public static string[] CommandLineFiles = null;

		public static string LanguageCode = "";

		/// <summary>
		/// The home page and the update server's setup file, from the program's settings
		/// (app.config).
		/// </summary>
		public static string WebsiteUrl = ConfigurationManager.AppSettings["WebsiteUrl"] ?? "";

		public static string g_WebUpdateURL = ConfigurationManager.AppSettings["WebUpdateURL"] ?? "";

		/// <summary>
		/// Open and save filter; ImageFormatToIndex counts its entries from 1.
		/// </summary>
		public static string ImageFileFilter = "JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|Bitmap (*.bmp)|*.bmp|PNG (*.png)|*.png|GIF (*.gif)|*.gif|TIFF (*.tif;*.tiff)|*.tif;*.tiff|Camera raw (*.dng;*.nef;*.cr2;*.crw;*.arw;*.orf;*.raf;*.pef;*.rw2)|*.dng;*.nef;*.cr2;*.crw;*.arw;*.orf;*.raf;*.pef;*.rw2|All files (*.*)|*.*";

		public static int ImageFormatToIndex(string ext)
		{
			string[] parts = ImageFileFilter.Split('|');
			for (int i = 1; i < parts.Length; i += 2)
			{
				if (Array.IndexOf(parts[i].ToLower().Split(';'), "*." + ext.ToLower()) >= 0)
					return i / 2 + 1;
			}
			return 1;
		}

		public static ImageFormat FilenameToImageFormat(string name)
		{
			switch (Path.GetExtension(name).ToLower())
			{
				case ".bmp": return ImageFormat.Bmp;
				case ".png": return ImageFormat.Png;
				case ".gif": return ImageFormat.Gif;
				case ".tif":
				case ".tiff": return ImageFormat.Tiff;
				default: return ImageFormat.Jpeg;
			}
		}

		public static bool CheckImageExtension(string path)
		{
			string ext = Path.GetExtension(path).ToLower();
			return ext.Length > 1 && ImageFormatToIndex(ext.Substring(1)) < ImageFileFilter.Split('|').Length / 2;
		}

		public static bool IsFileSupported(string path)
		{
			return File.Exists(path) && CheckImageExtension(path);
		}

		public static string GetDisplayName(string path)
		{
			return Path.GetFileName(path);
		}

		public static string RemoveSpecialChars(string s)
		{
			foreach (char c in Path.GetInvalidPathChars())
				s = s.Replace(c, '_');
			return s;
		}

		public static decimal ParseDecimal(string s)
		{
			return decimal.Parse(s.Trim().Replace(',', '.'), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The path kept in the photo's IPTC record, "" when it has none.
		/// </summary>
		public static string RetrieveIptcFromImage(string path)
		{
			return ""; // SKELETON: to be written
		}

		public static void ShowMessage(string s)
		{
			MessageBox.Show(s, AppTitle);
		}

		public static void ShowInformation(string s)
		{
			MessageBox.Show(s, AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void Notify(string s)
		{
			ShowInformation(s);
		}

		public static void ShowError(string s)
		{
			LogError(s);
			MessageBox.Show(s, AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void ShowError(Exception ex)
		{
			ShowError(ex.Message);
		}

		public static void ShowError(string s, Exception ex)
		{
			ShowError(s + "\n" + ex.Message);
		}

		public static void ShowErr(string s, Exception ex)
		{
			ShowError(s, ex);
		}

		public static void LogError(string s)
		{
			DebugEx(s);
		}

		public static void DebugEx(string s)
		{
			System.Diagnostics.Trace.WriteLine(s);
		}

		public static void DebugEx(Exception ex)
		{
			DebugEx(ex.ToString());
		}
	}
}
