/*
 * Keeps a static registry of LicenseConnection objects keyed by string, locked on the dictionary
 * itself, through which callers add, stop, notify, close and remove connections. Each connection
 * sends binary heartbeats over a ChannelFactory channel, rebuilds the channel when it is missing
 * or a call fails, and records the time of the last reply that echoes its nonce and product bytes.
 * When that time is older than its interval, it reports the server as unreachable and tears itself
 * down. The nested watchers, driven by timers, enforce limits by expiry date, days used, run count
 * or a single tick. Each adds at most one to a UsageCounters count, sets an expired status, and
 * may show a message, disable the main window and end the process. Three of them also serialise on
 * LockObject and persist usage through StoreLicense.
 */
using System;


namespace Licensing
{
    internal partial class ActivationLicenseProvider: System.ComponentModel.LicenseProvider
	{
		internal partial class LicenseConnection
		{
			/// <summary>
			/// Stops only the timer of the connection under key; the entry stays registered and its
			/// channel stays open. An unknown key does nothing. Monitor.Enter with lockTaken makes
			/// the finally block call Exit only if the lock was really acquired.
			/// </summary>
			internal static void StopSessionTimer(string key)
			{
				bool lockTaken = false;
				System.Collections.Generic.Dictionary<string, Licensing.ActivationLicenseProvider.LicenseConnection> syncRoot = default;
				try
				{
					System.Threading.Monitor.Enter(syncRoot = Licensing.ActivationLicenseProvider.LicenseConnection.instances, ref lockTaken);
					if (Licensing.ActivationLicenseProvider.LicenseConnection.instances.ContainsKey(key))
					{
						Licensing.ActivationLicenseProvider.LicenseConnection.instances[key].StopTimer();
					}
				}
				finally
				{
					if (lockTaken)
					{
						System.Threading.Monitor.Exit(syncRoot);
					}
				}
			}
			/// <summary>
			/// Returns the number of registered connections. Unlike the other registry methods, it
			/// reads Count without taking the registry lock.
			/// </summary>
			internal static int SessionCount()
			{
				return Licensing.ActivationLicenseProvider.LicenseConnection.instances.Count;
			}
			/// <summary>
			/// Closes every channel and then empties the registry in one locked step, so no other
			/// caller sees a half-cleared set. Timers are not stopped here. CloseChannel catches
			/// its own exceptions, so one bad channel does not halt the loop before Clear runs.
			/// </summary>
			internal static void CloseAllSessions()
			{
				bool lockTaken = false;
				System.Collections.Generic.Dictionary<string, Licensing.ActivationLicenseProvider.LicenseConnection> syncRoot = default;
				try
				{
					System.Threading.Monitor.Enter(syncRoot = Licensing.ActivationLicenseProvider.LicenseConnection.instances, ref lockTaken);
					foreach (System.Collections.Generic.KeyValuePair<string, Licensing.ActivationLicenseProvider.LicenseConnection> entry in Licensing.ActivationLicenseProvider.LicenseConnection.instances)
					{
						entry.Value.CloseChannel();
					}
					Licensing.ActivationLicenseProvider.LicenseConnection.instances.Clear();
				}
				finally
				{
					if (lockTaken)
					{
						System.Threading.Monitor.Exit(syncRoot);
					}
				}
			}
			/// <summary>
			/// Closes the channel before removing the entry, because after Remove the registry no
			/// longer holds a reference to close it through. A missing key is a no-op.
			/// </summary>
			internal static void RemoveSession(string key)
			{
				bool lockTaken = false;
				System.Collections.Generic.Dictionary<string, Licensing.ActivationLicenseProvider.LicenseConnection> syncRoot = default;
				try
				{
					System.Threading.Monitor.Enter(syncRoot = Licensing.ActivationLicenseProvider.LicenseConnection.instances, ref lockTaken);
					if (Licensing.ActivationLicenseProvider.LicenseConnection.instances.ContainsKey(key))
					{
						Licensing.ActivationLicenseProvider.LicenseConnection.instances[key].CloseChannel();
						Licensing.ActivationLicenseProvider.LicenseConnection.instances.Remove(key);
					}
				}
				finally
				{
					if (lockTaken)
					{
						System.Threading.Monitor.Exit(syncRoot);
					}
				}
			}
			/// <summary>
			/// Unlike CloseAllSessions, this drops all entries without closing their channels or
			/// stopping their timers.
			/// </summary>
			internal static void ClearSessions()
			{
				bool lockTaken = false;
				System.Collections.Generic.Dictionary<string, Licensing.ActivationLicenseProvider.LicenseConnection> syncRoot = default;
				try
				{
					System.Threading.Monitor.Enter(syncRoot = Licensing.ActivationLicenseProvider.LicenseConnection.instances, ref lockTaken);
					Licensing.ActivationLicenseProvider.LicenseConnection.instances.Clear();
				}
				finally
				{
					if (lockTaken)
					{
						System.Threading.Monitor.Exit(syncRoot);
					}
				}
			}
			/// <summary>
			/// Dictionary.Add throws ArgumentException on a duplicate key and ArgumentNullException
			/// on a null key. No lock is taken here.
			/// </summary>
			internal static void AddSession(string key, Licensing.ActivationLicenseProvider.LicenseConnection connection)
			{
				Licensing.ActivationLicenseProvider.LicenseConnection.instances.Add(key, connection);
			}
			/// <summary>
			/// Each connection gets a fresh GUID string in acICEUSmsQ, which SendHeartbeat later
			/// passes to LicenseEngineInstance.RemoveSession. VIA4ElLGD starts at the current time,
			/// so the first timeout interval counts from construction.
			/// </summary>
			public LicenseConnection(ulong id, byte[] data, System.Guid product, int interval, string owner, int level, Licensing.ActivationLicenseProvider.DriveState driveState, ILicenseService serviceChannel, System.ServiceModel.ChannelFactory<ILicenseService> factory)
			{
				acICEUSmsQ = System.Guid.NewGuid().ToString();
				licenseId = id;
				payload = data;
				productId = product;
				intervalSeconds = interval;
				ownerName = owner;
				licenseLevel = level;
				QZAISEC9b = driveState;
				channel = serviceChannel;
				VIA4ElLGD = System.DateTime.Now;
				channelFactory = factory;
			}
			/// <summary>
			/// Change(-1, -1) sets both due time and period to Timeout.Infinite, which halts
			/// further callbacks before Dispose. Exceptions are swallowed, so stopping is best
			/// effort. Setting RefreshTimer to null makes repeated calls no-ops.
			/// </summary>
			public void StopTimer()
			{
				if (RefreshTimer != null)
				{
					try
					{
						RefreshTimer.Change(-1, -1);
						RefreshTimer.Dispose();
						RefreshTimer = null;
					}
					catch
					{
					}
				}
			}
			/// <summary>
			/// A faulted channel would throw on Close, so it is aborted instead. If Close throws,
			/// Abort is tried as a fallback. Both finally blocks null the channel, so the next
			/// SendHeartbeat always reconnects through ConnectChannel.
			/// </summary>
			internal void CloseChannel()
			{
				System.ServiceModel.Channels.IChannel communication = null;
				try
				{
					try
					{
						try
						{
							if (channel != null)
							{
								// If channel does not implement IChannel, this cast throws. The
								// inner catch then finds communication still null and skips Abort.
								communication = (System.ServiceModel.Channels.IChannel)channel;
								if (communication.State != System.ServiceModel.CommunicationState.Faulted)
								{
									communication.Close();
								}
								else
								{
									communication.Abort();
								}
							}
						}
						catch
						{
							if (communication != null)
							{
								communication.Abort();
							}
						}
						finally
						{
							channel = null;
						}
					}
					catch
					{
					}
				}
				finally
				{
					channel = null;
				}
			}
			/// <summary>
			/// While isConnecting is set, SendHeartbeat returns at once instead of starting a
			/// second connect. The existing factory is tried first. Only if that throws is a new
			/// factory built from Binding, Endpoint and Credentials. If both attempts fail, channel
			/// keeps its previous value, usually null.
			/// </summary>
			internal void ConnectChannel()
			{
				isConnecting = true;
				try
				{
					channel = channelFactory.CreateChannel();
				}
				catch
				{
					try
					{
						// The empty AddressHeader array gives an endpoint with no extra headers.
						// The new factory replaces channelFactory, so later reconnects start from
						// it.
						System.ServiceModel.ChannelFactory<ILicenseService> factory = new System.ServiceModel.ChannelFactory<ILicenseService>(Binding, new System.ServiceModel.EndpointAddress(new System.Uri(Endpoint), new System.ServiceModel.Channels.AddressHeader[0]));
						if (Credentials != null)
						{
							// Windows client credentials are attached only when Credentials is
							// set; otherwise the factory's defaults apply.
							factory.Credentials.Windows.ClientCredential = Credentials;
						}
						channelFactory = factory;
						channel = channelFactory.CreateChannel();
					}
					catch
					{
					}
				}
				isConnecting = false;
			}
			/// <summary>
			/// Has the TimerCallback shape, so a timer can drive it. The registry lock is held
			/// across every connection's network exchange, so the other registry methods wait until
			/// all heartbeats finish.
			/// </summary>
			internal static void NotifyAllSessions(object state)
			{
				bool lockTaken = false;
				System.Collections.Generic.Dictionary<string, Licensing.ActivationLicenseProvider.LicenseConnection> syncRoot = default;
				try
				{
					System.Threading.Monitor.Enter(syncRoot = Licensing.ActivationLicenseProvider.LicenseConnection.instances, ref lockTaken);
					foreach (System.Collections.Generic.KeyValuePair<string, Licensing.ActivationLicenseProvider.LicenseConnection> entry in Licensing.ActivationLicenseProvider.LicenseConnection.instances)
					{
						entry.Value.SendHeartbeat(state);
					}
				}
				finally
				{
					if (lockTaken)
					{
						System.Threading.Monitor.Exit(syncRoot);
					}
				}
			}
			/// <summary>
			/// Same as NotifyAllSessions, but for the single connection under key. An unknown key
			/// sends nothing.
			/// </summary>
			internal static void NotifySession(object state, string key)
			{
				bool lockTaken = false;
				System.Collections.Generic.Dictionary<string, Licensing.ActivationLicenseProvider.LicenseConnection> syncRoot = default;
				try
				{
					System.Threading.Monitor.Enter(syncRoot = Licensing.ActivationLicenseProvider.LicenseConnection.instances, ref lockTaken);
					if (Licensing.ActivationLicenseProvider.LicenseConnection.instances.ContainsKey(key))
					{
						Licensing.ActivationLicenseProvider.LicenseConnection.instances[key].SendHeartbeat(state);
					}
				}
				finally
				{
					if (lockTaken)
					{
						System.Threading.Monitor.Exit(syncRoot);
					}
				}
			}
			/// <summary>
			/// Builds a request, exchanges it over the channel, and refreshes VIA4ElLGD only when
			/// the reply passes DriveState.VerifyResponse and echoes this request's nonce and
			/// product GUID. Whatever happens, the timeout check at the end then decides whether
			/// this connection is torn down.
			/// </summary>
			internal void SendHeartbeat(object state)
			{
				// A tick that arrives while ConnectChannel is running skips both the send and the
				// timeout check.
				if (isConnecting)
				{
					return;
				}
				if (channel == null)
				{
					ConnectChannel();
				}
				if (channel != null)
				{
					try
					{
						// The request is 33 fixed bytes plus the payload: byte 0 is the kind,
						// bytes 1–8 hold licenseId in BitConverter's machine byte order, bytes
						// 9–16 a random nonce, bytes 17–32 the product GUID, and the payload
						// follows from byte 33. For example, a 10-byte payload gives a 43-byte
						// request.
						byte[] idBytes = System.BitConverter.GetBytes(licenseId);
						System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create();
						byte[] nonce = new byte[8];
						rng.GetBytes(nonce);
						byte[] request = new byte[33 + payload.Length];
						// Kind 2 is sent only for a boxed true. A null, a false or any non-bool
						// state gives kind 1.
						if (state is bool && (bool)state)
						{
							request[0] = 2;
						}
						else
						{
							request[0] = 1;
						}
						System.Array.Copy(idBytes, 0, request, 1, 8);
						System.Array.Copy(nonce, 0, request, 9, 8);
						System.Array.Copy(productId.ToByteArray(), 0, request, 17, 16);
						System.Array.Copy(payload, 0, request, 33, payload.Length);
						byte[] response = channel.Exchange(request);
						// A null reply or one under 8 bytes is ignored, so it leaves the
						// last-reply time unchanged and counts toward the timeout.
						if (response != null && response.Length >= 8)
						{
							byte[] reply = response;
							if (Licensing.ActivationLicenseProvider.DriveState.VerifyResponse(reply))
							{
								System.IO.MemoryStream stream = new System.IO.MemoryStream(reply);
								System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
								stream.Position = 0L;
								// The reply starts with an Int32 length, followed by a header of
								// that length; all remaining bytes form the body. For example, 100
								// bytes with a prefix of 40 give a 40-byte header and a body of
								// 100 - 4 - 40 = 56 bytes. A negative prefix makes ReadBytes
								// throw, which the catch below handles.
								byte[] header = reader.ReadBytes(reader.ReadInt32());
								byte[] body = reader.ReadBytes((int)(stream.Length - 4L - (long)header.Length));
								reader.Close();
								// The nonce is compared at body offset 0 for 8 bytes, and the
								// product GUID at offset 8 for 16 bytes. Because the nonce is
								// fresh per call, a reply to an earlier request does not match.
								if (Licensing.ActivationLicenseProvider.CompareBytes(nonce, body, 0, 0, 8) && Licensing.ActivationLicenseProvider.CompareBytes(productId.ToByteArray(), body, 0, 8, 16))
								{
									VIA4ElLGD = System.DateTime.Now;
								}
							}
						}
					}
					catch
					{
						try
						{
							CloseChannel();
						}
						catch
						{
						}
						try
						{
							ConnectChannel();
						}
						catch
						{
						}
					}
				}
				// For example, with intervalSeconds 300 and the last matching reply 301 seconds
				// ago, the connection reports ServerUnreachable. During activation only
				// PendingStatus is set. Otherwise the drive or assembly status is set according to
				// the source kind, and then the timer is stopped, the session removed from the
				// engine, the engine invalidated, and QZAISEC9b applied.
				if ((System.DateTime.Now - VIA4ElLGD).TotalSeconds > (double)intervalSeconds)
				{
					if (LicenseEngine.LicenseEngineInstance.GetInstance().IsActivating)
					{
						LicenseEngine.LicenseEngineInstance.GetInstance().PendingStatus = LicenseStatus.LicenseStatusCode.ServerUnreachable;
					}
					else
					{
						if (LicenseEngine.LicenseEngineInstance.GetInstance().GetSourceKind() == LicenseSource.LicenseSourceKind.HDD)
						{
							LicenseEngine.LicenseEngineInstance.GetInstance().SetDriveStatus(LicenseStatus.LicenseStatusCode.ServerUnreachable);
						}
						if (LicenseEngine.LicenseEngineInstance.GetInstance().GetSourceKind() == LicenseSource.LicenseSourceKind.ExternalAssembly)
						{
							LicenseEngine.LicenseEngineInstance.GetInstance().SetAssemblyStatus(LicenseStatus.LicenseStatusCode.ServerUnreachable);
						}
					}
					StopTimer();
					LicenseEngine.LicenseEngineInstance.RemoveSession(acICEUSmsQ);
					LicenseEngine.LicenseEngineInstance.Invalidate();
					ApplyState(QZAISEC9b);
				}
			}
			/// <summary>
			/// Creates the registry before any static member runs. The dictionary also serves as
			/// the lock object for the locking registry methods.
			/// </summary>
			static LicenseConnection()
			{
				Licensing.ActivationLicenseProvider.LicenseConnection.instances = new System.Collections.Generic.Dictionary<string, Licensing.ActivationLicenseProvider.LicenseConnection>();
			}
		}
		/// <summary>
		/// Each watcher adds at most one to count, using its own wasCounted flag. In read-only
		/// mode, enforcement waits until count reaches threshold; otherwise any count above zero
		/// triggers it. For example, with threshold 2 in read-only mode and one instance shared by
		/// two watchers, the first watcher to hit its limit makes count 1 and does nothing; the
		/// second makes it 2 and acts.
		/// </summary>
		private class UsageCounters
		{
			internal int threshold;
			internal int count;
		}
		/// <summary>
		/// Fires once: OnTick disposes its own timer before checking anything. The timer and
		/// counter are internal fields that callers assign after construction, and Instance holds
		/// the current watcher until ReleaseInstance clears it.
		/// </summary>
		private class ExpiryWatcher
		{
			internal static Licensing.ActivationLicenseProvider.ExpiryWatcher Instance;
			internal System.Threading.Timer timer;
			internal Licensing.ActivationLicenseProvider.UsageCounters counter;
			private bool wasCounted;
			private Licensing.ActivationLicenseProvider.DriveState settings;
			private System.Reflection.Assembly assembly;
			public ExpiryWatcher(Licensing.ActivationLicenseProvider.DriveState driveState, System.Reflection.Assembly watchedAssembly)
			{
				assembly = watchedAssembly;
				settings = driveState;
			}
			/// <summary>
			/// Clears the static Instance even when this object is not the one stored there.
			/// </summary>
			public void ReleaseInstance()
			{
				if (timer != null)
				{
					timer.Dispose();
				}
				Licensing.ActivationLicenseProvider.ExpiryWatcher.Instance = null;
			}
			/// <summary>
			/// Disposing first keeps a periodic timer from calling again. Errors from the dispose
			/// are ignored, so the check still runs.
			/// </summary>
			internal void OnTick(object state)
			{
				try
				{
					timer.Dispose();
				}
				catch
				{
				}
				if (!wasCounted)
				{
					counter.count++;
					wasCounted = true;
				}
				try
				{
					// The status becomes ExpiredAllowSave when AllowSave is set and Expired
					// otherwise. That status is then copied to the drive or assembly status,
					// depending on the source kind.
					if ((settings.IsReadOnly && counter.threshold <= counter.count) || (!settings.IsReadOnly && counter.count > 0))
					{
						if (settings != null && settings.AllowSave)
						{
							LicenseEngine.LicenseEngineInstance.GetInstance().SetStatus(LicenseStatus.LicenseStatusCode.ExpiredAllowSave);
						}
						else
						{
							LicenseEngine.LicenseEngineInstance.GetInstance().SetStatus(LicenseStatus.LicenseStatusCode.Expired);
						}
						if (LicenseEngine.LicenseEngineInstance.GetInstance().GetSourceKind() == LicenseSource.LicenseSourceKind.HDD)
						{
							LicenseEngine.LicenseEngineInstance.GetInstance().SetDriveStatus(LicenseEngine.LicenseEngineInstance.GetInstance().GetStatus());
						}
						if (LicenseEngine.LicenseEngineInstance.GetInstance().GetSourceKind() == LicenseSource.LicenseSourceKind.ExternalAssembly)
						{
							LicenseEngine.LicenseEngineInstance.GetInstance().SetAssemblyStatus(LicenseEngine.LicenseEngineInstance.GetInstance().GetStatus());
						}
						// Only when IsTerminated is set is the Branding text shown. When
						// notification is enabled, a restart timer may be armed and the main
						// window disabled first.
						if (settings.IsTerminated)
						{
							if (settings.IsNotifyEnabled)
							{
								if (Licensing.ActivationLicenseProvider.IsDriveScanned)
								{
									// The timer is due after DriveIndex with a 30000 ms period.
									// OnRestartDue disposes it on its first call, so in effect it
									// fires once.
									Licensing.ActivationLicenseProvider.PingScheduler.RestartTimer = new System.Threading.Timer(new System.Threading.TimerCallback(new Licensing.ActivationLicenseProvider.PingScheduler().OnRestartDue), null, Licensing.ActivationLicenseProvider.DriveIndex, 30000);
								}
								try
								{
									// Passes the main window handle and false to EnableWindow. Any
									// error is ignored, so a process without a window still
									// reaches ShowMessage.
									Licensing.ActivationLicenseProvider.EnableWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
								}
								catch
								{
								}
							}
							string message = settings.Branding;
							Licensing.ActivationLicenseProvider.ShowMessage(message);
						}
						// Shutdown runs whether or not a message was shown. The process is ended
						// with exit code 1 only when IsNotifyEnabled is set.
						LicenseEngine.LicenseEngineInstance.Shutdown();
						if (settings.IsNotifyEnabled)
						{
							try
							{
								Licensing.ActivationLicenseProvider.TerminateProcess(Licensing.ActivationLicenseProvider.GetCurrentProcess(), 1);
							}
							catch
							{
							}
						}
					}
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// RestartTimer is static so that OnRestartDue, running on a new PingScheduler instance,
		/// can dispose the timer that called it. The callback then shuts the engine down and ends
		/// the process with exit code 1.
		/// </summary>
		private class PingScheduler
		{
			internal static System.Threading.Timer RestartTimer;
			internal void OnRestartDue(object state)
			{
				Licensing.ActivationLicenseProvider.PingScheduler.RestartTimer.Dispose();
				LicenseEngine.LicenseEngineInstance.Shutdown();
				try
				{
					Licensing.ActivationLicenseProvider.TerminateProcess(Licensing.ActivationLicenseProvider.GetCurrentProcess(), 1);
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Enforces an expiry date against the latest run time seen. Its timer and counter are
		/// assigned by callers, and CheckTimeLimit serialises on LockObject together with the other
		/// two usage monitors.
		/// </summary>
		private class SessionMonitor
		{
			internal static Licensing.ActivationLicenseProvider.SessionMonitor Instance;
			internal System.Threading.Timer timer;
			internal Licensing.ActivationLicenseProvider.UsageCounters counter;
			private bool wasCounted;
			private Licensing.ActivationLicenseProvider.DriveState settings;
			private Licensing.ActivationLicenseProvider.UsageState state;
			private System.Type watchedType;
			private byte[] primaryKey;
			private byte[] secondaryKey;
			public SessionMonitor(Licensing.ActivationLicenseProvider.DriveState driveState, Licensing.ActivationLicenseProvider.UsageState usageState, System.Type type, byte[] firstKey, byte[] secondKey)
			{
				primaryKey = new byte[0];
				secondaryKey = new byte[0];
				settings = driveState;
				state = usageState;
				watchedType = type;
				primaryKey = firstKey;
				secondaryKey = secondKey;
			}
			public void ReleaseInstance()
			{
				if (timer != null)
				{
					timer.Dispose();
				}
				Licensing.ActivationLicenseProvider.SessionMonitor.Instance = null;
			}
			/// <summary>
			/// LastRunTime moves only forward. If the clock is set back, for example from 10:00 to
			/// 9:00, LastRunTime stays at 10:00, no store happens, and 10:00 is still compared with
			/// ExpiryDate.
			/// </summary>
			internal void CheckTimeLimit(object unused)
			{
				string message;
				bool lockTaken = false;
				object syncRoot = default;
				try
				{
					System.Threading.Monitor.Enter(syncRoot = Licensing.ActivationLicenseProvider.LockObject, ref lockTaken);
					if (System.DateTime.Compare(System.DateTime.Now, state.LastRunTime) >= 0)
					{
						state.LastRunTime = System.DateTime.Now;
						// State is passed by ref, so StoreLicense can replace the struct or object
						// this monitor keeps.
						Licensing.ActivationLicenseProvider.StoreLicense(ref state, watchedType, true, null);
					}
					if (state.LastRunTime >= settings.ExpiryDate)
					{
						if (!wasCounted)
						{
							counter.count++;
							wasCounted = true;
						}
						if ((settings.IsReadOnly && counter.threshold <= counter.count) || (!settings.IsReadOnly && counter.count > 0))
						{
							try
							{
								if (settings != null && settings.AllowSave)
								{
									LicenseEngine.LicenseEngineInstance.GetInstance().SetStatus(LicenseStatus.LicenseStatusCode.ExpiredAllowSave);
								}
								else
								{
									LicenseEngine.LicenseEngineInstance.GetInstance().SetStatus(LicenseStatus.LicenseStatusCode.Expired);
								}
								if (LicenseEngine.LicenseEngineInstance.GetInstance().GetSourceKind() == LicenseSource.LicenseSourceKind.HDD)
								{
									LicenseEngine.LicenseEngineInstance.GetInstance().SetDriveStatus(LicenseEngine.LicenseEngineInstance.GetInstance().GetStatus());
								}
								if (LicenseEngine.LicenseEngineInstance.GetInstance().GetSourceKind() == LicenseSource.LicenseSourceKind.ExternalAssembly)
								{
									LicenseEngine.LicenseEngineInstance.GetInstance().SetAssemblyStatus(LicenseEngine.LicenseEngineInstance.GetInstance().GetStatus());
								}
								// Disposing the timer stops later ticks from repeating
								// enforcement. The lock stays held through ShowMessage and
								// Shutdown, so the other monitors wait.
								timer.Dispose();
								// The message is built only when IsSilent is set. The CompanyName
								// template has its expiry and current date tokens replaced with
								// ToString values in the current culture.
								if (settings.IsSilent)
								{
									message = settings.CompanyName;
									message = message.Replace(Licensing.ActivationLicenseProvider.LicenseStrings.ExpiryDateToken, settings.ExpiryDate.ToString());
									message = message.Replace(Licensing.ActivationLicenseProvider.LicenseStrings.CurrentDateToken, System.DateTime.Now.ToString());
									if (settings.IsNotifyEnabled)
									{
										if (Licensing.ActivationLicenseProvider.IsDriveScanned)
										{
											Licensing.ActivationLicenseProvider.PingScheduler.RestartTimer = new System.Threading.Timer(new System.Threading.TimerCallback(new Licensing.ActivationLicenseProvider.PingScheduler().OnRestartDue), null, Licensing.ActivationLicenseProvider.DriveIndex, 30000);
										}
										try
										{
											Licensing.ActivationLicenseProvider.EnableWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
										}
										catch
										{
										}
									}
									Licensing.ActivationLicenseProvider.ShowMessage(message);
								}
								LicenseEngine.LicenseEngineInstance.Shutdown();
								if (settings.IsNotifyEnabled)
								{
									try
									{
										Licensing.ActivationLicenseProvider.TerminateProcess(Licensing.ActivationLicenseProvider.GetCurrentProcess(), 1);
									}
									catch
									{
									}
									// Returning here still runs the finally block, so LockObject
									// is released.
									return;
								}
							}
							catch
							{
							}
						}
					}
				}
				finally
				{
					if (lockTaken)
					{
						System.Threading.Monitor.Exit(syncRoot);
					}
				}
			}
		}
		/// <summary>
		/// Counts calendar days of use against RetryCount, serialising on LockObject with the other
		/// usage monitors. It persists DaysUsed and LastDayCheck through StoreLicense whenever at
		/// least one whole day has passed.
		/// </summary>
		private class HeartbeatMonitor
		{
			internal static Licensing.ActivationLicenseProvider.HeartbeatMonitor Instance;
			internal System.Threading.Timer timer;
			private Licensing.ActivationLicenseProvider.DriveState settings;
			private Licensing.ActivationLicenseProvider.UsageState state;
			internal Licensing.ActivationLicenseProvider.UsageCounters counter;
			private bool wasCounted;
			private System.Type watchedType;
			private byte[] primaryKey;
			private byte[] secondaryKey;
			public HeartbeatMonitor(Licensing.ActivationLicenseProvider.DriveState driveState, Licensing.ActivationLicenseProvider.UsageState usageState, System.Type type, byte[] firstKey, byte[] secondKey)
			{
				primaryKey = new byte[0];
				secondaryKey = new byte[0];
				settings = driveState;
				state = usageState;
				watchedType = type;
				primaryKey = firstKey;
				secondaryKey = secondKey;
			}
			public void ReleaseInstance()
			{
				if (timer != null)
				{
					timer.Dispose();
				}
				Licensing.ActivationLicenseProvider.HeartbeatMonitor.Instance = null;
			}
			/// <summary>
			/// The limit is exceeded only when DaysUsed is strictly greater than RetryCount. For
			/// example, with RetryCount 30, day 30 is still allowed and day 31 triggers
			/// enforcement.
			/// </summary>
			internal void CheckDayLimit(object unused)
			{
				int daysUsed;
				System.DateTime checkTime;
				int daysLeft;
				string message;
				bool lockTaken = false;
				object syncRoot = default;
				try
				{
					System.Threading.Monitor.Enter(syncRoot = Licensing.ActivationLicenseProvider.LockObject, ref lockTaken);
					daysUsed = state.DaysUsed;
					// TimeSpan.Days truncates, so the values differ only after at least one whole
					// day in either direction. For example, 23 hours since the last check gives 0
					// and no update.
					if (daysUsed != (state.DaysUsed + System.Math.Abs(System.DateTime.Now.Subtract(state.LastDayCheck).Days)))
					{
						System.DateTime now = System.DateTime.Now;
						// Days are added only when the clock moved forward. For example, 3 days
						// and 2 hours later adds 3. A backward jump adds nothing, but LastDayCheck
						// is still reset to now below.
						if (now.CompareTo(state.LastDayCheck) > 0)
						{
							state.DaysUsed += System.Math.Abs(System.DateTime.Now.Subtract(state.LastDayCheck).Days);
						}
						checkTime = System.DateTime.Now;
						state.LastDayCheck = checkTime;
						LicenseEngine.LicenseEngineInstance.GetInstance().SetDaysUsed(state.DaysUsed);
						Licensing.ActivationLicenseProvider.StoreLicense(ref state, watchedType, true, null);
					}
					if (state.DaysUsed > settings.RetryCount)
					{
						if (!wasCounted)
						{
							counter.count++;
							wasCounted = true;
						}
						if ((settings.IsReadOnly && counter.threshold <= counter.count) || (!settings.IsReadOnly && counter.count > 0))
						{
							try
							{
								if (settings != null && settings.AllowSave)
								{
									LicenseEngine.LicenseEngineInstance.GetInstance().SetStatus(LicenseStatus.LicenseStatusCode.ExpiredAllowSave);
								}
								else
								{
									LicenseEngine.LicenseEngineInstance.GetInstance().SetStatus(LicenseStatus.LicenseStatusCode.Expired);
								}
								if (LicenseEngine.LicenseEngineInstance.GetInstance().GetSourceKind() == LicenseSource.LicenseSourceKind.HDD)
								{
									LicenseEngine.LicenseEngineInstance.GetInstance().SetDriveStatus(LicenseEngine.LicenseEngineInstance.GetInstance().GetStatus());
								}
								if (LicenseEngine.LicenseEngineInstance.GetInstance().GetSourceKind() == LicenseSource.LicenseSourceKind.ExternalAssembly)
								{
									LicenseEngine.LicenseEngineInstance.GetInstance().SetAssemblyStatus(LicenseEngine.LicenseEngineInstance.GetInstance().GetStatus());
								}
								timer.Dispose();
								// With ReportUsage set, the CustomerName template gets its used,
								// limit and remaining tokens replaced. For example, DaysUsed 31
								// with RetryCount 30 gives -1 remaining, which is clamped to 0.
								if (settings.ReportUsage)
								{
									daysLeft = settings.RetryCount - state.DaysUsed;
									if (daysLeft < 0)
									{
										daysLeft = 0;
									}
									message = settings.CustomerName;
									message = message.Replace(Licensing.ActivationLicenseProvider.LicenseStrings.DaysUsedToken, state.DaysUsed.ToString());
									message = message.Replace(Licensing.ActivationLicenseProvider.LicenseStrings.DaysLimitToken, settings.RetryCount.ToString());
									message = message.Replace(Licensing.ActivationLicenseProvider.LicenseStrings.DaysLeftToken, daysLeft.ToString());
									if (settings.IsNotifyEnabled)
									{
										if (Licensing.ActivationLicenseProvider.IsDriveScanned)
										{
											Licensing.ActivationLicenseProvider.PingScheduler.RestartTimer = new System.Threading.Timer(new System.Threading.TimerCallback(new Licensing.ActivationLicenseProvider.PingScheduler().OnRestartDue), null, Licensing.ActivationLicenseProvider.DriveIndex, 30000);
										}
										try
										{
											Licensing.ActivationLicenseProvider.EnableWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
										}
										catch
										{
										}
									}
									Licensing.ActivationLicenseProvider.ShowMessage(message);
								}
								LicenseEngine.LicenseEngineInstance.Shutdown();
								if (settings.IsNotifyEnabled)
								{
									try
									{
										Licensing.ActivationLicenseProvider.TerminateProcess(Licensing.ActivationLicenseProvider.GetCurrentProcess(), 1);
									}
									catch
									{
									}
									// Returning here still releases LockObject through the finally
									// block.
									return;
								}
							}
							catch
							{
							}
						}
					}
				}
				finally
				{
					if (lockTaken)
					{
						System.Threading.Monitor.Exit(syncRoot);
					}
				}
			}
		}
		private partial class ActivityMonitor
		{
			/// <summary>
			/// Instance holds the current monitor until ReleaseInstance clears it. The timer and
			/// counter are assigned by callers after construction.
			/// </summary>
			internal static Licensing.ActivationLicenseProvider.ActivityMonitor Instance;
			internal System.Threading.Timer timer;
			private Licensing.ActivationLicenseProvider.DriveState settings;
			private Licensing.ActivationLicenseProvider.UsageState state;
			internal Licensing.ActivationLicenseProvider.UsageCounters counter;
			private bool wasCounted;
			private System.Type watchedType;
			private byte[] primaryKey;
			private byte[] secondaryKey;
			public void ReleaseInstance()
			{
				if (timer != null)
				{
					timer.Dispose();
				}
				Licensing.ActivationLicenseProvider.ActivityMonitor.Instance = null;
			}
			public ActivityMonitor(Licensing.ActivationLicenseProvider.DriveState driveState, Licensing.ActivationLicenseProvider.UsageState usageState, System.Type type, byte[] firstKey, byte[] secondKey)
			{
				primaryKey = new byte[0];
				secondaryKey = new byte[0];
				settings = driveState;
				state = usageState;
				watchedType = type;
				primaryKey = firstKey;
				secondaryKey = secondKey;
			}
			/// <summary>
			/// Each call counts as one run: RunCount is incremented, reported to the engine and
			/// persisted before the limit is checked. For example, with Threshold 5 the fifth call
			/// triggers enforcement with 0 runs left. Unlike the date and day checks, enforcement
			/// here has no surrounding catch.
			/// </summary>
			internal void CheckRunLimit(object unused)
			{
				int runsLeft;
				string message;
				bool lockTaken = false;
				object syncRoot = default;
				try
				{
					System.Threading.Monitor.Enter(syncRoot = Licensing.ActivationLicenseProvider.LockObject, ref lockTaken);
					state.RunCount++;
					LicenseEngine.LicenseEngineInstance.GetInstance().SetRunCount(state.RunCount);
					Licensing.ActivationLicenseProvider.StoreLicense(ref state, watchedType, true, null);
					if (state.RunCount >= settings.Threshold)
					{
						if (!wasCounted)
						{
							counter.count++;
							wasCounted = true;
						}
						if ((settings.IsReadOnly && counter.threshold <= counter.count) || (!settings.IsReadOnly && counter.count > 0))
						{
							if (settings != null && settings.AllowSave)
							{
								LicenseEngine.LicenseEngineInstance.GetInstance().SetStatus(LicenseStatus.LicenseStatusCode.ExpiredAllowSave);
							}
							else
							{
								LicenseEngine.LicenseEngineInstance.GetInstance().SetStatus(LicenseStatus.LicenseStatusCode.Expired);
							}
							if (LicenseEngine.LicenseEngineInstance.GetInstance().GetSourceKind() == LicenseSource.LicenseSourceKind.HDD)
							{
								LicenseEngine.LicenseEngineInstance.GetInstance().SetDriveStatus(LicenseEngine.LicenseEngineInstance.GetInstance().GetStatus());
							}
							if (LicenseEngine.LicenseEngineInstance.GetInstance().GetSourceKind() == LicenseSource.LicenseSourceKind.ExternalAssembly)
							{
								LicenseEngine.LicenseEngineInstance.GetInstance().SetAssemblyStatus(LicenseEngine.LicenseEngineInstance.GetInstance().GetStatus());
							}
							timer.Dispose();
							// With IsPrivileged set, the SupportUrl template gets its used, limit
							// and remaining run tokens replaced. A negative remaining count is
							// clamped to 0.
							if (settings.IsPrivileged)
							{
								runsLeft = settings.Threshold - state.RunCount;
								if (runsLeft < 0)
								{
									runsLeft = 0;
								}
								message = settings.SupportUrl;
								message = message.Replace(Licensing.ActivationLicenseProvider.LicenseStrings.RunsUsedToken, state.RunCount.ToString());
								message = message.Replace(Licensing.ActivationLicenseProvider.LicenseStrings.RunsLimitToken, settings.Threshold.ToString());
								message = message.Replace(Licensing.ActivationLicenseProvider.LicenseStrings.RunsLeftToken, runsLeft.ToString());
								if (settings.IsNotifyEnabled)
								{
									if (Licensing.ActivationLicenseProvider.IsDriveScanned)
									{
										Licensing.ActivationLicenseProvider.PingScheduler.RestartTimer = new System.Threading.Timer(new System.Threading.TimerCallback(new Licensing.ActivationLicenseProvider.PingScheduler().OnRestartDue), null, Licensing.ActivationLicenseProvider.DriveIndex, 30000);
									}
									try
									{
										Licensing.ActivationLicenseProvider.EnableWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
									}
									catch
									{
									}
								}
								Licensing.ActivationLicenseProvider.ShowMessage(message);
							}
							// No return follows TerminateProcess; the finally block still releases
							// LockObject if the process keeps running.
							LicenseEngine.LicenseEngineInstance.Shutdown();
							if (settings.IsNotifyEnabled)
							{
								try
								{
									Licensing.ActivationLicenseProvider.TerminateProcess(Licensing.ActivationLicenseProvider.GetCurrentProcess(), 1);
								}
								catch
								{
								}
							}
						}
					}
				}
				finally
				{
					if (lockTaken)
					{
						System.Threading.Monitor.Exit(syncRoot);
					}
				}
			}
        }
	}
}
