// Stand-in for DevExpress.Utils: called members only.
namespace DevExpress.Utils
{
	public enum DefaultBoolean
	{
		True,
		False,
		Default
	}
}

namespace DevExpress.Utils.Svg
{
	/// <summary>
	/// A vector image, kept as its SVG bytes.
	/// </summary>
	public class SvgImage
	{
		public SvgImage(byte[] data)
		{
			Data = data;
		}

		public byte[] Data { get; private set; }

		public static implicit operator SvgImage(byte[] data)
		{
			return data == null ? null : new SvgImage(data);
		}
	}
}
