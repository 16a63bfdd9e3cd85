namespace Devart.DbForge.Oracle
{
	/// <summary>
	/// Strings of the Security Manager's editor pages.
	/// </summary>
	internal class OracleObjectEditorsRes {
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null))
					resourceMan = new global::System.Resources.ResourceManager("Devart.DbForge.Oracle.OracleObjectEditorsRes", typeof(OracleObjectEditorsRes).Assembly);
				return resourceMan;
			}
		}

		internal static string OracleObjectPrivilegeEditorPage_lbUsers_Text {
			get {
				return ResourceManager.GetString("OracleObjectPrivilegeEditorPage_lbUsers_Text", resourceCulture);
			}
		}

		internal static string OracleProfileGeneralEditorPage_lbCpuPerSession_Text {
			get {
				return ResourceManager.GetString("OracleProfileGeneralEditorPage_lbCpuPerSession_Text", resourceCulture);
			}
		}

		internal static string OracleProfileGeneralEditorPage_lbCpuPerCall_Text {
			get {
				return ResourceManager.GetString("OracleProfileGeneralEditorPage_lbCpuPerCall_Text", resourceCulture);
			}
		}

		internal static string OracleProfileGeneralEditorPage_lbConnectTime_Text {
			get {
				return ResourceManager.GetString("OracleProfileGeneralEditorPage_lbConnectTime_Text", resourceCulture);
			}
		}

		internal static string OracleProfileGeneralEditorPage_lbIdleTime_Text {
			get {
				return ResourceManager.GetString("OracleProfileGeneralEditorPage_lbIdleTime_Text", resourceCulture);
			}
		}

		internal static string OracleProfileGeneralEditorPage_lbPrivateSga_Text {
			get {
				return ResourceManager.GetString("OracleProfileGeneralEditorPage_lbPrivateSga_Text", resourceCulture);
			}
		}

		internal static string OracleProfileGeneralEditorPage_lbLogicalReadsPerCall_Text {
			get {
				return ResourceManager.GetString("OracleProfileGeneralEditorPage_lbLogicalReadsPerCall_Text", resourceCulture);
			}
		}

		internal static string OracleProfileGeneralEditorPage_lbLogicalReadsPerSession_Text {
			get {
				return ResourceManager.GetString("OracleProfileGeneralEditorPage_lbLogicalReadsPerSession_Text", resourceCulture);
			}
		}

		internal static string OracleProfileGeneralEditorPage_lbSessionsPerUser_Text {
			get {
				return ResourceManager.GetString("OracleProfileGeneralEditorPage_lbSessionsPerUser_Text", resourceCulture);
			}
		}

		internal static string OracleProfileGeneralEditorPage_lbCompositeLimit_Text {
			get {
				return ResourceManager.GetString("OracleProfileGeneralEditorPage_lbCompositeLimit_Text", resourceCulture);
			}
		}

		internal static string OracleProfileGeneralEditorPage_lbName_Text {
			get {
				return ResourceManager.GetString("OracleProfileGeneralEditorPage_lbName_Text", resourceCulture);
			}
		}

		internal static string OracleProfilePasswordEditorPage_lbLockTime_Text {
			get {
				return ResourceManager.GetString("OracleProfilePasswordEditorPage_lbLockTime_Text", resourceCulture);
			}
		}

		internal static string OracleProfilePasswordEditorPage_lbFailedLoginAttempts_Text {
			get {
				return ResourceManager.GetString("OracleProfilePasswordEditorPage_lbFailedLoginAttempts_Text", resourceCulture);
			}
		}

		internal static string OracleProfilePasswordEditorPage_lbVerifyFunction_Text {
			get {
				return ResourceManager.GetString("OracleProfilePasswordEditorPage_lbVerifyFunction_Text", resourceCulture);
			}
		}

		internal static string OracleProfilePasswordEditorPage_lbReuseTime_Text {
			get {
				return ResourceManager.GetString("OracleProfilePasswordEditorPage_lbReuseTime_Text", resourceCulture);
			}
		}

		internal static string OracleProfilePasswordEditorPage_lbReuseMax_Text {
			get {
				return ResourceManager.GetString("OracleProfilePasswordEditorPage_lbReuseMax_Text", resourceCulture);
			}
		}

		internal static string OracleProfilePasswordEditorPage_lbGraceTime_Text {
			get {
				return ResourceManager.GetString("OracleProfilePasswordEditorPage_lbGraceTime_Text", resourceCulture);
			}
		}

		internal static string OracleProfilePasswordEditorPage_lbLifeTime_Text {
			get {
				return ResourceManager.GetString("OracleProfilePasswordEditorPage_lbLifeTime_Text", resourceCulture);
			}
		}

		internal static string OracleRoleEditorPage_lbTablespaceDefault_Text {
			get {
				return ResourceManager.GetString("OracleRoleEditorPage_lbTablespaceDefault_Text", resourceCulture);
			}
		}

		internal static string OracleRolePrivilegeEditorPage_colDefault_ColumnName {
			get {
				return ResourceManager.GetString("OracleRolePrivilegeEditorPage_colDefault_ColumnName", resourceCulture);
			}
		}

		internal static string OracleUserEditorPage_lbTablespaceDefault_Text {
			get {
				return ResourceManager.GetString("OracleUserEditorPage_lbTablespaceDefault_Text", resourceCulture);
			}
		}

		internal static string OracleUserEditorPage_lbTablespaceTemporary_Text {
			get {
				return ResourceManager.GetString("OracleUserEditorPage_lbTablespaceTemporary_Text", resourceCulture);
			}
		}

		internal static string OracleUserEditorPage_chkExpired_Text {
			get {
				return ResourceManager.GetString("OracleUserEditorPage_chkExpired_Text", resourceCulture);
			}
		}

		internal static string OracleUserEditorPage_chkLocked_Text {
			get {
				return ResourceManager.GetString("OracleUserEditorPage_chkLocked_Text", resourceCulture);
			}
		}

		internal static string OracleUserEditorPage_lbProfile_Text {
			get {
				return ResourceManager.GetString("OracleUserEditorPage_lbProfile_Text", resourceCulture);
			}
		}

		internal static string OracleUserEditorPage_lbExternal_Text {
			get {
				return ResourceManager.GetString("OracleUserEditorPage_lbExternal_Text", resourceCulture);
			}
		}

		internal static string OracleUserEditorPage_lbAuthentication_Text {
			get {
				return ResourceManager.GetString("OracleUserEditorPage_lbAuthentication_Text", resourceCulture);
			}
		}

		internal static string OracleUserQuotaEditorPage_colName_Caption {
			get {
				return ResourceManager.GetString("OracleUserQuotaEditorPage_colName_Caption", resourceCulture);
			}
		}

		internal static string OracleUserQuotaEditorPage_colQuota_Caption {
			get {
				return ResourceManager.GetString("OracleUserQuotaEditorPage_colQuota_Caption", resourceCulture);
			}
		}

		internal static string OracleUserQuotaEditorPage_gbTablespace_Text {
			get {
				return ResourceManager.GetString("OracleUserQuotaEditorPage_gbTablespace_Text", resourceCulture);
			}
		}

		internal static string OracleUserQuotaEditorPage_lbQuota_Text {
			get {
				return ResourceManager.GetString("OracleUserQuotaEditorPage_lbQuota_Text", resourceCulture);
			}
		}

		internal static string OracleUserQuotaEditorPage_lbUnit_Text {
			get {
				return ResourceManager.GetString("OracleUserQuotaEditorPage_lbUnit_Text", resourceCulture);
			}
		}

		internal static string OracleUserQuotaEditorPage_lbQuotaValue_Text {
			get {
				return ResourceManager.GetString("OracleUserQuotaEditorPage_lbQuotaValue_Text", resourceCulture);
			}
		}
	}
}
