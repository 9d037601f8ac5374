namespace Licensing
{
	/// <summary>
	/// Stand-in for the program's hidden string pool: the strings themselves are not in the
	/// repository, so each one reads as its placeholder "/S" + its number.
	/// </summary>
	internal static class StringPool
	{
		public static string ReadString(int n)
		{
			return "/S" + n;
		}
	}
}
