namespace Devart.DbForge.Oracle
{
	/// <summary>
	/// Strings of the Invalid Object Manager.
	/// </summary>
	internal class OracleCompileManagerSR {
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null))
					resourceMan = new global::System.Resources.ResourceManager("Devart.DbForge.Oracle.OracleCompileManagerSR", typeof(OracleCompileManagerSR).Assembly);
				return resourceMan;
			}
		}

		internal static string AllSchemas {
			get {
				return ResourceManager.GetString("AllSchemas", resourceCulture);
			}
		}

		internal static string ColumnChecked {
			get {
				return ResourceManager.GetString("ColumnChecked", resourceCulture);
			}
		}

		internal static string ColumnCompiled {
			get {
				return ResourceManager.GetString("ColumnCompiled", resourceCulture);
			}
		}

		internal static string ColumnName {
			get {
				return ResourceManager.GetString("ColumnName", resourceCulture);
			}
		}

		internal static string ColumnOwner {
			get {
				return ResourceManager.GetString("ColumnOwner", resourceCulture);
			}
		}

		internal static string ColumnResult {
			get {
				return ResourceManager.GetString("ColumnResult", resourceCulture);
			}
		}

		internal static string ColumnType {
			get {
				return ResourceManager.GetString("ColumnType", resourceCulture);
			}
		}

		internal static string CompileInvalidObjectsDescription {
			get {
				return ResourceManager.GetString("CompileInvalidObjectsDescription", resourceCulture);
			}
		}

		internal static string CompileInvalidObjectsText {
			get {
				return ResourceManager.GetString("CompileInvalidObjectsText", resourceCulture);
			}
		}

		internal static string CompileManagerView_btStop_ToolTip {
			get {
				return ResourceManager.GetString("CompileManagerView_btStop_ToolTip", resourceCulture);
			}
		}

		internal static string SelectObjectTypes {
			get {
				return ResourceManager.GetString("SelectObjectTypes", resourceCulture);
			}
		}

		internal static string SelectSchemas {
			get {
				return ResourceManager.GetString("SelectSchemas", resourceCulture);
			}
		}
	}
}
