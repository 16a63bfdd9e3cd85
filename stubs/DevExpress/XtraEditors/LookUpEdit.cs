// Stand-in for DevExpress's LookUpEdit (which can't be had): a text box with buttons whose typed text
// looks up a row of its data source, choosing from a list that drops down below it. Called members
// only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ListControls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>
	/// How typed text finds rows: AutoComplete completes the text with the first row it begins;
	/// AutoFilter shows only the rows whose text begins with it.
	/// </summary>
	public enum SearchMode
	{
		AutoComplete,
		AutoFilter
	}

	/// <summary>
	/// The close button at the bottom of a popup: none, or a cross.
	/// </summary>
	public enum BlobCloseButtonStyle
	{
		None,
		Glyph
	}

	public class ButtonPressedEventArgs : EventArgs
	{
		public ButtonPressedEventArgs(EditorButton button)
		{
			Button = button;
		}

		public EditorButton Button { get; private set; }
	}

	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

	/// <summary>
	/// Text that matches no row. A handler that deals with it (adds a row with that text to the
	/// data source, say) sets Handled.
	/// </summary>
	public class ProcessNewValueEventArgs : EventArgs
	{
		public ProcessNewValueEventArgs(object displayValue)
		{
			DisplayValue = displayValue;
		}

		public object DisplayValue { get; set; }
		public bool Handled { get; set; }
	}

	public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);

	/// <summary>
	/// A column of a lookup's drop-down list: the rows' FieldName values.
	/// </summary>
	public class LookUpColumnInfo
	{
		public LookUpColumnInfo(string fieldName)
		{
			FieldName = fieldName;
		}

		public string FieldName { get; private set; }
	}

	public class LookUpColumnInfoCollection : CollectionBase
	{
		public LookUpColumnInfo this[int index]
		{
			get { return (LookUpColumnInfo)List[index]; }
		}

		public int Add(LookUpColumnInfo column)
		{
			return List.Add(column);
		}
	}

	/// <summary>
	/// The editor's text as a key press has left it, with the selection.
	/// </summary>
	public class KeyPressHelper
	{
		internal KeyPressHelper(string text, int selectionStart, int selectionLength)
		{
			Text = text;
			SelectionStart = selectionStart;
			SelectionLength = selectionLength;
		}

		public string Text { get; private set; }
		public int SelectionStart { get; private set; }
		public int SelectionLength { get; private set; }
	}
}

namespace DevExpress.XtraEditors.Drawing
{
	/// <summary>
	/// A button of an editor where it is shown.
	/// </summary>
	public class EditorButtonObjectInfoArgs
	{
		internal EditorButtonObjectInfoArgs(EditorButton button, Rectangle bounds)
		{
			Button = button;
			Bounds = bounds;
		}

		public EditorButton Button { get; private set; }
		public Rectangle Bounds { get; private set; }
	}

	/// <summary>
	/// Draws the buttons of an editor: a drop-down arrow (Combo, Down), an arrow to the right (Right),
	/// or the image (else the caption) of a Glyph button.
	/// </summary>
	public class ButtonEditPainter
	{
		internal virtual void DrawButton(Graphics graphics, EditorButtonObjectInfoArgs info, bool enabled, bool pressed, bool hot, Font font)
		{
			EditorButton button = info.Button;
			Rectangle bounds = info.Bounds;
			enabled &= button.Enabled;
			if (button.IsDropDown)
			{
				ControlPaint.DrawComboButton(graphics, bounds, !enabled ? ButtonState.Inactive : pressed ? ButtonState.Pushed : ButtonState.Normal);
				return;
			}
			if (pressed || hot)
				ControlPaint.DrawBorder3D(graphics, bounds, pressed ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner);
			if (button.Kind == ButtonPredefines.Right)
			{
				int cx = bounds.X + bounds.Width / 2, cy = bounds.Y + bounds.Height / 2;
				using (Brush brush = new SolidBrush(enabled ? SystemColors.ControlText : SystemColors.GrayText))
					graphics.FillPolygon(brush, new[] { new Point(cx - 2, cy - 4), new Point(cx + 2, cy), new Point(cx - 2, cy + 4) });
			}
			else if (button.Image != null)
			{
				Image image = button.Image;
				Point location = new Point(bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2);
				if (enabled)
					graphics.DrawImage(image, location.X, location.Y, image.Width, image.Height);
				else
					ControlPaint.DrawImageDisabled(graphics, image, location.X, location.Y, SystemColors.Window);
			}
			else if (!string.IsNullOrEmpty(button.Caption))
				TextRenderer.DrawText(graphics, button.Caption, font, bounds, enabled ? SystemColors.ControlText : SystemColors.GrayText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
		}
	}
}

namespace DevExpress.XtraEditors.Registrator
{
	/// <summary>
	/// What an editor is made of: the editor makes its Properties of PropertiesType and draws its
	/// buttons with Painter. A lookup editor always lays itself out with LookUpEditViewInfo and is
	/// not registered anywhere, so the name, editor type, view info type and design-time visibility
	/// are not kept.
	/// </summary>
	public class EditorClassInfo
	{
		public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, ButtonEditPainter painter, bool designTimeVisible)
		{
			PropertiesType = propertiesType;
			Painter = painter;
		}

		internal Type PropertiesType { get; private set; }
		internal ButtonEditPainter Painter { get; private set; }
	}
}

