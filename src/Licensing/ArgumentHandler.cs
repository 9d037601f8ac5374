using System.Collections.Generic;
using IxveZo.PhotoSideBySide;

namespace Licensing
{
	/// <summary>
	/// The start's arguments: photo paths, given apart or joined with "|" as a running copy
	/// receives them.
	/// </summary>
	internal static class ArgumentHandler
	{
		public static void ParseArgs(string[] args)
		{
			List<string> files = new List<string>();
			foreach (string arg in args)
			{
				foreach (string part in arg.Split('|'))
				{
					if (part.Trim() != "")
						files.Add(part.Trim());
				}
			}
			Notifier.CommandLineFiles = files.ToArray();
		}

		/// <summary>
		/// Hands the first and second photo to the main window, which loads them when it opens.
		/// </summary>
		public static bool StartFormAfterArgs(string[] args)
		{
			ParseArgs(args);
			string[] files = Notifier.CommandLineFiles;
			frmImage.SELECTED_FIRST_IMAGE_FILEPATH = files.Length > 0 ? files[0] : "";
			frmImage.SELECTED_SECOND_IMAGE_FILEPATH = files.Length > 1 ? files[1] : "";
			return true;
		}
	}
}
