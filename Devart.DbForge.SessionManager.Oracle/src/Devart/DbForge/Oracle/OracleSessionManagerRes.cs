namespace Devart.DbForge.Oracle
{
	/// <summary>
	/// Strings of the Session Manager.
	/// </summary>
	internal class OracleSessionManagerRes {
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null))
					resourceMan = new global::System.Resources.ResourceManager("Devart.DbForge.Oracle.OracleSessionManagerRes", typeof(OracleSessionManagerRes).Assembly);
				return resourceMan;
			}
		}

		internal static string OracleSessionManager_btDisconnectSession_Caption {
			get {
				return ResourceManager.GetString("OracleSessionManager_btDisconnectSession_Caption", resourceCulture);
			}
		}

		internal static string OracleSessionManager_btDisconnectSession_Hint {
			get {
				return ResourceManager.GetString("OracleSessionManager_btDisconnectSession_Hint", resourceCulture);
			}
		}

		internal static string OracleSessionManager_btTraceDisable_Caption {
			get {
				return ResourceManager.GetString("OracleSessionManager_btTraceDisable_Caption", resourceCulture);
			}
		}

		internal static string OracleSessionManager_btTraceDisable_Hint {
			get {
				return ResourceManager.GetString("OracleSessionManager_btTraceDisable_Hint", resourceCulture);
			}
		}

		internal static string OracleSessionManager_btTraceEnable_Caption {
			get {
				return ResourceManager.GetString("OracleSessionManager_btTraceEnable_Caption", resourceCulture);
			}
		}

		internal static string OracleSessionManager_btTraceEnable_Hint {
			get {
				return ResourceManager.GetString("OracleSessionManager_btTraceEnable_Hint", resourceCulture);
			}
		}

		internal static string OracleSessionManager_miDisconnectSession_Caption {
			get {
				return ResourceManager.GetString("OracleSessionManager_miDisconnectSession_Caption", resourceCulture);
			}
		}

		internal static string OracleSessionManager_miDisconnectSession_Hint {
			get {
				return ResourceManager.GetString("OracleSessionManager_miDisconnectSession_Hint", resourceCulture);
			}
		}

		internal static string OracleSessionManager_miTraceDisable_Caption {
			get {
				return ResourceManager.GetString("OracleSessionManager_miTraceDisable_Caption", resourceCulture);
			}
		}

		internal static string OracleSessionManager_miTraceDisable_Hint {
			get {
				return ResourceManager.GetString("OracleSessionManager_miTraceDisable_Hint", resourceCulture);
			}
		}

		internal static string OracleSessionManager_miTraceEnable_Caption {
			get {
				return ResourceManager.GetString("OracleSessionManager_miTraceEnable_Caption", resourceCulture);
			}
		}

		internal static string OracleSessionManager_miTraceEnable_Hint {
			get {
				return ResourceManager.GetString("OracleSessionManager_miTraceEnable_Hint", resourceCulture);
			}
		}

		internal static string OracleSessionManager_tpCursors_Text {
			get {
				return ResourceManager.GetString("OracleSessionManager_tpCursors_Text", resourceCulture);
			}
		}

		internal static string OracleSessionManager_tpStatistics_Text {
			get {
				return ResourceManager.GetString("OracleSessionManager_tpStatistics_Text", resourceCulture);
			}
		}
	}
}