namespace DevExpress.XtraEditors.ViewInfo
{
	/// <summary>
	/// Where a lookup editor shows its text and its buttons (laid out from its right edge).
	/// </summary>
	public class LookUpEditViewInfo
	{
		private const int DefaultButtonWidth = 17;
		private readonly RepositoryItemLookUpEdit item;
		private readonly List<EditorButtonObjectInfoArgs> buttons = new List<EditorButtonObjectInfoArgs>();

		internal LookUpEditViewInfo(RepositoryItemLookUpEdit item)
		{
			this.item = item;
		}

		internal Rectangle TextBounds { get; private set; }

		internal IList<EditorButtonObjectInfoArgs> Buttons
		{
			get { return buttons; }
		}

		private static int ButtonWidth(EditorButton button)
		{
			if (button.Width > 0)
				return button.Width;
			return button.Kind == ButtonPredefines.Glyph && button.Image != null ? button.Image.Width + 6 : DefaultButtonWidth;
		}

		internal void Calc(Rectangle bounds)
		{
			buttons.Clear();
			Rectangle inner = Rectangle.Inflate(bounds, -1, -1);
			int right = inner.Right;
			foreach (EditorButton button in item.Buttons)
			{
				if (!button.Visible)
					continue;
				int width = ButtonWidth(button);
				right -= width;
				buttons.Add(new EditorButtonObjectInfoArgs(button, new Rectangle(right, inner.Top, width, inner.Height)));
			}
			TextBounds = new Rectangle(inner.Left + 2, inner.Top, Math.Max(0, right - inner.Left - 3), inner.Height);
		}

		internal EditorButtonObjectInfoArgs ButtonAt(Point point)
		{
			foreach (EditorButtonObjectInfoArgs info in buttons)
				if (info.Bounds.Contains(point))
					return info;
			return null;
		}
	}
}

namespace DevExpress.XtraEditors.ListControls
{
	/// <summary>
	/// A data adapter that limits how many of the rows it lets through the drop-down shows.
	/// </summary>
	public interface ILookUpDataFilter
	{
		int RowCount { get; }
	}

	/// <summary>
	/// The rows of a lookup's data source (read anew at each filtering, so a plain list can change
	/// underneath) and those of them that the typed text lets through.
	/// </summary>
	public class LookUpListDataAdapter
	{
		private readonly RepositoryItemLookUpEdit item;
		private readonly List<object> visibleRows = new List<object>();
		private string filterText = string.Empty;

		public LookUpListDataAdapter(RepositoryItemLookUpEdit item)
		{
			this.item = item;
		}

		public event EventHandler FilteredListChanged;

		/// <summary>
		/// How many rows the filter lets through.
		/// </summary>
		public int VisibleCount
		{
			get { return visibleRows.Count; }
		}

		/// <summary>
		/// How many rows the drop-down shows: those the filter lets through, or as many as an adapter
		/// that is an ILookUpDataFilter says.
		/// </summary>
		public int RowCount
		{
			get
			{
				ILookUpDataFilter filter = this as ILookUpDataFilter;
				return filter != null ? Math.Max(0, Math.Min(filter.RowCount, VisibleCount)) : VisibleCount;
			}
		}

		private StringComparison Comparison
		{
			get { return item.CaseSensitiveSearch ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase; }
		}

		private IEnumerable SourceRows()
		{
			object source = item.DataSource;
			IListSource listSource = source as IListSource;
			if (listSource != null)
				source = listSource.GetList();
			return source as IEnumerable ?? new object[0];
		}

		/// <summary>
		/// Lets through the rows whose text begins with the text (all: empty).
		/// </summary>
		internal void SetFilter(string text)
		{
			filterText = text ?? string.Empty;
			visibleRows.Clear();
			foreach (object row in SourceRows())
				if (filterText.Length == 0 || GetDisplayText(row).StartsWith(filterText, Comparison))
					visibleRows.Add(row);
			FilteredListChanged?.Invoke(this, EventArgs.Empty);
		}

		internal object GetRow(int index)
		{
			return index >= 0 && index < visibleRows.Count ? visibleRows[index] : null;
		}

		internal int IndexOf(object row)
		{
			return visibleRows.IndexOf(row);
		}

		/// <summary>
		/// The row's value of the field; the value itself when it has no such field.
		/// </summary>
		internal static string GetFieldText(object row, string fieldName)
		{
			if (row == null)
				return string.Empty;
			PropertyDescriptor property = string.IsNullOrEmpty(fieldName) || row is string ? null : TypeDescriptor.GetProperties(row).Find(fieldName, true);
			return Convert.ToString(property != null ? property.GetValue(row) : row);
		}

		/// <summary>
		/// The text the editor shows for the row: its DisplayMember value.
		/// </summary>
		internal string GetDisplayText(object row)
		{
			return GetFieldText(row, item.DisplayMember);
		}

		/// <summary>
		/// The first row of the data source whose text is the text (null: none).
		/// </summary>
		internal object FindByText(string text)
		{
			foreach (object row in SourceRows())
				if (string.Equals(GetDisplayText(row), text, Comparison))
					return row;
			return null;
		}

		/// <summary>
		/// The first row of the data source whose text begins with the text (null: none).
		/// </summary>
		internal object FindByPrefix(string text)
		{
			foreach (object row in SourceRows())
				if (GetDisplayText(row).StartsWith(text, Comparison))
					return row;
			return null;
		}
	}
}

namespace DevExpress.XtraEditors.Popup
{
	/// <summary>
	/// A popup of an editor: a control laid over the editor's form just below the editor (so it is
	/// cut off at the form's edges). It never takes the focus, so typing goes on in the editor.
	/// </summary>
	public class PopupBaseForm : Control
	{
		private readonly Control ownerControl;

