namespace Devart.DbForge
{
	/// <summary>
	/// The strings of the SQL Search's scope.
	/// </summary>
	internal static class SqlSearchSR
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get { return resourceMan ?? (resourceMan = new System.Resources.ResourceManager("Devart.DbForge.SqlSearchSR", typeof(SqlSearchSR).Assembly)); }
		}

		public static string AllCaption
		{
			get { return ResourceManager.GetString("AllCaption"); }
		}

		public static string SystemCaptionPrefix
		{
			get { return ResourceManager.GetString("SystemCaptionPrefix"); }
		}

		public static string Databases
		{
			get { return ResourceManager.GetString("Databases"); }
		}
	}
}
