namespace Devart.Shell
{
	/// <summary>
	/// The error messages of the studio.
	/// </summary>
	public static class ErrorsRes
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get { return resourceMan ?? (resourceMan = new System.Resources.ResourceManager("Devart.DbForge.ErrorsRes", typeof(ErrorsRes).Assembly)); }
		}

		public static string FeatureNotSupported
		{
			get { return ResourceManager.GetString("FeatureNotSupported"); }
		}

		public static string InvalidValue
		{
			get { return ResourceManager.GetString("InvalidValue"); }
		}
	}
}
