/*
 * Keeps application settings in an XML document under the common application data folder and looks
 * up localized text from two resource sets. LoadSettings must run before any settings property,
 * since each one goes through SettingsDocument, which stays null until then. Boolean flags cache
 * their parsed value in an int, and string settings cache their text; most setters write the
 * document, save it and call LoadSettings to read it back. LocalizedStrings falls through primary
 * and fallback resources, then invariant lookups, and finally returns the key itself.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Windows.Forms;

namespace Licensing
{
	internal class AppSettings
	{
		/// <summary>
		/// Null until LoadSettings; each LoadSettings call replaces it with a freshly loaded
		/// instance.
		/// </summary>
		public static IxveZo.PhotoSideBySide.XmlHelper SettingsDocument = null;

		public static string DataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringPool.ReadString(41385);

		public static string SettingsFilePath = AppSettings.DataFolder + StringPool.ReadString(11755);

		public static bool Locked = false;

		/// <summary>
		/// Cache for SideBySideEnabled: -1 means not read yet, 0 false, 1 true; zoomState and
		/// syncState use the same scheme.
		/// </summary>
		private static int sideBySideState = -1;

		private static int zoomState = -1;

		private static int syncState = -1;

		private static string folderPath = null;

		/// <summary>
		/// Public caches for LastFolder and LastFile; null makes the next get read the attribute
		/// from the document.
		/// </summary>
		public static string LastFolderCache = null;

		public static string LastFileCache = null;

		/// <summary>
		/// Null until Note is first read or after Note is set; holds the raw element text.
		/// </summary>
		private static string noteCache = null;

		public static void LoadSettings()
		{
			AppSettings.SettingsDocument = new IxveZo.PhotoSideBySide.XmlHelper();
			AppSettings.SettingsDocument.FilePath = AppSettings.DataFolder + StringPool.ReadString(11802);
			AppSettings.SettingsDocument.Load();
			// An empty or unreadable LastFolder gets a default; that assignment saves and
			// re-enters this method through the LastFolder setter.
			if (AppSettings.LastFolder == null || AppSettings.LastFolder == string.Empty)
			{
				AppSettings.LastFolder = StringPool.ReadString(40899);
			}
		}

		public static bool SideBySideEnabled
		{
			get
			{
				// As in ZoomEnabled and SyncEnabled, text that bool.Parse rejects, such as the empty
				// text of a missing element, gives true.
				if (AppSettings.sideBySideState == -1)
				{
					// On a parse failure the state stays -1, so every later get retries the read
					// and returns true again.
					try
					{
						string text = AppSettings.SettingsDocument.GetElementText(StringPool.ReadString(40906));
						if (bool.Parse(text))
						{
							AppSettings.sideBySideState = 1;
						}
						else
						{
							AppSettings.sideBySideState = 0;
						}
						return bool.Parse(text);
					}
					catch
					{
						return true;
					}
				}
				if (AppSettings.sideBySideState == 1)
				{
					return true;
				}
				return false;
			}
			set
			{
				// Writes the text "True" or "False", saves, reloads the document into a new
				// XmlHelper and resets the cache so the next get parses the stored text.
				AppSettings.SettingsDocument.SetElementText(StringPool.ReadString(40906), value.ToString());
				AppSettings.SettingsDocument.Save();
				AppSettings.LoadSettings();
				AppSettings.sideBySideState = -1;
			}
		}

		public static bool ZoomEnabled
		{
			get
			{
				if (AppSettings.zoomState == -1)
				{
					bool result;
					try
					{
						string text = AppSettings.SettingsDocument.GetElementText(StringPool.ReadString(40975));
						if (bool.Parse(text))
						{
							AppSettings.zoomState = 1;
						}
						else
						{
							AppSettings.zoomState = 0;
						}
						result = bool.Parse(text);
						return result;
					}
					catch
					{
						result = true;
						return result;
					}
				}
				if (AppSettings.zoomState == 1)
				{
					return true;
				}
				return false;
			}
			set
			{
				// The setter does not set zoomState to the new value; clearing it to -1 forces a
				// re-read from the reloaded document.
				AppSettings.SettingsDocument.SetElementText(StringPool.ReadString(40975), value.ToString());
				AppSettings.SettingsDocument.Save();
				AppSettings.LoadSettings();
				AppSettings.zoomState = -1;
			}
		}

		public static bool SyncEnabled
		{
			get
			{
				if (AppSettings.syncState == -1)
				{
					bool result;
					try
					{
						string text = AppSettings.SettingsDocument.GetElementText(StringPool.ReadString(41032));
						if (bool.Parse(text))
						{
							AppSettings.syncState = 1;
						}
						else
						{
							AppSettings.syncState = 0;
						}
						result = bool.Parse(text);
						return result;
					}
					catch
					{
						result = true;
						return result;
					}
				}
				if (AppSettings.syncState == 1)
				{
					return true;
				}
				return false;
			}
			set
			{
				AppSettings.SettingsDocument.SetElementText(StringPool.ReadString(41032), value.ToString());
				AppSettings.SettingsDocument.Save();
				AppSettings.LoadSettings();
				AppSettings.syncState = -1;
			}
		}

		public static bool IsFirstRun
		{
			get
			{
				// True only when the attribute is the empty string or reading it throws; a null or
				// any non-empty value gives false.
				bool flag = false;
				try
				{
					string attribute = AppSettings.SettingsDocument.GetAttribute(StringPool.ReadString(41071), StringPool.ReadString(41106));
					if (attribute == "")
					{
						return true;
					}
				}
				catch
				{
					return true;
				}
				return flag;
			}
		}

		public static string FolderPath
		{
			get
			{
				if (AppSettings.folderPath == null)
				{
					return "";
				}
				// Adds the pooled suffix once when missing; a path already ending with it comes
				// back unchanged.
				if (!AppSettings.folderPath.EndsWith(StringPool.ReadString(22231)))
				{
					return AppSettings.folderPath + StringPool.ReadString(22231);
				}
				return AppSettings.folderPath;
			}
			set
			{
				AppSettings.folderPath = value;
			}
		}

		public static bool IsConfigured
		{
			get
			{
				// Same attribute as IsFirstRun, but null also gives true here, so only a non-empty
				// value gives false.
				try
				{
					string attribute = AppSettings.SettingsDocument.GetAttribute(StringPool.ReadString(41071), StringPool.ReadString(41106));
					if (attribute == null || attribute == "")
					{
						return true;
					}
					return false;
				}
				catch
				{
				}
				return true;
			}
		}

		public static IxveZo.PhotoSideBySide.StringArrayList PageList
		{
			get
			{
				IxveZo.PhotoSideBySide.StringArrayList stringArrayList = new IxveZo.PhotoSideBySide.StringArrayList();
				// Returns the inner text of every node matching the pooled path, in document
				// order; no matches gives an empty list.
				XmlNodeList xmlNodeList = AppSettings.SettingsDocument.doc.SelectNodes(StringPool.ReadString(41115));
				if (xmlNodeList != null)
				{
					for (int i = 0; i < xmlNodeList.Count; i++)
					{
						stringArrayList.Add(xmlNodeList[i].InnerText);
					}
				}
				return stringArrayList;
			}
			set
			{
				IxveZo.PhotoSideBySide.StringArrayList stringArrayList = value;
				XmlNode xmlNode = AppSettings.SettingsDocument.doc.SelectSingleNode(StringPool.ReadString(41142));
				// RemoveAll drops the node's existing children and attributes, so the list fully
				// replaces the stored entries; this setter saves without calling LoadSettings.
				xmlNode.RemoveAll();
				for (int i = 0; i < stringArrayList.Count; i++)
				{
					XmlElement xmlElement = AppSettings.SettingsDocument.AddChildToElement((XmlElement)xmlNode, StringPool.ReadString(41171), stringArrayList[i].ToString());
				}
				AppSettings.SettingsDocument.Save();
			}
		}

		public static string LastFolder
		{
			get
			{
				if (AppSettings.LastFolderCache == null)
				{
					// A failed read leaves the cache null, so the next get tries again and this
					// one returns empty text.
					try
					{
						AppSettings.LastFolderCache = AppSettings.SettingsDocument.GetAttribute(StringPool.ReadString(41194), StringPool.ReadString(41106));
					}
					catch
					{
					}
				}
				if (AppSettings.LastFolderCache == "" || AppSettings.LastFolderCache == null)
				{
					return "";
				}
				if (!AppSettings.LastFolderCache.EndsWith(StringPool.ReadString(22231)))
				{
					return AppSettings.LastFolderCache + StringPool.ReadString(22231);
				}
				return AppSettings.LastFolderCache;
			}
			set
			{
				// The cache gets the suffix appended, while the document below receives value as
				// passed in, without it.
				AppSettings.LastFolderCache = value;
				if (value != "")
				{
					if (!AppSettings.LastFolderCache.EndsWith(StringPool.ReadString(22231)))
					{
						AppSettings.LastFolderCache += StringPool.ReadString(22231);
					}
				}
				AppSettings.SettingsDocument.SetAttribute(StringPool.ReadString(41194), StringPool.ReadString(41106), value);
				AppSettings.SettingsDocument.Save();
				// LoadSettings keeps LastFolderCache, so later gets return the suffixed cache
				// without rereading the attribute.
				AppSettings.LoadSettings();
			}
		}

		public static string LastFile
		{
			get
			{
				if (AppSettings.LastFileCache == null)
				{
					try
					{
						AppSettings.LastFileCache = AppSettings.SettingsDocument.GetAttribute(StringPool.ReadString(41249), StringPool.ReadString(41106));
					}
					catch
					{
						// Unlike LastFolder, a failed read stores empty text, so the attribute is
						// not read again until LastFileCache is reset to null.
						AppSettings.LastFileCache = "";
					}
				}
				if (AppSettings.LastFileCache == "" || AppSettings.LastFileCache == null)
				{
					return "";
				}
				if (!AppSettings.LastFileCache.EndsWith(StringPool.ReadString(22231)))
				{
					return AppSettings.LastFileCache + StringPool.ReadString(22231);
				}
				return AppSettings.LastFileCache;
			}
			set
			{
				// As with LastFolder, only the cache gets the suffix; the stored attribute keeps
				// value unchanged.
				AppSettings.LastFileCache = value;
				if (value != "")
				{
					if (!AppSettings.LastFileCache.EndsWith(StringPool.ReadString(22231)))
					{
						AppSettings.LastFileCache += StringPool.ReadString(22231);
					}
				}
				AppSettings.SettingsDocument.SetAttribute(StringPool.ReadString(41249), StringPool.ReadString(41106), value);
				AppSettings.SettingsDocument.Save();
				AppSettings.LoadSettings();
			}
		}

		public static string Note
		{
			get
			{
				if (AppSettings.noteCache == null)
				{
					try
					{
						AppSettings.noteCache = AppSettings.SettingsDocument.GetElementText(StringPool.ReadString(41298));
					}
					catch
					{
						// A failed read caches empty text, and later gets return it without
						// retrying until the setter clears the cache.
						AppSettings.noteCache = "";
					}
					return AppSettings.noteCache;
				}
				return AppSettings.noteCache;
			}
			set
			{
				try
				{
					AppSettings.SettingsDocument.SetElementText(StringPool.ReadString(41298), value);
				}
				catch
				{
					// When writing fails and no node matches the element's name, a child is added
					// under a parent node using a separately pooled name.
					XmlNode xmlNode = AppSettings.SettingsDocument.doc.SelectSingleNode(StringPool.ReadString(41298));
					if (xmlNode == null)
					{
						XmlNode parentNode = AppSettings.SettingsDocument.doc.SelectSingleNode(StringPool.ReadString(41333));
						XmlElement xmlElement = AppSettings.SettingsDocument.AddChildToElement((XmlElement)parentNode, StringPool.ReadString(41354), value);
					}
				}
				AppSettings.SettingsDocument.Save();
				AppSettings.LoadSettings();
				AppSettings.noteCache = null;
			}
		}
	}

	internal class LocalizedStrings
	{
		/// <summary>
		/// Both managers are created lazily on the first LocalizeText call, from the assembly
		/// holding this class.
		/// </summary>
		private static System.Resources.ResourceManager primaryResources;

		private static System.Resources.ResourceManager fallbackResources;

		public static string LocalizeText(string key)
		{
			if (LocalizedStrings.primaryResources == null)
			{
				LocalizedStrings primaryOwner = new LocalizedStrings();
				LocalizedStrings.primaryResources = new System.Resources.ResourceManager(StringPool.ReadString(39407), primaryOwner.GetType().Assembly);
			}
			if (LocalizedStrings.fallbackResources == null)
			{
				LocalizedStrings fallbackOwner = new LocalizedStrings();
				LocalizedStrings.fallbackResources = new System.Resources.ResourceManager(StringPool.ReadString(38052), fallbackOwner.GetType().Assembly);
			}
			try
			{
				string text = "";
				// When the UI culture name matches the pooled name, lookups use the invariant
				// culture instead of the current UI culture.
				if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == StringPool.ReadString(14236))
				{
					text = LocalizedStrings.primaryResources.GetString(key, System.Globalization.CultureInfo.InvariantCulture);
				}
				else
				{
					text = LocalizedStrings.primaryResources.GetString(key);
				}
				// A null or empty result counts as missing, so the fallback resources are tried
				// next.
				if (text == null || text == "")
				{
					if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == StringPool.ReadString(14236))
					{
						text = LocalizedStrings.fallbackResources.GetString(key, System.Globalization.CultureInfo.InvariantCulture);
					}
					else
					{
						text = LocalizedStrings.fallbackResources.GetString(key);
					}
					if (text == null || text == "")
					{
						// Last resort: invariant lookups in primary then fallback; only null
						// counts as missing here, so an empty string is returned as is.
						text = LocalizedStrings.primaryResources.GetString(key, System.Globalization.CultureInfo.InvariantCulture);
						if (text == null)
						{
							text = LocalizedStrings.fallbackResources.GetString(key, System.Globalization.CultureInfo.InvariantCulture);
							if (text == null)
							{
								// The key itself is returned when neither resource set has it.
								return key;
							}
							return text;
						}
						else
						{
							return text;
						}
					}
					else
					{
						return text;
					}
				}
				else
				{
					return text;
				}
			}
			catch
			{
				// Any exception during lookup, such as a missing resource set, also returns the
				// key unchanged.
				return key;
			}
		}
	}
}
