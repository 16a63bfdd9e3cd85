// Stand-in for the DevExpress buttons and label (which can't be had), on WinForms controls: called
// members only.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace DevExpress.XtraEditors
{
	public enum ImageLocation
	{
		Default,
		MiddleLeft,
		MiddleCenter
	}

	public enum LabelAutoSizeMode
	{
		Default,
		Vertical,
		Horizontal,
		None
	}

	/// <summary>
	/// Default: a drop-down button's arrow is a part of its own, at its right.
	/// </summary>
	public enum DropDownArrowStyle
	{
		Default
	}

	public enum WaitAnimationOptions
	{
		Default,
		Indicator
	}

	/// <summary>
	/// A button showing its text and the image (Image, else that of ImageList at ImageIndex) where
	/// ImageLocation says; ImageIndex is kept while there is no ImageList.
	/// </summary>
	public class SimpleButton : Button
	{
		private ImageLocation imageLocation;
		private int imageIndex = -1;

		public string ToolTip
		{
			get { return ToolTips.Get(this); }
			set { ToolTips.Set(this, value); }
		}

		/// <summary>
		/// Where the image goes: MiddleLeft before the text, MiddleCenter (or Default) in the middle.
		/// </summary>
		public ImageLocation ImageLocation
		{
			get { return imageLocation; }
			set
			{
				imageLocation = value;
				ImageAlign = value == ImageLocation.MiddleLeft ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
				TextImageRelation = value == ImageLocation.MiddleLeft ? TextImageRelation.ImageBeforeText : TextImageRelation.Overlay;
			}
		}

		public new int ImageIndex
		{
			get { return imageIndex; }
			set
			{
				imageIndex = value;
				ApplyImageIndex();
			}
		}

		public new ImageList ImageList
		{
			get { return base.ImageList; }
			set
			{
				base.ImageList = value;
				ApplyImageIndex();
			}
		}

		private void ApplyImageIndex()
		{
			if (base.ImageList != null)
				base.ImageIndex = imageIndex >= 0 && imageIndex < base.ImageList.Images.Count ? imageIndex : -1;
		}

		private Image ShownImage
		{
			get { return Image ?? ImageCollection.GetImageListImage(ImageList, ImageIndex); }
		}

		/// <summary>
		/// The size that shows the image and the whole text.
		/// </summary>
		public virtual Size CalcBestSize()
		{
			Size text = TextRenderer.MeasureText(Text, Font);
			Image image = ShownImage;
			int width = text.Width + (image == null ? 0 : image.Width + 4) + Padding.Horizontal + 16;
			return new Size(width, Math.Max(Height, Math.Max(text.Height, image == null ? 0 : image.Height) + 8));
		}
	}

	/// <summary>
	/// A button with an arrow part at its right that drops DropDownControl down below the button; a
	/// click elsewhere (or PerformClick) is a Click.
	/// </summary>
	public class DropDownButton : SimpleButton
	{
		private const int ArrowWidth = 16;
		private bool downOnArrow;

		public DropDownButton()
		{
			Padding = new Padding(0, 0, ArrowWidth, 0);
		}

		public PopupMenu DropDownControl { get; set; }
		public DropDownArrowStyle DropDownArrowStyle { get; set; }

		private bool OnArrow(Point point)
		{
			return DropDownControl != null && point.X >= Width - ArrowWidth;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			downOnArrow = e.Button == MouseButtons.Left && OnArrow(e.Location);
			base.OnMouseDown(e);
		}

		protected override void OnClick(EventArgs e)
		{
			if (downOnArrow)
			{
				downOnArrow = false;
				DropDownControl.ShowPopup(PointToScreen(new Point(0, Height)));
				return;
			}
			base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			int x = Width - ArrowWidth;
			Color color = Enabled ? ForeColor : SystemColors.GrayText;
			using (Pen pen = new Pen(SystemColors.ControlDark))
				pevent.Graphics.DrawLine(pen, x, 4, x, Height - 5);
			int cx = x + ArrowWidth / 2, cy = Height / 2;
			using (Brush brush = new SolidBrush(color))
				pevent.Graphics.FillPolygon(brush, new[] { new Point(cx - 3, cy - 1), new Point(cx + 4, cy - 1), new Point(cx, cy + 3) });
		}
	}

	/// <summary>
	/// A label that paints its text with the Appearance's font and alignment; with AllowHtmlString
	/// the &lt;b&gt; and &lt;i&gt; tags are drawn as bold and italic.
	/// </summary>
	public class LabelControl : Control
	{
		private readonly AppearanceObject appearance = new AppearanceObject();
		private LabelAutoSizeMode autoSizeMode;
		private bool allowHtmlString;

		public LabelControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.Selectable, false);
			TabStop = false;
			appearance.Changed += (sender, e) =>
			{
				if (appearance.Font != null)
					Font = appearance.Font;
			};
		}

		public AppearanceObject Appearance
		{
			get { return appearance; }
		}

		public bool AllowHtmlString
		{
			get { return allowHtmlString; }
			set
			{
				allowHtmlString = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Vertical: the height fits the text wrapped at the width; Horizontal: the size fits the text
		/// in one line; None (and Default): the size is as set.
		/// </summary>
		public LabelAutoSizeMode AutoSizeMode
		{
			get { return autoSizeMode; }
			set
			{
				autoSizeMode = value;
				FitSize();
			}
		}

		private TextFormatFlags Flags
		{
			get
			{
				TextFormatFlags flags = TextFormatFlags.WordBreak;
				if (appearance.TextOptions.HAlignment == HorzAlignment.Center)
					flags |= TextFormatFlags.HorizontalCenter;
				if (appearance.TextOptions.VAlignment == VertAlignment.Center)
					flags |= TextFormatFlags.VerticalCenter;
				return flags;
			}
		}

		private Size MeasureText(int width)
		{
			if (allowHtmlString)
				return HtmlText.Measure(Text, Font);
			return TextRenderer.MeasureText(Text, Font, new Size(width, int.MaxValue), Flags);
		}

		private void FitSize()
		{
			if (autoSizeMode == LabelAutoSizeMode.Vertical && Dock != DockStyle.Fill && Dock != DockStyle.Left && Dock != DockStyle.Right)
				Height = MeasureText(Math.Max(1, Width - Padding.Horizontal)).Height + Padding.Vertical;
			else if (autoSizeMode == LabelAutoSizeMode.Horizontal && Dock == DockStyle.None)
				Size = HorizontalSize();
		}

		private Size HorizontalSize()
		{
			Size text = allowHtmlString ? HtmlText.Measure(Text, Font) : TextRenderer.MeasureText(Text, Font);
			return new Size(text.Width + Padding.Horizontal, text.Height + Padding.Vertical);
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			if (autoSizeMode == LabelAutoSizeMode.Horizontal && Dock == DockStyle.None)
			{
				Size size = HorizontalSize();
				width = size.Width;
				height = size.Height;
			}
			base.SetBoundsCore(x, y, width, height, specified);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			FitSize();
			Invalidate();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			FitSize();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			FitSize();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle bounds = new Rectangle(Padding.Left, Padding.Top, Math.Max(0, Width - Padding.Horizontal), Math.Max(0, Height - Padding.Vertical));
			Color color = Enabled ? ForeColor : SystemColors.GrayText;
			if (!allowHtmlString)
			{
				TextRenderer.DrawText(e.Graphics, Text, Font, bounds, color, Flags);
				return;
			}
			Size size = HtmlText.Measure(e.Graphics, Text, Font);
			int x = appearance.TextOptions.HAlignment == HorzAlignment.Center ? bounds.X + (bounds.Width - size.Width) / 2 : bounds.X;
			int y = appearance.TextOptions.VAlignment == VertAlignment.Center ? bounds.Y + (bounds.Height - size.Height) / 2 : bounds.Y;
			HtmlText.Draw(e.Graphics, Text, Font, color, new Point(x, y));
		}
	}
}
