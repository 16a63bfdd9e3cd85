/*
 * Decides whether a licensed type may be used by returning a License from ResolveLicense, with a
 * re-entrancy flag that hands back a PendingLicense while a check is already running. Work is
 * serialized on the shared LockObject, so the background path, the completion handler and
 * EnsureInitialized never resolve at the same time. Each resolving path ends by calling
 * LicenseHost.LicenseNotifier.eVgiWkKdMI. Helpers build license, data and temp file paths from the
 * assembly name and hash strings to hex. An xorshift generator draws random integers, and Win32
 * imports allow file, window and process calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Licensing
{
	/// <summary>
	/// Provides LicenseProvider implementation.
	/// </summary>
	[DesignTimeVisible(false)]
	internal partial class ActivationLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Determines whether the LicenseProvider can provide a License.
		///
		/// </summary>
		///             <param name="context">A LicenseContext that indicates where and how the licensed object has been requested. </param>
		///             <param name="type">A Type that represents the object requesting the License. </param>
		///             <param name="instance">An object instance of the Type. </param>
		///             <param name="allowExceptions">true if an exception should be thrown when no license can be granted; otherwise, false. </param>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			// Set on every call, including calls that return early as pending.
			LicenseHost.LicenseNotifier.lqcbFW7QnV = true;

			// A nested request made while a resolution is running gets a PendingLicense instead of
			// starting a second resolution.
			if (LicenseInProgress)
				return new PendingLicense(this, "");
			LicenseInProgress = true;

			bool isRuntime = true;
			// A null context counts as runtime, so only an explicit Designtime usage mode clears
			// isRuntime.
			if (context != null && context.UsageMode == LicenseUsageMode.Designtime)
				isRuntime = false;

			// At runtime, when the values differ, resolution moves to a BackgroundWorker and the
			// caller gets a PendingLicense at once; design time always resolves synchronously.
			if (GetMagicValue() != MagicNumber)
			{
				if (isRuntime)
				{
					var worker = new BackgroundWorker();
					worker.DoWork += new DoWorkEventHandler(RunLicenseWork);
					worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnLicenseWorkCompleted);
					// The order context, type, instance, allowExceptions must match the indexes
					// RunLicenseWork reads back.
					worker.RunWorkerAsync(new object[] 
					{ 
						context, 
						type, 
						instance, 
						allowExceptions 
					});

					return new PendingLicense(this, "");
				}
			}

			License lic = ResolveLicense(context, type, instance, allowExceptions, false, false, false, "", "", null, false, false, false);
			// Cleared only on the synchronous path, after ResolveLicense returns.
			LicenseInProgress = false;
			LicenseHost.LicenseNotifier.eVgiWkKdMI();
			return lic;
		}

		private static int GetMagicValue()
		{
			return MagicNumber;
		}

		private void RunLicenseWork(object sender, DoWorkEventArgs e)
		{
			// Unpacks the array built in GetLicense; allowExceptions is unboxed directly, so that
			// slot must hold a bool.
			var args = (object[])e.Argument;
			var context = args[0] as LicenseContext;
			var type = args[1] as Type;
			object instance = args[2];
			bool allowExceptions = (bool)args[3];
			// Shares LockObject with EnsureInitialized and OnLicenseWorkCompleted, so a background
			// resolution cannot overlap them.
			lock (LockObject)
			{
				e.Result = ResolveLicense(context, type, instance, allowExceptions, false, false, false, "", "", null, false, false, false);
			}
		}

		private void OnLicenseWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			lock (LockObject)
			{
				LicenseHost.LicenseNotifier.eVgiWkKdMI();
			}
		}

		internal static void EnsureInitialized()
		{
			// The flag is set before the lock is taken, so later calls return at once instead of
			// waiting for the first one to finish.
			if (!StaticInitDone)
			{
				StaticInitDone = true;
				lock (LockObject)
				{
					// Resolves with a null context, which GetLicense treats as runtime, and passes
					// true as the instance argument.
					new ActivationLicenseProvider().ResolveLicense(null, Type.GetTypeFromHandle(bt.ResourceLocator.e53w34m968awCm9P85taUZe(33554613)), true, true, false, false, false, "", "", null, false, false, false);
					LicenseHost.LicenseNotifier.eVgiWkKdMI();
				}
			}
		}

		/// <summary>
		/// Builds the name from the directory of GetLicenseDirectory and the assembly name joined
		/// to t with atr(26), then formats it with atr(0); GetTempFilePath uses the same format
		/// with the temp folder.
		/// </summary>
		internal static string GetLicenseFileName(string t)
		{
			string directory = GetLicenseDirectory(LicenseManager.CurrentContext);
			string b3 = string.Concat(Type.GetTypeFromHandle(bt.ResourceLocator.e53w34m968awCm9P85taUZe(33554606)).Assembly.GetName().Name, bm.CryptoFactory.atr(26), t);
			return string.Format(bm.CryptoFactory.atr(0), directory, b3);
		}

		/// <summary>
		/// Same base name as GetLicenseFileName, formatted with atr(32) instead of atr(0).
		/// </summary>
		internal static string GetLicenseDataPath(string t)
		{
			string directory = GetLicenseDirectory(LicenseManager.CurrentContext);
			string b3 = string.Concat(Type.GetTypeFromHandle(bt.ResourceLocator.e53w34m968awCm9P85taUZe(33554606)).Assembly.GetName().Name, bm.CryptoFactory.atr(26), t);
			return string.Format(bm.CryptoFactory.atr(32), directory, b3);
		}

		internal static string GetTempFilePath(string t)
		{
			string b3 = string.Concat(Type.GetTypeFromHandle(bt.ResourceLocator.e53w34m968awCm9P85taUZe(33554606)).Assembly.GetName().Name, bm.CryptoFactory.atr(26), t);
			return string.Format(bm.CryptoFactory.atr(0), Path.GetTempPath(), b3);
		}

		internal static string ComputeHexHash(string t)
		{
			// Null or empty input yields an empty string without hashing.
			if (t == null || t.Length == 0)
				return string.Empty;

			// Encoding.Default is the system ANSI code page, so non-ASCII input can hash
			// differently on machines with other code pages.
			byte[] bytes = Encoding.Default.GetBytes(t);
			byte[] hash = bm.CryptoFactory.atp(bytes);
			// BitConverter.ToString writes each byte as two uppercase hex digits joined by
			// hyphens; the atr(60) string is then stripped from that text.
			return BitConverter.ToString(hash).Replace(bm.CryptoFactory.atr(60), "");
		}

		internal static string GetLicenseDirectory(LicenseContext context)
		{
			string licDir = null;
			// With a context that offers ITypeResolutionService, the assembly path comes from that
			// service.
			if (context != null)
			{
				var cos = (ITypeResolutionService)context.GetService(typeof(ITypeResolutionService));
				if (cos != null)
					licDir = Path.GetDirectoryName(cos.GetPathOfAssembly(Type.GetTypeFromHandle(bt.ResourceLocator.e53w34m968awCm9P85taUZe(33554606)).Assembly.GetName()));
			}

			if (licDir != null)
				return licDir;

			// Without a resolved path, falls back to the assembly CodeBase; when it starts with
			// the atr(66) string, every occurrence of that string is removed, otherwise the
			// module's full file name is used.
			licDir = Type.GetTypeFromHandle(bt.ResourceLocator.e53w34m968awCm9P85taUZe(33554606)).Assembly.CodeBase;
			if (licDir.StartsWith(bm.CryptoFactory.atr(66)))
				licDir = licDir.Replace(bm.CryptoFactory.atr(66), "");
			else
				licDir = Type.GetTypeFromHandle(bt.ResourceLocator.e53w34m968awCm9P85taUZe(33554606)).Module.FullyQualifiedName;

			return Path.GetDirectoryName(licDir);
		}

		/// <summary>
		/// Only X depends on the seed; Y, Z and W take the same fixed values as RngSeedB, RngSeedC
		/// and RngSeedD, so equal seeds give equal sequences.
		/// </summary>
		internal void SeedRandom(int x)
		{
			RandomStateX = (uint)x;
			RandomStateY = 842502087u;
			RandomStateZ = 3579807591u;
			RandomStateW = 273326509u;
		}

		internal int NextRandomRaw()
		{
			// One xorshift step: the four state words shift down and W takes the new mixed value.
			uint a = RandomStateX ^ (RandomStateX << 11);
			RandomStateX = RandomStateY;
			RandomStateY = RandomStateZ;
			RandomStateZ = RandomStateW;
			RandomStateW = (RandomStateW ^ (RandomStateW >> 19)) ^ (a ^ (a >> 8));
			// Keeps the low 31 bits and redraws on int.MaxValue, so results lie in 0 to
			// int.MaxValue minus one.
			uint x = RandomStateW & 0x7fffffff;
			if (x == 0x7fffffff) 
				return NextRandomRaw();
			return (int)x;
		}

		internal int NextRandomBelow(int y)
		{
			// Zero is accepted and always returns 0.
			if (y < 0)
				throw new Exception(bm.CryptoFactory.atr(86) + y.ToString() + bm.CryptoFactory.atr(112));

			uint a = RandomStateX ^ (RandomStateX << 11);
			RandomStateX = RandomStateY;
			RandomStateY = RandomStateZ;
			RandomStateZ = RandomStateW;
			RandomStateW = RandomStateW ^ (RandomStateW >> 19) ^ (a ^ (a >> 8));
			// The 31-bit value times 2^-31 gives a fraction below 1, scaled by y; for example a
			// drawn value of 2^30 with y = 10 gives 0.5 × 10 = 5, so results fall in 0 to y minus
			// one.
			return (int)((int)(RandomStateW & 0x7fffffff) * 4.656612873077393e-10 * y);
		}

		internal int NextRandomInRange(int x1, int x2)
		{
			// Results outside x1 to x2 are replaced by x2, which is also the only way x2 itself is
			// returned.
			int b = NextRandomRangeCore(x1, x2);
			if (b < x1 || b > x2)
				return x2;
			return b;
		}

		private int NextRandomRangeCore(int x1, int x2)
		{
			if (x1 > x2)
				throw new Exception(bm.CryptoFactory.atr(164));

			uint a = RandomStateX ^ (RandomStateX << 11);
			RandomStateX = RandomStateY;
			RandomStateY = RandomStateZ;
			RandomStateZ = RandomStateW;
			// r turns negative only when x2 - x1 overflows int, for example x1 = -2,000,000,000
			// and x2 = 2,000,000,000.
			int r = x2 - x1;
            // On overflow the full 32-bit word times 2^-32 is scaled by the long difference;
            // otherwise the 31-bit word times 2^-31 is scaled by r.
            if (r < 0)
                return (
					x1 + (int)(2.3283064365386963e-10 * (RandomStateW = (RandomStateW ^ (RandomStateW >> 19)) ^ (a ^ (a >> 8))) * (x2 - (long)x1))
					);
            else
				return (
					x1 + (int)(4.656612873077393e-10 * (int.MaxValue & (int)(RandomStateW = (RandomStateW ^ (RandomStateW >> 19)) ^ (a ^ (a >> 8)))) * r)
					);
		}

		private const int MagicNumber = 1718264361;
		/// <summary>
		/// InvIntRange is 2^-31 and InvUIntRange is 2^-32, the factors that map a 31-bit or 32-bit
		/// word into a fraction below 1.
		/// </summary>
		private const double InvIntRange = 4.656612873077393e-10;
		private const double InvUIntRange = 2.3283064365386963e-10;
		private const uint RngSeedB = 842502087u;
		private const uint RngSeedC = 3579807591u;
		private const uint RngSeedD = 273326509u;
		private const uint FlagBit30 = 1073741824u;
		private const uint SignBit = 2147483648u;
		private const uint ModeOne = 1u;
		private const uint ModeTwo = 2u;
		private const uint ModeThree = 1u;
		private const uint ModeFour = 2u;
		private const uint ModeFive = 3u;
		private const uint ModeSix = 4u;

		internal static object SyncRoot = new object();
		internal static object LockObject = new object();
		private static SortedList LicenseTable = new SortedList();
		private static SortedList RuntimeTable = new SortedList();
		/// <summary>
		/// Re-entrancy guard read and set by GetLicense.
		/// </summary>
		private static bool LicenseInProgress = false;
		/// <summary>
		/// Makes EnsureInitialized run its resolution at most once per process.
		/// </summary>
		private static bool StaticInitDone = false;
		internal static byte[] ResultBytes = new byte[0];
		private uint RandomStateX;
		private uint RandomStateY;
		private uint RandomStateZ;
		private uint RandomStateW;
		private uint RandomStateV;
		internal static byte[] KeyMaterial = new byte[32];
		internal static byte[] KeyBytes = new byte[16];
		internal static string KeyPrefix = "";
		internal static string LicenseFilePath = "";
		private static System.Timers.Timer RefreshTimer;
		private static DateTime LastCheckTime;
		private static byte[] CachedPayload = new byte[0];
		private static bool HasCachedPayload = false;
		private static string CompanyName = string.Empty;
		private static string ProductCode = string.Empty;
		private static string ProductTitle = string.Empty;
		private static string ProductKey = string.Empty;
		private static bool IsTrialExpired = false;
		private static bool IsDriveScanPending = false;
		private static object DriveLock = new object();
		private static bool IsRegistered = false;
		private static bool IsDisposed = false;
		private static List<DriveInfo> Drives = new List<DriveInfo>();
		internal static bool IsDriveScanned = false;
		internal static int DriveIndex = -1;
		internal static DriveState CurrentDrive = null;
		private static string VolumeSerial = null;
		internal static string Fingerprint = "";
		internal static string ComputedSignature = "";
		private static string ComputerName = "";
		private static bool HasMacAddress = false;
		private static string HashSeed = "";
		private static bool HasHashSeed = false;
		private static string LicenseText = "";
		private static bool HasLicenseText = false;
		private static string KeyText = "";
		private static bool HasKeyText = false;
		private static Hashtable KeyCache = new Hashtable();
		private static string ServerUrl = "";
		private static bool HasServerUrl = false;
		private static string ClientId = "";
		private static bool HasClientId = false;
		private static string Signature = "";
		private static bool HasSignature = false;
		private static Hashtable ValueCache = new Hashtable();
		private static string ProductId = "";
		private static bool HasProductId = false;
		private static string ValidationToken = "";
		private static bool HasValidationToken = false;

		[DllImport("user32.dll", EntryPoint = "EnableWindow")]
		internal static extern bool EnableWindow(IntPtr hWnd, bool enable);

		/// <summary>
		/// The caller supplies a StringBuilder with at least size characters of capacity to receive
		/// the path.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "GetModuleFileName", SetLastError = true)]
		public static extern uint GetModuleFileName([In] IntPtr module, [Out] StringBuilder fileName, [In] [MarshalAs(UnmanagedType.U4)] int size);

		[DllImport("kernel32.dll", EntryPoint = "TerminateProcess", SetLastError = true, CharSet = CharSet.Auto)]
		internal static extern bool TerminateProcess(IntPtr process, int exitCode);

		[DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess", SetLastError = true, CharSet = CharSet.Ansi)]
		internal static extern IntPtr GetCurrentProcess();

		/// <summary>
		/// These file imports carry handles as uint, so a handle from this CreateFile overload is
		/// passed in that form to GetFileSize, ReadFile, WriteFile and CloseHandle.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "GetFileSize", SetLastError = true)]
        private static extern uint GetFileSize(uint file, IntPtr fileSizeHigh);

		[DllImport("kernel32", EntryPoint = "ReadFile", SetLastError = true)]
		private static extern uint ReadFile(uint file, byte[] buffer, uint bytesToRead, ref uint bytesRead, IntPtr overlapped);

		[DllImport("kernel32", EntryPoint = "CreateFile", SetLastError = true)]
		private static extern uint CreateFile(string fileName, uint desiredAccess, uint shareMode, IntPtr securityAttributes, uint creationDisposition, uint flagsAndAttributes, IntPtr templateFile);

		/// <summary>
		/// Unlike the other overload, this one returns the handle as IntPtr and takes signed int
		/// flags.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "CreateFile")]
		private static extern IntPtr CreateFileNative(string fileName, uint desiredAccess, int shareMode, IntPtr securityAttributes, int creationDisposition, int flagsAndAttributes, IntPtr templateFile);

		[DllImport("kernel32.dll", EntryPoint = "WriteFile", SetLastError = true)]
		private static extern bool WriteFile(uint file, byte[] buffer, uint bytesToWrite, ref uint bytesWritten, IntPtr overlapped);

		[DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true)]
		private static extern bool CloseHandle(uint handle);

		/// <summary>
		/// size is passed by reference, so the call can report the buffer length it needs.
		/// </summary>
		[DllImport("iphlpapi.dll", EntryPoint = "GetAdaptersInfo", CharSet = CharSet.Ansi)]
		internal static extern int GetAdaptersInfo(IntPtr buffer, ref long size);
	}
}
