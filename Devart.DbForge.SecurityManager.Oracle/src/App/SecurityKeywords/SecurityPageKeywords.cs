namespace App.SecurityKeywords
{
	/// <summary>
	/// The help keywords of the Security Manager's pages.
	/// </summary>
	internal static class SecurityPageKeywords
	{
		public const string UserGeneralPage = "Devart.DbForge.Oracle.SecurityManager.UserGeneralPage";
		public const string UserRolePrivilegesPage = "Devart.DbForge.Oracle.SecurityManager.UserRolePrivilegesPage";
		public const string UserObjectPrivilegesPage = "Devart.DbForge.Oracle.SecurityManager.UserObjectPrivilegesPage";
		public const string TablespaceQuotasPage = "Devart.DbForge.Oracle.SecurityManager.TablespaceQuotasPage";
		public const string RoleGeneralPage = "Devart.DbForge.Oracle.SecurityManager.RoleGeneralPage";
		public const string RoleRolePrivilegesPage = "Devart.DbForge.Oracle.SecurityManager.RoleRolePrivilegesPage";
		public const string RoleSystemPrivilegesPage = "Devart.DbForge.Oracle.SecurityManager.RoleSystemPrivilegesPage";
		public const string RoleObjectPrivilegesPage = "Devart.DbForge.Oracle.SecurityManager.RoleObjectPrivilegesPage";
		public const string ProfilePasswordLimitsPage = "Devart.DbForge.Oracle.SecurityManager.ProfilePasswordLimitsPage";
		public const string UsersPage = "Devart.DbForge.Oracle.SecurityManager.UsersPage";
	}
}
