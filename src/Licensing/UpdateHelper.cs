namespace Licensing
{
	// SKELETON: to be written
	internal static class UpdateHelper
	{
		public static void InitializeCheckVersion() { }
	}
}
