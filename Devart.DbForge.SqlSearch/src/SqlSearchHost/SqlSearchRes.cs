namespace Devart.DbForge
{
	/// <summary>
	/// The strings of the SQL Search's views.
	/// </summary>
	internal static class SqlSearchRes
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get { return resourceMan ?? (resourceMan = new System.Resources.ResourceManager("Devart.DbForge.SqlSearchRes", typeof(SqlSearchRes).Assembly)); }
		}

		public static string SearchResultDetailsView_btnDelete_Hint
		{
			get { return ResourceManager.GetString("SearchResultDetailsView_btnDelete_Hint"); }
		}

		public static string SearchResultDetailsView_toolBar_Text
		{
			get { return ResourceManager.GetString("SearchResultDetailsView_toolBar_Text"); }
		}

		public static string SqlViewer_waitControl_Caption
		{
			get { return ResourceManager.GetString("SqlViewer_waitControl_Caption"); }
		}

		public static string SearchResultPopup_Navigate
		{
			get { return ResourceManager.GetString("SearchResultPopup_Navigate"); }
		}

		public static string SearchResultPopup_Drop
		{
			get { return ResourceManager.GetString("SearchResultPopup_Drop"); }
		}

		public static string SearchResultPopup_ClearAll
		{
			get { return ResourceManager.GetString("SearchResultPopup_ClearAll"); }
		}

		public static string SqlSearchToolWindow_GroupByType
		{
			get { return ResourceManager.GetString("SqlSearchToolWindow_GroupByType"); }
		}
	}
}
