using bm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace Licensing
{
    internal partial class ActivationLicenseProvider : LicenseProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string EncryptToBase64(string text)
        {
            byte[] rgbKey = new byte[32]; // key placeholder
            byte[] inputBuffer = new byte[16]; // IV placeholder
            SymmetricAlgorithm algorithm = CryptoFactory.ato();
            algorithm.Mode = CipherMode.CBC;
            ICryptoTransform transform = algorithm.CreateEncryptor(rgbKey, inputBuffer);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream stream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
            byte[] bytes = Encoding.Unicode.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
            stream.FlushFinalBlock();
            byte[] buffer = memoryStream.ToArray();
            memoryStream.Close();
            stream.Close();
            return Convert.ToBase64String(buffer);
        }

        internal static string BuildLicenseKey(bool useMachineData)
        {
            if (useMachineData)
            {
                ComputeHardwareId();
            }
            string str = CryptoFactory.atr(1616);
            if (useMachineData && (KeyPrefix.Length > 0))
            {
                str = KeyPrefix + str;
            }
            str = EncryptToBase64(str);
            byte[] bytes = Encoding.Unicode.GetBytes(str);
            str = "";
            for (int i = 0; i < 0x10; i++)
            {
                str = str + bytes[i].ToString(CryptoFactory.atr(1578));
            }
            str = (CryptoFactory.atr(1700) + str) + CryptoFactory.atr(1706);
            str = str.Insert(9, CryptoFactory.atr(60));
            str = str.Insert(14, CryptoFactory.atr(60));
            str = str.Insert(0x13, CryptoFactory.atr(60));
            str = str.Insert(0x18, CryptoFactory.atr(60));
            if (useMachineData)
            {
                Fingerprint = str;
            }
            return str;
        }

        internal static string ComputeHardwareId()
        {
            ComputedSignature = "";
            if ((ProductKey != null) && (ProductKey.Length >= 0x1d))
            {
                ComputedSignature = ProductKey;
            }
            else
            {
                try
                {
                    ComputedSignature = GetCpuBoardId();
                }
                catch
                {
                    try
                    {
                        ComputedSignature = bas();
                    }
                    catch
                    {
                        try
                        {
                            ComputedSignature = GetBiosSerialNumber();
                        }
                        catch
                        {
                            ComputedSignature = "";
                        }
                    }
                }
            }
            ComputedSignature += CryptoFactory.atr(1712);
            if (KeyPrefix.Length > 0)
            {
                ComputedSignature = KeyPrefix + ComputedSignature;
            }
            ComputedSignature = EncryptToBase64(ComputedSignature);
            byte[] bytes = Encoding.Unicode.GetBytes(ComputedSignature);
            ComputedSignature = "";
            for (int i = 0; i < 0x10; i++)
            {
                ComputedSignature = ComputedSignature + bytes[i].ToString(CryptoFactory.atr(1578));
            }
            ComputedSignature = (CryptoFactory.atr(1700) + ComputedSignature) + CryptoFactory.atr(1706);
            ComputedSignature = ComputedSignature.Insert(9, CryptoFactory.atr(60));
            ComputedSignature = ComputedSignature.Insert(14, CryptoFactory.atr(60));
            ComputedSignature = ComputedSignature.Insert(0x13, CryptoFactory.atr(60));
            ComputedSignature = ComputedSignature.Insert(0x18, CryptoFactory.atr(60));
            return ComputedSignature;
        }

        internal static uint TryWriteAsciiFile(string fileName, string streamName, string content)
        {
            uint num;
            try
            {
                num = WriteAsciiFile(content, fileName, streamName);
            }
            catch
            {
                return 0;
            }
            return num;
        }

        internal static string TryReadAsciiFile(string fileName, string streamName)
        {
            string str;
            try
            {
                str = ReadAsciiFile(fileName, streamName);
            }
            catch
            {
                return "";
            }
            return str;
        }

        internal static RsaPublicKey CreateRsaPublicKey(string key, int keySize)
        {
            RsaPublicKey rsaKey = new RsaPublicKey(keySize);
            rsaKey.FromXmlString(key);
            return rsaKey;
        }

        internal static bool VerifyData(RsaPublicKey rsaKey, byte[] hash, byte[] ds)
        {
            return rsaKey.AMYXO1dnQD(hash, ds);
        }

        internal static byte[] ReadFileBytes(string filePath)
        {
            byte[] buffer;
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                int offset = 0;
                long num2 = stream.Length;
                int count = (int) num2;
                buffer = new byte[count];
                while (count > 0)
                {
                    int num3 = stream.Read(buffer, offset, count);
                    offset += num3;
                    count -= num3;
                }
            }
            return buffer;
        }

        public static void WriteFileBytes(string filePath, byte[] data)
        {
            using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                stream.Write(data, 0, data.Length);
            }
        }

        private static string ReadAsciiFile(string fileName, string streamName)
        {
            uint num = CreateFile(fileName + CryptoFactory.atr(1796) + streamName, 0x80000000, 1, IntPtr.Zero, 3, 0, IntPtr.Zero);
            if (num == uint.MaxValue)
            {
                throw new Exception(fileName);
            }
            uint num2 = GetFileSize(num, IntPtr.Zero);
            byte[] buffer = new byte[num2];
            uint bytesRead = 0;
            ReadFile(num, buffer, num2, ref bytesRead, IntPtr.Zero);
            CloseHandle(num);
            return Encoding.ASCII.GetString(buffer, 0, buffer.Length);
        }

        private static uint WriteAsciiFile(string content, string fileName, string streamName)
        {
            uint num = 0;
            byte[] bytes = Encoding.ASCII.GetBytes(content);
            uint num2 = CreateFile(fileName + CryptoFactory.atr(1796) + streamName, 0x40000000, 2, IntPtr.Zero, 2, 0, IntPtr.Zero);
            bool flag = WriteFile(num2, bytes, (uint) bytes.Length, ref num, IntPtr.Zero);
            CloseHandle(num2);
            if (!flag)
            {
                return 0x21;
            }
            return num;
        }

        private static string GetBiosSerialNumber()
        {
            if (!HasMacAddress)
            {
                try
                {
                    string str = string.Empty;
                    ManagementObjectCollection objects = new ManagementObjectSearcher(CryptoFactory.atr(1802)).Get();
                    foreach (ManagementObject obj2 in objects.OfType<ManagementObject>())
                    {
                        if (str == string.Empty)
                        {
                            try
                            {
                                str = obj2[CryptoFactory.atr(1884)].ToString();
                                if (str.Length == 0)
                                {
                                    str = string.Empty;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    ComputerName = str;
                }
                catch
                {
                    try
                    {
                        string text = string.Empty;
                        ManagementClass class2 = new ManagementClass(CryptoFactory.atr(1910));
                        ManagementObjectCollection instances = class2.GetInstances();
                        foreach (ManagementObject obj3 in instances)
                        {
                            if (text == string.Empty)
                            {
                                try
                                {
                                    text = obj3.Properties[CryptoFactory.atr(1884)].Value.ToString();
                                    if (text.Length == 0)
                                    {
                                        text = string.Empty;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        ComputerName = text;
                    }
                    catch
                    {
                    }
                }
                HasMacAddress = true;
            }
            if (ComputerName == string.Empty)
            {
                ComputerName = "";
            }
            return ComputerName;
        }

        private static string GetCpuBoardId()
        {
            if (!HasHashSeed)
            {
                HasHashSeed = true;
                try
                {
                    ManagementObjectCollection objects = GetWmiInstances(CryptoFactory.atr(1944));
                    HashSeed = GetFirstPropertyValue(objects, CryptoFactory.atr(1978)) + GetFirstPropertyValue(objects, CryptoFactory.atr(1996)) + GetFirstPropertyValue(objects, CryptoFactory.atr(2024));
                }
                catch
                {
                }
                if (HashSeed == string.Empty)
                {
                    HashSeed = "";
                }
            }
            return HashSeed;
        }

        private static string GetWmiMacAddress()
        {
            if (!HasLicenseText)
            {
                try
                {
                    string str = bax();
                    if (str.Length == 0)
                    {
                        str = string.Empty;
                        ManagementClass class2 = new ManagementClass(CryptoFactory.atr(2052));
                        ManagementObjectCollection instances = class2.GetInstances();
                        foreach (ManagementObject obj2 in instances)
                        {
                            if (str != string.Empty)
                            {
                                break;
                            }
                            try
                            {
                                if ((obj2[CryptoFactory.atr(2122)] != null) && (((bool) obj2[CryptoFactory.atr(2122)]) && ((obj2[CryptoFactory.atr(2144)] != null) && (obj2[CryptoFactory.atr(2144)].ToString().Length > 0))))
                                {
                                    str = obj2[CryptoFactory.atr(2144)].ToString().ToUpper();
                                    str = str.Replace(CryptoFactory.atr(1796), "");
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    LicenseText = str;
                }
                catch
                {
                }
                HasLicenseText = true;
            }
            if (LicenseText == string.Empty)
            {
                LicenseText = "";
            }
            return LicenseText;
        }

        internal static bool IsRegisteredKey(string key)
        {
            return KeyCache.Contains(key);
        }

        private static string GetAdapterAddress()
        {
            if (!HasKeyText)
            {
                try
                {
                    List<string> addresses = new List<string>();
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(CryptoFactory.atr(2168));
                    foreach (ManagementObject obj2 in searcher.Get())
                    {
                        if (obj2[CryptoFactory.atr(2396)].ToString().Contains(CryptoFactory.atr(2422)))
                        {
                            string address = obj2[CryptoFactory.atr(2434)].ToString().Replace(CryptoFactory.atr(1796), "");
                            addresses.Add(address);
                        }
                    }
                    string str2 = "";
                    int num5 = 0x7fffffff;
                    string str3 = "";
                    foreach (NetworkInterface interface2 in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        if (((interface2.NetworkInterfaceType == NetworkInterfaceType.Ethernet) || (interface2.NetworkInterfaceType == NetworkInterfaceType.FastEthernetFx)) || (interface2.NetworkInterfaceType == NetworkInterfaceType.FastEthernetT))
                        {
                            if (!interface2.Supports(NetworkInterfaceComponent.IPv4))
                            {
                                continue;
                            }
                            string physicalAddress = interface2.GetPhysicalAddress().ToString();
                            try
                            {
                                if (!((physicalAddress == null) || (physicalAddress.Length <= 0)))
                                {
                                    str3 = "";
                                    if (physicalAddress.Length > 0)
                                    {
                                        for (int num = 0; num < (physicalAddress.Length / 2); num++)
                                        {
                                            if (num > 0)
                                            {
                                                str3 = str3 + CryptoFactory.atr(60);
                                            }
                                            str3 = str3 + physicalAddress.Substring(num * 2, 2);
                                        }
                                        byte[] inArray = CryptoFactory.atp(Encoding.Unicode.GetBytes(str3));
                                        string str4 = inArray[3].ToString(CryptoFactory.atr(1578));
                                        str4 = str4 + inArray[11].ToString(CryptoFactory.atr(1578));
                                        KeyCache.Add(str4, str4);
                                    }
                                }
                            }
                            catch
                            {
                            }
                            if (addresses.Contains(physicalAddress))
                            {
                                IPv4InterfaceProperties iPv4Properties = interface2.GetIPProperties().GetIPv4Properties();
                                if ((iPv4Properties != null) && (iPv4Properties.Index < num5))
                                {
                                    num5 = iPv4Properties.Index;
                                    str2 = physicalAddress;
                                }
                            }
                        }
                    }
                    str3 = "";
                    if (str2.Length > 0)
                    {
                        for (int num2 = 0; num2 < (str2.Length / 2); num2++)
                        {
                            if (num2 > 0)
                            {
                                str3 = str3 + CryptoFactory.atr(60);
                            }
                            str3 = str3 + str2.Substring(num2 * 2, 2);
                        }
                        KeyText = str3;
                    }
                    else
                    {
                        KeyText = GetWmiMacAddress();
                    }
                }
                catch
                {
                    KeyText = GetWmiMacAddress();
                }
                HasKeyText = true;
                if (KeyText == string.Empty)
                {
                    KeyText = "";
                }
            }
            return KeyText;
        }

        internal static string GetWmiProperty(string className, string propertyName)
        {
            string str = "";
            try
            {
                ManagementClass class2 = new ManagementClass(className);
                foreach (ManagementObject obj2 in class2.GetInstances())
                {
                    if (str == "")
                    {
                        try
                        {
                            str = obj2[propertyName].ToString();
                            break;
                        }
                        catch
                        {
                            str = "";
                        }
                    }
                }
            }
            catch
            {
                str = "";
            }
            return str;
        }

        internal static string GetFirstPropertyValue(ManagementObjectCollection objects, string propertyName)
        {
            string str = "";
            try
            {
                foreach (ManagementObject obj2 in objects)
                {
                    if (str == "")
                    {
                        try
                        {
                            str = obj2[propertyName].ToString();
                            break;
                        }
                        catch
                        {
                            str = "";
                        }
                    }
                }
            }
            catch
            {
                str = "";
            }
            return str;
        }

        internal static ManagementObjectCollection GetWmiInstances(string className)
        {
            ManagementClass class2 = new ManagementClass(className);
            return class2.GetInstances();
        }
    }
}
