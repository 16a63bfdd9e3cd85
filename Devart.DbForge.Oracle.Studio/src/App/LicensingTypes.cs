// Types of the licensing library that the App interfaces name without using any of their members;
// the library is not part of this program, so they are empty.
namespace bh { internal enum LicenseType { } }
namespace bg { internal class LicenseRecord { } }
namespace bs { internal class LicenseSettings { } }
namespace ak { internal class ActivatedEventArgs : System.EventArgs { } }
namespace bx { internal class StatusChangedEventArgs : System.EventArgs { } }
namespace ax { internal class LicenseChangedEventArgs : System.EventArgs { } }
namespace ao { internal enum ProductErrorCode { } }
namespace cp { internal enum ActivationErrorCode { } }
namespace di { internal class ActivationResponse { } }
namespace dp { internal class ActivationContext { } }
namespace Devart.ComponentModel.Runtime { internal interface IResult { } }
namespace Devart.LicensingService
{
	internal class ActivationRequest { }
	internal class LicenseDeactivationRequest { }
	internal class LicenseStatusRequest { }
	internal interface ILicenseOwner { }
}
