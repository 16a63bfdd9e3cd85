using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using App.AssemblySources;
using Bootstrapper = cg.Bootstrapper;
using CryptoFactory = bm.CryptoFactory;
using MessageCode = yqiFixEg51I70kWw63.MessageCode;
using ResourceLocator = bt.ResourceLocator;

namespace Licensing
{
	internal partial class ActivationLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Calls GetInstance on every access instead of holding a field, so each status call below
		/// goes to whatever instance that method returns at that moment.
		/// </summary>
		private static LicenseHost.LicenseNotifier Notifier
		{
			get { return LicenseHost.LicenseNotifier.GetInstance(); }
		}

		/// <summary>
		/// NoInlining keeps this method in its own stack frame, which Assembly.GetCallingAssembly
		/// further down depends on to report the real caller. The flags select the mode:
		/// createRequest and acceptResponse always return early, checkSignature returns whenever
		/// licenseData decrypts, extractData returns when its payload can be read, and
		/// useSuppliedData takes the license from licensePath or licenseData instead of the saved
		/// key, resources and disk. validateOnly skips the cache lookup and folder creation and
		/// returns null on decode or signature failure instead of ending the process.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal License ResolveLicense(LicenseContext context, Type type, object instance, bool allowExceptions, bool useSuppliedData, bool createRequest, bool acceptResponse, string requestText, string licensePath, byte[] licenseData, bool validateOnly, bool checkSignature, bool extractData)
		{
			Bootstrapper.Initialize();
			if (!validateOnly)
			{
				// The getter's value is thrown away. The notifier is then marked active for the
				// rest of this resolution.
				_ = LicenseHost.LicenseNotifier.IsActive;
				LicenseHost.LicenseNotifier.IsActive = true;
				PrepareProvider(false);
				// The per-assembly cache is only read for a plain lookup. Any supplied-data or
				// side-request flag bypasses it, so those calls always run their own logic, even
				// for an assembly that has already been resolved.
				if (!useSuppliedData && !(createRequest || acceptResponse || checkSignature || extractData))
				{
					// Any exception in the cache lookup is swallowed and the method goes on to
					// full resolution, as if nothing was cached.
					try
					{
						// RuntimeTable holds the cached license object and LicenseTable a bool
						// saying whether it was granted. An entry stored with false returns null
						// without any further checks.
						if (RuntimeTable[type.Assembly.FullName] != null)
						{
							if ((bool)LicenseTable[type.Assembly.FullName])
								return (PendingLicense)RuntimeTable[type.Assembly.FullName];
							return null;
						}
						// A fixed owner type is resolved from a token. If the owner assembly
						// already has a cached result and lists the requested assembly among its
						// references, the owner's result is reused for the requested type.
						Type ownerType = ResolveHandle(33554613);
						if (RuntimeTable[ownerType.Assembly.FullName] != null)
						{
							AssemblyName[] references = ownerType.Assembly.GetReferencedAssemblies();
							for (int i = 0; i < references.Length; i++)
							{
								if (type.Assembly.GetName().FullName == references[i].FullName)
								{
									if ((bool)LicenseTable[ownerType.Assembly.FullName])
										return (PendingLicense)RuntimeTable[ownerType.Assembly.FullName];
									return null;
								}
							}
						}
						else
						{
							AssemblyName[] references = ownerType.Assembly.GetReferencedAssemblies();
							for (int i = 0; i < references.Length; i++)
							{
								if (ownerType.Assembly.GetName().FullName == references[i].FullName)
								{
									type = ownerType;
									break;
								}
							}
						}
					}
					catch
					{
					}
				}
			}

			// Starts as the embedded configuration. Once a license is accepted it is overwritten
			// with that license's values, so it carries the rules that apply through to the end of
			// the method.
			DriveState settings = new DriveState();
			new PendingLicense(this, "");
			// Reads the whole embedded settings resource into raw. It is only decrypted further
			// down, after the side-request branches have had the chance to return.
			BinaryReader resourceReader = new BinaryReader(ResolveHandle(33554607).Assembly.GetManifestResourceStream(CryptoFactory.GetText(334)));
			resourceReader.BaseStream.Position = 0L;
			// Stays empty if decryption fails, so the signature check below sees an empty array
			// rather than stale data.
			byte[] decrypted = new byte[0];
			byte[] raw = resourceReader.ReadBytes((int)resourceReader.BaseStream.Length);

			// placeholder key values
			KeyMaterial = new byte[32];
			// KeyMaterial (32 bytes) and KeyBytes (16 bytes) are the key and IV for every CBC
			// cipher in this file, both in DecryptData and in the request encryption. They must
			// therefore be assigned before any of those calls.
			KeyBytes = new byte[16];

			if (!validateOnly)
			{
				try
				{
					// Creates the shared data folder under the common application data path. Any
					// I/O error is ignored. The same folder string is passed to LoadUsageFile
					// later.
					string dataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + LicenseStrings.DataFolder;
					if (!Directory.Exists(dataFolder))
						Directory.CreateDirectory(dataFolder);
				}
				catch
				{
				}
			}

			// Builds an offline activation request. A random request id is stored in the usage
			// record, and the ASCII text of requestText, or of the local hardware id when
			// requestText is empty, followed by that id is encrypted and saved as Base64 in
			// RequestCode. This branch always returns null; callers read the result from the
			// config store.
			if (createRequest)
			{
				// The current prefix is saved and is restored after the try, so KeyPrefix is back
				// to its old value even when building the request throws.
				string savedPrefix = KeyPrefix;
				KeyPrefix = "";
				try
				{
					BuildLicenseKey(true);
					UsageState requestState = null;
					// The three loaders share one ref, so the record ends up as whatever they
					// leave in it. Null after all three means no stored record was found, and a
					// fresh one is created.
					LoadUsageState(ref requestState, null, true);
					LoadUsageStorage(ref requestState, type, null);
					LoadUsageFile(ref requestState, null, true);
					if (requestState == null)
						requestState = new UsageState();
					SeedRandom(Environment.TickCount);
					// A new id is drawn for each request. The acceptResponse branch later looks
					// for this same id, as text, inside the decrypted response.
					requestState.RequestId = NextRandomInRange(10000000, 2147483646);
					SaveUsageState(ref requestState, type, true, null);
					SymmetricAlgorithm algorithm = CryptoFactory.CreateCipher();
					algorithm.Mode = CipherMode.CBC;
					ICryptoTransform encryptor = algorithm.CreateEncryptor(KeyMaterial, KeyBytes);
					MemoryStream output = new MemoryStream();
					CryptoStream crypto = new CryptoStream(output, encryptor, CryptoStreamMode.Write);
					byte[] request;
					// A null requestText throws here, and the empty catch leaves RequestCode
					// unchanged. Example: requestText "ABC" with id 12345678 encrypts the ASCII
					// bytes of "ABC12345678".
					if (requestText.Length > 0)
						request = Encoding.ASCII.GetBytes(requestText + requestState.RequestId.ToString());
					else
						request = Encoding.ASCII.GetBytes(GetHardwareId(true, true, true, true, true, true) + requestState.RequestId.ToString());
					crypto.Write(request, 0, request.Length);
					crypto.FlushFinalBlock();
					byte[] encrypted = output.ToArray();
					// The Base64 request code is left in ConfigStore for other code to show or
					// send.
					ConfigHolder.ConfigStore.RequestCode = Convert.ToBase64String(encrypted);
					output.Close();
					crypto.Close();
				}
				catch
				{
				}
				KeyPrefix = savedPrefix;
				return null;
			}

			// Completes the exchange. Here requestText holds the Base64 response, which is
			// decrypted and read as UTF-16 text. Every exit restores KeyPrefix, and any exception
			// returns null.
			if (acceptResponse)
			{
				string savedPrefix = KeyPrefix;
				KeyPrefix = "";
				try
				{
					BuildLicenseKey(true);
					UsageState requestState = null;
					LoadUsageState(ref requestState, null, true);
					LoadUsageStorage(ref requestState, type, null);
					LoadUsageFile(ref requestState, null, true);
					// An id of 0 means no request is pending, so a license object is returned at
					// once. If no usage record was loaded at all, requestState is null, this
					// access throws, and the catch returns null.
					if (requestState.RequestId == 0)
					{
						KeyPrefix = savedPrefix;
						return new PendingLicense(this, "");
					}
					byte[] response = DecryptData(Convert.FromBase64String(requestText));
					string text = Encoding.Unicode.GetString(response, 0, response.Length);
					// The match is a plain substring test. Example: stored id 12345678 accepts any
					// response text that contains "12345678" anywhere in it.
					if (text != null && text.Length > 0 && text.IndexOf(requestState.RequestId.ToString()) >= 0)
					{
						// Resetting the id to 0 ends the pending state. While the id is nonzero,
						// the usage-loading loop below reports ActivationPending and skips the
						// license search.
						requestState.RequestId = 0;
						SaveUsageState(ref requestState, type, true, null);
						KeyPrefix = savedPrefix;
						return new PendingLicense(this, "");
					}
					KeyPrefix = savedPrefix;
					return null;
				}
				catch
				{
					KeyPrefix = savedPrefix;
					return null;
				}
			}

			// resourceReader is only closed on success. On failure a normal call carries on with
			// decrypted still empty, and the check below then decides.
			try
			{
				decrypted = DecryptData(raw);
				resourceReader.Close();
			}
			catch (Exception)
			{
				if (validateOnly)
					return null;
			}
			// The embedded data must verify, load and be flagged as a settings file. Otherwise
			// validateOnly returns null, and a normal call ends its own process through
			// TerminateProcess with exit code 1; the return after it is only reached if that call
			// does not end the process.
			if (!settings.VerifySignature(decrypted) || !settings.Load(decrypted) || !settings.IsSettingsFile)
			{
				if (validateOnly)
					return null;
				try
				{
					TerminateProcess(GetCurrentProcess(), 1);
				}
				catch
				{
				}
				return null;
			}
			if (!validateOnly)
			{
				// Keeps the loaded settings for other code. Only while DriveIndex is still -1,
				// which is the first time through, it sets the ping delay in milliseconds and
				// whether pinging is on. Example: 300 seconds gives 300000.
				CurrentDrive = settings;
				if (DriveIndex == -1)
				{
					DriveIndex = settings.PingIntervalSeconds * 1000;
					IsDriveScanned = settings.EnablePing;
				}
			}
			// LicenseFilePath takes the settings prefix. It is the fallback KeyPrefix whenever an
			// accepted license has no prefix of its own.
			if (settings.HasKeyPrefix)
				LicenseFilePath = settings.Prefix;

			// Reports only whether licenseData decrypts to something whose signature verifies
			// against the embedded settings. If decryption throws, the code falls through to the
			// steps below instead of returning.
			if (checkSignature)
			{
				try
				{
					byte[] checkedData = DecryptData(licenseData);
					if (settings.VerifySignature(checkedData))
						return new PendingLicense(this, "");
					return null;
				}
				catch
				{
				}
			}

			// licenseData decrypts to a 4-byte signature length, the signature, and a payload that
			// fills the rest. Example: 100 bytes with a length field of 40 give 40 signature bytes
			// and 100 - 4 - 40 = 56 payload bytes, which are stored in ActivationData. The
			// signature is not checked in this branch.
			if (extractData)
			{
				try
				{
					byte[] unpacked = DecryptData(licenseData);
					MemoryStream stream = new MemoryStream(unpacked);
					BinaryReader reader = new BinaryReader(stream);
					stream.Position = 0L;
					byte[] signature = reader.ReadBytes(reader.ReadInt32());
					byte[] payload = reader.ReadBytes((int)(stream.Length - 4L - signature.Length));
					reader.Close();
					SharedState.SharedStateStore.ActivationData = payload;
					return new PendingLicense(this, "");
				}
				catch
				{
				}
			}

			try
			{
				if (!validateOnly)
				{
					// Clears the server, lock, floating and activation fields before any license
					// is chosen, and sets GraceDays to 28 and RetryCount to 5. An accepted license
					// copies its own values back in later. With no license, the fields keep these
					// values.
					settings.LicenseServer = "";
					settings.GraceDays = 28;
					settings.AllowOfflineGrace = false;
					settings.RetryCount = 5;
					settings.HardwareLockMode = 0;
					settings.RequiresActivation = false;
					settings.HardwareLock = false;
					settings.HasLocks = false;
					settings.IsSettingsFile = false;
					settings.IsFloating = false;
					settings.UseWebService = false;
				}
			}
			catch
			{
			}

			DriveState license = null;
			DriveState lastLicense = null;
			bool activated = false;
			// When the embedded settings enable no limit and no evaluation mode, no license search
			// is needed and the type is accepted at once.
			if (!(settings.UseExpirationDate || settings.UseExpirationDays || settings.UseExecutions || settings.UseRuntime || settings.UseGlobalTime || settings.UseInstances || settings.IsEvaluation))
				return AcceptLicense(type);

			// These flags record why resolution failed. For evaluation builds, the final status
			// picks one of them in a fixed order.
			bool stateRestored = false;
			bool invalid = false;
			bool hardwareMismatch = false;
			bool serverRejected = false;
			UsageState usage = null;
			MessageCode serverCode = MessageCode.None;
			if (!validateOnly)
			{
				// Marks the assembly as granted before the search. Later lookups for this assembly
				// then hit the cache at the top of the method, even though this search has not
				// finished.
				LicenseTable[type.Assembly.FullName] = true;
				RuntimeTable[type.Assembly.FullName] = new PendingLicense(this, "");
				// The source starts as Inbuilt. It becomes HDD or ExternalAssembly when a license
				// is taken from a file, supplied data or a resource, and the status mirroring at
				// the end depends on it.
				Notifier.SetSource(AssemblySource.Inbuilt);
				BuildLicenseKey(true);
				try
				{
					// RandomStateX drives two passes. Pass 0 reads usage with an empty prefix and
					// pass 1 with LicenseFilePath, and pass 1 runs only when the settings define a
					// prefix. The record from the last pass that ran stays in usage.
					RandomStateX = 0u;
					while (RandomStateX < 2u)
					{
						if (RandomStateX > 0u && !settings.HasKeyPrefix)
							break;
						usage = null;
						if (RandomStateX == 0u)
							KeyPrefix = "";
						else
							KeyPrefix = LicenseFilePath;
						BuildLicenseKey(true);
						UsageState registryState = null;
						UsageState fileState = null;
						UsageState backupState = null;
						// Holds the highest revision seen so far, so the newest copy wins across
						// the two stores and the file.
						ulong newest = 0ul;
						bool resave = false;
						LoadUsageState(ref usage, LicenseStrings.PrimaryStore, true);
						if (usage != null)
							newest = usage.Revision;
						// Example: the primary store at revision 4 and the secondary at 7 pick the
						// secondary, and resave is set so the copies are written back with the
						// newer record.
						LoadUsageState(ref registryState, LicenseStrings.SecondaryStore, true);
						if (registryState != null && registryState.Revision > newest)
						{
							resave = true;
							usage = registryState;
							newest = usage.Revision;
						}
						LoadUsageFile(ref fileState, LicenseStrings.DataFolder, true);
						LoadUsageFile(ref backupState, LicenseStrings.BackupStore, true);
						// The backup file fills in when the main file is missing. It replaces the
						// main file only when its revision is higher, and only that replace case
						// sets resave.
						if (backupState != null)
						{
							if (fileState == null)
							{
								fileState = backupState;
							}
							else if (backupState.Revision > fileState.Revision)
							{
								fileState = backupState;
								resave = true;
							}
						}
						// The file copy beats the stores only when it is strictly newer. On a tie
						// the store copy is kept.
						if (fileState != null && fileState.Revision > newest)
							usage = fileState;
						LoadUsageStorage(ref usage, type, null);
						if (resave)
							SaveUsageState(ref usage, type, true, null);
						if (usage == null)
							usage = new UsageState();
						// Only pass 0, with the empty prefix, checks for a pending request id. A
						// nonzero id sets every status to ActivationPending, caches the assembly
						// as granted, and through stateRestored skips all the license searching
						// below.
						if (RandomStateX == 0u && usage.RequestId > 0)
						{
							Notifier.SetStatus(MessageCode.ActivationPending);
							Notifier.SetAssemblyStatus(MessageCode.ActivationPending);
							Notifier.SetDiskStatus(MessageCode.ActivationPending);
							stateRestored = true;
							LicenseTable[type.Assembly.FullName] = true;
							RuntimeTable[type.Assembly.FullName] = new PendingLicense(this, "");
						}
						RandomStateX++;
					}
				}
				catch
				{
				}
			}

			if (!stateRestored)
			{
				// Holds the bytes of a license saved with the LicenseContext. It stays empty
				// unless there is a context, the call is not validateOnly and embedded licenses
				// are enabled.
				byte[] savedKey = new byte[0];
				if (context != null && !validateOnly && settings.UseEmbeddedLicense)
				{
					try
					{
						// At runtime the saved key is looked up first with no assembly and then
						// against each loaded assembly. The first non-empty value wins and is
						// Base64-decoded.
						if (context.UsageMode == LicenseUsageMode.Runtime)
						{
							Type keyType = ResolveHandle(33554606);
							string savedText = context.GetSavedLicenseKey(keyType, null);
							if (savedText == null || savedText.Length == 0)
							{
								Assembly[] loaded = AppDomain.CurrentDomain.GetAssemblies();
								for (int i = 0; i < loaded.Length; i++)
								{
									string candidateText = context.GetSavedLicenseKey(keyType, loaded[i]);
									if (candidateText != null && candidateText.Length > 0)
									{
										savedText = candidateText;
										break;
									}
								}
							}
							if (savedText != null && savedText.Length > 0)
								savedKey = Convert.FromBase64String(savedText);
						}
					}
					catch
					{
					}
					try
					{
						// With no key from the context, a fixed text hashed by ComputeHexHash
						// gives the license, temp and data file paths. The license file is used
						// unless the data file has exactly two lines and the first names an
						// existing file whose Base64 digest differs from the second line. If the
						// license file is missing, the temp file is used instead. Any key found
						// this way is written back to the context.
						if (savedKey.Length == 0)
						{
							string hash = ComputeHexHash(CryptoFactory.GetText(718));
							string licenseFile = GetLicenseFileName(hash);
							string tempFile = GetTempFilePath(hash);
							string dataFile = GetLicenseDataPath(hash);
							Type keyType = ResolveHandle(33554606);
							if (File.Exists(licenseFile))
							{
								bool useFile = true;
								try
								{
									if (File.Exists(dataFile))
									{
										string[] lines = File.ReadAllLines(dataFile);
										if (lines != null && lines.Length == 2 && File.Exists(lines[0]))
										{
											string digest = Convert.ToBase64String(CryptoFactory.ComputeDigest(File.ReadAllBytes(lines[0])));
											if (digest != lines[1])
												useFile = false;
										}
									}
								}
								catch
								{
								}
								if (useFile)
								{
									savedKey = ReadFileBytes(licenseFile);
									context.SetSavedLicenseKey(keyType, Convert.ToBase64String(savedKey));
								}
							}
							else if (File.Exists(tempFile))
							{
								savedKey = ReadFileBytes(tempFile);
								context.SetSavedLicenseKey(keyType, Convert.ToBase64String(savedKey));
							}
						}
					}
					catch (Exception)
					{
					}
				}

				// Supplied bytes come from licensePath when it is non-empty, and from licenseData
				// otherwise. Null becomes an empty array, and empty data skips every check below.
				if (useSuppliedData)
				{
					byte[] supplied = new byte[0];
					if (licensePath.Length > 0)
					{
						try
						{
							supplied = ReadFileBytes(licensePath);
						}
						catch
						{
						}
					}
					else
					{
						supplied = licenseData;
					}
					if (supplied == null)
						supplied = new byte[0];
					if (supplied.Length > 0)
					{
						DriveState candidate = new DriveState();
						decrypted = new byte[0];
						try
						{
							raw = supplied;
							decrypted = DecryptData(raw);
						}
						catch
						{
							if (validateOnly)
								return null;
							decrypted = new byte[0];
						}
						if (decrypted.Length > 0)
						{
							// A candidate that fails signature or Load marks the disk status
							// Invalid. With validateOnly the method returns null at once.
							if (!candidate.VerifySignature(decrypted) || !candidate.Load(decrypted))
							{
								if (validateOnly)
									return null;
								Notifier.SetDiskStatus(MessageCode.Invalid);
								invalid = true;
							}
							else
							{
								bool accepted = true;
								try
								{
									// validateOnly returns the decoded license inside a
									// PendingLicense with no provider. It skips the hardware,
									// usage-mode, constraint, server and activation checks.
									if (validateOnly)
									{
										PendingLicense pending = new PendingLicense(null, null);
										pending.License = candidate;
										return pending;
									}
									lastLicense = candidate;
									// When the license allows it, the hardware lock is skipped at
									// runtime. The flag is cleared on the candidate itself, so the
									// later copy into settings also sees false.
									if (candidate.SkipHardwareAtRuntime && context != null && context.UsageMode == LicenseUsageMode.Runtime)
										candidate.HardwareLock = false;
									if (candidate.HardwareLock)
									{
										bool unused = false;
										// A machine mismatch rejects the candidate and sets
										// hardwareMismatch. That flag ranks second in the final
										// status choice for evaluation builds.
										if (!CheckMachineBinding(candidate.HardwareLockMode, candidate, ref unused, ref unused, ref unused, ref unused, ref unused, ref unused))
										{
											hardwareMismatch = true;
											accepted = false;
											Notifier.SetDiskStatus(MessageCode.HardwareMismatch);
										}
									}
									if (accepted && context != null)
									{
										// The two usage-mode tests are independent: runtime needs
										// AllowRuntime and design time needs AllowDesignTime. A
										// refusal resets the disk status to None instead of
										// recording an error.
										if (context.UsageMode == LicenseUsageMode.Runtime && !candidate.AllowRuntime)
										{
											Notifier.SetDiskStatus(MessageCode.None);
											accepted = false;
										}
										if (context.UsageMode == LicenseUsageMode.Designtime && !candidate.AllowDesignTime)
										{
											Notifier.SetDiskStatus(MessageCode.None);
											accepted = false;
										}
									}
									// A settings file is never accepted as a license, even when
									// every other check has passed.
									if (candidate.IsSettingsFile)
										accepted = false;
									if (accepted)
										license = candidate;
								}
								catch
								{
									if (validateOnly)
										return null;
								}
								if (accepted)
								{
									// The license's constraints must match at least one loaded
									// assembly. No match, or an exception in the loop, drops the
									// license and marks it Invalid.
									Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
									bool matched = false;
									try
									{
										for (int i = 0; i < assemblies.Length; i++)
										{
											if (MatchesConstraints(license, assemblies[i]))
											{
												matched = true;
												break;
											}
										}
									}
									catch
									{
									}
									if (!matched)
										license = null;
									if (license == null)
									{
										Notifier.SetDiskStatus(MessageCode.Invalid);
										invalid = true;
									}
								}
								try
								{
									// A floating license is confirmed through the web service when
									// UseWebService is set, and by a direct server call otherwise.
									// A rejection stores its code in serverCode so the final
									// status can report it.
									if (accepted && license != null && candidate.IsFloating)
									{
										MessageCode code = MessageCode.None;
										bool confirmed;
										if (candidate.UseWebService)
										{
											string reply = "";
											confirmed = ValidateWithService(KeyMaterial, KeyBytes, candidate, settings, ref code, false, true, out reply, System.ServiceModel.SecurityMode.None, null);
										}
										else
										{
											confirmed = ValidateWithServer(KeyMaterial, KeyBytes, licenseData, candidate, settings, ref code, false);
										}
										if (!confirmed)
										{
											Notifier.SetDiskStatus(code);
											serverCode = code;
											serverRejected = true;
											accepted = false;
											license = null;
										}
									}
								}
								catch
								{
								}
								// Activation is checked again unless NeedsActivationCheck finds a
								// recent confirmed check within the grace period. Success stamps
								// the time and sets activated, so the usage record is saved after
								// the search. A refusal or an exception drops the license and
								// leaves activation marked pending.
								if (accepted && license != null && candidate.RequiresActivation && NeedsActivationCheck(candidate, usage))
								{
									try
									{
										if (ConfirmActivation(candidate, settings, licenseData))
										{
											usage.LastActivationCheck = DateTime.Now;
											usage.ActivationPending = false;
											activated = true;
										}
										else
										{
											Notifier.SetDiskStatus(MessageCode.ActivationFailed);
											accepted = false;
											license = null;
											usage.ActivationPending = true;
										}
									}
									catch (Exception)
									{
										Notifier.SetDiskStatus(MessageCode.ActivationFailed);
										accepted = false;
										license = null;
										usage.ActivationPending = true;
									}
								}
								// A surviving license stores its still-encrypted bytes in
								// ResultBytes. KeyPrefix becomes the license's own prefix, or
								// LicenseFilePath when it has none.
								if (license != null)
								{
									ResultBytes = supplied;
									if (license.HasKeyPrefix)
										KeyPrefix = license.Prefix;
									else
										KeyPrefix = LicenseFilePath;
									Notifier.SetDiskStatus(MessageCode.None);
									Notifier.SetSource(AssemblySource.HDD);
								}
							}
						}
					}
					// A validateOnly call ends here with null unless a valid license was already
					// returned above.
					if (validateOnly)
						return null;
				}
				else
				{
					// Runs the same acceptance chain on the key saved with the context, reporting
					// through the assembly status and setting the source to ExternalAssembly.
					// keyData keeps the still-encrypted bytes for the server and activation calls.
					if (license == null && settings.UseEmbeddedLicense && savedKey.Length > 0)
					{
						Notifier.SetAssemblyStatus(MessageCode.NotFound);
						try
						{
							DriveState candidate = new DriveState();
							decrypted = new byte[0];
							byte[] keyData = new byte[0];
							try
							{
								raw = savedKey;
								keyData = raw;
								decrypted = DecryptData(raw);
							}
							catch (Exception)
							{
								decrypted = new byte[0];
							}
							if (decrypted.Length > 0)
							{
								if (candidate.VerifySignature(decrypted) && candidate.Load(decrypted))
								{
									bool accepted = true;
									try
									{
										// Remembered even if it is later rejected, so the notifier
										// can still show this license's server and additional
										// info.
										lastLicense = candidate;
										if (candidate.SkipHardwareAtRuntime && context != null && context.UsageMode == LicenseUsageMode.Runtime)
											candidate.HardwareLock = false;
										if (candidate.HardwareLock)
										{
											bool unused = false;
											if (!CheckMachineBinding(candidate.HardwareLockMode, candidate, ref unused, ref unused, ref unused, ref unused, ref unused, ref unused))
											{
												Notifier.SetAssemblyStatus(MessageCode.HardwareMismatch);
												accepted = false;
												hardwareMismatch = true;
											}
										}
										if (accepted && context != null)
										{
											if (context.UsageMode == LicenseUsageMode.Runtime && !candidate.AllowRuntime)
											{
												Notifier.SetAssemblyStatus(MessageCode.None);
												accepted = false;
											}
											if (context.UsageMode == LicenseUsageMode.Designtime && !candidate.AllowDesignTime)
											{
												Notifier.SetAssemblyStatus(MessageCode.None);
												accepted = false;
											}
										}
										if (candidate.IsSettingsFile)
											accepted = false;
										if (accepted)
											license = candidate;
									}
									catch
									{
									}
									try
									{
										if (accepted)
										{
											Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
											bool matched = false;
											for (int i = 0; i < assemblies.Length; i++)
											{
												if (MatchesConstraints(license, assemblies[i]))
												{
													matched = true;
													break;
												}
											}
											if (!matched)
												license = null;
											if (license == null)
											{
												Notifier.SetAssemblyStatus(MessageCode.Invalid);
												invalid = true;
											}
										}
									}
									catch
									{
									}
									try
									{
										if (accepted && license != null && candidate.IsFloating)
										{
											MessageCode code = MessageCode.None;
											bool confirmed;
											if (candidate.UseWebService)
											{
												string reply = "";
												confirmed = ValidateWithService(KeyMaterial, KeyBytes, candidate, settings, ref code, false, true, out reply, System.ServiceModel.SecurityMode.None, null);
											}
											else
											{
												confirmed = ValidateWithServer(KeyMaterial, KeyBytes, keyData, candidate, settings, ref code, false);
											}
											if (!confirmed)
											{
												Notifier.SetAssemblyStatus(code);
												serverCode = code;
												serverRejected = true;
												accepted = false;
												license = null;
											}
										}
									}
									catch
									{
									}
									if (accepted && license != null && candidate.RequiresActivation && NeedsActivationCheck(candidate, usage))
									{
										try
										{
											if (ConfirmActivation(candidate, settings, keyData))
											{
												usage.LastActivationCheck = DateTime.Now;
												usage.ActivationPending = false;
												activated = true;
											}
											else
											{
												Notifier.SetAssemblyStatus(MessageCode.ActivationFailed);
												accepted = false;
												license = null;
												usage.ActivationPending = true;
											}
										}
										catch (Exception)
										{
											Notifier.SetAssemblyStatus(MessageCode.ActivationFailed);
											accepted = false;
											license = null;
											usage.ActivationPending = true;
										}
									}
									if (license != null)
									{
										if (license.HasKeyPrefix)
											KeyPrefix = license.Prefix;
										else
											KeyPrefix = LicenseFilePath;
										if (keyData != null)
											ResultBytes = keyData;
										Notifier.SetAssemblyStatus(MessageCode.None);
										Notifier.SetSource(AssemblySource.ExternalAssembly);
									}
								}
								else
								{
									Notifier.SetAssemblyStatus(MessageCode.Invalid);
									invalid = true;
								}
							}
						}
						catch
						{
						}
					}

					// Searches manifest resources in the calling, entry and executing assemblies
					// and the type's own assembly. The seen table makes sure each assembly is
					// searched once, for example when the entry assembly is also the calling one.
					if (license == null && settings.UseEmbeddedLicense)
					{
						Notifier.SetAssemblyStatus(MessageCode.NotFound);
						ArrayList sources = new ArrayList();
						Hashtable seen = new Hashtable();
						try
						{
							if (Assembly.GetCallingAssembly() != null)
							{
								Assembly calling = Assembly.GetCallingAssembly();
								seen.Add(calling, calling);
								sources.Add(calling);
							}
						}
						catch
						{
						}
						try
						{
							if (Assembly.GetEntryAssembly() != null)
							{
								Assembly entry = Assembly.GetEntryAssembly();
								if (!seen.ContainsKey(entry))
								{
									seen.Add(entry, entry);
									sources.Add(entry);
								}
							}
						}
						catch
						{
						}
						try
						{
							if (Assembly.GetExecutingAssembly() != null)
							{
								Assembly executing = Assembly.GetExecutingAssembly();
								if (!seen.ContainsKey(executing))
								{
									seen.Add(executing, executing);
									sources.Add(executing);
								}
							}
						}
						catch
						{
						}
						Assembly owner = type.Assembly;
						if (!seen.ContainsKey(owner))
						{
							seen.Add(owner, owner);
							sources.Add(owner);
						}
						for (int index = 0; index < sources.Count; index++)
						{
							try
							{
								Assembly source = (Assembly)sources[index];
								// The resource mask is the license file name with the file mask
								// replaced by the resource mask, cut after the last occurrence of
								// the text from GetText(290). A resource matches when its name
								// contains the mask, compared in upper case.
								string mask = settings.LicenseFileName.Replace(LicenseStrings.FileMask, LicenseStrings.ResourceMask);
								if (!(mask == null) & mask.Contains(CryptoFactory.GetText(290)))
								{
									int slash = mask.LastIndexOf(CryptoFactory.GetText(290));
									if (slash + 1 < mask.Length)
										mask = mask.Substring(slash + 1);
								}
								string[] names = source.GetManifestResourceNames();
								for (int i = 0; i < names.Length; i++)
								{
									try
									{
										if (names[i].ToUpper().IndexOf(mask.ToUpper()) >= 0)
										{
											DriveState candidate = new DriveState();
											decrypted = new byte[0];
											byte[] resourceData = new byte[0];
											try
											{
												Stream resource = source.GetManifestResourceStream(names[i]);
												resource.Position = 0L;
												raw = new byte[resource.Length];
												resource.Read(raw, 0, raw.Length);
												resource.Close();
												resourceData = raw;
												decrypted = DecryptData(raw);
											}
											catch
											{
												decrypted = new byte[0];
											}
											if (decrypted.Length > 0)
											{
												if (candidate.VerifySignature(decrypted) && candidate.Load(decrypted))
												{
													bool accepted = true;
													lastLicense = candidate;
													if (candidate.SkipHardwareAtRuntime && context != null && context.UsageMode == LicenseUsageMode.Runtime)
														candidate.HardwareLock = false;
													if (candidate.HardwareLock)
													{
														bool unused = false;
														if (!CheckMachineBinding(candidate.HardwareLockMode, candidate, ref unused, ref unused, ref unused, ref unused, ref unused, ref unused))
														{
															Notifier.SetAssemblyStatus(MessageCode.HardwareMismatch);
															hardwareMismatch = true;
															accepted = false;
														}
													}
													if (accepted && context != null)
													{
														if (context.UsageMode == LicenseUsageMode.Runtime && !candidate.AllowRuntime)
														{
															Notifier.SetAssemblyStatus(MessageCode.None);
															accepted = false;
														}
														if (context.UsageMode == LicenseUsageMode.Designtime && !candidate.AllowDesignTime)
														{
															Notifier.SetAssemblyStatus(MessageCode.None);
															accepted = false;
														}
													}
													if (candidate.IsSettingsFile)
														accepted = false;
													if (accepted)
														license = candidate;
													if (accepted)
													{
														// Unlike the other sources, constraints here are
														// checked only against the assembly that holds the
														// resource, not against every loaded assembly.
														if (!MatchesConstraints(license, source))
															license = null;
														if (license == null)
														{
															Notifier.SetAssemblyStatus(MessageCode.Invalid);
															invalid = true;
														}
													}
													if (accepted && license != null && candidate.IsFloating)
													{
														MessageCode code = MessageCode.None;
														bool confirmed;
														if (candidate.UseWebService)
														{
															string reply = "";
															confirmed = ValidateWithService(KeyMaterial, KeyBytes, candidate, settings, ref code, false, true, out reply, System.ServiceModel.SecurityMode.None, null);
														}
														else
														{
															confirmed = ValidateWithServer(KeyMaterial, KeyBytes, resourceData, candidate, settings, ref code, false);
														}
														if (!confirmed)
														{
															Notifier.SetAssemblyStatus(code);
															serverCode = code;
															serverRejected = true;
															accepted = false;
															license = null;
														}
													}
													if (accepted && license != null && candidate.RequiresActivation && NeedsActivationCheck(candidate, usage))
													{
														try
														{
															if (ConfirmActivation(candidate, settings, resourceData))
															{
																usage.LastActivationCheck = DateTime.Now;
																usage.ActivationPending = false;
																activated = true;
															}
															else
															{
																Notifier.SetAssemblyStatus(MessageCode.ActivationFailed);
																accepted = false;
																license = null;
																usage.ActivationPending = true;
															}
														}
														catch (Exception)
														{
															Notifier.SetAssemblyStatus(MessageCode.ActivationFailed);
															accepted = false;
															license = null;
															usage.ActivationPending = true;
														}
													}
													if (license != null)
													{
														if (license.HasKeyPrefix)
															KeyPrefix = license.Prefix;
														else
															KeyPrefix = LicenseFilePath;
														if (resourceData != null)
															ResultBytes = resourceData;
														Notifier.SetAssemblyStatus(MessageCode.None);
														Notifier.SetSource(AssemblySource.ExternalAssembly);
														// An accepted resource ends the scan of this
														// assembly's resource list.
														break;
													}
												}
												else
												{
													Notifier.SetAssemblyStatus(MessageCode.Invalid);
													invalid = true;
												}
											}
										}
									}
									catch
									{
									}
								}
							}
							catch
							{
							}
						}
					}

					// Candidate folders are built in order: the entry program's folder, or failing
					// that the type's assembly folder; the type's assembly folder as well when it
					// differs; the app base directory if not already listed; the private bin path;
					// and two folders named by AppDomain data entries.
					if (license == null && settings.SearchLicenseFile)
					{
						Notifier.SetDiskStatus(MessageCode.NotFound);
						ArrayList folders = new ArrayList();
						try
						{
							if (File.Exists(GetEntryLocation()))
							{
								folders.Add(Path.GetDirectoryName(GetEntryLocation()) + CryptoFactory.GetText(290));
							}
							else if (CryptoFactory.GetAssemblyPath(type.Assembly).ToString().Length > 0 && File.Exists(CryptoFactory.GetAssemblyPath(type.Assembly).ToString()))
							{
								folders.Add(Path.GetDirectoryName(CryptoFactory.GetAssemblyPath(type.Assembly).ToString()) + CryptoFactory.GetText(290));
							}
						}
						catch
						{
						}
						try
						{
							if (File.Exists(GetEntryLocation()))
							{
								if (CryptoFactory.GetAssemblyPath(type.Assembly).ToString().Length > 0 && File.Exists(CryptoFactory.GetAssemblyPath(type.Assembly).ToString()))
								{
									if (Path.GetDirectoryName(GetEntryLocation()).ToString() != Path.GetDirectoryName(CryptoFactory.GetAssemblyPath(type.Assembly).ToString()).ToString())
										folders.Add(Path.GetDirectoryName(CryptoFactory.GetAssemblyPath(type.Assembly).ToString()) + CryptoFactory.GetText(290));
								}
							}
						}
						catch
						{
						}
						try
						{
							if (Directory.Exists(AppDomain.CurrentDomain.BaseDirectory))
							{
								if (folders.IndexOf(AppDomain.CurrentDomain.BaseDirectory) < 0)
									folders.Add(AppDomain.CurrentDomain.BaseDirectory);
							}
						}
						catch
						{
						}
						try
						{
							if (Directory.Exists(AppDomain.CurrentDomain.SetupInformation.PrivateBinPath))
								folders.Add(AppDomain.CurrentDomain.SetupInformation.PrivateBinPath);
						}
						catch
						{
						}
						try
						{
							if (AppDomain.CurrentDomain.GetData(CryptoFactory.GetText(410)) != null)
							{
								string dataPath = AppDomain.CurrentDomain.GetData(CryptoFactory.GetText(410)).ToString();
								if (Directory.Exists(dataPath))
									folders.Add(dataPath + CryptoFactory.GetText(290));
							}
						}
						catch
						{
						}
						try
						{
							if (AppDomain.CurrentDomain.GetData(CryptoFactory.GetText(440)) != null)
							{
								string dataPath = AppDomain.CurrentDomain.GetData(CryptoFactory.GetText(440)).ToString();
								if (Directory.Exists(dataPath))
									folders.Add(dataPath + CryptoFactory.GetText(290));
							}
						}
						catch
						{
						}
						// A folder part in the license file name has its tokens replaced by
						// special folders: roaming and common application data, documents, common
						// documents, local application data, and the owner assembly's directory.
						// The result is added as one more folder, and the pattern keeps only the
						// name after the last separator.
						string pattern = settings.LicenseFileName;
						if (pattern != null && pattern.Contains(CryptoFactory.GetText(290)))
						{
							try
							{
								int slash = pattern.LastIndexOf(CryptoFactory.GetText(290));
								if (slash > 0)
								{
									string folder = pattern.Substring(0, slash);
									folder = folder.Replace(CryptoFactory.GetText(504), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).Replace(CryptoFactory.GetText(542), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
									folder = folder.Replace(CryptoFactory.GetText(474), Environment.GetFolderPath(Environment.SpecialFolder.Personal));
									folder = folder.Replace(CryptoFactory.GetText(640), Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments));
									folder = folder.Replace(CryptoFactory.GetText(592), Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
									string locationToken = CryptoFactory.GetText(678);
									if (folder.Contains(locationToken))
										folder = folder.Replace(locationToken, Path.GetDirectoryName(ResolveHandle(33554613).Assembly.Location));
									folders.Add(folder);
								}
								if (slash + 1 < pattern.Length)
									pattern = pattern.Substring(slash + 1);
							}
							catch
							{
							}
						}
						for (int index = 0; index < folders.Count; index++)
						{
							try
							{
								// Matching files are tried in invariant-culture name order. The
								// first one that passes every check is taken and ends that
								// folder's scan.
								string[] files = Directory.GetFiles((string)folders[index], pattern);
								Array.Sort<string>(files, StringComparer.InvariantCulture);
								for (int i = 0; i < files.Length; i++)
								{
									try
									{
										DriveState candidate = new DriveState();
										decrypted = new byte[0];
										byte[] fileData = new byte[0];
										try
										{
											FileStream stream = new FileStream(files[i], FileMode.Open, FileAccess.Read);
											stream.Position = 0L;
											raw = new byte[stream.Length];
											stream.Read(raw, 0, raw.Length);
											stream.Close();
											fileData = raw;
											decrypted = DecryptData(raw);
										}
										catch
										{
											decrypted = new byte[0];
										}
										if (decrypted.Length > 0)
										{
											if (candidate.VerifySignature(decrypted) && candidate.Load(decrypted))
											{
												bool accepted = true;
												lastLicense = candidate;
												if (candidate.SkipHardwareAtRuntime && context != null && context.UsageMode == LicenseUsageMode.Runtime)
													candidate.HardwareLock = false;
												if (candidate.HardwareLock)
												{
													bool unused = false;
													if (!CheckMachineBinding(candidate.HardwareLockMode, candidate, ref unused, ref unused, ref unused, ref unused, ref unused, ref unused))
													{
														Notifier.SetDiskStatus(MessageCode.HardwareMismatch);
														accepted = false;
														hardwareMismatch = true;
													}
												}
												if (accepted && context != null)
												{
													if (context.UsageMode == LicenseUsageMode.Runtime && !candidate.AllowRuntime)
													{
														Notifier.SetDiskStatus(MessageCode.None);
														accepted = false;
													}
													if (context.UsageMode == LicenseUsageMode.Designtime && !candidate.AllowDesignTime)
													{
														Notifier.SetDiskStatus(MessageCode.None);
														accepted = false;
													}
												}
												if (candidate.IsSettingsFile)
													accepted = false;
												if (accepted)
													license = candidate;
												if (accepted)
												{
													Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
													bool matched = false;
													for (int k = 0; k < assemblies.Length; k++)
													{
														if (MatchesConstraints(license, assemblies[k]))
														{
															matched = true;
															break;
														}
													}
													if (!matched)
														license = null;
													if (license == null)
													{
														Notifier.SetDiskStatus(MessageCode.Invalid);
														invalid = true;
													}
												}
												if (accepted && license != null && candidate.IsFloating)
												{
													MessageCode code = MessageCode.None;
													bool confirmed;
													if (candidate.UseWebService)
													{
														string reply = "";
														confirmed = ValidateWithService(KeyMaterial, KeyBytes, candidate, settings, ref code, false, true, out reply, System.ServiceModel.SecurityMode.None, null);
													}
													else
													{
														confirmed = ValidateWithServer(KeyMaterial, KeyBytes, fileData, candidate, settings, ref code, false);
													}
													if (!confirmed)
													{
														Notifier.SetDiskStatus(code);
														serverCode = code;
														serverRejected = true;
														accepted = false;
														license = null;
													}
												}
												if (accepted && license != null && candidate.RequiresActivation && NeedsActivationCheck(candidate, usage))
												{
													try
													{
														if (ConfirmActivation(candidate, settings, fileData))
														{
															usage.LastActivationCheck = DateTime.Now;
															usage.ActivationPending = false;
															activated = true;
														}
														else
														{
															Notifier.SetDiskStatus(MessageCode.ActivationFailed);
															accepted = false;
															license = null;
															usage.ActivationPending = true;
														}
													}
													catch (Exception)
													{
														Notifier.SetDiskStatus(MessageCode.ActivationFailed);
														accepted = false;
														license = null;
														usage.ActivationPending = true;
													}
												}
												if (license != null)
												{
													if (license.HasKeyPrefix)
														KeyPrefix = license.Prefix;
													else
														KeyPrefix = LicenseFilePath;
													if (fileData != null)
														ResultBytes = fileData;
													Notifier.SetDiskStatus(MessageCode.None);
													Notifier.SetSource(AssemblySource.HDD);
													// At design time with embedded licensing, the
													// accepted bytes and the file's path go to
													// StoreLicense.
													if (settings.UseEmbeddedLicense && LicenseManager.CurrentContext != null && LicenseManager.UsageMode == LicenseUsageMode.Designtime)
														LicenseHost.LicenseNotifier.StoreLicense(ResultBytes, files[i]);
													break;
												}
											}
											else
											{
												Notifier.SetDiskStatus(MessageCode.Invalid);
												invalid = true;
											}
										}
									}
									catch
									{
									}
								}
							}
							catch
							{
							}
						}
					}
				}
			}

			// These two flags decide the outcome. trialMode starts true and is cleared when the
			// license carries no limits or no locks of its own.
			bool licenseFound = false;
			bool trialMode = true;
			// Saves the updated activation check time and pending flag from a successful
			// activation.
			if (activated)
				SaveUsageState(ref usage, type, true, null);
			if (license != null)
			{
				try
				{
					if (license.HasKeyPrefix)
						KeyPrefix = license.Prefix;
					else
						KeyPrefix = LicenseFilePath;
					licenseFound = true;
					// Copies the license's server, floating, hardware-lock and info values over
					// the embedded settings. The notifier is filled from these fields later.
					settings.RequiresActivation = license.RequiresActivation;
					settings.LicenseServer = license.LicenseServer;
					settings.IsFloating = license.IsFloating;
					settings.ServerOption = license.ServerOption;
					settings.ServerCheck = license.ServerCheck;
					settings.UseWebService = license.UseWebService;
					settings.HardwareLockMode = license.HardwareLockMode;
					settings.HasLocks = license.HasLocks;
					settings.AdditionalInfo = license.AdditionalInfo;
					settings.HardwareLock = license.HardwareLock;
					settings.HardwareId = license.HardwareId;
					settings.UseHardwarePart2 = license.UseHardwarePart2;
					settings.UseHardwarePart3 = license.UseHardwarePart3;
					settings.UseHardwarePart1 = license.UseHardwarePart1;
					settings.UseHardwarePart6 = license.UseHardwarePart6;
					settings.UseHardwarePart4 = license.UseHardwarePart4;
					settings.UseHardwarePart5 = license.UseHardwarePart5;
					settings.IsTrial = license.IsTrial;
				}
				catch
				{
				}
				try
				{
					// A license with no limit flags turns off trial handling. With HasLocks, its
					// limits and messages replace the embedded ones; without it, trialMode is
					// cleared and the embedded limits are kept.
					if (!license.UseExpirationDate && !license.UseExpirationDays && !license.UseExecutions && !license.UseRuntime && !license.UseGlobalTime && !license.UseInstances && !license.IsEvaluation)
						trialMode = false;
					if (license.HasLocks)
					{
						settings.IsEvaluation = license.IsEvaluation;
						settings.UseExpirationDate = license.UseExpirationDate;
						settings.ExpirationDate = license.ExpirationDate;
						settings.UseExpirationDays = license.UseExpirationDays;
						settings.ExpirationDays = license.ExpirationDays;
						settings.UseExecutions = license.UseExecutions;
						settings.Executions = license.Executions;
						settings.UseRuntime = license.UseRuntime;
						settings.RuntimeMinutes = license.RuntimeMinutes;
						settings.UseGlobalTime = license.UseGlobalTime;
						settings.GlobalTimeMinutes = license.GlobalTimeMinutes;
						settings.UseInstances = license.UseInstances;
						settings.MaxInstances = license.MaxInstances;
						settings.ShowTrialMessage = license.ShowTrialMessage;
						settings.TrialMessage = license.TrialMessage;
						settings.ExtraOption1 = license.ExtraOption1;
						settings.ExtraOption4 = license.ExtraOption4;
						settings.ExtraOption2 = license.ExtraOption2;
						settings.ExtraOption5 = license.ExtraOption5;
						settings.ExtraOption3 = license.ExtraOption3;
						settings.ExtraOption6 = license.ExtraOption6;
					}
					else
					{
						trialMode = false;
					}
				}
				catch
				{
				}
			}
			else
			{
				try
				{
					// With no license, hardware locking, activation and floating use are all
					// switched off, and the hardware id falls back to the default string.
					settings.HardwareLock = false;
					settings.HardwareId = LicenseStrings.DefaultHardwareId;
					settings.UseHardwarePart2 = false;
					settings.UseHardwarePart3 = false;
					settings.UseHardwarePart1 = false;
					settings.UseHardwarePart6 = false;
					settings.UseHardwarePart4 = false;
					settings.UseHardwarePart5 = false;
					settings.RequiresActivation = false;
					settings.LicenseServer = "";
					settings.IsFloating = false;
					settings.UseWebService = false;
					settings.HardwareLockMode = 0;
					settings.IsTrial = false;
				}
				catch
				{
				}
				// With no license and RunWithoutLicense off, the optional ping timer starts (first
				// after DriveIndex ms, then every 30000 ms). The message is shown with the main
				// window disabled, failure is reported and the process is terminated.
				if (!settings.RunWithoutLicense)
				{
					if (IsDriveScanned)
						PingScheduler.PingTimer = new Timer(new TimerCallback(new PingScheduler().OnPing), null, DriveIndex, 30000);
					if (settings.ShowNoLicenseMessage)
					{
						string message = settings.NoLicenseMessage;
						try
						{
							EnableWindow(Process.GetCurrentProcess().MainWindowHandle, false);
						}
						catch
						{
						}
						ShowMessage(message);
					}
					LicenseHost.LicenseNotifier.NotifyFailure();
					try
					{
						TerminateProcess(GetCurrentProcess(), 1);
					}
					catch
					{
					}
					return null;
				}
			}

			try
			{
				// For evaluation builds still in trial mode, every limit is switched off. Default
				// values (28 days, 20 runs, 10 and 60 minutes, one instance) are left in place for
				// the notifier.
				if (trialMode && settings.IsEvaluation)
				{
					settings.UseExpirationDate = false;
					settings.ExpirationDate = DateTime.Now;
					settings.UseExpirationDays = false;
					settings.ExpirationDays = 28;
					settings.UseExecutions = false;
					settings.Executions = 20;
					settings.UseRuntime = false;
					settings.RuntimeMinutes = 10;
					settings.UseGlobalTime = false;
					settings.GlobalTimeMinutes = 60;
					settings.UseInstances = false;
					settings.MaxInstances = 1;
				}
			}
			catch
			{
			}

			try
			{
				// Picks one overall status. A found license gives Valid, or Evaluation when it has
				// limits and is not a trial. Without a license, an evaluation build reports the
				// first cause in the order: pending activation, hardware mismatch, invalid, server
				// rejection, not found.
				if (licenseFound)
				{
					if (trialMode && !settings.IsTrial)
						Notifier.SetStatus(MessageCode.Evaluation);
					else
						Notifier.SetStatus(MessageCode.Valid);
				}
				else if (settings.IsEvaluation)
				{
					if (stateRestored)
						Notifier.SetStatus(MessageCode.ActivationPending);
					else if (hardwareMismatch)
						Notifier.SetStatus(MessageCode.HardwareMismatch);
					else if (invalid)
						Notifier.SetStatus(MessageCode.Invalid);
					else if (serverRejected)
						Notifier.SetStatus(serverCode);
					else
						Notifier.SetStatus(MessageCode.NotFound);
				}
				else if (trialMode)
				{
					Notifier.SetStatus(MessageCode.Evaluation);
				}
				else
				{
					Notifier.SetStatus(MessageCode.None);
				}
				// The overall status is copied to the disk or the assembly status, depending on
				// which source supplied the license.
				if (Notifier.GetSource() == AssemblySource.HDD)
					Notifier.SetDiskStatus(Notifier.GetStatus());
				if (Notifier.GetSource() == AssemblySource.ExternalAssembly)
					Notifier.SetAssemblyStatus(Notifier.GetStatus());
			}
			catch (Exception)
			{
			}

			try
			{
				// Publishes the limits with every used counter set to 0. The real counts are
				// filled in after the usage record has been updated.
				Notifier.SetEvaluation(settings.IsEvaluation);
				Notifier.SetUseExecutions(settings.UseExecutions);
				Notifier.Executions = settings.Executions;
				Notifier.SetExecutionsUsed(0);
				Notifier.SetUseExpirationDate(settings.UseExpirationDate);
				Notifier.ExpirationDate = settings.ExpirationDate;
				Notifier.SetUseExpirationDays(settings.UseExpirationDays);
				Notifier.ExpirationDays = settings.ExpirationDays;
				Notifier.SetDaysUsed(0);
				Notifier.SetUseGlobalTime(settings.UseGlobalTime);
				Notifier.GlobalTime = settings.GlobalTimeMinutes;
				Notifier.SetGlobalTimeUsed(0);
				Notifier.SetUseInstances(settings.UseInstances);
				Notifier.Instances = settings.MaxInstances;
				Notifier.SetUseRuntime(settings.UseRuntime);
				Notifier.Runtime = settings.RuntimeMinutes;
				Notifier.GetAdditionalInfo().Clear();
				// Server and additional info come from the accepted license. Without one, they
				// come from the last candidate that decoded, even though it was rejected.
				if (license != null)
				{
					Notifier.LicenseServer = settings.LicenseServer;
					Notifier.SetServerOption(settings.ServerOption);
					IDictionaryEnumerator entries = settings.AdditionalInfo.GetEnumerator();
					while (entries.MoveNext())
						Notifier.GetAdditionalInfo().Add(entries.Key.ToString(), entries.Value.ToString());
				}
				else if (lastLicense != null)
				{
					Notifier.LicenseServer = lastLicense.LicenseServer;
					Notifier.SetServerOption(lastLicense.ServerOption);
					IDictionaryEnumerator entries = lastLicense.AdditionalInfo.GetEnumerator();
					while (entries.MoveNext())
						Notifier.GetAdditionalInfo().Add(entries.Key.ToString(), entries.Value.ToString());
				}
			}
			catch (Exception)
			{
			}

			try
			{
				// Publishes the hardware and activation settings now held in settings. With no
				// license these are the cleared defaults.
				Notifier.SetRequiresActivation(settings.RequiresActivation);
				Notifier.FloatingLicense = settings.IsFloating;
				Notifier.HardwareID = settings.HardwareId;
				Notifier.SetHardwareLock(settings.HardwareLock);
				Notifier.SetHardwarePart2(settings.UseHardwarePart2);
				Notifier.SetHardwarePart3(settings.UseHardwarePart3);
				Notifier.SetHardwarePart1(settings.UseHardwarePart1);
				Notifier.SetHardwarePart6(settings.UseHardwarePart6);
				Notifier.SetHardwarePart5(settings.UseHardwarePart5);
				Notifier.SetHardwarePart4(settings.UseHardwarePart4);
				Notifier.SetHardwareLockMode(settings.HardwareLockMode);
				Notifier.SetHasLocks(settings.HasLocks);
				// Stops monitors left by an earlier resolution. Any that are still needed are
				// started again at the end of this method.
				BuildLicenseKey(true);
				if (ActivityMonitor.Current != null)
					ActivityMonitor.Current.Stop();
				if (ExpiryWatcher.Current != null)
					ExpiryWatcher.Current.Stop();
				if (SessionMonitor.Current != null)
					SessionMonitor.Current.Stop();
				if (HeartbeatMonitor.Current != null)
					HeartbeatMonitor.Current.Stop();
			}
			catch (Exception)
			{
			}

			// Without trial limits the type is accepted at once. An evaluation build shows the
			// trial message unless the license is a trial, and is then accepted.
			if (!trialMode)
				return AcceptLicense(type);
			if (settings.IsEvaluation)
			{
				if (settings.ShowTrialMessage && !settings.IsTrial)
				{
					string trialText = settings.TrialMessage;
					ShowMessage(trialText);
				}
				return AcceptLicense(type);
			}

			if (settings.UseInstances)
			{
				try
				{
					string processName = Process.GetCurrentProcess().ProcessName;
					// Counts processes with the same name, including this one. Example:
					// MaxInstances 1 with two copies running fails. Without TerminateOnExpiry the
					// failure is only reported and execution continues.
					Process[] running = Process.GetProcessesByName(processName);
					if (running.Length > settings.MaxInstances)
					{
						if (settings.ShowInstancesMessage)
						{
							string message = settings.InstancesMessage;
							message = message.Replace(LicenseStrings.InstancesToken, settings.MaxInstances.ToString());
							if (settings.TerminateOnExpiry)
							{
								try
								{
									EnableWindow(Process.GetCurrentProcess().MainWindowHandle, false);
								}
								catch
								{
								}
							}
							ShowMessage(message);
						}
						LicenseHost.LicenseNotifier.NotifyFailure();
						if (settings.TerminateOnExpiry)
						{
							try
							{
								TerminateProcess(GetCurrentProcess(), 1);
							}
							catch
							{
							}
							return null;
						}
					}
				}
				catch
				{
				}
			}

			try
			{
				// With a non-empty prefix, the record is reloaded from all five sources into one
				// ref, with no revision comparison, so it belongs to the prefix chosen for the
				// license.
				BuildLicenseKey(true);
				if (KeyPrefix != null && KeyPrefix.Length > 0)
				{
					usage = null;
					LoadUsageState(ref usage, LicenseStrings.PrimaryStore, true);
					LoadUsageStorage(ref usage, type, null);
					LoadUsageFile(ref usage, LicenseStrings.DataFolder, true);
					LoadUsageState(ref usage, LicenseStrings.SecondaryStore, true);
					LoadUsageFile(ref usage, LicenseStrings.BackupStore, true);
				}
				if (usage == null)
					usage = new UsageState();
			}
			catch
			{
			}
			try
			{
				// The revision goes up on every run, so the newest-copy logic in the loading loop
				// prefers this record next time.
				usage.Revision++;
			}
			catch
			{
				usage.Revision = 0ul;
			}
			DateTime now = DateTime.Now;
			// Days used grow by the whole days since the last run, and only when the clock has
			// moved forward. Example: a last run 3 days and 5 hours ago adds 3.
			if (settings.UseExpirationDays && now.CompareTo(usage.LastRunDate) > 0)
				usage.DaysUsed = usage.DaysUsed + Math.Abs(now.Subtract(usage.LastRunDate).Days);
			usage.LastRunDate = now;
			// With a date limit, LatestRunDate keeps the latest date ever seen, so an earlier
			// clock does not lower it. Without a date limit, it simply tracks now.
			if (settings.UseExpirationDate)
			{
				if (DateTime.Compare(now, usage.LatestRunDate) >= 0)
					usage.LatestRunDate = now;
			}
			else
			{
				usage.LatestRunDate = now;
			}
			// The execution count goes up before the check, so this run counts toward the limit.
			if (settings.UseExecutions)
				usage.ExecutionCount++;

			// lockCount counts enabled limits and expiredCount those exceeded. Executions expire
			// above the limit (limit 20: run 21), days above ExpirationDays, global time at or
			// above its minutes, and the date once the latest run reaches it. Runtime adds a lock
			// only when all must expire and is never counted as expired here.
			int lockCount = 0;
			int expiredCount = 0;
			bool dateExpired = false;
			bool daysExpired = false;
			bool executionsExpired = false;
			bool globalTimeExpired = false;
			try
			{
				if (settings.UseRuntime && settings.RequireAllExpired)
					lockCount++;
				if (settings.UseGlobalTime)
				{
					lockCount++;
					if (usage.GlobalTimeUsed >= settings.GlobalTimeMinutes)
					{
						expiredCount++;
						globalTimeExpired = true;
					}
				}
				if (settings.UseExecutions)
				{
					lockCount++;
					if (usage.ExecutionCount > settings.Executions)
					{
						expiredCount++;
						executionsExpired = true;
					}
				}
				if (settings.UseExpirationDays)
				{
					lockCount++;
					if (usage.DaysUsed > settings.ExpirationDays)
					{
						expiredCount++;
						daysExpired = true;
					}
				}
				if (settings.UseExpirationDate)
				{
					lockCount++;
					if (usage.LatestRunDate >= settings.ExpirationDate)
					{
						expiredCount++;
						dateExpired = true;
					}
				}
			}
			catch
			{
			}

			try
			{
				// Applies when the count is more than one past the limit, for example 22 with a
				// limit of 20. The expired status is then set early, and with TerminateOnExpiry
				// the count is stepped back by one before saving, so the saved count does not rise
				// on later runs.
				if (settings.UseExecutions && executionsExpired && usage.ExecutionCount > settings.Executions + 1
					&& (settings.RequireAllExpired ? lockCount == expiredCount : expiredCount > 0))
				{
					Notifier.SetStatus(settings.IsTrial ? MessageCode.TrialExpired : MessageCode.Expired);
					if (Notifier.GetSource() == AssemblySource.HDD)
						Notifier.SetDiskStatus(Notifier.GetStatus());
					if (Notifier.GetSource() == AssemblySource.ExternalAssembly)
						Notifier.SetAssemblyStatus(Notifier.GetStatus());
					if (settings.TerminateOnExpiry)
						usage.ExecutionCount--;
				}
				Notifier.SetExecutionsUsed(usage.ExecutionCount);
				Notifier.SetDaysUsed(usage.DaysUsed);
				Notifier.SetGlobalTimeUsed(usage.GlobalTimeUsed);
				// Saves the record with the new revision, run dates and counters, whatever the
				// outcome below.
				SaveUsageState(ref usage, type, true, null);
			}
			catch
			{
			}

			try
			{
				// Replaces the trial message tokens with the dates and with the used, total and
				// remaining days, executions and global minutes. Each remaining value is clamped
				// at 0; for example, 20 executions with 23 used shows 0 remaining.
				if (settings.ShowTrialMessage && !settings.IsTrial)
				{
					string message = settings.TrialMessage;
					message = message.Replace(LicenseStrings.ExpirationDateToken, settings.ExpirationDate.ToString());
					message = message.Replace(LicenseStrings.CurrentDateToken, DateTime.Now.ToString());
					int daysLeft = settings.ExpirationDays - usage.DaysUsed;
					if (daysLeft < 0)
						daysLeft = 0;
					message = message.Replace(LicenseStrings.UsedDaysToken, usage.DaysUsed.ToString());
					message = message.Replace(LicenseStrings.ExpirationDaysToken, settings.ExpirationDays.ToString());
					message = message.Replace(LicenseStrings.RemainingDaysToken, daysLeft.ToString());
					int executionsLeft = settings.Executions - usage.ExecutionCount;
					if (executionsLeft < 0)
						executionsLeft = 0;
					message = message.Replace(LicenseStrings.UsedExecutionsToken, usage.ExecutionCount.ToString());
					message = message.Replace(LicenseStrings.ExecutionsToken, settings.Executions.ToString());
					message = message.Replace(LicenseStrings.RemainingExecutionsToken, executionsLeft.ToString());
					int timeLeft = settings.GlobalTimeMinutes - usage.GlobalTimeUsed;
					if (timeLeft < 0)
						timeLeft = 0;
					message = message.Replace(LicenseStrings.UsedGlobalTimeToken, usage.GlobalTimeUsed.ToString());
					message = message.Replace(LicenseStrings.GlobalTimeToken, settings.GlobalTimeMinutes.ToString());
					message = message.Replace(LicenseStrings.RemainingGlobalTimeToken, timeLeft.ToString());
					ShowMessage(message);
				}
			}
			catch
			{
			}

			// Expiry applies when all enabled limits have expired under RequireAllExpired, or when
			// any one has otherwise. With runtime on under RequireAllExpired, lockCount can never
			// reach expiredCount. With no limits at all, 0 <= 0 enters this branch, but no flag is
			// set and the type is simply accepted.
			if (settings.RequireAllExpired && lockCount <= expiredCount || !settings.RequireAllExpired && expiredCount > 0)
			{
				if (dateExpired || daysExpired || executionsExpired || globalTimeExpired)
				{
					try
					{
						Notifier.SetStatus(settings.IsTrial ? MessageCode.TrialExpired : MessageCode.Expired);
						if (Notifier.GetSource() == AssemblySource.HDD)
							Notifier.SetDiskStatus(Notifier.GetStatus());
						if (Notifier.GetSource() == AssemblySource.ExternalAssembly)
							Notifier.SetAssemblyStatus(Notifier.GetStatus());
						// Only the first expired limit, in the order date, days, executions,
						// global time, chooses the message. If that limit's message is turned off,
						// message stays null and nothing is shown.
						string message = null;
						if (dateExpired)
						{
							if (settings.ShowDateMessage)
							{
								message = settings.DateMessage;
								message = message.Replace(LicenseStrings.ExpirationDateToken, settings.ExpirationDate.ToString());
								message = message.Replace(LicenseStrings.CurrentDateToken, DateTime.Now.ToString());
							}
						}
						else if (daysExpired)
						{
							if (settings.ShowDaysMessage)
							{
								int daysLeft = settings.ExpirationDays - usage.DaysUsed;
								if (daysLeft < 0)
									daysLeft = 0;
								message = settings.DaysMessage;
								message = message.Replace(LicenseStrings.UsedDaysToken, usage.DaysUsed.ToString());
								message = message.Replace(LicenseStrings.ExpirationDaysToken, settings.ExpirationDays.ToString());
								message = message.Replace(LicenseStrings.RemainingDaysToken, daysLeft.ToString());
							}
						}
						else if (executionsExpired)
						{
							if (settings.ShowExecutionsMessage)
							{
								int executionsLeft = settings.Executions - usage.ExecutionCount;
								if (executionsLeft < 0)
									executionsLeft = 0;
								message = settings.ExecutionsMessage;
								message = message.Replace(LicenseStrings.UsedExecutionsToken, usage.ExecutionCount.ToString());
								message = message.Replace(LicenseStrings.ExecutionsToken, settings.Executions.ToString());
								message = message.Replace(LicenseStrings.RemainingExecutionsToken, executionsLeft.ToString());
							}
						}
						else if (settings.ShowGlobalTimeMessage)
						{
							int timeLeft = settings.GlobalTimeMinutes - usage.GlobalTimeUsed;
							if (timeLeft < 0)
								timeLeft = 0;
							message = settings.GlobalTimeMessage;
							message = message.Replace(LicenseStrings.UsedGlobalTimeToken, usage.GlobalTimeUsed.ToString());
							message = message.Replace(LicenseStrings.GlobalTimeToken, settings.GlobalTimeMinutes.ToString());
							message = message.Replace(LicenseStrings.RemainingGlobalTimeToken, timeLeft.ToString());
						}
						if (message != null)
						{
							if (settings.TerminateOnExpiry)
							{
								try
								{
									EnableWindow(Process.GetCurrentProcess().MainWindowHandle, false);
								}
								catch
								{
								}
							}
							ShowMessage(message);
						}
						LicenseHost.LicenseNotifier.NotifyFailure();
						// Without TerminateOnExpiry, the expired status is reported and the type
						// is still accepted below.
						if (settings.TerminateOnExpiry)
						{
							try
							{
								TerminateProcess(GetCurrentProcess(), 1);
							}
							catch
							{
							}
							return null;
						}
					}
					catch
					{
					}
				}
				return AcceptLicense(type);
			}

			// One counters object is shared by every monitor started below.
			UsageCounters counters = new UsageCounters();
			counters.LockCount = lockCount;
			counters.ExpiredCount = expiredCount;
			if (settings.UseGlobalTime)
			{
				if (ActivityMonitor.Current != null)
					ActivityMonitor.Current.Stop();
				ActivityMonitor.Current = new ActivityMonitor(settings, usage, type, KeyMaterial, KeyBytes);
				ActivityMonitor.Current.Counters = counters;
				// Global time is checked by a timer every 60000 ms, with the first tick also after
				// 60000 ms.
				ActivityMonitor.Current.CheckTimer = new Timer(new TimerCallback(ActivityMonitor.Current.OnTick), null, 60000, 60000);
			}
			else if (ActivityMonitor.Current != null)
			{
				ActivityMonitor.Current.Stop();
			}
			if (settings.UseRuntime)
			{
				if (ExpiryWatcher.Current != null)
					ExpiryWatcher.Current.Stop();
				ExpiryWatcher.Current = new ExpiryWatcher(settings, type.Assembly);
				ExpiryWatcher.Current.Counters = counters;
				// The runtime watcher fires once per RuntimeMinutes interval. Example: 10 minutes
				// gives 600000 ms for both the first delay and the period.
				ExpiryWatcher.Current.CheckTimer = new Timer(new TimerCallback(ExpiryWatcher.Current.OnTick), null, settings.RuntimeMinutes * 60000, settings.RuntimeMinutes * 60000);
			}
			else if (ExpiryWatcher.Current != null)
			{
				ExpiryWatcher.Current.Stop();
			}
			try
			{
				// Date and day monitors start only for limits that have not expired yet. Any old
				// instances were already stopped earlier in this call.
				if (settings.UseExpirationDate && !dateExpired)
				{
					if (SessionMonitor.Current != null)
						SessionMonitor.Current.Stop();
					SessionMonitor.Current = new SessionMonitor(settings, usage, type, KeyMaterial, KeyBytes);
					SessionMonitor.Current.Counters = counters;
					SessionMonitor.Current.CheckTimer = new Timer(new TimerCallback(SessionMonitor.Current.OnTick), null, 60000, 60000);
				}
				if (settings.UseExpirationDays && !daysExpired)
				{
					if (HeartbeatMonitor.Current != null)
						HeartbeatMonitor.Current.Stop();
					HeartbeatMonitor.Current = new HeartbeatMonitor(settings, usage, type, KeyMaterial, KeyBytes);
					HeartbeatMonitor.Current.Counters = counters;
					HeartbeatMonitor.Current.CheckTimer = new Timer(new TimerCallback(HeartbeatMonitor.Current.OnTick), null, 60000, 60000);
				}
			}
			catch
			{
			}
			return AcceptLicense(type);
		}

		/// <summary>
		/// Caches a granted result for the type's assembly and returns a separate new license
		/// object to the caller.
		/// </summary>
		private License AcceptLicense(Type type)
		{
			LicenseTable[type.Assembly.FullName] = true;
			RuntimeTable[type.Assembly.FullName] = new PendingLicense(this, "");
			return new PendingLicense(this, "");
		}

		/// <summary>
		/// Turns a numeric token into a Type by passing the handle from ResourceLocator.ResolveType
		/// to Type.GetTypeFromHandle.
		/// </summary>
		private static Type ResolveHandle(int token)
		{
			return Type.GetTypeFromHandle(ResourceLocator.ResolveType(token));
		}

		/// <summary>
		/// Decrypts in CBC mode with the shared KeyMaterial and KeyBytes, flushing the final block
		/// before reading the output. Bad input can throw from Write or FlushFinalBlock, and every
		/// call in this file sits inside a try.
		/// </summary>
		private byte[] DecryptData(byte[] data)
		{
			SymmetricAlgorithm algorithm = CryptoFactory.CreateCipher();
			algorithm.Mode = CipherMode.CBC;
			ICryptoTransform decryptor = algorithm.CreateDecryptor(KeyMaterial, KeyBytes);
			MemoryStream output = new MemoryStream();
			CryptoStream crypto = new CryptoStream(output, decryptor, CryptoStreamMode.Write);
			crypto.Write(data, 0, data.Length);
			crypto.FlushFinalBlock();
			byte[] result = output.ToArray();
			output.Close();
			crypto.Close();
			return result;
		}

		/// <summary>
		/// Every additional-info entry whose key names a constraint must match an attribute, and
		/// one mismatch makes the result false. The VersionKey entry is a prefix test against the
		/// owner assembly, not the given one, after cutting the value at the text from
		/// GetText(328): "2.1" matches "2.1.5" but not "12.1". Other keys need exact equality on
		/// the given assembly, and unknown keys are ignored.
		/// </summary>
		private bool MatchesConstraints(DriveState license, Assembly assembly)
		{
			bool matches = true;
			IDictionaryEnumerator entries = license.AdditionalInfo.GetEnumerator();
			while (entries.MoveNext())
			{
				string key = entries.Key.ToString();
				string value = entries.Value.ToString();
				if (key == LicenseStrings.VersionKey)
				{
					string ownValue = GetAssemblyAttribute(ResolveHandle(33554613).Assembly, ResolveHandle(16777711));
					if (value.Contains(CryptoFactory.GetText(328)))
						value = value.Substring(0, value.IndexOf(CryptoFactory.GetText(328)));
					if (ownValue.IndexOf(value) != 0)
						matches = false;
				}
				else if (key == LicenseStrings.CompanyKey)
				{
					if (GetAssemblyAttribute(assembly, ResolveHandle(16777233)) != value)
						matches = false;
				}
				else if (key == LicenseStrings.ProductKey)
				{
					if (GetAssemblyAttribute(assembly, ResolveHandle(16777238)) != value)
						matches = false;
				}
				else if (key == LicenseStrings.TitleKey)
				{
					if (GetAssemblyAttribute(assembly, ResolveHandle(16777232)) != value)
						matches = false;
				}
				else if (key == LicenseStrings.CopyrightKey)
				{
					if (GetAssemblyAttribute(assembly, ResolveHandle(16777227)) != value)
						matches = false;
				}
				else if (key == LicenseStrings.TrademarkKey)
				{
					if (GetAssemblyAttribute(assembly, ResolveHandle(16777231)) != value)
						matches = false;
				}
				else if (key == LicenseStrings.DescriptionKey)
				{
					if (GetAssemblyAttribute(assembly, ResolveHandle(16777230)) != value)
						matches = false;
				}
				else if (key == LicenseStrings.ConfigurationKey && GetAssemblyAttribute(assembly, ResolveHandle(16777391)) != value)
				{
					matches = false;
				}
			}
			return matches;
		}

		/// <summary>
		/// The check is skipped only when offline grace is allowed, no activation is pending, and
		/// the last check is within GraceDays in either direction. Example: with GraceDays 28, a
		/// check 10 days ago gives false and one 30 days ago gives true.
		/// </summary>
		private static bool NeedsActivationCheck(DriveState candidate, UsageState usage)
		{
			if (candidate.AllowOfflineGrace && !usage.ActivationPending)
			{
				TimeSpan elapsed = DateTime.Now - usage.LastActivationCheck;
				if (Math.Abs(elapsed.TotalDays) < candidate.GraceDays)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Sends a random 16-byte nonce followed by the payload through LicenseCipher.Exchange,
		/// decrypts the reply and requires its signature to verify. The reply body must start with
		/// the same 16 bytes, which ties it to this request, and body byte 16 is the verdict,
		/// nonzero meaning confirmed. A body shorter than 17 bytes throws, which callers treat as a
		/// failed activation.
		/// </summary>
		private bool ConfirmActivation(DriveState candidate, DriveState settings, byte[] payload)
		{
			LicenseCipher cipher = new LicenseCipher(candidate.LicenseServer);
			byte[] nonce = new byte[16];
			using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
			{
				generator.GetBytes(nonce);
			}
			byte[] request = new byte[payload.Length + 16];
			Array.Copy(nonce, 0, request, 0, nonce.Length);
			Array.Copy(payload, 0, request, nonce.Length, payload.Length);
			byte[] response = DecryptData(cipher.Exchange(request));
			if (!settings.VerifySignature(response))
				return false;
			MemoryStream stream = new MemoryStream(response);
			BinaryReader reader = new BinaryReader(stream);
			stream.Position = 0L;
			byte[] signature = reader.ReadBytes(reader.ReadInt32());
			byte[] body = reader.ReadBytes((int)(stream.Length - 4L - signature.Length));
			reader.Close();
			if (Convert.ToBase64String(request, 0, 16) != Convert.ToBase64String(body, 0, 16))
				return false;
			return body[16] != 0;
		}
	}
}
