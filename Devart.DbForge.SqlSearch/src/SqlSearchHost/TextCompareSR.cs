namespace Devart.DbForge
{
	/// <summary>
	/// The strings of the text views' commands.
	/// </summary>
	internal static class TextCompareSR
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get { return resourceMan ?? (resourceMan = new System.Resources.ResourceManager("Devart.DbForge.TextCompareSR", typeof(TextCompareSR).Assembly)); }
		}

		public static string WordWrapCmdTooltip
		{
			get { return ResourceManager.GetString("WordWrapCmdTooltip"); }
		}

		public static string ShowLineNumbersCmdTooltip
		{
			get { return ResourceManager.GetString("ShowLineNumbersCmdTooltip"); }
		}
	}
}
