namespace Devart.DbForge
{
	/// <summary>
	/// The strings of the database tools.
	/// </summary>
	public static class SR
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get { return resourceMan ?? (resourceMan = new System.Resources.ResourceManager("Devart.DbForge.SR", typeof(SR).Assembly)); }
		}

		public static string SessionManager
		{
			get { return ResourceManager.GetString("SessionManager"); }
		}

		public static string SessionManagerKillSession
		{
			get { return ResourceManager.GetString("SessionManagerKillSession"); }
		}

		/// <summary>
		/// {0}: the user name.
		/// </summary>
		public static string SessionManagerKillUser
		{
			get { return ResourceManager.GetString("SessionManagerKillUser"); }
		}

		public static string FindObjectForm_SearchStatusName
		{
			get { return ResourceManager.GetString("FindObjectForm_SearchStatusName"); }
		}

		public static string FindObjectForm_SearchStatusSource
		{
			get { return ResourceManager.GetString("FindObjectForm_SearchStatusSource"); }
		}

		public static string FindObjectForm_SearchStatusData
		{
			get { return ResourceManager.GetString("FindObjectForm_SearchStatusData"); }
		}

		public static string FindObjectForm_CannotFindObject
		{
			get { return ResourceManager.GetString("FindObjectForm_CannotFindObject"); }
		}

		public static string FindObjectForm_SearchStated
		{
			get { return ResourceManager.GetString("FindObjectForm_SearchStated"); }
		}
	}
}
