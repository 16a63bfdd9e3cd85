using System;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// A container that scrolls its content.
	/// </summary>
	public class ScalableControl : UserControl
	{
		public ScalableControl()
		{
			AutoScroll = true;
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
