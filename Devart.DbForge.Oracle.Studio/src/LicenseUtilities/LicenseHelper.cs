/*
 * Wraps two calls into the activation license provider. ReadLicenseStatus builds a key string from
 * six boolean flags while holding the provider's shared lock. ExtractLicenseFlags reads the six
 * flags back out of a string.
 */
using System.Threading;

namespace LicenseUtilities
{
    internal class LicenseHelper
    {
        public static string ReadLicenseStatus(bool allowPrint, bool isSubscription, bool allowExport, bool requiresNetwork, bool showBanner, bool allowCopy)
        {
            bool flag = false;
            object syncRoot;
            // Enter is given a ref flag, so the finally block releases the lock only if it was
            // actually taken.
            Monitor.Enter(syncRoot = Licensing.ActivationLicenseProvider.SyncRoot, ref flag);
            string result;
            try
            {
                // This call runs under the same lock and must come before the key is built.
                Licensing.ActivationLicenseProvider.ayo(false);
                // The flags are passed in a different order from this method's parameters:
                // isSubscription goes fourth, after requiresNetwork.
                result = Licensing.ActivationLicenseProvider.BuildKeyForMode(allowPrint, allowExport, requiresNetwork, isSubscription, showBanner, allowCopy);
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(syncRoot);
                }
            }
            return result;
        }

        public static void ExtractLicenseFlags(string licenseData, out bool allowPrint, out bool isSubscription, out bool allowExport, out bool requiresNetwork, out bool showBanner, out bool allowCopy)
        {
            // Every output starts false and stays false unless the check below passes.
            allowPrint = false;
            isSubscription = false;
            allowExport = false;
            requiresNetwork = false;
            showBanner = false;
            allowCopy = false;
            if (bm.CryptoFactory.atq(336))
            {
                // Every flag on the probe state starts true, and the input string travels in
                // ContactEmail.
                Licensing.ActivationLicenseProvider.DriveState state = new Licensing.ActivationLicenseProvider.DriveState();
                state.AllowPrint = true;
                state.AllowExport = true;
                state.RequiresNetwork = true;
                state.IsSubscription = true;
                state.ShowBanner = true;
                state.AllowCopy = true;
                state.ContactEmail = licenseData;
                bool print = false;
                bool export = false;
                bool network = false;
                bool subscription = false;
                bool banner = false;
                bool copy = false;
                // Results come back by reference in the order print, export, network,
                // subscription, banner, copy, and are then remapped to the out parameters by name.
                Licensing.ActivationLicenseProvider.ayq(0, state, ref print, ref export, ref network, ref subscription, ref banner, ref copy);
                allowPrint = print;
                isSubscription = subscription;
                allowExport = export;
                requiresNetwork = network;
                showBanner = banner;
                allowCopy = copy;
            }
        }
    }
}
