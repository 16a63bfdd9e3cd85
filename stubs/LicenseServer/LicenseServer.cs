// Stand-in for the licence server, which can't be had here. It knows no licence, so it refuses every
// activation, deactivation and check.
namespace Devart.Licensing
{
	public sealed class LicenseServerAnswer
	{
		public LicenseServerAnswer(bool accepted, string message)
		{
			Accepted = accepted;
			Message = message;
		}

		public bool Accepted { get; private set; }
		public string Message { get; private set; }
	}

	public static class LicenseServer
	{
		public static LicenseServerAnswer Activate(string edition, string computer)
		{
			return new LicenseServerAnswer(false, string.Format("The licence server refused to activate the {0} edition on {1}: no licence is registered for it.", edition, computer));
		}

		public static LicenseServerAnswer Deactivate(string edition, string computer)
		{
			return new LicenseServerAnswer(false, string.Format("The licence server refused to deactivate the {0} edition on {1}: it holds no activation for it.", edition, computer));
		}

		public static LicenseServerAnswer Check(string edition)
		{
			return new LicenseServerAnswer(false, string.Format("This operation needs a licence, and the licence server knows none for the {0} edition.", edition));
		}
	}
}
