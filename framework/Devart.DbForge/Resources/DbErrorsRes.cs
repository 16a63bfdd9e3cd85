namespace Devart.DbForge
{
	/// <summary>
	/// The error messages about database objects.
	/// </summary>
	public static class DbErrorsRes
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get { return resourceMan ?? (resourceMan = new System.Resources.ResourceManager("Devart.DbForge.DbErrorsRes", typeof(DbErrorsRes).Assembly)); }
		}

		/// <summary>
		/// {0}: the object's full name.
		/// </summary>
		public static string ObjectNotExists
		{
			get { return ResourceManager.GetString("ObjectNotExists"); }
		}

		public static string CannotNavigateToDbObject
		{
			get { return ResourceManager.GetString("CannotNavigateToDbObject"); }
		}

		public static string ErrorNoUserPassword
		{
			get { return ResourceManager.GetString("ErrorNoUserPassword"); }
		}
	}
}
