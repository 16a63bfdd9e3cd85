/*
 * Gives static access to the current license object and its primary state, fetched through the
 * license notifier each time either is read.
 */
using rBvNcZR8S5CM1yUepy;
using MessageCode = LicenseAction.MessageCode;

namespace LicenseAccess
{
    internal static class LicenseHolder
    {
        public static MessageCode GetLicenseState()
        {
            // Any override stored in the license object is already applied by GetPrimaryState.
            return LicenseHolder.License.GetPrimaryState();
        }

        public static LicenseInfo License
        {
            get
            {
                return LicenseHost.LicenseNotifier.VS9i6kQrBZ();
            }
        }
    }
}
