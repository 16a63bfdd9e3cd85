// Stand-in for the DevExpress group control and split container (which can't be had), on WinForms
// controls: called members only.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// A frame with its Text as the caption at its top, around the controls it holds.
	/// </summary>
	public class GroupControl : GroupBox
	{
	}

	/// <summary>
	/// A panel of a SplitContainerControl; the split keeps it at least MinSize wide (high, when the
	/// panels are one above the other) while there is room for it.
	/// </summary>
	public class SplitGroupPanel : Panel
	{
		private readonly SplitContainerControl owner;
		private int minSize = 10;

		internal SplitGroupPanel(SplitContainerControl owner)
		{
			this.owner = owner;
		}

		public int MinSize
		{
			get { return minSize; }
			set
			{
				minSize = Math.Max(0, value);
				owner.LayoutPanels();
			}
		}
	}

	/// <summary>
	/// Two panels beside each other (Horizontal, the default) or one above the other, parted by a
	/// splitter that the user drags. SplitterPosition is the width (height) of Panel1, which keeps
	/// it when the control is resized; the panels are laid out with it kept within their MinSize.
	/// </summary>
	public class SplitContainerControl : Control
	{
		private const int SplitterWidth = 6;
		private readonly SplitGroupPanel panel1;
		private readonly SplitGroupPanel panel2;
		private bool horizontal = true;
		private int splitterPosition = 100;
		private int dragOffset = -1;

		public SplitContainerControl()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
			panel1 = new SplitGroupPanel(this) { Name = "Panel1" };
			panel2 = new SplitGroupPanel(this) { Name = "Panel2" };
			Controls.Add(panel1);
			Controls.Add(panel2);
			Size = new Size(200, 100);
		}

		public SplitGroupPanel Panel1
		{
			get { return panel1; }
		}

		public SplitGroupPanel Panel2
		{
			get { return panel2; }
		}

		public bool Horizontal
		{
			get { return horizontal; }
			set
			{
				horizontal = value;
				LayoutPanels();
			}
		}

		/// <summary>
		/// The width (height) asked for Panel1; it is shown kept within the panels' MinSize.
		/// </summary>
		public int SplitterPosition
		{
			get { return splitterPosition; }
			set
			{
				splitterPosition = Math.Max(0, value);
				LayoutPanels();
			}
		}

		private int Length
		{
			get { return horizontal ? ClientSize.Width : ClientSize.Height; }
		}

		/// <summary>
		/// The position the panels are laid out with: within both panels' MinSize, or where there is
		/// no room for both, within Panel1's.
		/// </summary>
		private int ShownPosition
		{
			get { return Clamp(splitterPosition); }
		}

		private int Clamp(int position)
		{
			if (panel1 == null || panel2 == null)
				return position;
			position = Math.Min(position, Length - SplitterWidth - panel2.MinSize);
			position = Math.Max(position, panel1.MinSize);
			return Math.Max(0, Math.Min(position, Length - SplitterWidth));
		}

		private Rectangle SplitterBounds
		{
			get
			{
				int position = ShownPosition;
				return horizontal ? new Rectangle(position, 0, SplitterWidth, ClientSize.Height) : new Rectangle(0, position, ClientSize.Width, SplitterWidth);
			}
		}

		internal void LayoutPanels()
		{
			// The base constructor lays the control out before the panels are made.
			if (panel1 == null || panel2 == null)
				return;
			int position = ShownPosition;
			Size client = ClientSize;
			if (horizontal)
			{
				panel1.SetBounds(0, 0, position, client.Height);
				panel2.SetBounds(position + SplitterWidth, 0, Math.Max(0, client.Width - position - SplitterWidth), client.Height);
			}
			else
			{
				panel1.SetBounds(0, 0, client.Width, position);
				panel2.SetBounds(0, position + SplitterWidth, client.Width, Math.Max(0, client.Height - position - SplitterWidth));
			}
			Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			LayoutPanels();
			base.OnLayout(levent);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			LayoutPanels();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left || !SplitterBounds.Contains(e.Location))
				return;
			dragOffset = (horizontal ? e.X : e.Y) - ShownPosition;
			Capture = true;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragOffset >= 0)
			{
				SplitterPosition = Clamp((horizontal ? e.X : e.Y) - dragOffset);
				Update();
			}
			Cursor = dragOffset >= 0 || SplitterBounds.Contains(e.Location) ? (horizontal ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragOffset = -1;
			Capture = false;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (dragOffset < 0)
				Cursor = Cursors.Default;
		}
	}
}
