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
	

		public static string SchemaExportWizardCaption
		{
			get { return ResourceManager.GetString("SchemaExportWizardCaption"); }
		}

		public static string DdlOption_IncludeColumnNames
		{
			get { return ResourceManager.GetString("DdlOption_IncludeColumnNames"); }
		}

		public static string DdlOptionDescription_IncludeColumnNames
		{
			get { return ResourceManager.GetString("DdlOptionDescription_IncludeColumnNames"); }
		}

		public static string DdlOption_UseSchemaNamePrefix
		{
			get { return ResourceManager.GetString("DdlOption_UseSchemaNamePrefix"); }
		}

		public static string DdlOption_DisableConstraints
		{
			get { return ResourceManager.GetString("DdlOption_DisableConstraints"); }
		}

		public static string DdlOption_FormatDdlText
		{
			get { return ResourceManager.GetString("DdlOption_FormatDdlText"); }
		}

		public static string DdlOption_IncludeUseDatabase
		{
			get { return ResourceManager.GetString("DdlOption_IncludeUseDatabase"); }
		}

		public static string CreateNewUser
		{
			get { return ResourceManager.GetString("CreateNewUser"); }
		}

		public static string CreateNewRole
		{
			get { return ResourceManager.GetString("CreateNewRole"); }
		}

		public static string CreateNewProfile
		{
			get { return ResourceManager.GetString("CreateNewProfile"); }
		}

		public static string SecurityManager
		{
			get { return ResourceManager.GetString("SecurityManager"); }
		}

		public static string ProjectBuildPropertyPageText
		{
			get { return ResourceManager.GetString("ProjectBuildPropertyPageText"); }
		}
	}
}
