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
	}
}
