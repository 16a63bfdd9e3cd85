using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;

namespace Licensing
{
	internal partial class ActivationLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Returns "" for an unsupported type or a missing attribute and never throws.
		/// </summary>
		private String GetAssemblyAttribute(Assembly thisExe, System.Type type)
		{
			try
			{
				if (type == typeof(System.Reflection.AssemblyCompanyAttribute))
				{
					// Indexing [0] throws when the attribute is absent; the catch below turns that
					// into "".
					AssemblyCompanyAttribute objAttribute = (AssemblyCompanyAttribute)thisExe.GetCustomAttributes(type, false)[0];
					return objAttribute.Company.ToString();
				}
				else if (type == typeof(System.Reflection.AssemblyCopyrightAttribute))
				{
					AssemblyCopyrightAttribute objAttribute = (AssemblyCopyrightAttribute)thisExe.GetCustomAttributes(type, false)[0];
					return objAttribute.Copyright.ToString();
				}
				else if (type == typeof(System.Reflection.AssemblyDescriptionAttribute))
				{
					AssemblyDescriptionAttribute objAttribute = (AssemblyDescriptionAttribute)thisExe.GetCustomAttributes(type, false)[0];
					return objAttribute.Description.ToString();
				}
				else if (type == typeof(System.Reflection.AssemblyProductAttribute))
				{
					AssemblyProductAttribute objAttribute = (AssemblyProductAttribute)thisExe.GetCustomAttributes(type, false)[0];
					return objAttribute.Product.ToString();
				}
				else if (type == typeof(System.Reflection.AssemblyTitleAttribute))
				{
					AssemblyTitleAttribute objAttribute = (AssemblyTitleAttribute)thisExe.GetCustomAttributes(type, false)[0];
					return objAttribute.Title.ToString();
				}
				else if (type == typeof(System.Reflection.AssemblyTrademarkAttribute))
				{
					AssemblyTrademarkAttribute objAttribute = (AssemblyTrademarkAttribute)thisExe.GetCustomAttributes(type, false)[0];
					return objAttribute.Trademark.ToString();
				}
				else if (type == typeof(System.Reflection.AssemblyVersionAttribute))
				{
					// The version comes from the assembly name, not from an
					// AssemblyVersionAttribute instance.
					System.Version objReturn = thisExe.GetName().Version;
					return objReturn.ToString().Replace("()", "").Replace("<>", "");
				}
				else if (type == typeof(System.Reflection.AssemblyName))
				{
					return thisExe.GetName().Name;
				}
				else
					return "";
			}
			catch
			{
				return "";
			}
		}

		internal static void ShowMessage(string message)
		{
		}

		internal static void WriteToResponse(string txt) {
			try { 
			// Outside a web request HttpContext.Current is null and nothing is written; any
			// exception from the response is swallowed.
			if ((HttpContext.Current != null) && (HttpContext.Current.Response != null))
			{
				HttpContext.Current.Response.Write(txt);
			}
			} catch {}
		}

		/// <summary>
		/// The first result is cached in VolumeSerial. A failure returns "" without caching, so the
		/// next call tries again.
		/// </summary>
		private static string GetExecutablePath() {
			try { 
			if (ActivationLicenseProvider.VolumeSerial == null) {
				Assembly a = Assembly.GetEntryAssembly();
				
				// GetEntryAssembly is null when the process was started by unmanaged code, as
				// under an ASP.NET host, so the process image path is read instead.
				if (a == null) {
					try {
						// 260 characters is the classic Windows path limit; a longer path is cut
						// to fit the buffer.
						const int nbuffmax = 260;
						StringBuilder sb = new StringBuilder(nbuffmax);
						// A null module handle asks for the path of the process's own executable
						// file.
						GetModuleFileName(IntPtr.Zero, sb, sb.Capacity);
						ActivationLicenseProvider.VolumeSerial = Path.GetFullPath(sb.ToString());
						return ActivationLicenseProvider.VolumeSerial;
					}
					catch {
						string EscapedCodeBase = a.EscapedCodeBase;
						Uri uri = new Uri(EscapedCodeBase);
						
						if (uri.Scheme == Uri.UriSchemeHttp) {
							ActivationLicenseProvider.VolumeSerial = ToLocalFilePath(EscapedCodeBase);
						} else {
							ActivationLicenseProvider.VolumeSerial = uri.ToString();
						}
						return ActivationLicenseProvider.VolumeSerial;
					}
				}

				string EscapedCodeBase1 = a.EscapedCodeBase;
				Uri uri1 = new Uri(EscapedCodeBase1);
				
				if (uri1.Scheme == Uri.UriSchemeHttp)
				{
					ActivationLicenseProvider.VolumeSerial = ToLocalFilePath(EscapedCodeBase1);
				}
				else
				{
					ActivationLicenseProvider.VolumeSerial = uri1.ToString();
				}
			}
			return ActivationLicenseProvider.VolumeSerial;
			} catch {return "";}
		}