		protected PopupBaseForm(Control ownerEdit)
		{
			ownerControl = ownerEdit;
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, false);
			TabStop = false;
			Visible = false;
			BackColor = SystemColors.Window;
		}

		/// <summary>
		/// The top control of the editor (its form), where the popup is laid.
		/// </summary>
		internal Control Host
		{
			get
			{
				Control host = ownerControl.FindForm();
				if (host == null)
					for (host = ownerControl.Parent; host != null && host.Parent != null; host = host.Parent)
					{
					}
				return host;
			}
		}

		/// <summary>
		/// The size the popup opens with.
		/// </summary>
		internal virtual Size CalcFormSize()
		{
			return Size;
		}

		/// <summary>
		/// Lays the popup over its form, below the editor, and shows it.
		/// </summary>
		internal void ShowPopupForm()
		{
			Control host = Host;
			if (Parent != host)
				host.Controls.Add(this);
			Size = CalcFormSize();
			Location = host.PointToClient(ownerControl.PointToScreen(new Point(0, ownerControl.Height)));
			Visible = true;
			BringToFront();
		}

		/// <summary>
		/// Handles a navigation key pressed in the editor; false: not one the popup uses.
		/// </summary>
		internal virtual bool ProcessKey(Keys keyCode)
		{
			return false;
		}

