namespace Licensing {
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Security.Cryptography;
    using System.ServiceModel;
    using System.Text;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    internal partial class ActivationLicenseProvider : LicenseProvider {
        internal partial class DriveState {
            private static readonly int[] KeyIdList = {
                6682, 6726, 6760, 6802, 6830, 6850, 6872, 6894, 6920, 6948, 6958, 6968,
                6980, 6988, 7012, 7038, 7064, 7074, 7096, 7124, 7144, 7174, 7208, 7242,
                7266, 7310, 7342, 7380, 7412, 7456, 7488, 7532, 7556, 7592, 7610, 7640,
                7664, 7700, 7722, 7756, 7772, 7820, 7874, 7900, 7934, 7982, 8008, 8034,
                8072, 8118, 8154, 8184, 8208, 8248, 8288, 8332, 8364, 8402, 8440, 8490,
                8548, 8596, 8638, 8674, 8726, 8782, 8834, 8878, 8908, 8952, 8996, 9022
            };

            private static Dictionary<string, int> keyIds;

            private static int GetKeyId(string key) {
                if (keyIds == null) {
                    var ids = new Dictionary<string, int>(KeyIdList.Length);
                    foreach (var id in KeyIdList) {
                        ids.Add(Support.StringTable.atr(id), id);
                    }
                    keyIds = ids;
                }
                int result;
                return keyIds.TryGetValue(key, out result) ? result : -1;
            }

            internal bool ParseLicense(byte[] data) {
                try {
                    var stream = new MemoryStream(data);
                    var reader = new BinaryReader(stream);
                    stream.Position = 0;
                    var header = reader.ReadBytes(reader.ReadInt32());
                    var body = reader.ReadBytes((int)stream.Length - 4 - header.Length);
                    reader.Close();
                    var text = Encoding.Unicode.GetString(body, 0, body.Length);
                    Items.Clear();
                    Properties.Clear();
                    var parts = text.Split('|');
                    var found = false;
                    for (var i = 0; i < parts.Length / 2; i++) {
                        switch (GetKeyId(parts[i * 2])) {
                            case 6682: {
                                IsPerpetual = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 6726: {
                                IsLicensed = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 6760: {
                                LicenseType = DecodeString(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 6802: {
                                FallbackLicenseType = DecodeString(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 6830: {
                                UseFallbackType = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 6850: {
                                AllowOffline = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 6872: {
                                AllowTrial = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 6894: {
                                AllowDemo = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 6920: {
                                IsEvaluation = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 6948: {
                                ShowBanner = ParseBool(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 6958: {
                                AllowExport = ParseBool(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 6968: {
                                AllowPrint = ParseBool(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 6980: {
                                AllowCopy = ParseBool(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 6988: {
                                AllowEdit = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7012: {
                                AllowSave = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7038: {
                                ProductName = DecodeString(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7064: {
                                RequiresNetwork = ParseBool(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 7074: {
                                IsSubscription = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7096: {
                                IsExpired = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7124: {
                                IsTrusted = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7144: {
                                Edition = DecodeString(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7174: {
                                IsRevoked = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7208: {
                                MaxUsers = ParseInt(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7242: {
                                ContactEmail = DecodeString(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7266: {
                                MaxSessions = ParseInt(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7310: {
                                GracePeriodDays = ParseInt(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7342: {
                                IsConcurrent = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7380: {
                                IsWarningEnabled = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7412: {
                                RetryCount = ParseInt(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7456: {
                                IsOfflineAllowed = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7488: {
                                ExpiryDate = ParseDate(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7532: {
                                IsFeatureLocked = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7556: {
                                TimeoutSeconds = ParseInt(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7592: {
                                IsHidden = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7610: {
                                Priority = ParseInt(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7640: {
                                IsDeveloper = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7664: {
                                Threshold = ParseInt(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7700: {
                                IsBetaEnabled = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7722: {
                                Revision = ParseInt(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7756: {
                                SkipVerification = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7772: {
                                IsReadOnly = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7820: {
                                IsCommercial = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7874: {
                                IsNetworkAllowed = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7900: {
                                IsNotifyEnabled = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7934: {
                                IsAutoRenew = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 7982: {
                                ReportUsage = ParseBool(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 8008: {
                                IsSilent = ParseBool(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 8034: {
                                IsAdminOnly = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                found = true;
                                break;
                            }
                            
                            case 9022: {
                                found = true;
                                var value = DecodeString(parts[i * 2 + 1]);
                                var pairs = value.Split('|');
                                for (var j = 0; j < pairs.Length / 2; j++) {
                                    Properties.Add(pairs[j * 2].Replace(Support.StringTable.atr(9052), Support.StringTable.atr(4064)), pairs[j * 2 + 1].Replace(Support.StringTable.atr(9052), Support.StringTable.atr(4064)));
                                }
                                break;
                            }
                            
                            case 8072: {
                                IsLocalOnly = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 8118: {
                                IsRemote = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 8154: {
                                IsPrivileged = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 8184: {
                                IsTrial = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 8208: {
                                IsBundled = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 8248: {
                                IsExtended = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 8288: {
                                HasMessage = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 8332: {
                                IsTerminated = ParseBool(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 8364: {
                                CustomerName = DecodeString(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 8402: {
                                CompanyName = DecodeString(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 8440: {
                                CustomerId = DecodeString(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 8490: {
                                Description = DecodeString(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 8548: {
                                Website = DecodeString(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 8596: {
                                SupportUrl = DecodeString(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 8638: {
                                Region = DecodeString(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 8674: {
                                Category = DecodeString(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 8726: {
                                MessageText = DecodeString(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 8782: {
                                Footer = DecodeString(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 8834: {
                                Branding = DecodeString(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 8878: {
                                IsTimed = ParseBool(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 8908: {
                                RenewalDays = ParseInt(parts[i * 2 + 1]);
                                break;
                            }
                            
                            case 8952: {
                                Notice = DecodeString(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                            
                            case 8996: {
                                Remarks = DecodeString(parts[i * 2 + 1]);
                                found = true;
                                break;
                            }
                        }
                    }
                    if (!found) {
                        return false;
                    }
                    if (IsWarningEnabled | IsOfflineAllowed | IsFeatureLocked | IsHidden | IsDeveloper | IsBetaEnabled) {
                        SkipVerification = false;
                    }
                    if (UseFallbackType) {
                        LicenseType = FallbackLicenseType;
                    }
                }
                catch {
                    return false;
                }
                return true;
            }

            internal bool ParseBool(string value) {
                if (value == Support.StringTable.atr(296)) {
                    return true;
                }
                return false;
            }

            internal int ParseInt(string value) {
                return Convert.ToInt32(value);
            }

            internal string DecodeString(string value) {
                if (value.Length != 0) {
                    var bytes = Convert.FromBase64String(value);
                    return Encoding.Unicode.GetString(bytes, 0, bytes.Length).Trim();
                }
                return "";
            }

            internal DateTime ParseDate(string value) {
                var year = value.Substring(0, 4);
                var month = value.Substring(4, 2);
                var day = value.Substring(6, 2);
                var hour = Support.StringTable.atr(4048);
                var minute = Support.StringTable.atr(296);
                if (value.Length > 8) {
                    hour = value.Substring(8, 2);
                    minute = value.Substring(10, 2);
                }
                var isUtc = value.EndsWith(Support.StringTable.atr(4054));
                if (isUtc) {
                    return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day), Convert.ToInt32(hour), Convert.ToInt32(minute), 0, DateTimeKind.Utc).ToLocalTime();
                }
                else {
                    return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day), Convert.ToInt32(hour), Convert.ToInt32(minute), 0);
                }
            }

            internal static bool ReturnTrue() {
                return true;
            }

            internal static bool ReturnFalse() {
                return false;
            }
        }

        internal class LicenseCipher {
            private object clientHandle;

            public LicenseCipher(string url) {
                clientHandle = new ActivationSoapClient(url);
            }

            public byte[] Activate2(byte[] license) {
                return ((ActivationSoapClient) clientHandle).Activate(license);
            }
        }

        /// <remarks>
        /// This source code was auto-generated by wsdl, Version=2.0.50727.42.
        /// </remarks>
        [GeneratedCode("wsdl", "2.0.50727.42")]
        [DebuggerStepThrough]
        [DesignerCategory("code")]
        [WebServiceBinding(Name = "ActivationServiceSoap", Namespace = "http://tempuri.org/")]
        internal class ActivationSoapClient : SoapHttpClientProtocol {
            private System.Threading.SendOrPostCallback activateCompletedCallback;
            private ActivateCompletedEventHandler activateHandler;

            public ActivationSoapClient(string url) {
                Url = url;
            }

            public event ActivateCompletedEventHandler ActivateCompleted {
                add {
                    activateHandler += value;
                }
                remove {
                    activateHandler -= value;
                }
            }

            [SoapDocumentMethod("http://tempuri.org/Activate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
            [return: XmlElement(DataType = "base64Binary")]
            public byte[] Activate([XmlElement(DataType = "base64Binary")] byte[] license) {
                return (byte[]) Invoke(Support.StringTable.atr(9068), new object[] { license })[0];
            }

            public System.IAsyncResult BeginActivate(byte[] license, System.AsyncCallback callback, object asyncState) {
                return BeginInvoke(Support.StringTable.atr(9068), new object[] {
                    license}, callback, asyncState);
            }

            public byte[] EndActivate(System.IAsyncResult asyncResult) {
                var results = EndInvoke(asyncResult);
                return (byte[]) results[0];
            }

            public void ActivateAsync(byte[] license) {
                ActivateAsync(license, null);
            }

            public void ActivateAsync(byte[] license, object userState) {
                if (activateCompletedCallback == null) {
                    activateCompletedCallback = OnActivateOperationCompleted;
                }
                InvokeAsync(Support.StringTable.atr(9068), new object[] {
                    license}, activateCompletedCallback, userState);
            }

            private void OnActivateOperationCompleted(object arg) {
                if (activateHandler != null) {
                    var invokeArgs = ((InvokeCompletedEventArgs) arg);
                    activateHandler(this, new ActivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            public void CancelActivate(object userState) {
                CancelAsync(userState);
            }
        }

        [GeneratedCode("wsdl", "2.0.50727.42")]
        [DebuggerStepThrough]
        [DesignerCategory("code")]
        internal class ActivateCompletedEventArgs : AsyncCompletedEventArgs {
            private object[] results;
            internal ActivateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
                this.results = results;
            }

            public byte[] GetActivationResult() {
                base.RaiseExceptionIfNecessary();
                return (byte[]) results[0];
            }
        }

        private class LicenseTimerHolder {
            internal static Timer CheckTimer;
            private static bool timerStarted = false;
            private static object syncRoot = new object();
            internal static void OnTimerTick(object state) {
                lock (syncRoot) {
                    if (!timerStarted && ActivationLicenseProvider.IsRegistered) {
                        timerStarted = true;
                        ActivationLicenseProvider.ayo(true);
                        DisposeTimer();
                    }
                }
            }

            public static void DisposeTimer() {
                if (CheckTimer != null) {
                    CheckTimer.Dispose();
                }
                CheckTimer = null;
            }
        }
        
        internal class LicenseHeartbeat {
            internal static void HandleLicenseState(DriveState state) {
                if (state.HasMessage) {
                    var text = state.MessageText;
                    if (state.IsNotifyEnabled) {
                        if (IsDriveScanned) {
                            PingScheduler.RestartTimer = new Timer(new TimerCallback(new PingScheduler().OnRestartDue), null, DriveIndex, 30000);
                        }
                        try {
                            EnableWindow(Process.GetCurrentProcess().MainWindowHandle, false);
                        }
                        catch {
                        }
                    }
                    ShowMessage(text);
                }
                LicenseEngine.LicenseEngineInstance.FIIitIxqJ0();
                if (state.IsNotifyEnabled) {
                    try {
                        TerminateProcess(GetCurrentProcess(), 1);
                    }
                    catch {
                    }
                }
            }

            internal static LicenseHeartbeat Current;
            internal Timer HeartbeatTimer;
            private ulong licenseId;
            private byte[] signedData;
            private int checkPeriodSeconds;
            private string serverUrl;
            private DateTime lastHeartbeat;
            private Guid productId;
            private int timeoutMinutes;
            private DriveState licenseState;
            public LicenseHeartbeat(ulong subscriptionId, byte[] activationId, Guid licenseKey, int checkPeriod, string url, int maxNumberOfRetries, DriveState state) {
                licenseId = subscriptionId;
                signedData = activationId;
                productId = licenseKey;
                checkPeriodSeconds = checkPeriod;
                serverUrl = url;
                timeoutMinutes = maxNumberOfRetries;
                this.licenseState = state;
                lastHeartbeat = DateTime.Now;
            }

            public void Stop() {
                if (HeartbeatTimer != null) {
                    try {
                        HeartbeatTimer.Change(-1, -1);
                        HeartbeatTimer.Dispose();
                        HeartbeatTimer = null;
                    }
                    catch {
                    }
                }
                Current = null;
            }

            internal void SendHeartbeat() {
                try {
                    byte[] bytes = BitConverter.GetBytes(this.licenseId);
                    byte[] array = new byte[8];
                    using (RandomNumberGenerator random = RandomNumberGenerator.Create()) {
                        random.GetBytes(array);
                    }
                    byte[] array2 = new byte[33 + this.signedData.Length];
                    array2[0] = 2;
                    Array.Copy(bytes, 0, array2, 1, 8);
                    Array.Copy(array, 0, array2, 9, 8);
                    Array.Copy(this.productId.ToByteArray(), 0, array2, 17, 16);
                    Array.Copy(this.signedData, 0, array2, 33, this.signedData.Length);
                    LicenseCipher cipher = new LicenseCipher(this.serverUrl);
                    byte[] array3 = cipher.Activate2(array2);
                    if (array3 != null && array3.Length >= 8) {
                        byte[] array4 = new byte[0];
                        SymmetricAlgorithm symmetricAlgorithm = Support.StringTable.Cipher();
                        symmetricAlgorithm.Mode = CipherMode.CBC;
                        ICryptoTransform icryptoTransform = symmetricAlgorithm.CreateDecryptor(KeyMaterial, KeyBytes);
                        using (MemoryStream memoryStream = new MemoryStream())
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, icryptoTransform, CryptoStreamMode.Write)) {
                            cryptoStream.Write(array3, 0, array3.Length);
                            cryptoStream.FlushFinalBlock();
                            array4 = memoryStream.ToArray();
                        }
                        if (array4 != null && array4.Length == 8 && ActivationLicenseProvider.ayh(array4, array, 0, 0, 8)) {
                            this.lastHeartbeat = DateTime.Now;
                        }
                    }
                }
                catch {
                }
            }

            internal void CheckHeartbeat(object state) {
                if ((DateTime.Now - this.lastHeartbeat).TotalSeconds > this.checkPeriodSeconds) {
                    if (LicenseEngine.LicenseEngineInstance.VS9i6kQrBZ().YDTi59RYq3) {
                        LicenseEngine.LicenseEngineInstance.VS9i6kQrBZ().sj3ihGFEmi = LicenseStatus.LicenseStatusCode.gD7migvH3O;
                    }
                    else {
                        if (LicenseEngine.LicenseEngineInstance.VS9i6kQrBZ().YElpPPNc8h() == LicenseSource.LicenseSourceKind.HDD) {
                            LicenseEngine.LicenseEngineInstance.VS9i6kQrBZ().TlUp5b8ryA(LicenseStatus.LicenseStatusCode.gD7migvH3O);
                        }
                        if (LicenseEngine.LicenseEngineInstance.VS9i6kQrBZ().YElpPPNc8h() == LicenseSource.LicenseSourceKind.ExternalAssembly) {
                            LicenseEngine.LicenseEngineInstance.VS9i6kQrBZ().M9tpfJs6uP(LicenseStatus.LicenseStatusCode.gD7migvH3O);
                        }
                    }
                    Stop();
                    LicenseEngine.LicenseEngineInstance.mr0idM22VV();
                    HandleLicenseState(this.licenseState);
                    return;
                }
                try {
                    byte[] bytes = BitConverter.GetBytes(this.licenseId);
                    byte[] array = new byte[8];
                    using (RandomNumberGenerator random = RandomNumberGenerator.Create()) {
                        random.GetBytes(array);
                    }
                    byte[] array2 = new byte[33 + this.signedData.Length];
                    array2[0] = 1;
                    Array.Copy(bytes, 0, array2, 1, 8);
                    Array.Copy(array, 0, array2, 9, 8);
                    Array.Copy(this.productId.ToByteArray(), 0, array2, 17, 16);
                    Array.Copy(this.signedData, 0, array2, 33, this.signedData.Length);
                    LicenseCipher cipher = new LicenseCipher(this.serverUrl);
                    byte[] array3 = cipher.Activate2(array2);
                    if (array3 != null && array3.Length >= 8) {
                        byte[] array4 = new byte[0];
                        SymmetricAlgorithm symmetricAlgorithm = Support.StringTable.Cipher();
                        symmetricAlgorithm.Mode = CipherMode.CBC;
                        ICryptoTransform cryptoTransform = symmetricAlgorithm.CreateDecryptor(KeyMaterial, KeyBytes);
                        using (MemoryStream memoryStream = new MemoryStream())
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write)) {
                            cryptoStream.Write(array3, 0, array3.Length);
                            cryptoStream.FlushFinalBlock();
                            array4 = memoryStream.ToArray();
                        }
                        if (array4 != null && array4.Length == 8 && ActivationLicenseProvider.ayh(array4, array, 0, 0, 8)) {
                            this.lastHeartbeat = DateTime.Now;
                        }
                    }
                }
                catch {
                }
            }
        }
        
        internal partial class LicenseConnection {
            private static Dictionary<string, LicenseConnection> instances;
            internal Timer RefreshTimer;
            private ulong licenseId;
            private byte[] payload;
            private int intervalSeconds;
            private string ownerName;
            private DateTime lastRefresh;
            private Guid productId;
            private int licenseLevel;
            private ILicenseService channel;
            private DriveState state;
            internal NetworkCredential Credentials;
            internal NetTcpBinding Binding;
            private ChannelFactory<ILicenseService> channelFactory;
            internal string Endpoint;
            internal string ServiceAddress;
            private bool isConnecting;
            private static void ApplyState(DriveState state) {
                LicenseHeartbeat.HandleLicenseState(state);
            }

            internal static void RefreshAll() {
                lock (instances) {
                    foreach (KeyValuePair<string, LicenseConnection> entry in instances) {
                        entry.Value.StopTimer();
                    }
                }
            }
        }
    }
}
