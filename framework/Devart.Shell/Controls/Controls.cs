using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// A control that keeps its layout when the user interface's font is scaled.
	/// </summary>
	public interface IScalableControl
	{
		bool ScaleControls { get; set; }
		bool UseCustomActiveControlTracking { get; set; }
	}

	/// <summary>
	/// A container that scrolls its content. ScaleControls and UseCustomActiveControlTracking are only
	/// kept: the shell scales no fonts and tracks the active control as WinForms does.
	/// </summary>
	public class ScalableControl : UserControl, IScalableControl
	{
		public ScalableControl()
		{
			AutoScroll = true;
		}

		public bool ScaleControls { get; set; }
		public bool UseCustomActiveControlTracking { get; set; }
	}

	/// <summary>
	/// A turning indicator of spokes around a circle, turning while Active.
	/// </summary>
	public class LoadingCircle : Control
	{
		private readonly Timer timer = new Timer();
		private bool active;
		private int step;

		public LoadingCircle()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			NumberSpoke = 8;
			InnerCircleRadius = 7;
			OuterCircleRadius = 8;
			SpokeThickness = 4;
			RotationSpeed = 100;
			timer.Tick += (sender, e) =>
			{
				step = (step + 1) % Math.Max(1, NumberSpoke);
				Invalidate();
			};
		}

		public bool Active
		{
			get { return active; }
			set
			{
				active = value;
				timer.Enabled = value && Visible;
				Invalidate();
			}
		}

		public int InnerCircleRadius { get; set; }
		public int OuterCircleRadius { get; set; }
		public int NumberSpoke { get; set; }
		public int SpokeThickness { get; set; }

		/// <summary>
		/// The milliseconds between two steps.
		/// </summary>
		public int RotationSpeed
		{
			get { return timer.Interval; }
			set { timer.Interval = Math.Max(1, value); }
		}

		public AutoSizeMode AutoSizeMode { get; set; }

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			timer.Enabled = active && Visible;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Point center = new Point(Width / 2, Height / 2);
			int spokes = Math.Max(1, NumberSpoke);
			for (int i = 0; i < spokes; i++)
			{
				double angle = 2 * Math.PI * i / spokes;
				int age = (step - i + spokes) % spokes;
				using (Pen pen = new Pen(Color.FromArgb(Math.Max(40, 255 - age * 255 / spokes), ForeColor), Math.Max(1, SpokeThickness / 2)))
					e.Graphics.DrawLine(pen, center.X + (int)(Math.Cos(angle) * (OuterCircleRadius - InnerCircleRadius / 2)), center.Y + (int)(Math.Sin(angle) * (OuterCircleRadius - InnerCircleRadius / 2)),
						center.X + (int)(Math.Cos(angle) * OuterCircleRadius), center.Y + (int)(Math.Sin(angle) * OuterCircleRadius));
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				timer.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// A button that shows whether its panel is collapsed (an arrow up when expanded, down when collapsed);
	/// a click raises ExpandCollapseClick, whose handler collapses or expands the panel.
	/// </summary>
	public class PanelWithCollapseButton : Control
	{
		private bool collapsed;

		public PanelWithCollapseButton()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
		}

		public event HandledEventHandler ExpandCollapseClick;

		public bool Collapsed
		{
			get { return collapsed; }
			set
			{
				collapsed = value;
				Invalidate();
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			ExpandCollapseClick?.Invoke(this, new HandledEventArgs());
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int cx = Width / 2, cy = Height / 2;
			Point[] arrow = collapsed ? new[] { new Point(cx - 4, cy - 2), new Point(cx + 5, cy - 2), new Point(cx, cy + 3) }
				: new[] { new Point(cx - 4, cy + 2), new Point(cx + 5, cy + 2), new Point(cx, cy - 3) };
			using (Brush brush = new SolidBrush(ForeColor))
				e.Graphics.FillPolygon(brush, arrow);
		}
	}

	/// <summary>
	/// Base of the tool-window and document-view controls.
	/// </summary>
	public class ToolWindowControl : ScalableControl, IToolWindowControl
	{
		public event EventHandler Activated;

		public virtual string ShortcutContext
		{
			get { return string.Empty; }
		}

		public virtual Size FloatingSize
		{
			get { return Size.Empty; }
		}

		public virtual string UIContext
		{
			get { return string.Empty; }
		}

		public IToolWindow Window { get; set; }

		public virtual void OnToolWindowActivated()
		{
			Activated?.Invoke(this, EventArgs.Empty);
		}

		public virtual void OnToolWindowClosed()
		{
		}

		public virtual bool OnToolWindowClosing()
		{
			return true;
		}

		/// <summary>
		/// Runs the action on the control's thread: at once when the caller is on it or the control
		/// has no handle yet, else waiting for it, or only queuing it when wait is false.
		/// </summary>
		internal void RunOnOwnThread(Action action, bool wait)
		{
			if (!IsHandleCreated || !InvokeRequired)
				action();
			else if (wait)
				Invoke(action);
			else
				BeginInvoke(action);
		}
	}

	/// <summary>
	/// A horizontal rule beside a group caption.
	/// </summary>
	public class LineControl : Control
	{
		public LineControl()
		{
			Height = 2;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, Height / 2 - 1, Width, 2), Border3DStyle.Etched, Border3DSide.Top);
		}
	}

	/// <summary>
	/// One page of the Options dialog.
	/// </summary>
	public class BaseOptionsControl : UserControl, IOptionPage
	{
		public virtual string HelpKeyword
		{
			get { return string.Empty; }
		}

		public Control Control
		{
			get { return this; }
		}

		public virtual void LoadToControls()
		{
		}

		/// <summary>
		/// Throws, with the message the user sees, when a value on the page is not valid.
		/// </summary>
		public virtual void ValidateControls()
		{
		}

		public virtual void ApplyChanges()
		{
		}

		public virtual void DiscardChanges()
		{
		}
	}
}
