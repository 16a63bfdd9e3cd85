// Stand-in for DevExpress.Utils: called members only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
	public enum DefaultBoolean
	{
		True,
		False,
		Default
	}

	/// <summary>
	/// Near: at the left; Center: in the middle; Default: where the user of the setting puts it.
	/// </summary>
	public enum HorzAlignment
	{
		Default,
		Center,
		Near
	}

	public enum VertAlignment
	{
		Default,
		Center
	}

	public enum Trimming
	{
		Default,
		EllipsisCharacter
	}

	public class TextOptions
	{
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
		public Trimming Trimming { get; set; }
	}

	public class AppearanceOptions
	{
		public bool UseFont { get; set; }
	}

	/// <summary>
	/// The look of an editor's text; Changed tells the editor to apply it.
	/// </summary>
	public class AppearanceObject
	{
		private readonly TextOptions textOptions = new TextOptions();
		private readonly AppearanceOptions options = new AppearanceOptions();
		private Font font;

		internal event EventHandler Changed;

		/// <summary>
		/// The font; while none is set, the default font of where the appearance is used (if any).
		/// </summary>
		public Font Font
		{
			get { return font ?? DefaultFont; }
			set
			{
				font = value;
				options.UseFont = value != null;
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}

		public TextOptions TextOptions
		{
			get { return textOptions; }
		}

		public AppearanceOptions Options
		{
			get { return options; }
		}

		internal Font DefaultFont { get; set; }
		internal Color ForeColor { get; set; }

		/// <summary>
		/// Draws the text in one line in the bounds, with the font and color, centered when
		/// HAlignment says so, and cut with an ellipsis when Trimming says so. Vertically it is
		/// always centered (Default and Center alike).
		/// </summary>
		public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
		{
			TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
			if (textOptions.HAlignment == HorzAlignment.Center)
				flags |= TextFormatFlags.HorizontalCenter;
			if (textOptions.Trimming == Trimming.EllipsisCharacter)
				flags |= TextFormatFlags.EndEllipsis;
			TextRenderer.DrawText(cache.Graphics, text, Font ?? Control.DefaultFont, bounds, ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor, flags);
		}
	}

	/// <summary>
	/// An appearance as the designer keeps it.
	/// </summary>
	public class SerializableAppearanceObject : AppearanceObject
	{
	}

	/// <summary>
	/// How values are shown as text: by Format, which gives an ICustomFormatter that makes the text
	/// of each value, or stands for a culture whose formats are used.
	/// </summary>
	public class FormatInfo
	{
		private IFormatProvider format;

		internal event EventHandler Changed;

		public IFormatProvider Format
		{
			get { return format; }
			set
			{
				format = value;
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}

		internal string GetDisplayText(object value)
		{
			return string.Format(format, "{0}", value);
		}
	}

	/// <summary>
	/// A key (with modifiers) that does what a button does; Keys.None: none.
	/// </summary>
	public class KeyShortcut
	{
		public KeyShortcut(Keys key)
		{
			Key = key;
		}

		public Keys Key { get; private set; }
	}

	/// <summary>
	/// Draws and measures one line of text with &lt;b&gt; and &lt;i&gt; tags (other tags are dropped), with
	/// '&amp;' underlining the next letter.
	/// </summary>
	internal static class HtmlText
	{
		private static readonly Regex tag = new Regex("<(/?)([a-zA-Z]+)[^>]*>");

		private static StringFormat CreateFormat()
		{
			StringFormat format = new StringFormat(StringFormat.GenericTypographic);
			format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
			format.HotkeyPrefix = HotkeyPrefix.Show;
			return format;
		}

		private static IEnumerable<KeyValuePair<string, FontStyle>> Runs(string html)
		{
			FontStyle style = FontStyle.Regular;
			int start = 0;
			foreach (Match match in tag.Matches(html ?? string.Empty))
			{
				if (match.Index > start)
					yield return new KeyValuePair<string, FontStyle>(html.Substring(start, match.Index - start), style);
				start = match.Index + match.Length;
				FontStyle flag = match.Groups[2].Value.ToLowerInvariant() == "b" ? FontStyle.Bold : match.Groups[2].Value.ToLowerInvariant() == "i" ? FontStyle.Italic : FontStyle.Regular;
				style = match.Groups[1].Value == "/" ? style & ~flag : style | flag;
			}
			if (html != null && start < html.Length)
				yield return new KeyValuePair<string, FontStyle>(html.Substring(start), style);
		}

		public static Size Measure(Graphics g, string html, Font font)
		{
			return Draw(g, html, font, Color.Empty, Point.Empty, false);
		}

		public static Size Measure(string html, Font font)
		{
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
				return Measure(g, html, font);
		}

		public static Size Draw(Graphics g, string html, Font font, Color color, Point location, bool paint = true)
		{
			float x = location.X;
			int height = font.Height;
			using (StringFormat format = CreateFormat())
			using (Brush brush = new SolidBrush(color))
			{
				foreach (KeyValuePair<string, FontStyle> run in Runs(html))
				{
					using (Font runFont = new Font(font, font.Style | run.Value))
					{
						if (paint)
							g.DrawString(run.Key, runFont, brush, x, location.Y, format);
						x += g.MeasureString(run.Key, runFont, PointF.Empty, format).Width;
					}
				}
			}
			return new Size((int)Math.Ceiling(x - location.X), height);
		}
	}

	public static class ImageCollection
	{
		/// <summary>
		/// The image at the index of the list; null when there is no list or no image there.
		/// </summary>
		public static Image GetImageListImage(ImageList images, int index)
		{
			return images != null && index >= 0 && index < images.Images.Count ? images.Images[index] : null;
		}
	}
}

namespace DevExpress.Utils.Drawing
{
	/// <summary>
	/// The surface a custom-draw handler paints on.
	/// </summary>
	public class GraphicsCache
	{
		public GraphicsCache(Graphics graphics)
		{
			Graphics = graphics;
		}

		public Graphics Graphics { get; private set; }
	}
}

namespace DevExpress.Utils.Svg
{
	/// <summary>
	/// A vector image, made from its SVG bytes; nothing here draws it, so they are not kept.
	/// </summary>
	public class SvgImage
	{
		public static implicit operator SvgImage(byte[] data)
		{
			return data == null ? null : new SvgImage();
		}
	}
}
