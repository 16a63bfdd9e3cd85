namespace Devart.DbForge.Oracle
{
	/// <summary>
	/// Strings of the Invalid Object Manager.
	/// </summary>
	internal class OracleCompileManagerRes {
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null))
					resourceMan = new global::System.Resources.ResourceManager("Devart.DbForge.Oracle.OracleCompileManagerRes", typeof(OracleCompileManagerRes).Assembly);
				return resourceMan;
			}
		}

		internal static string CompileManagerView_btCancelRefresh_ToolTip {
			get {
				return ResourceManager.GetString("CompileManagerView_btCancelRefresh_ToolTip", resourceCulture);
			}
		}

		internal static string CompileManagerView_btExportToCsv_Text {
			get {
				return ResourceManager.GetString("CompileManagerView_btExportToCsv_Text", resourceCulture);
			}
		}

		internal static string CompileManagerView_btExportToCsv_ToolTip {
			get {
				return ResourceManager.GetString("CompileManagerView_btExportToCsv_ToolTip", resourceCulture);
			}
		}

		internal static string CompileManagerView_btFix_Text {
			get {
				return ResourceManager.GetString("CompileManagerView_btFix_Text", resourceCulture);
			}
		}

		internal static string CompileManagerView_btFix_ToolTip {
			get {
				return ResourceManager.GetString("CompileManagerView_btFix_ToolTip", resourceCulture);
			}
		}

		internal static string CompileManagerView_btRefresh_Text {
			get {
				return ResourceManager.GetString("CompileManagerView_btRefresh_Text", resourceCulture);
			}
		}

		internal static string CompileManagerView_btRefresh_ToolTip {
			get {
				return ResourceManager.GetString("CompileManagerView_btRefresh_ToolTip", resourceCulture);
			}
		}

		internal static string CompileManagerView_btScriptChanges_ToolTip {
			get {
				return ResourceManager.GetString("CompileManagerView_btScriptChanges_ToolTip", resourceCulture);
			}
		}

		internal static string CompileManagerView_chkIncludeAllAction_Properties_Caption {
			get {
				return ResourceManager.GetString("CompileManagerView_chkIncludeAllAction_Properties_Caption", resourceCulture);
			}
		}

		internal static string CompileManagerView_lbNoActionRequired_Text {
			get {
				return ResourceManager.GetString("CompileManagerView_lbNoActionRequired_Text", resourceCulture);
			}
		}

		internal static string CompileManagerView_lbNoFragmentedIndexesFound_Text {
			get {
				return ResourceManager.GetString("CompileManagerView_lbNoFragmentedIndexesFound_Text", resourceCulture);
			}
		}

		internal static string CompileManagerView_lbSelectConnectionAndDatabase_Text {
			get {
				return ResourceManager.GetString("CompileManagerView_lbSelectConnectionAndDatabase_Text", resourceCulture);
			}
		}

		internal static string CompileObjectTypesPopupControl_chkAllObjects_Properties_Caption {
			get {
				return ResourceManager.GetString("CompileObjectTypesPopupControl_chkAllObjects_Properties_Caption", resourceCulture);
			}
		}
	}
}
