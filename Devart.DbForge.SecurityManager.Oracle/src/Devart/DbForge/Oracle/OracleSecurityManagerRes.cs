namespace Devart.DbForge.Oracle
{
	/// <summary>
	/// Strings of the Security Manager's lists.
	/// </summary>
	internal class OracleSecurityManagerRes {
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null))
					resourceMan = new global::System.Resources.ResourceManager("Devart.DbForge.Oracle.OracleSecurityManagerRes", typeof(OracleSecurityManagerRes).Assembly);
				return resourceMan;
			}
		}

		internal static string OracleUserCollectionViewer_colAccountStatus_Caption {
			get {
				return ResourceManager.GetString("OracleUserCollectionViewer_colAccountStatus_Caption", resourceCulture);
			}
		}

		internal static string OracleUserCollectionViewer_colDefaultTablespace_Caption {
			get {
				return ResourceManager.GetString("OracleUserCollectionViewer_colDefaultTablespace_Caption", resourceCulture);
			}
		}

		internal static string OracleUserCollectionViewer_colTemporaryTablespace_Caption {
			get {
				return ResourceManager.GetString("OracleUserCollectionViewer_colTemporaryTablespace_Caption", resourceCulture);
			}
		}

		internal static string OracleUserCollectionViewer_colProfile_Caption {
			get {
				return ResourceManager.GetString("OracleUserCollectionViewer_colProfile_Caption", resourceCulture);
			}
		}

		internal static string OracleUserCollectionViewer_colPasswordExpired_Caption {
			get {
				return ResourceManager.GetString("OracleUserCollectionViewer_colPasswordExpired_Caption", resourceCulture);
			}
		}

		internal static string OracleUserCollectionViewer_colAccountLocked_Caption {
			get {
				return ResourceManager.GetString("OracleUserCollectionViewer_colAccountLocked_Caption", resourceCulture);
			}
		}

		internal static string OracleUserCollectionViewer_colCreated_Caption {
			get {
				return ResourceManager.GetString("OracleUserCollectionViewer_colCreated_Caption", resourceCulture);
			}
		}
	}
}
