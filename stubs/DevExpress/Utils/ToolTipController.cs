// Stand-in for DevExpress's ToolTipController (which can't be had), on a WinForms ToolTip: called
// members only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public enum ToolTipIconType
	{
		None,
		Asterisk
	}

	public class ToolTipControlInfo
	{
		public ToolTipControlInfo(object obj, string text)
			: this(obj, text, string.Empty, ToolTipIconType.None)
		{
		}

		public ToolTipControlInfo(object obj, string text, string title, ToolTipIconType iconType)
		{
			Object = obj;
			Text = text;
			Title = title;
			IconType = iconType;
		}

		public object Object { get; set; }
		public string Text { get; set; }
		public string Title { get; set; }
		public ToolTipIconType IconType { get; set; }
	}

	public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
	{
		public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position)
		{
			SelectedControl = control;
			ControlMousePosition = position;
		}

		public Control SelectedControl { get; private set; }
		public Point ControlMousePosition { get; private set; }
		public ToolTipControlInfo Info { get; set; }
	}

	public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

	/// <summary>
	/// Shows the tip that GetActiveObjectInfo gives for the point under the mouse in the controls it is
	/// set on (their child controls included); the tip changes when the info's object does.
	/// </summary>
	public class ToolTipController : Component
	{
		private static readonly ConditionalWeakTable<Control, ToolTipController> controllers = new ConditionalWeakTable<Control, ToolTipController>();
		private readonly ToolTip toolTip = new ToolTip();
		private Control shownOn;
		private object shownObject;

		public ToolTipController(IContainer container)
		{
			container.Add(this);
		}

		public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

		internal static ToolTipController Get(Control owner)
		{
			ToolTipController controller;
			return controllers.TryGetValue(owner, out controller) ? controller : null;
		}

		internal static void Set(Control owner, ToolTipController controller)
		{
			bool hooked = controllers.TryGetValue(owner, out _);
			controllers.Remove(owner);
			controllers.Add(owner, controller);
			if (!hooked)
				Hook(owner, owner);
		}

		private static void Hook(Control owner, Control control)
		{
			control.MouseMove += (sender, e) => Get(owner)?.OnMouseMove(owner, owner.PointToClient(control.PointToScreen(e.Location)));
			control.MouseLeave += (sender, e) => Get(owner)?.HideTip();
			control.ControlAdded += (sender, e) => Hook(owner, e.Control);
			foreach (Control child in control.Controls)
				Hook(owner, child);
		}

		private void OnMouseMove(Control owner, Point position)
		{
			ToolTipControllerGetActiveObjectInfoEventArgs e = new ToolTipControllerGetActiveObjectInfoEventArgs(owner, position);
			GetActiveObjectInfo?.Invoke(this, e);
			if (e.Info == null || string.IsNullOrEmpty(e.Info.Text))
			{
				HideTip();
				return;
			}
			if (shownOn == owner && Equals(shownObject, e.Info.Object))
				return;
			HideTip();
			toolTip.ToolTipTitle = e.Info.Title ?? string.Empty;
			toolTip.ToolTipIcon = ToIcon(e.Info.IconType);
			toolTip.Show(e.Info.Text, owner, position.X, position.Y + 20, toolTip.AutoPopDelay);
			shownOn = owner;
			shownObject = e.Info.Object;
		}

		private static ToolTipIcon ToIcon(ToolTipIconType type)
		{
			return type == ToolTipIconType.Asterisk ? ToolTipIcon.Info : ToolTipIcon.None;
		}

		private void HideTip()
		{
			if (shownOn != null && !shownOn.IsDisposed)
				toolTip.Hide(shownOn);
			shownOn = null;
			shownObject = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				toolTip.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// The plain tool tips of the editors (their ToolTip property).
	/// </summary>
	internal static class ToolTips
	{
		private static readonly ToolTip toolTip = new ToolTip();

		public static string Get(Control control)
		{
			return toolTip.GetToolTip(control);
		}

		public static void Set(Control control, string text)
		{
			toolTip.SetToolTip(control, text);
		}
	}
}
