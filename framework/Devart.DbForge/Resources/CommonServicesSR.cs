namespace Devart.DbForge
{
	/// <summary>
	/// Strings of the studio's common services.
	/// </summary>
	public static class CommonServicesSR
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get { return resourceMan ?? (resourceMan = new System.Resources.ResourceManager("Devart.DbForge.CommonServicesSR", typeof(CommonServicesSR).Assembly)); }
		}

		public static string PleaseWait { get { return ResourceManager.GetString("PleaseWait"); } }
		public static string ScriptChangesCmdText { get { return ResourceManager.GetString("ScriptChangesCmdText"); } }
		public static string ScriptChangesToClipboardCmdText { get { return ResourceManager.GetString("ScriptChangesToClipboardCmdText"); } }
		public static string ScriptChangesToClipboardCmdTooltip { get { return ResourceManager.GetString("ScriptChangesToClipboardCmdTooltip"); } }
		public static string ScriptChangesToQueryCmdText { get { return ResourceManager.GetString("ScriptChangesToQueryCmdText"); } }
		public static string ScriptChangesToQueryCmdTooltip { get { return ResourceManager.GetString("ScriptChangesToQueryCmdTooltip"); } }
		public static string SqlSearchTextBeforeSearch { get { return ResourceManager.GetString("SqlSearchTextBeforeSearch"); } }
		public static string SqlSearchNoMatchesFound { get { return ResourceManager.GetString("SqlSearchNoMatchesFound"); } }
		public static string SqlSearchObjectsString { get { return ResourceManager.GetString("SqlSearchObjectsString"); } }
		public static string SqlSearchNoObjectsFound { get { return ResourceManager.GetString("SqlSearchNoObjectsFound"); } }
		public static string SqlSearchObjectTypesString { get { return ResourceManager.GetString("SqlSearchObjectTypesString"); } }
		public static string SqlSearchFoundMatchesPattern { get { return ResourceManager.GetString("SqlSearchFoundMatchesPattern"); } }
		public static string SqlSearchBody { get { return ResourceManager.GetString("SqlSearchBody"); } }
		public static string SqlSearchName { get { return ResourceManager.GetString("SqlSearchName"); } }
		public static string SqlSearchDataModeTooltip { get { return ResourceManager.GetString("SqlSearchDataModeTooltip"); } }
		public static string SqlSearchNameSourceTooltip { get { return ResourceManager.GetString("SqlSearchNameSourceTooltip"); } }
		public static string SqlSearchDefaultDataValue { get { return ResourceManager.GetString("SqlSearchDefaultDataValue"); } }
		public static string SqlSearchDefaultObjectValue { get { return ResourceManager.GetString("SqlSearchDefaultObjectValue"); } }
		public static string NavigateToDataHint { get { return ResourceManager.GetString("NavigateToDataHint"); } }
		public static string NavigateToSourceHint { get { return ResourceManager.GetString("NavigateToSourceHint"); } }
		public static string SqlSearchColumnName { get { return ResourceManager.GetString("SqlSearchColumnName"); } }
		public static string SqlSearchColumnSchema { get { return ResourceManager.GetString("SqlSearchColumnSchema"); } }
		public static string SqlSearchColumnDatabase { get { return ResourceManager.GetString("SqlSearchColumnDatabase"); } }
		public static string SqlSearchColumnObjectType { get { return ResourceManager.GetString("SqlSearchColumnObjectType"); } }
		public static string SqlSearchColumnMatchesCount { get { return ResourceManager.GetString("SqlSearchColumnMatchesCount"); } }
		public static string SqlSearchColumnFoundIn { get { return ResourceManager.GetString("SqlSearchColumnFoundIn"); } }
	}
}
