/*
 * Holds a snapshot of license properties: dates, counters, flags, three message-code states, a
 * string metadata list and key data. Each one is exposed through a getter/setter pair or a
 * property. The byte-array constructor fills the snapshot by resolving the data through a new
 * activation license provider and copying the resulting drive state field by field, while the
 * parameterless constructor keeps defaults. GetPrimaryState lets an override replace the stored
 * primary state, but only for four specific codes. ReadStoredKey and WriteStoredKey take the
 * provider's shared lock, load a usage record, and read or replace its key text; the write path
 * also stores the record back.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using Licensing;
using App.AssemblySources;
using MessageCode = LicenseAction.MessageCode;

namespace rBvNcZR8S5CM1yUepy
{
    internal class LicenseInfo
    {
        /// <summary>
        /// Both constructors set this to the current time, so an instance built without license
        /// data reports its moment of construction until the value is replaced.
        /// </summary>
        private DateTime expirationDate;
        private bool perpetual;
        private bool leased;
        private int expirationDays;
        private int graceDays;
        private int executions;
        private int executionLimit;
        private int executionsRemaining;
        private bool trialMode;
        private bool offline;
        private int runtime;
        private bool timeLimited;
        private int globalTime;
        private int globalTimeBase;
        private int instances;
        private bool multiInstance;
        private bool syncRequired;
        private bool checksumValid;
        private string hardwareId;
        /// <summary>
        /// These internal fields have no accessors here; GetPrimaryState reads them together to
        /// decide whether the override wins.
        /// </summary>
        internal bool useOverride;
        internal MessageCode overrideState;
        /// <summary>
        /// The byte-array constructor stores keys and values as strings. SortedList keeps entries
        /// ordered by key and rejects a duplicate key on Add.
        /// </summary>
        private SortedList metadata;
        private MessageCode primaryState;
        private MessageCode secondaryState;
        private MessageCode tertiaryState;
        private AssemblySource keyData;
        private bool multiUser;
        private string licenseServer;
        private bool floatingLicense;
        private string machineKey;
        private bool logEnabled;
        private bool strictMode;
        private bool autoUpdate;
        private bool silentMode;
        private bool fileLocked;
        private bool remoteCheck;
        private bool expiresSoon;

        /// <summary>
        /// Counters stay zero, flags false, states at the enum default and keyData null.
        /// licenseServer and machineKey both receive the same table string.
        /// </summary>
        internal LicenseInfo()
        {
            this.expirationDate = DateTime.Now;
            this.hardwareId = ActivationLicenseProvider.LicenseStrings.ActiveFlags;
            this.metadata = new SortedList();
            this.licenseServer = bm.CryptoFactory.atr(9668);
            this.machineKey = bm.CryptoFactory.atr(9668);
        }

        /// <summary>
        /// Applies the same defaults as the parameterless constructor, then overwrites them from
        /// the resolved data. It throws ArgumentException when no drive state comes back.
        /// </summary>
        internal LicenseInfo(byte[] licenseData)
        {
            this.expirationDate = DateTime.Now;
            this.hardwareId = ActivationLicenseProvider.LicenseStrings.ActiveFlags;
            this.metadata = new SortedList();
            this.licenseServer = bm.CryptoFactory.atr(9668);
            this.machineKey = bm.CryptoFactory.atr(9668);
            ActivationLicenseProvider.DriveState state = null;
            // ResolveLicense gets the current LicenseManager context and a type resolved from a
            // handle. The as-cast yields null when the result is not a PendingLicense, and that
            // null leads to the exception below.
            ActivationLicenseProvider.PendingLicense pending = new ActivationLicenseProvider().ResolveLicense(LicenseManager.CurrentContext, Type.GetTypeFromHandle(bt.ResourceLocator.e53w34m968awCm9P85taUZe(33554654)), null, true, true, false, false, "", "", licenseData, true, false, false) as ActivationLicenseProvider.PendingLicense;
            bool flag = pending != null;
            if (flag)
            {
                // A pending license whose payload is not a DriveState also leaves state null.
                state = (pending.LfBCg5imag as ActivationLicenseProvider.DriveState);
            }
            bool flag2 = state != null;
            if (flag2)
            {
                // The copy pairs fields whose names differ; for example, Executions takes
                // TimeoutSeconds and ExpirationDays takes RetryCount. executionsRemaining,
                // graceDays and globalTimeBase are reset to zero instead of being copied.
                this.SetSyncRequired(state.SkipVerification);
                this.SetTrialMode(state.IsFeatureLocked);
                this.Executions = state.TimeoutSeconds;
                this.SetExecutionsRemaining(0);
                this.SetPerpetual(state.IsOfflineAllowed);
                this.ExpirationDate = state.ExpiryDate;
                this.SetLeased(state.IsWarningEnabled);
                this.ExpirationDays = state.RetryCount;
                this.SetGraceDays(0);
                this.SetTimeLimited(state.IsDeveloper);
                this.GlobalTime = state.Threshold;
                this.SetGlobalTimeBase(0);
                this.SetMultiInstance(state.IsBetaEnabled);
                this.Instances = state.Revision;
                this.SetOffline(state.IsHidden);
                this.Runtime = state.Priority;
                // The list is cleared first so it holds exactly the state's properties. Each key
                // and value goes through ToString, so a null key or value throws, and two keys
                // with the same string form make Add throw.
                this.GetMetadata().Clear();
                IDictionaryEnumerator enumerator = state.Properties.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    this.GetMetadata().Add(enumerator.Key.ToString(), enumerator.Value.ToString());
                }
                this.SetMultiUser(state.IsPerpetual);
                this.LicenseServer = state.Edition;
                this.FloatingLicense = state.IsLicensed;
                this.SetMachineKey(state.LicenseType);
                // HardwareID ends up holding ContactEmail, the same field
                // LicenseHelper.ExtractLicenseFlags fills from its input string.
                this.HardwareID = state.ContactEmail;
                this.SetChecksumValid(state.IsEvaluation);
                this.SetAutoUpdate(state.AllowExport);
                this.SetSilentMode(state.RequiresNetwork);
                this.SetStrictMode(state.ShowBanner);
                this.SetLogEnabled(state.IsSubscription);
                this.SetFileLocked(state.AllowCopy);
                this.SetRemoteCheck(state.AllowPrint);
                this.SetExecutionLimit(state.GracePeriodDays);
                this.SetExpiresSoon(state.IsExpired);
            }
            else
            {
                // Both the message and the parameter name come from the string table.
                throw new ArgumentException(bm.CryptoFactory.atr(9686), bm.CryptoFactory.atr(9720));
            }
        }

        /// <summary>
        /// Goes through the FloatingLicense property, so both accessor styles share the
        /// floatingLicense field.
        /// </summary>
        public bool GetFloatingLicense()
        {
            return this.FloatingLicense;
        }

        public void SetFloatingLicense(bool value)
        {
            this.FloatingLicense = value;
        }

        public string GetMachineKey()
        {
            return this.machineKey;
        }

        public void SetMachineKey(string value)
        {
            this.machineKey = value;
        }

        public MessageCode GetPrimaryState()
        {
            // The override applies only when useOverride is set and overrideState is one of the
            // four listed codes. With useOverride true and any other code, the method still
            // returns primaryState.
            bool overrideEnabled = this.useOverride;
            if (overrideEnabled)
            {
                bool flag = this.overrideState == MessageCode.k3UdkhgJ5Obuw3m9UH || this.overrideState == MessageCode.Xwl2kruLqIgTsBTHQ2 || this.overrideState == MessageCode.KnZCZbi7MZA0cP7c5h || this.overrideState == MessageCode.sBeCG6iL6FdDoGwilJ;
                if (flag)
                {
                    return this.overrideState;
                }
            }
            return this.primaryState;
        }

        public void SetPrimaryState(MessageCode value)
        {
            this.primaryState = value;
        }

        public MessageCode GetSecondaryState()
        {
            return this.secondaryState;
        }

        public void SetSecondaryState(MessageCode value)
        {
            this.secondaryState = value;
        }

        public MessageCode GetTertiaryState()
        {
            return this.tertiaryState;
        }

        public void SetTertiaryState(MessageCode value)
        {
            this.tertiaryState = value;
        }

        public AssemblySource GetKeyData()
        {
            return this.keyData;
        }

        public void SetKeyData(AssemblySource value)
        {
            this.keyData = value;
        }

        public bool GetMultiUser()
        {
            return this.multiUser;
        }

        public void SetMultiUser(bool value)
        {
            this.multiUser = value;
        }

        public bool FloatingLicense
        {
            get
            {
                return this.floatingLicense;
            }
            set
            {
                this.floatingLicense = value;
            }
        }

        public string LicenseServer
        {
            get
            {
                return this.licenseServer;
            }
            set
            {
                this.licenseServer = value;
            }
        }

        public DateTime ExpirationDate
        {
            get
            {
                return this.expirationDate;
            }
            set
            {
                this.expirationDate = value;
            }
        }

        public bool GetPerpetual()
        {
            return this.perpetual;
        }

        public void SetPerpetual(bool value)
        {
            this.perpetual = value;
        }

        public bool GetLeased()
        {
            return this.leased;
        }

        public void SetLeased(bool value)
        {
            this.leased = value;
        }

        public int ExpirationDays
        {
            get
            {
                return this.expirationDays;
            }
            set
            {
                this.expirationDays = value;
            }
        }

        /// <summary>
        /// Only zero is written by the byte-array constructor, so this setter is the one way to
        /// give graceDays another value.
        /// </summary>
        public int GetGraceDays()
        {
            return this.graceDays;
        }

        public void SetGraceDays(int value)
        {
            this.graceDays = value;
        }

        public int Executions
        {
            get
            {
                return this.executions;
            }
            set
            {
                this.executions = value;
            }
        }

        /// <summary>
        /// Zero after the byte-array constructor; afterwards only this setter changes it.
        /// </summary>
        public int GetExecutionsRemaining()
        {
            return this.executionsRemaining;
        }

        public void SetExecutionsRemaining(int value)
        {
            this.executionsRemaining = value;
        }

        public bool GetTrialMode()
        {
            return this.trialMode;
        }

        public void SetTrialMode(bool value)
        {
            this.trialMode = value;
        }

        public bool GetOffline()
        {
            return this.offline;
        }

        public void SetOffline(bool value)
        {
            this.offline = value;
        }

        public int Runtime
        {
            get
            {
                return this.runtime;
            }
            set
            {
                this.runtime = value;
            }
        }

        public bool GetTimeLimited()
        {
            return this.timeLimited;
        }

        public void SetTimeLimited(bool value)
        {
            this.timeLimited = value;
        }

        public int GlobalTime
        {
            get
            {
                return this.globalTime;
            }
            set
            {
                this.globalTime = value;
            }
        }

        /// <summary>
        /// Reset to zero by the byte-array constructor rather than copied from the state.
        /// </summary>
        public int GetGlobalTimeBase()
        {
            return this.globalTimeBase;
        }

        public void SetGlobalTimeBase(int value)
        {
            this.globalTimeBase = value;
        }

        public int Instances
        {
            get
            {
                return this.instances;
            }
            set
            {
                this.instances = value;
            }
        }

        public bool GetMultiInstance()
        {
            return this.multiInstance;
        }

        public void SetMultiInstance(bool value)
        {
            this.multiInstance = value;
        }

        public bool GetSyncRequired()
        {
            return this.syncRequired;
        }

        public void SetSyncRequired(bool value)
        {
            this.syncRequired = value;
        }

        /// <summary>
        /// If any step throws, including taking the lock or loading the record, the exception is
        /// swallowed and an empty string is returned.
        /// </summary>
        public string ReadStoredKey()
        {
            try
            {
                object lockObject;
                bool lockTaken = false;
                // The provider's LockObject is held across building the key and loading the usage
                // record, the same lock WriteStoredKey takes around its load and store.
                Monitor.Enter(lockObject = ActivationLicenseProvider.LockObject, ref lockTaken);
                string result;
                try
                {
                    // The three calls below fill usage by reference in sequence; if none of them
                    // produces a record, a fresh UsageState is used instead.
                    ActivationLicenseProvider.BuildLicenseKey(true);
                    ActivationLicenseProvider.UsageState usage = null;
                    ActivationLicenseProvider.ayr(ref usage, null, true);
                    ActivationLicenseProvider.ayt(ref usage, this.GetType(), null);
                    ActivationLicenseProvider.ayy(ref usage, null, true);
                    bool flag = usage == null;
                    if (flag)
                    {
                        usage = new ActivationLicenseProvider.UsageState();
                    }
                    // Swaps one table string for another in the stored text; WriteStoredKey
                    // applies the opposite swap before storing.
                    result = usage.bda.Replace(bm.CryptoFactory.atr(9052), bm.CryptoFactory.atr(4064));
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObject);
                    }
                }
                return result;
            }
            catch
            {
            }
            return "";
        }

        public void WriteStoredKey(string value)
        {
            // Nothing is written unless this check passes, and any exception is swallowed, so the
            // caller gets no signal that a write failed.
            bool flag = bm.CryptoFactory.atq(340);
            if (flag)
            {
                try
                {
                    object lockObject;
                    bool lockTaken = false;
                    Monitor.Enter(lockObject = ActivationLicenseProvider.LockObject, ref lockTaken);
                    try
                    {
                        // Loads the existing record the same way ReadStoredKey does, so only its
                        // key text is replaced before it is stored again.
                        ActivationLicenseProvider.BuildLicenseKey(true);
                        ActivationLicenseProvider.UsageState usage = null;
                        ActivationLicenseProvider.ayr(ref usage, null, true);
                        ActivationLicenseProvider.ayt(ref usage, this.GetType(), null);
                        ActivationLicenseProvider.ayy(ref usage, null, true);
                        bool flag2 = usage == null;
                        if (flag2)
                        {
                            usage = new ActivationLicenseProvider.UsageState();
                        }
                        // A null value throws here; the outer catch swallows it and StoreLicense
                        // is never reached.
                        usage.bda = value.Replace(bm.CryptoFactory.atr(4064), bm.CryptoFactory.atr(9052));
                        // The updated record is persisted while the lock is still held.
                        ActivationLicenseProvider.StoreLicense(ref usage, this.GetType(), true, null);
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(lockObject);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        public bool GetChecksumValid()
        {
            return this.checksumValid;
        }

        public void SetChecksumValid(bool value)
        {
            this.checksumValid = value;
        }

        /// <summary>
        /// Starts as the provider's ActiveFlags string and is overwritten from ContactEmail by the
        /// byte-array constructor.
        /// </summary>
        public string HardwareID
        {
            get
            {
                return this.hardwareId;
            }
            set
            {
                this.hardwareId = value;
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so a caller's changes alter this license's
        /// metadata.
        /// </summary>
        public SortedList GetMetadata()
        {
            return this.metadata;
        }

        public void SetMetadata(SortedList value)
        {
            this.metadata = value;
        }

        public bool GetLogEnabled()
        {
            return this.logEnabled;
        }

        public void SetLogEnabled(bool value)
        {
            this.logEnabled = value;
        }

        public bool GetStrictMode()
        {
            return this.strictMode;
        }

        public void SetStrictMode(bool value)
        {
            this.strictMode = value;
        }

        public bool GetAutoUpdate()
        {
            return this.autoUpdate;
        }

        public void SetAutoUpdate(bool value)
        {
            this.autoUpdate = value;
        }

        public bool GetSilentMode()
        {
            return this.silentMode;
        }

        public void SetSilentMode(bool value)
        {
            this.silentMode = value;
        }

        public bool GetFileLocked()
        {
            return this.fileLocked;
        }

        public void SetFileLocked(bool value)
        {
            this.fileLocked = value;
        }

        public bool GetRemoteCheck()
        {
            return this.remoteCheck;
        }

        public void SetRemoteCheck(bool value)
        {
            this.remoteCheck = value;
        }

        public bool GetExpiresSoon()
        {
            return this.expiresSoon;
        }

        public void SetExpiresSoon(bool value)
        {
            this.expiresSoon = value;
        }

        /// <summary>
        /// Filled from GracePeriodDays by the byte-array constructor, not from a count of
        /// executions.
        /// </summary>
        public int GetExecutionLimit()
        {
            return this.executionLimit;
        }

        public void SetExecutionLimit(int value)
        {
            this.executionLimit = value;
        }
    }
}
