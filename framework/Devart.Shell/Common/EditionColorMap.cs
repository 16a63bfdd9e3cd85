using System.Drawing;

namespace Devart.Shell.Common.Utils
{
	/// <summary>
	/// The colour each product edition is shown in.
	/// </summary>
	public static class EditionColorMap
	{
		public static Color GetColor(string edition)
		{
			switch ((edition ?? string.Empty).ToUpperInvariant())
			{
				case "ENTERPRISE":
				case "ENT":
					return Color.FromArgb(0x6A, 0x3F, 0xA0);
				case "PROFESSIONAL":
				case "PRO":
					return Color.FromArgb(0x1E, 0x6F, 0xC8);
				case "STANDARD":
				case "STD":
					return Color.FromArgb(0x2E, 0x8B, 0x57);
				default:
					return Color.FromArgb(0x70, 0x70, 0x70);
			}
		}
	}
}
