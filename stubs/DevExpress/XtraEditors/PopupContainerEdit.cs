// Stand-in for DevExpress's PopupContainerEdit (which can't be had): an edit box whose button opens
// its popup control in a ToolStripDropDown. Called members only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// How a popup was closed: Normal by ClosePopup, Cancel by Escape, Immediate by a click outside
	/// it, ButtonClick by a click on the editor's button.
	/// </summary>
	public enum PopupCloseMode
	{
		Normal,
		Cancel,
		Immediate,
		ButtonClick
	}

	/// <summary>
	/// The control a PopupContainerEdit shows as its popup.
	/// </summary>
	public class PopupContainerControl : Panel
	{
		public PopupContainerControl()
		{
			BorderStyle = BorderStyle.FixedSingle;
			Size = new Size(200, 100);
		}
	}

	/// <summary>
	/// An edit box showing its Text (or, while that is empty, the Properties' NullValuePrompt); a
	/// click or F4 / Alt+Down opens the Properties' PopupControl below it (unless QueryPopUp
	/// cancels), at least PopupFormMinSize and the box's width large.
	/// </summary>
	public class PopupContainerEdit : Control, ISupportInitialize
	{
		private const int ButtonWidth = 17;
		private readonly RepositoryItemPopupContainerEdit properties = new RepositoryItemPopupContainerEdit();
		private ToolStripDropDown dropDown;
		private ToolStripControlHost host;
		private PopupCloseMode? closeMode;
		private DateTime closedByButtonAt;
		private object editValue;

		public PopupContainerEdit()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			properties.OwnerEdit = this;
			properties.Buttons.Changed += (sender, e) => Invalidate();
			BackColor = SystemColors.Window;
			TabStop = true;
		}

		public event EventHandler EditValueChanged;
		public event CancelEventHandler QueryPopUp;

		public RepositoryItemPopupContainerEdit Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// The value; Text shows it, and setting Text sets it.
		/// </summary>
		public object EditValue
		{
			get { return editValue; }
			set
			{
				if (Equals(editValue, value))
					return;
				editValue = value;
				base.Text = Convert.ToString(value);
				Invalidate();
				EditValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public override string Text
		{
			get { return base.Text; }
			set { EditValue = value; }
		}

		public string ToolTip
		{
			get { return ToolTips.Get(this); }
			set { ToolTips.Set(this, value); }
		}

		public BarManager MenuManager { get; set; }

		public ToolTipController ToolTipController
		{
			get { return ToolTipController.Get(this); }
			set { ToolTipController.Set(this, value); }
		}

		private bool IsPopupOpen
		{
			get { return dropDown != null && dropDown.Visible; }
		}

		protected override Size DefaultSize
		{
			get { return new Size(100, 20); }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void ShowPopup()
		{
			PopupContainerControl popup = properties.PopupControl;
			if (popup == null || IsPopupOpen)
				return;
			CancelEventArgs e = new CancelEventArgs();
			QueryPopUp?.Invoke(this, e);
			if (e.Cancel)
				return;
			if (dropDown == null)
			{
				dropDown = new ToolStripDropDown { Padding = Padding.Empty };
				dropDown.Closing += DropDown_Closing;
				dropDown.Closed += DropDown_Closed;
			}
			popup.Size = new Size(Math.Max(Width, Math.Max(popup.Width, properties.PopupFormMinSize.Width)), Math.Max(popup.Height, properties.PopupFormMinSize.Height));
			if (host == null || host.Control != popup)
			{
				dropDown.Items.Clear();
				host = new ToolStripControlHost(popup) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false };
				dropDown.Items.Add(host);
			}
			host.Size = popup.Size;
			closeMode = null;
			dropDown.Show(this, new Point(0, Height));
			popup.Focus();
			Invalidate();
		}

		/// <summary>
		/// Closes the popup as PopupCloseMode.Normal.
		/// </summary>
		public void ClosePopup()
		{
			if (!IsPopupOpen)
				return;
			closeMode = PopupCloseMode.Normal;
			dropDown.Close(ToolStripDropDownCloseReason.CloseCalled);
		}

		protected virtual void OnPopupClosed(PopupCloseMode closeMode)
		{
		}

		private void DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
		{
			if (closeMode.HasValue)
				return;
			switch (e.CloseReason)
			{
				case ToolStripDropDownCloseReason.Keyboard:
					closeMode = PopupCloseMode.Cancel;
					break;
				case ToolStripDropDownCloseReason.AppClicked:
				case ToolStripDropDownCloseReason.AppFocusChange:
					if (IsHandleCreated && ClientRectangle.Contains(PointToClient(Cursor.Position)))
					{
						closeMode = PopupCloseMode.ButtonClick;
						closedByButtonAt = DateTime.UtcNow;
					}
					else
						closeMode = PopupCloseMode.Immediate;
					break;
				default:
					closeMode = PopupCloseMode.Normal;
					break;
			}
		}

		private void DropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			PopupCloseMode mode = closeMode ?? PopupCloseMode.Normal;
			closeMode = null;
			Invalidate();
			OnPopupClosed(mode);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left || !Enabled)
				return;
			Focus();
			// The click that closed the popup (ButtonClick) must not open it again.
			if ((DateTime.UtcNow - closedByButtonAt).TotalMilliseconds < 300)
				return;
			if (IsPopupOpen)
			{
				closeMode = PopupCloseMode.ButtonClick;
				dropDown.Close(ToolStripDropDownCloseReason.CloseCalled);
			}
			else
				ShowPopup();
		}

		protected override bool IsInputKey(Keys keyData)
		{
			return keyData == Keys.F4 || keyData == (Keys.Alt | Keys.Down) || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
			{
				ShowPopup();
				e.Handled = true;
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}

		/// <summary>
		/// The size that shows the whole text beside the button.
		/// </summary>
		public Size CalcBestSize()
		{
			string text = Text.Length > 0 ? Text : properties.NullValuePrompt ?? string.Empty;
			return new Size(TextRenderer.MeasureText(text, Font).Width + properties.Buttons.Count * ButtonWidth + 8, Height);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle bounds = ClientRectangle;
			using (Brush brush = new SolidBrush(Enabled ? BackColor : SystemColors.Control))
				e.Graphics.FillRectangle(brush, bounds);
			ControlPaint.DrawBorder(e.Graphics, bounds, Focused ? SystemColors.Highlight : SystemColors.ControlDark, ButtonBorderStyle.Solid);
			int buttonsWidth = properties.Buttons.Count * ButtonWidth;
			for (int i = 0; i < properties.Buttons.Count; i++)
			{
				Rectangle button = new Rectangle(bounds.Right - (i + 1) * ButtonWidth - 1, bounds.Top + 1, ButtonWidth, bounds.Height - 2);
				ControlPaint.DrawComboButton(e.Graphics, button, !Enabled ? ButtonState.Inactive : IsPopupOpen ? ButtonState.Pushed : ButtonState.Normal);
			}
			bool prompt = Text.Length == 0 && !string.IsNullOrEmpty(properties.NullValuePrompt) && (properties.NullValuePromptShowForEmptyValue || editValue == null);
			Rectangle textBounds = new Rectangle(bounds.X + 3, bounds.Y, Math.Max(0, bounds.Width - buttonsWidth - 5), bounds.Height);
			TextRenderer.DrawText(e.Graphics, prompt ? properties.NullValuePrompt : Text, Font, textBounds,
				prompt || !Enabled ? SystemColors.GrayText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && dropDown != null)
			{
				dropDown.Dispose();
				dropDown = null;
			}
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemPopupContainerEdit : RepositoryItem
	{
		private readonly EditorButtonCollection buttons = new EditorButtonCollection();
		private string nullValuePrompt;

		/// <summary>
		/// The editor's buttons, none at first; each is drawn as a drop-down button.
		/// </summary>
		public EditorButtonCollection Buttons
		{
			get { return buttons; }
		}

		public PopupContainerControl PopupControl { get; set; }
		public Size PopupFormMinSize { get; set; }

		/// <summary>
		/// Whether the popup shows a close button of its own; none is offered here, so only false is
		/// kept: the popup closes by a click outside, Escape or the editor's button.
		/// </summary>
		public bool ShowPopupCloseButton { get; set; }

		/// <summary>
		/// The grayed text shown while the editor's text is empty.
		/// </summary>
		public string NullValuePrompt
		{
			get { return nullValuePrompt; }
			set
			{
				nullValuePrompt = value;
				OwnerEdit?.Invalidate();
			}
		}

		public bool NullValuePromptShowForEmptyValue { get; set; }
	}
}