		internal static string ToLocalFilePath (string Value) {
			// Uri splits off anything after '#' as the fragment, so it is appended back to keep
			// such a path whole.
			System.Uri uriValue = new System.Uri(Value);
			return uriValue.LocalPath + uriValue.Fragment;
		}

		/// <summary>
		/// Builds a six-group key under SyncRoot. With vcVersionID set and a cached CompanyName of
		/// at least 29 characters, it slices that string instead of reading machine identifiers.
		/// </summary>
		internal static string BuildCachedKeyA
		(
			bool MarketID,
			bool BuildID,
			bool ModuleID,
			bool VersionID,
			bool vcOS,
			bool vcBinding,
			bool vcVersionID
		)
		{
			lock (ActivationLicenseProvider.SyncRoot)
			{
				if (((vcVersionID) && (ActivationLicenseProvider.CompanyName != null)) && (ActivationLicenseProvider.CompanyName.Length >= Convert.ToInt32(29)))
				{
					return SliceKeyParts(ActivationLicenseProvider.CompanyName, MarketID, BuildID, ModuleID, VersionID, vcOS, vcBinding);
				}
				else
				{
					String KeyPrefix = "";

					if (vcOS)
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetProcessorId()));
						// ToString("X") is not zero-padded, so a byte below 0x10 gives one digit
						// and a group can be two to four characters long.
						KeyPrefix = MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X") + '-';
					}
					else
					{
						KeyPrefix = "SEBE-5A33-A35E-8BA9";
					}
					if (MarketID)
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetBiosSerialNumber()));
						KeyPrefix += MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X") + '-';
					}
					else
					{
						// The fallback hashes the key built so far, so changing any earlier group,
						// or the order of these steps, changes every later group.
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(KeyPrefix));
						KeyPrefix += MCbuf[6].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[7].ToString("X") + '-';
					}
					if (BuildID)
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetWmiMacAddress()));
						KeyPrefix += MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X") + '-';
					}
					else
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(KeyPrefix));
						// Indexing up to 15 expects atp to return at least 16 bytes; a shorter
						// result throws IndexOutOfRangeException, which nothing here catches.
						KeyPrefix += MCbuf[15].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[7].ToString("X") + '-';
					}
					if (ModuleID)
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetCpuBoardId()));
						KeyPrefix += MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X") + '-';
					}
					else
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(KeyPrefix));
						KeyPrefix += MCbuf[2].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[14].ToString("X") + '-';
					}
					if (VersionID)
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetAssemblyVersion()));
						KeyPrefix = KeyPrefix + MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X") + '-';
					}
					else
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(KeyPrefix));
						KeyPrefix = KeyPrefix + MCbuf[1].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[9].ToString("X") + '-';
					}
					// The last group gets no trailing separator, unlike the five before it.
					if (vcBinding)
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetMacBinding()));
						KeyPrefix = KeyPrefix + MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X");
					}
					else
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(KeyPrefix));
						KeyPrefix = KeyPrefix + MCbuf[6].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[8].ToString("X");
					}
					return KeyPrefix;
				}
			}
		}

		internal static string GetPrimaryLabel()
		{
			return Support.StringTable.atr(230);
		}

		internal static string GetSecondaryLabel()
		{
			return "";
		}

		internal static string BuildKeyForMode
		(
			bool UserID,
			bool UniqueID,
			bool ODBCID,
			bool EXEID,
			bool vcOS,
			bool vcUnique
		)
		{
			// Arguments bind by position, so UserID reaches BuildCachedKeyB or BuildCachedKeyC as
			// UserKey, UniqueID as UserID, and so on. The final true lets a cached key of at least
			// 29 characters be reused.
			if (GetSecondaryLabel() == "BC4")
			{
				return BuildCachedKeyB(UserID, UniqueID, ODBCID, EXEID, vcOS, vcUnique, true);
			}
			else
			{
				return BuildCachedKeyC(UserID, UniqueID, ODBCID, EXEID, vcOS, vcUnique, true);
			}
		}
		
		/// <summary>
		/// Same steps as BuildCachedKeyA, but the cached key comes from ProductCode and the fifth
		/// group from GetModalId.
		/// </summary>
		internal static string  BuildCachedKeyB
		(
			bool UserKey,
			bool UserID,
			bool UniqueID,
			bool ODBCID,
			bool vcOS,
			bool vcUnique,
			bool vcUniqueID
		)
		{
			// Assigned inside the lock and returned after the lock is released.
			string returnKey;
			lock (ActivationLicenseProvider.SyncRoot)
			{
				if (((vcUniqueID) && (ActivationLicenseProvider.ProductCode != null)) && (ActivationLicenseProvider.ProductCode.Length >= Convert.ToInt32(29)))
				{
					returnKey = SliceKeyParts(ActivationLicenseProvider.ProductCode, UserKey, UserID, UniqueID, ODBCID, vcOS, vcUnique);
				}
				else
				{
					string KeyPrefix = "";
					if (vcOS)
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetProcessorId()));
						KeyPrefix = MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X") + '-';
					}
					else
					{
						KeyPrefix = "SEBE-5A33-A35E-8BA9";
					}
					if (UserKey)
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetBiosSerialNumber()));
						KeyPrefix += MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X") + '-';
					}
					else
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(KeyPrefix));
						KeyPrefix += MCbuf[6].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[7].ToString("X") + '-';
					}
					if (UserID)
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetWmiMacAddress()));
						KeyPrefix += MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X") + '-';
					}
					else
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(KeyPrefix));
						KeyPrefix += MCbuf[15].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[7].ToString("X") + '-';
					}
					if (UniqueID)
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetCpuBoardId()));
						KeyPrefix += MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X") + '-';
					}
					else
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(KeyPrefix));
						KeyPrefix = KeyPrefix + MCbuf[2].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[14].ToString("X") + '-';
					}
					if (ODBCID)
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetModalId()));
						KeyPrefix += MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X") + '-';
					}
					else
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(KeyPrefix));
						KeyPrefix = KeyPrefix + MCbuf[1].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[9].ToString("X") + '-';
					}
					if (vcUnique)
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetMacBinding()));
						KeyPrefix += MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X");
					}
					else
					{
						Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(KeyPrefix));
						KeyPrefix = KeyPrefix + MCbuf[6].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[8].ToString("X");
					}
					returnKey = KeyPrefix;
				}
			}
			return returnKey;
		}
		
		/// <summary>
		/// Requires KeyPrefix to hold at least 29 characters: six four-character groups at offsets
		/// 0, 5, 10, 15, 20 and 25, with one separator after each of the first five (6 × 4 + 5 =
		/// 29). A shorter string throws ArgumentOutOfRangeException, so callers check the length
		/// first.
		/// </summary>
		internal static string SliceKeyParts
		(
			String KeyPrefix,
			bool MarketID,
			bool BuildID,
			bool ModuleID,
			bool VersionID,
			bool vcOS,
			bool vcBinding
		)
		{
			String retKey = "";
			if (vcOS)
			{
				retKey = KeyPrefix.Substring(0, 4) + '-';
			}
			else
			{
				retKey = "SEBE-5A33-A35E-8BA9";
			}
			if (MarketID)
			{
				retKey = retKey + KeyPrefix.Substring(5, 4) + '-';
			}
			else
			{
				// A group not taken from the cached key is derived from the key built so far, so
				// it depends on every earlier group and on this order of steps.
				Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(retKey));
				retKey += MCbuf[6].ToString("X");
				retKey = retKey + MCbuf[7].ToString("X") + '-';
			}
			if (BuildID)
			{
				retKey = retKey + KeyPrefix.Substring(10, 4) + '-';
			}
			else
			{
				Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(retKey));
				retKey += MCbuf[15].ToString("X");
				retKey = retKey + MCbuf[7].ToString("X") + '-';
			}
			if (ModuleID)
			{
				retKey = retKey + KeyPrefix.Substring(15, 4) + '-';
			}
			else
			{
				Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(retKey));
				retKey += MCbuf[2].ToString("X");
				retKey = retKey + MCbuf[14].ToString("X") + '-';
			}
			if (VersionID)
			{
				retKey = retKey + KeyPrefix.Substring(20, 4) + '-';
			}
			else
			{
				Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(retKey));
				retKey += MCbuf[1].ToString("X");
				retKey = retKey + MCbuf[9].ToString("X") + '-';
			}
			if (vcBinding)
			{
				retKey += KeyPrefix.Substring(25, 4);
			}
			else
			{
				Byte[] MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(retKey));
				retKey += MCbuf[6].ToString("X");
				retKey += MCbuf[8].ToString("X");
			}
			return retKey;
		}
		
		/// <summary>
		/// Same steps as BuildCachedKeyB, but the cached key comes from ProductTitle, the third
		/// group from GetAdapterAddress and the fifth group from GetMyDataBaseId.
		/// </summary>
		internal static string  BuildCachedKeyC
		(
			bool UserKey,
			bool UserID,
			bool UniqueID,
			bool ODBCID,
			bool vcOS,
			bool vcUnique,
			bool vcUniqueID
		)
		{
			string returnKey ;
			lock (ActivationLicenseProvider.SyncRoot)
			{
				if (((vcUniqueID) && (ActivationLicenseProvider.ProductTitle != null)) && (ActivationLicenseProvider.ProductTitle.Length >= 29))
				{
					returnKey = SliceKeyParts(ActivationLicenseProvider.ProductTitle, UserKey, UserID, UniqueID, ODBCID, vcOS, vcUnique);
				}
				else
				{
					string KeyPrefix = "";
					Byte[] MCbuf;
					
					if (vcOS)
					{
						MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetProcessorId()));
						KeyPrefix = MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X") + '-';
					}
					else
					{
						KeyPrefix = "SEBE-5A33-A35E-8BA9";
					}
					if (UserKey)
					{
						MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetBiosSerialNumber()));
						KeyPrefix += MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X") + '-';
					}
					else
					{
						MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(KeyPrefix));
						KeyPrefix += MCbuf[6].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[7].ToString("X") + '-';
					}
					if (UserID)
					{
						MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetAdapterAddress()));
						KeyPrefix += MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X") + '-';
					}
					else
					{
						MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(KeyPrefix));
						KeyPrefix += MCbuf[15].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[7].ToString("X") + '-';
					}
					if (UniqueID)
					{
						MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetCpuBoardId()));
						KeyPrefix += MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X") + '-';
					}
					else
					{
						MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(KeyPrefix));
						KeyPrefix = KeyPrefix + MCbuf[2].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[14].ToString("X") + '-';
					}
					if (ODBCID)
					{
						MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetMyDataBaseId()));
						KeyPrefix = KeyPrefix + MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X") + '-';
					}
					else
					{
						MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(KeyPrefix));
						KeyPrefix = KeyPrefix + MCbuf[1].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[9].ToString("X") + '-';
					}
					if (vcUnique)
					{
						MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(GetMacBinding()));
						KeyPrefix = KeyPrefix + MCbuf[11 - 8].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[19 - 8].ToString("X");
					}
					else
					{
						MCbuf = Support.StringTable.atp(System.Text.Encoding.Unicode.GetBytes(KeyPrefix));
						KeyPrefix = KeyPrefix + MCbuf[6].ToString("X");
						KeyPrefix = KeyPrefix + MCbuf[8].ToString("X");
					}
					returnKey = KeyPrefix;
				}
			}
			return returnKey ;
		}
	}
}