		/// <summary>
		/// The value the user chose in the popup; null: none.
		/// </summary>
		internal virtual object ResultValue
		{
			get { return null; }
		}
	}

	/// <summary>
	/// The measures of a lookup's drop-down list: its rows, its 1-pixel border and, when ShowSizeBar
	/// (or its form has a close button), a bar at its bottom.
	/// </summary>
	public class PopupLookUpEditFormViewInfo
	{
		internal const int BarHeight = 16;
		private readonly Control form;

		internal PopupLookUpEditFormViewInfo(Control form)
		{
			this.form = form;
		}

		public bool ShowSizeBar { get; set; }

		public int RowHeight
		{
			get { return form.Font.Height + 4; }
		}

		/// <summary>
		/// The border's width and height together (both sides).
		/// </summary>
		public Size CalcBorderSize()
		{
			return new Size(2, 2);
		}
	}

	/// <summary>
	/// The drop-down list of a LookUpEdit: the rows its data adapter (Filter) lets through, each
	/// showing its Columns' values (none: its display text), under a header row when ShowHeader.
	/// The row under the mouse (until it leaves the list), or chosen by Up/Down, is focused; a click
	/// takes it. The bar at the
	/// bottom has a close button (fCloseButtonStyle) and, with ShowSizeBar, a grip that resizes the
	/// list.
	/// </summary>
	public class PopupLookUpEditForm : PopupBaseForm
	{
		private const int GripSize = 12;
		protected BlobCloseButtonStyle fCloseButtonStyle;
		private readonly LookUpEdit ownerEdit;
		private readonly PopupLookUpEditFormViewInfo viewInfo;
		private readonly LookUpListDataAdapter filter;
		private int focusedRow = -1;
		private bool focusedByMouse;
		private int topRow;
		private Point? resizeFrom;
		private Size resizeSize;

		public PopupLookUpEditForm(LookUpEdit ownerEdit)
			: base(ownerEdit)
		{
			this.ownerEdit = ownerEdit;
			filter = ownerEdit.Properties.DataAdapter;
			fCloseButtonStyle = BlobCloseButtonStyle.Glyph;
			Font = ownerEdit.Font;
			viewInfo = new PopupLookUpEditFormViewInfo(this) { ShowSizeBar = ownerEdit.Properties.PopupSizeable };
			filter.FilteredListChanged += Filter_FilteredListChanged;
		}

		public LookUpEdit OwnerEdit
		{
			get { return ownerEdit; }
		}

		public PopupLookUpEditFormViewInfo ViewInfo
		{
			get { return viewInfo; }
		}

		public LookUpListDataAdapter Filter
		{
			get { return filter; }
		}

		private RepositoryItemLookUpEdit Properties
		{
			get { return ownerEdit.Properties; }
		}

		private bool ShowsBar
		{
			get { return viewInfo.ShowSizeBar || fCloseButtonStyle != BlobCloseButtonStyle.None; }
		}

		private bool ShowsHeader
		{
			get { return Properties.ShowHeader && Properties.Columns.Count > 0; }
		}

		private Rectangle RowsBounds
		{
			get
			{
				Size border = viewInfo.CalcBorderSize();
				int top = border.Height / 2 + (ShowsHeader ? viewInfo.RowHeight : 0);
				int bottom = Height - border.Height / 2 - (ShowsBar ? PopupLookUpEditFormViewInfo.BarHeight : 0);
				return new Rectangle(border.Width / 2, top, Math.Max(0, Width - border.Width), Math.Max(0, bottom - top));
			}
		}

		private int PageRows
		{
			get { return Math.Max(1, RowsBounds.Height / viewInfo.RowHeight); }
		}

		private Rectangle CloseButtonBounds
		{
			get { return new Rectangle(Width - 1 - (viewInfo.ShowSizeBar ? GripSize : 0) - PopupLookUpEditFormViewInfo.BarHeight, Height - 1 - PopupLookUpEditFormViewInfo.BarHeight, PopupLookUpEditFormViewInfo.BarHeight, PopupLookUpEditFormViewInfo.BarHeight); }
		}

		private Rectangle GripBounds
		{
			get { return new Rectangle(Width - 1 - GripSize, Height - 1 - GripSize, GripSize, GripSize); }
		}

		/// <summary>
		/// As wide as the editor (or PopupWidth, PopupFormMinSize if wider), as high as DropDownRows
		/// rows, or as the rows there are when UseDropDownRowsAsMaxCount and they are fewer.
		/// </summary>
		internal override Size CalcFormSize()
		{
			int rows = Properties.UseDropDownRowsAsMaxCount ? Math.Min(filter.RowCount, Properties.DropDownRows) : Properties.DropDownRows;
			int height = viewInfo.CalcBorderSize().Height + Math.Max(0, rows) * viewInfo.RowHeight + (ShowsHeader ? viewInfo.RowHeight : 0) + (ShowsBar ? PopupLookUpEditFormViewInfo.BarHeight : 0);
			int width = Math.Max(ownerEdit.Width, Math.Max(Properties.PopupWidth, Properties.PopupFormMinSize.Width));
			return new Size(width, Math.Max(height, Properties.PopupFormMinSize.Height));
		}

		internal override object ResultValue
		{
			get { return filter.GetRow(focusedRow); }
		}

		/// <summary>
		/// Focuses the row (none: -1) and scrolls it into view.
		/// </summary>
		internal void FocusRow(int row)
		{
			focusedRow = row < 0 || filter.RowCount == 0 ? -1 : Math.Min(row, filter.RowCount - 1);
			if (focusedRow >= 0 && focusedRow < topRow)
				topRow = focusedRow;
			else if (focusedRow >= topRow + PageRows)
				topRow = focusedRow - PageRows + 1;
			Invalidate();
		}

		internal override bool ProcessKey(Keys keyCode)
		{
			focusedByMouse = false;
			switch (keyCode)
			{
				case Keys.Down:
					FocusRow(focusedRow + 1);
					return true;
				case Keys.Up:
					FocusRow(Math.Max(0, focusedRow - 1));
					return true;
				case Keys.PageDown:
					FocusRow(focusedRow + PageRows);
					return true;
				case Keys.PageUp:
					FocusRow(Math.Max(0, focusedRow - PageRows));
					return true;
				case Keys.Home:
					FocusRow(0);
					return true;
				case Keys.End:
					FocusRow(filter.RowCount - 1);
					return true;
			}
			return false;
		}

		private void Filter_FilteredListChanged(object sender, EventArgs e)
		{
			focusedRow = -1;
			focusedByMouse = false;
			topRow = 0;
			if (ownerEdit.IsPopupOpen && Properties.UseDropDownRowsAsMaxCount)
				Height = CalcFormSize().Height;
			Invalidate();
		}

		private int RowAt(Point point)
		{
			Rectangle rows = RowsBounds;
			if (!rows.Contains(point))
				return -1;
			int row = topRow + (point.Y - rows.Top) / viewInfo.RowHeight;
			return row < filter.RowCount ? row : -1;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (resizeFrom.HasValue)
			{
				Size = new Size(Math.Max(Properties.PopupFormMinSize.Width, resizeSize.Width + e.X - resizeFrom.Value.X), Math.Max(viewInfo.RowHeight + PopupLookUpEditFormViewInfo.BarHeight, resizeSize.Height + e.Y - resizeFrom.Value.Y));
				return;
			}
			int row = RowAt(e.Location);
			if (row >= 0 && row != focusedRow)
			{
				FocusRow(row);
				focusedByMouse = true;
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (focusedByMouse)
			{
				focusedByMouse = false;
				FocusRow(-1);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left && viewInfo.ShowSizeBar && GripBounds.Contains(e.Location))
			{
				resizeFrom = e.Location;
				resizeSize = Size;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (resizeFrom.HasValue)
			{
				resizeFrom = null;
				return;
			}
			if (e.Button != MouseButtons.Left)
				return;
			if (ShowsBar && fCloseButtonStyle != BlobCloseButtonStyle.None && CloseButtonBounds.Contains(e.Location))
				ownerEdit.ClosePopup();
			else if (RowAt(e.Location) >= 0)
			{
				FocusRow(RowAt(e.Location));
				ownerEdit.ClosePopup(true);
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			topRow = Math.Max(0, Math.Min(Math.Max(0, filter.RowCount - PageRows), topRow - Math.Sign(e.Delta) * 3));
			Invalidate();
		}

		private void DrawCells(Graphics graphics, Rectangle bounds, IList<string> texts, Color color)
		{
			int width = bounds.Width / Math.Max(1, texts.Count);
			for (int i = 0; i < texts.Count; i++)
			{
				Rectangle cell = new Rectangle(bounds.X + i * width, bounds.Y, i == texts.Count - 1 ? bounds.Right - bounds.X - i * width : width, bounds.Height);
				TextRenderer.DrawText(graphics, texts[i], Font, Rectangle.Inflate(cell, -3, 0), color, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
				if (Properties.ShowLines && i > 0)
					using (Pen pen = new Pen(SystemColors.ControlLight))
						graphics.DrawLine(pen, cell.X, cell.Y, cell.X, cell.Bottom - 1);
			}
		}

		private IList<string> RowTexts(object row)
		{
			List<string> texts = new List<string>();
			foreach (LookUpColumnInfo column in Properties.Columns)
				texts.Add(LookUpListDataAdapter.GetFieldText(row, column.FieldName));
			if (texts.Count == 0)
				texts.Add(filter.GetDisplayText(row));
			return texts;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			graphics.Clear(BackColor);
			Rectangle rows = RowsBounds;
			int rowHeight = viewInfo.RowHeight;
			if (ShowsHeader)
			{
				Rectangle header = new Rectangle(rows.X, rows.Y - rowHeight, rows.Width, rowHeight);
				graphics.FillRectangle(SystemBrushes.Control, header);
				List<string> captions = new List<string>();
				foreach (LookUpColumnInfo column in Properties.Columns)
					captions.Add(column.FieldName);
				DrawCells(graphics, header, captions, SystemColors.ControlText);
			}
			graphics.SetClip(rows);
			for (int row = topRow; row < filter.RowCount && (row - topRow) * rowHeight < rows.Height; row++)
			{
				Rectangle bounds = new Rectangle(rows.X, rows.Y + (row - topRow) * rowHeight, rows.Width, rowHeight);
				bool focused = row == focusedRow;
				if (focused)
					graphics.FillRectangle(SystemBrushes.Highlight, bounds);
				DrawCells(graphics, bounds, RowTexts(filter.GetRow(row)), focused ? SystemColors.HighlightText : SystemColors.WindowText);
				if (Properties.ShowLines)
					using (Pen pen = new Pen(SystemColors.ControlLight))
						graphics.DrawLine(pen, bounds.X, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
			}
			graphics.ResetClip();
			if (ShowsBar)
			{
				Rectangle bar = new Rectangle(1, Height - 1 - PopupLookUpEditFormViewInfo.BarHeight, Width - 2, PopupLookUpEditFormViewInfo.BarHeight);
				graphics.FillRectangle(SystemBrushes.Control, bar);
				if (fCloseButtonStyle != BlobCloseButtonStyle.None)
				{
					Rectangle close = Rectangle.Inflate(CloseButtonBounds, -4, -4);
					using (Pen pen = new Pen(SystemColors.ControlText, 2))
					{
						graphics.DrawLine(pen, close.Left, close.Top, close.Right, close.Bottom);
						graphics.DrawLine(pen, close.Left, close.Bottom, close.Right, close.Top);
					}
				}
				if (viewInfo.ShowSizeBar)
					ControlPaint.DrawSizeGrip(graphics, SystemColors.Control, GripBounds);
			}
			ControlPaint.DrawBorder(graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				filter.FilteredListChanged -= Filter_FilteredListChanged;
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>
	/// The settings of a LookUpEdit. Its buttons are none at first. ShowHeader and ShowLines are the
	/// drop-down list's; AutoHeight makes the editor as high as its font needs.
	/// </summary>
	public class RepositoryItemLookUpEdit : RepositoryItem
	{
		private readonly EditorButtonCollection buttons = new EditorButtonCollection();
		private readonly LookUpColumnInfoCollection columns = new LookUpColumnInfoCollection();
		private LookUpListDataAdapter dataAdapter;
		private object dataSource;
		private string displayMember = string.Empty;
		private string nullText = string.Empty;
		private TextEditStyles textEditStyle;
		private bool autoHeight = true;

		public RepositoryItemLookUpEdit()
		{
			DropDownRows = 7;
			ShowHeader = ShowLines = PopupSizeable = true;
			buttons.Changed += (sender, e) => OnChanged();
		}

		/// <summary>
		/// Raised when the typed text matches no row of the data source.
		/// </summary>
		public event ProcessNewValueEventHandler ProcessNewValue;

		public EditorButtonCollection Buttons
		{
			get { return buttons; }
		}

		public LookUpColumnInfoCollection Columns
		{
			get { return columns; }
		}

		/// <summary>
		/// The rows: a list (or list source) of objects, each shown as its DisplayMember value.
		/// </summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				OnChanged();
			}
		}

		public string DisplayMember
		{
			get { return displayMember; }
			set
			{
				displayMember = value ?? string.Empty;
				OnChanged();
			}
		}

		/// <summary>
		/// The grayed text the editor shows while it has no value.
		/// </summary>
		public string NullText
		{
			get { return nullText; }
			set
			{
				nullText = value ?? string.Empty;
				OnChanged();
			}
		}

		public TextEditStyles TextEditStyle
		{
			get { return textEditStyle; }
			set
			{
				textEditStyle = value;
				OnChanged();
			}
		}

		public bool AutoHeight
		{
			get { return autoHeight; }
			set
			{
				autoHeight = value;
				OnChanged();
			}
		}

		public SearchMode SearchMode { get; set; }
		public bool CaseSensitiveSearch { get; set; }

		/// <summary>
		/// Whether typing opens the drop-down list.
		/// </summary>
		public bool ImmediatePopup { get; set; }

		public bool ShowHeader { get; set; }
		public bool ShowLines { get; set; }
		public int DropDownRows { get; set; }

		/// <summary>
		/// Whether the list shrinks to its rows when they are fewer than DropDownRows.
		/// </summary>
		public bool UseDropDownRowsAsMaxCount { get; set; }

		public bool PopupSizeable { get; set; }
		public Size PopupFormMinSize { get; set; }
		public int PopupWidth { get; set; }

		/// <summary>
		/// The adapter over the data source, made (by CreateDataAdapter) when first asked for.
		/// </summary>
		public LookUpListDataAdapter DataAdapter
		{
			get { return dataAdapter ?? (dataAdapter = CreateDataAdapter()); }
		}

		protected virtual LookUpListDataAdapter CreateDataAdapter()
		{
			return new LookUpListDataAdapter(this);
		}

		internal void RaiseProcessNewValue(object sender, ProcessNewValueEventArgs e)
		{
			ProcessNewValue?.Invoke(sender, e);
		}

		private void OnChanged()
		{
			(OwnerEdit as LookUpEdit)?.OnPropertiesChanged();
		}
	}
}

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// A text box with buttons at its right. Typing finds rows of the Properties' data source (see
	/// SearchMode) and, with ImmediatePopup, drops their list down; Down, F4 or Alt+Down (or a
	/// drop-down button) open it too, Up/Down/PageUp/PageDown/Home/End move in it while it is open,
	/// Escape closes it. The value (EditValue) is the row chosen in the list, or the row whose text
	/// is the typed text: that text is taken on Enter, when the editor is left, or by
	/// ParseEditorValue. Text that matches no row raises the Properties' ProcessNewValue; if its
	/// handler sets Handled the text is looked up again (the handler may have added a row for it)
	/// and, still matching none, becomes the value itself; else the text goes back to the value's.
	/// Pressing a button calls OnPressButton (a drop-down button opens or closes the list),
	/// releasing it on the button OnClickButton, which raises ButtonClick. A key press (Enter
	/// included) raises KeyPress before the text box gets it. Without a value the grayed NullText is
	/// shown.
	/// </summary>
	public class LookUpEdit : Control, ISupportInitialize
	{
		private static readonly EditorClassInfo lookUpEditInfo = new EditorClassInfo("LookUpEdit", typeof(LookUpEdit), typeof(RepositoryItemLookUpEdit), typeof(LookUpEditViewInfo), new ButtonEditPainter(), true);
		private readonly RepositoryItemLookUpEdit properties;
		private readonly LookUpEditViewInfo viewInfo;
		private readonly EditorTextBox textBox;
		private PopupBaseForm popupForm;
		private bool popupOpen;
		private object editValue;
		private bool modified;
		private bool updatingText;
		private bool showingNullText;
		private char pressedKey;
		private EditorButton pressedButton;
		private EditorButton hotButton;
		private string toolTip;

		public LookUpEdit()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			// The text box takes the focus; a click on a button leaves it there.
			SetStyle(ControlStyles.Selectable, false);
			BackColor = SystemColors.Window;
			properties = (RepositoryItemLookUpEdit)Activator.CreateInstance(EditorClassInfo.PropertiesType);
			viewInfo = new LookUpEditViewInfo(properties);
			textBox = new EditorTextBox(this) { BorderStyle = BorderStyle.None, BackColor = SystemColors.Window };
			textBox.TextChanged += TextBox_TextChanged;
			textBox.KeyDown += (sender, e) => OnKeyDown(e);
			textBox.KeyPress += TextBox_KeyPress;
			textBox.GotFocus += (sender, e) => HideNullText();
			Controls.Add(textBox);
			properties.OwnerEdit = this;
			OnPropertiesChanged();
		}

		public event ButtonPressedEventHandler ButtonClick;

		public RepositoryItemLookUpEdit Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// The editor's kind; the Properties are made of its PropertiesType.
		/// </summary>
		protected virtual EditorClassInfo EditorClassInfo
		{
			get { return lookUpEditInfo; }
		}

		/// <summary>
		/// The chosen row (a row of the data source, or typed text that matches none); null: none.
		/// Setting it shows its text.
		/// </summary>
		public object EditValue
		{
			get { return editValue; }
			set
			{
				editValue = value;
				ShowValueText();
			}
		}

		/// <summary>
		/// The text shown (typed or of the value); empty while the NullText is shown.
		/// </summary>
		public override string Text
		{
			get { return showingNullText ? string.Empty : textBox.Text; }
			set
			{
				HideNullText();
				textBox.Text = value;
			}
		}

		public string ToolTip
		{
			get { return toolTip; }
			set
			{
				toolTip = value;
				ToolTips.Set(textBox, value);
				ShowToolTip(hotButton);
			}
		}

		public bool IsPopupOpen
		{
			get { return popupOpen; }
		}

		/// <summary>
		/// Whether the list may drop down now: the editor is enabled and has a data source.
		/// </summary>
		protected virtual bool CanShowPopup
		{
			get { return Enabled && properties.DataSource != null; }
		}

		protected override Size DefaultSize
		{
			get { return new Size(100, 20); }
		}

		private int AutoHeightValue
		{
			get { return Font.Height + 6; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected virtual PopupBaseForm CreatePopupForm()
		{
			return new PopupLookUpEditForm(this);
		}

		/// <summary>
		/// Drops the list of the rows the typed text lets through down (all while nothing was typed
		/// since the value was shown).
		/// </summary>
		public void ShowPopup()
		{
			if (popupOpen || !CanShowPopup)
				return;
			if (popupForm == null || popupForm.IsDisposed)
				popupForm = CreatePopupForm();
			if (popupForm.Host == null)
				return;
			popupOpen = true;
			popupForm.ShowPopupForm();
			properties.DataAdapter.SetFilter(properties.SearchMode == SearchMode.AutoFilter && modified ? Text : string.Empty);
			if (properties.SearchMode == SearchMode.AutoComplete && modified)
				FocusPopupRow(properties.DataAdapter.FindByText(Text));
			Invalidate();
		}

		/// <summary>
		/// Closes the list, keeping the value.
		/// </summary>
		public void ClosePopup()
		{
			ClosePopup(false);
		}

		/// <summary>
		/// Closes the list; accept: the row focused in it (if any) becomes the value.
		/// </summary>
		internal void ClosePopup(bool accept)
		{
			if (!popupOpen)
				return;
			object result = popupForm.ResultValue;
			popupOpen = false;
			popupForm.Visible = false;
			Invalidate();
			if (accept && result != null)
				EditValue = result;
		}

		private void FocusPopupRow(object row)
		{
			PopupLookUpEditForm form = popupForm as PopupLookUpEditForm;
			if (form != null && popupOpen)
				form.FocusRow(properties.DataAdapter.IndexOf(row));
		}

		/// <summary>
		/// Takes the row focused in the open list as the value, or (none focused) the typed text as
		/// ParseEditorValue does, and closes the list.
		/// </summary>
		protected void ProcessPopupAutoSearchValue()
		{
			if (!popupOpen)
				return;
			bool chosen = popupForm.ResultValue != null;
			ClosePopup(true);
			if (!chosen)
				ParseEditorValue();
		}

		/// <summary>
		/// Takes the typed text (if any was typed since the value was shown) as the value: the row
		/// whose text it is, else what ProcessNewValue makes of it.
		/// </summary>
		protected void ParseEditorValue()
		{
			if (!modified)
				return;
			string text = Text;
			object row = text.Length == 0 ? null : properties.DataAdapter.FindByText(text);
			if (text.Length > 0 && row == null)
			{
				ProcessNewValueEventArgs e = new ProcessNewValueEventArgs(text);
				properties.RaiseProcessNewValue(this, e);
				if (!e.Handled)
				{
					ShowValueText();
					return;
				}
				row = properties.DataAdapter.FindByText(Convert.ToString(e.DisplayValue)) ?? e.DisplayValue;
			}
			EditValue = row;
		}

		/// <summary>
		/// Raises ButtonClick for the button.
		/// </summary>
		public void PerformClick(EditorButton button)
		{
			ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
		}

		/// <summary>
		/// A button was pressed: a drop-down button opens the list, or closes it when open.
		/// </summary>
		protected virtual void OnPressButton(EditorButtonObjectInfoArgs buttonInfo)
		{
			if (!buttonInfo.Button.IsDropDown)
				return;
			if (popupOpen)
				ClosePopup();
			else
				ShowPopup();
		}

		/// <summary>
		/// A button was clicked (pressed and released on it): raises ButtonClick.
		/// </summary>
		protected virtual void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
		{
			PerformClick(buttonInfo.Button);
		}

		/// <summary>
		/// The typed text changed (the key pressed: pressedKey, '\0' for none): in AutoFilter mode
		/// the list shows the rows it begins, in AutoComplete mode (with partialSearch, the caret at
		/// the end) it is completed with the first row it begins. With canImmediatePopup the list
		/// drops down.
		/// </summary>
		protected virtual void ProcessText(KeyPressHelper helper, bool canImmediatePopup, char pressedKey, bool partialSearch)
		{
			LookUpListDataAdapter adapter = properties.DataAdapter;
			if (popupOpen && properties.SearchMode == SearchMode.AutoFilter)
				adapter.SetFilter(helper.Text);
			else if (canImmediatePopup && !popupOpen && helper.Text.Length > 0)
				ShowPopup();
			if (properties.SearchMode == SearchMode.AutoFilter)
				return;
			if (!partialSearch || helper.Text.Length == 0 || helper.SelectionStart + helper.SelectionLength != helper.Text.Length)
				return;
			object row = adapter.FindByPrefix(helper.Text);
			if (row == null)
				return;
			string text = adapter.GetDisplayText(row);
			SetTextCore(text);
			textBox.Select(helper.Text.Length, text.Length - helper.Text.Length);
			FocusPopupRow(row);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
				return;
			foreach (EditorButton button in properties.Buttons)
				if (button.Visible && button.Enabled && button.Shortcut.Key != Keys.None && button.Shortcut.Key == e.KeyData)
				{
					PerformClick(button);
					e.Handled = true;
					return;
				}
			if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
			{
				if (popupOpen)
					ClosePopup();
				else
					ShowPopup();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Enter)
			{
				if (popupOpen)
					ProcessPopupAutoSearchValue();
				else
					ParseEditorValue();
			}
			else if (e.KeyCode == Keys.Escape && popupOpen)
			{
				ClosePopup();
				e.Handled = true;
			}
			else if (popupOpen && e.Modifiers == Keys.None && popupForm.ProcessKey(e.KeyCode))
				e.Handled = true;
			else if (!popupOpen && e.KeyCode == Keys.Down && e.Modifiers == Keys.None)
			{
				ShowPopup();
				e.Handled = true;
			}
		}

		private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			OnKeyPress(e);
			pressedKey = e.Handled ? '\0' : e.KeyChar;
			// A single-line text box beeps at these.
			if (e.KeyChar == '\r' || e.KeyChar == (char)27)
				e.Handled = true;
		}

		private void TextBox_TextChanged(object sender, EventArgs e)
		{
			if (updatingText)
				return;
			modified = true;
			char key = pressedKey;
			pressedKey = '\0';
			if (textBox.Focused)
				ProcessText(new KeyPressHelper(textBox.Text, textBox.SelectionStart, textBox.SelectionLength), properties.ImmediatePopup, key, true);
		}

		private void SetTextCore(string text)
		{
			updatingText = true;
			try
			{
				textBox.Text = text;
			}
			finally
			{
				updatingText = false;
			}
		}

		/// <summary>
		/// Shows the value's text (none: the NullText unless the text box has the focus).
		/// </summary>
		private void ShowValueText()
		{
			modified = false;
			string text = LookUpListDataAdapter.GetFieldText(editValue, properties.DisplayMember);
			showingNullText = text.Length == 0 && editValue == null && properties.NullText.Length > 0 && !textBox.Focused;
			textBox.ForeColor = showingNullText ? SystemColors.GrayText : ForeColor;
			SetTextCore(showingNullText ? properties.NullText : text);
		}

		private void HideNullText()
		{
			if (!showingNullText)
				return;
			showingNullText = false;
			textBox.ForeColor = ForeColor;
			SetTextCore(string.Empty);
		}

		/// <summary>
		/// Lays the text box out again and shows the text anew after the Properties changed.
		/// </summary>
		internal void OnPropertiesChanged()
		{
			if (textBox == null)
				return;
			if (properties.AutoHeight && Height != AutoHeightValue)
				Height = AutoHeightValue;
			textBox.ReadOnly = properties.TextEditStyle == TextEditStyles.DisableTextEditor;
			textBox.Visible = properties.TextEditStyle != TextEditStyles.HideTextEditor;
			textBox.BackColor = Enabled ? SystemColors.Window : SystemColors.Control;
			if (!modified)
				ShowValueText();
			LayoutEditor();
			Invalidate();
		}

		private void LayoutEditor()
		{
			if (textBox == null)
				return;
			viewInfo.Calc(ClientRectangle);
			Rectangle bounds = viewInfo.TextBounds;
			int height = textBox.PreferredHeight;
			textBox.SetBounds(bounds.X, bounds.Y + Math.Max(0, (bounds.Height - height) / 2), bounds.Width, Math.Min(height, bounds.Height));
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			if (properties != null && properties.AutoHeight)
				height = AutoHeightValue;
			base.SetBoundsCore(x, y, width, height, specified);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			LayoutEditor();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			if (textBox != null)
				textBox.Font = Font;
			OnPropertiesChanged();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			OnPropertiesChanged();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (textBox.Visible && textBox.CanFocus)
				textBox.Focus();
		}

		protected override void OnLeave(EventArgs e)
		{
			ClosePopup();
			ParseEditorValue();
			base.OnLeave(e);
		}

		private void ShowToolTip(EditorButton button)
		{
			string text = button != null && !string.IsNullOrEmpty(button.ToolTip) ? button.ToolTip : toolTip;
			if (ToolTips.Get(this) != (text ?? string.Empty))
				ToolTips.Set(this, text);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			EditorButtonObjectInfoArgs info = viewInfo.ButtonAt(e.Location);
			EditorButton button = info?.Button;
			if (button != hotButton)
			{
				hotButton = button;
				ShowToolTip(button);
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (hotButton != null)
			{
				hotButton = null;
				Invalidate();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left || !Enabled)
				return;
			EditorButtonObjectInfoArgs info = viewInfo.ButtonAt(e.Location);
			if (info == null)
			{
				if (properties.TextEditStyle == TextEditStyles.HideTextEditor)
				{
					Focus();
					if (popupOpen)
						ClosePopup();
					else
						ShowPopup();
				}
				return;
			}
			if (!info.Button.Enabled)
				return;
			if (textBox.Visible && textBox.CanFocus && !textBox.Focused)
				textBox.Focus();
			pressedButton = info.Button;
			Invalidate();
			OnPressButton(info);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			EditorButton pressed = pressedButton;
			pressedButton = null;
			if (pressed == null)
				return;
			Invalidate();
			EditorButtonObjectInfoArgs info = viewInfo.ButtonAt(e.Location);
			if (info != null && info.Button == pressed)
				OnClickButton(info);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle bounds = ClientRectangle;
			using (Brush brush = new SolidBrush(Enabled ? BackColor : SystemColors.Control))
				e.Graphics.FillRectangle(brush, bounds);
			ControlPaint.DrawBorder(e.Graphics, bounds, ContainsFocus ? SystemColors.Highlight : SystemColors.ControlDark, ButtonBorderStyle.Solid);
			foreach (EditorButtonObjectInfoArgs info in viewInfo.Buttons)
				EditorClassInfo.Painter.DrawButton(e.Graphics, info, Enabled, info.Button == pressedButton || (info.Button.IsDropDown && popupOpen), info.Button == hotButton, Font);
			if (!textBox.Visible)
				TextRenderer.DrawText(e.Graphics, Text.Length > 0 ? Text : properties.NullText, Font, viewInfo.TextBounds, Text.Length > 0 && Enabled ? ForeColor : SystemColors.GrayText,
					TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && popupForm != null)
			{
				popupForm.Parent?.Controls.Remove(popupForm);
				popupForm.Dispose();
				popupForm = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The text box of the editor; Enter (and Escape while the list is open) come to it as keys
		/// rather than going to the form. Its focus changes repaint the editor's border; without a
		/// value, losing the focus shows the NullText again.
		/// </summary>
		private sealed class EditorTextBox : TextBox
		{
			private readonly LookUpEdit owner;

			public EditorTextBox(LookUpEdit owner)
			{
				this.owner = owner;
			}

			protected override bool IsInputKey(Keys keyData)
			{
				return keyData == Keys.Enter || (keyData == Keys.Escape && owner.IsPopupOpen) || base.IsInputKey(keyData);
			}

			protected override void OnGotFocus(EventArgs e)
			{
				base.OnGotFocus(e);
				owner.Invalidate();
			}

			protected override void OnLostFocus(EventArgs e)
			{
				base.OnLostFocus(e);
				if (owner.editValue == null && !owner.modified)
					owner.ShowValueText();
				owner.Invalidate();
			}
		}
	}
}
