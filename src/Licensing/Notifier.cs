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
		/// Open and save filter; ImageFormatToIndex counts its entries from 1. Its last entry, "All
		/// files", is not an image format (CheckImageExtension).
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
			// Any other extension: the last entry, "All files".
			return parts.Length / 2;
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
		/// The path kept in the photo's IPTC record (dataset 2:05, the object name, in the
		/// Photoshop block of a JPEG's APP13 segment), "" when it has none.
		/// </summary>
		public static string RetrieveIptcFromImage(string path)
		{
			byte[] data = File.ReadAllBytes(path);
			int pos = data.Length > 1 && data[0] == 0xFF && data[1] == 0xD8 ? 2 : data.Length;
			// JPEG segments: FF, marker, big-endian length that counts itself.
			while (pos + 4 <= data.Length && data[pos] == 0xFF && data[pos + 1] != 0xDA)
			{
				int length = (data[pos + 2] << 8) | data[pos + 3];
				if (data[pos + 1] == 0xED)
				{
					// Photoshop 8BIM resources: type, id, padded Pascal name, size, data; IPTC is id 0x0404.
					int end = pos + 2 + length;
					int r = pos + 4 + "Photoshop 3.0\0".Length;
					while (r + 12 <= end && data[r] == '8' && data[r + 1] == 'B' && data[r + 2] == 'I' && data[r + 3] == 'M')
					{
						int id = (data[r + 4] << 8) | data[r + 5];
						int nameLength = data[r + 6] + 1;
						r += 6 + nameLength + nameLength % 2;
						int size = (data[r] << 24) | (data[r + 1] << 16) | (data[r + 2] << 8) | data[r + 3];
						r += 4;
						if (id == 0x0404)
						{
							// IPTC datasets: 1C, record, dataset, big-endian size, value.
							for (int d = r; d + 5 <= r + size; d += 5 + ((data[d + 3] << 8) | data[d + 4]))
							{
								if (data[d] == 0x1C && data[d + 1] == 2 && data[d + 2] == 5)
									return System.Text.Encoding.UTF8.GetString(data, d + 5, (data[d + 3] << 8) | data[d + 4]);
							}
						}
						r += size + size % 2;
					}
				}
				pos += 2 + length;
			}
			return "";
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
