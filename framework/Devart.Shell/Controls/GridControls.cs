using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// A grid that opens PopupMenu on a right click.
	/// </summary>
	public class CustomGridControl : GridControl
	{
		private bool editImmediatelly;
		private bool useDisabledStatePainter = true;

		public PopupMenu PopupMenu { get; set; }

		private DataGridView Grid
		{
			get { return Controls.OfType<DataGridView>().FirstOrDefault(); }
		}

		/// <summary>
		/// The first row shown (how far the rows are scrolled).
		/// </summary>
		public int CurrentPageOffset
		{
			get { return Grid != null ? Math.Max(0, Grid.FirstDisplayedScrollingRowIndex) : 0; }
			set
			{
				if (Grid != null && value >= 0 && value < Grid.RowCount)
					Grid.FirstDisplayedScrollingRowIndex = value;
			}
		}

		/// <summary>
		/// Whether a cell starts editing as soon as it is clicked, rather than on a key or F2.
		/// </summary>
		public bool EditImmediatelly
		{
			get { return editImmediatelly; }
			set
			{
				editImmediatelly = value;
				ApplyLook();
			}
		}

		/// <summary>
		/// Whether the disabled grid shows its text grayed.
		/// </summary>
		public bool UseDisabledStatePainter
		{
			get { return useDisabledStatePainter; }
			set
			{
				useDisabledStatePainter = value;
				ApplyLook();
			}
		}

		private void ApplyLook()
		{
			if (Grid == null)
				return;
			Grid.EditMode = editImmediatelly ? DataGridViewEditMode.EditOnEnter : DataGridViewEditMode.EditOnKeystrokeOrF2;
			Grid.DefaultCellStyle.ForeColor = useDisabledStatePainter && !Enabled ? SystemColors.GrayText : SystemColors.ControlText;
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.MouseUp += Grid_MouseUp;
			ApplyLook();
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			e.Control.MouseUp -= Grid_MouseUp;
			base.OnControlRemoved(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			ApplyLook();
		}

		private void Grid_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && PopupMenu != null)
				PopupMenu.ShowPopup(((Control)sender).PointToScreen(e.Location));
		}
	}

	public class CheckChangedEventArgs : EventArgs
	{
		public CheckChangedEventArgs(GridColumn column, int rowHandle, CheckState checkState)
		{
			Column = column;
			RowHandle = rowHandle;
			CheckState = checkState;
		}

		public GridColumn Column { get; private set; }
		public int RowHandle { get; private set; }
		public CheckState CheckState { get; private set; }
	}

	public class HeaderCheckToggledEventArgs : EventArgs
	{
		public HeaderCheckToggledEventArgs(GridColumn column, CheckState checkState)
		{
			Column = column;
			CheckState = checkState;
		}

		public GridColumn Column { get; private set; }

		/// <summary>
		/// The state the shown rows get.
		/// </summary>
		public CheckState CheckState { get; private set; }
	}

	/// <summary>
	/// A grid view with check-box columns: each has a check box in its header, checked when all shown
	/// rows are, grayed when some are; clicking it checks all shown rows, or unchecks them when all
	/// are checked. With SimulateMultiCheck a click on a check box of a selected row sets the whole
	/// selection.
	/// </summary>
	public class CheckColumnGridView : GridView
	{
		private readonly List<GridColumn> checkColumns = new List<GridColumn>();

		public event EventHandler<CheckChangedEventArgs> CheckChanged;
		public event EventHandler<HeaderCheckToggledEventArgs> BeforeHeaderCheckToggle;
		public event EventHandler<HeaderCheckToggledEventArgs> HeaderCheckToggled;

		public bool AllowEditorNullInput { get; set; }
		public bool AllowReorderingDuringCustomization { get; set; }
		public bool AlwaysShowHint { get; set; }
		public ushort BestFitMaxColumnsCount { get; set; }
		public string CustomizationHelpKeyword { get; set; }
		public bool DoubleClickSupressesClick { get; set; }
		public bool KeepSelection { get; set; }
		public bool SimulateMultiCheck { get; set; }
		public bool UseGdiPlusPainter { get; set; }

		public void AddCheckColumn(GridColumn column)
		{
			if (column == null || checkColumns.Contains(column))
				return;
			checkColumns.Add(column);
			UpdateColumn(column);
			InvalidateColumnHeader(column);
		}

		protected override bool IsCheckColumn(GridColumn column)
		{
			return checkColumns.Contains(column) || base.IsCheckColumn(column);
		}

		public CheckState GetCellCheckState(GridColumn column, int rowHandle)
		{
			object value = GetRowCellValue(rowHandle, column);
			return value is bool ? ((bool)value ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate;
		}

		public void SetCellCheckState(GridColumn column, int rowHandle, CheckState checkState)
		{
			SetCheck(GetDataRow(rowHandle), rowHandle, column, checkState);
		}

		private void SetCheck(DataRow row, int rowHandle, GridColumn column, CheckState checkState)
		{
			if (row == null || column == null)
				return;
			row[column.FieldName] = checkState == CheckState.Indeterminate ? (object)DBNull.Value : checkState == CheckState.Checked;
			CheckChanged?.Invoke(this, new CheckChangedEventArgs(column, rowHandle, checkState));
			InvalidateColumnHeader(column);
		}

		/// <summary>
		/// Checked when all shown rows are checked, unchecked when none is, else indeterminate.
		/// </summary>
		public CheckState GetHeaderCheckState(GridColumn column)
		{
			int count = RowCount, checkedCount = 0;
			for (int handle = 0; handle < count; handle++)
				if (GetCellCheckState(column, handle) == CheckState.Checked)
					checkedCount++;
			return checkedCount == 0 ? CheckState.Unchecked : checkedCount == count ? CheckState.Checked : CheckState.Indeterminate;
		}

		/// <summary>
		/// Shows the cells' and headers' check states anew from the data.
		/// </summary>
		public void UpdateAllCheckStates()
		{
			RefreshData();
			foreach (GridColumn column in checkColumns)
				InvalidateColumnHeader(column);
		}

		private void ToggleHeaderCheck(GridColumn column)
		{
			if (!OptionsBehavior.Editable)
				return;
			HeaderCheckToggledEventArgs e = new HeaderCheckToggledEventArgs(column, GetHeaderCheckState(column) == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
			BeforeHeaderCheckToggle?.Invoke(this, e);
			DataRow[] rows = Enumerable.Range(0, RowCount).Select(GetDataRow).ToArray();
			BeginUpdate();
			try
			{
				for (int handle = 0; handle < rows.Length; handle++)
					SetCheck(rows[handle], handle, column, e.CheckState);
			}
			finally
			{
				EndUpdate();
			}
			HeaderCheckToggled?.Invoke(this, e);
		}

		protected override void OnColumnHeaderClick(GridColumn column)
		{
			if (checkColumns.Contains(column))
				ToggleHeaderCheck(column);
			else
				base.OnColumnHeaderClick(column);
		}

		protected override void ToggleCheckCell(int rowHandle, GridColumn column)
		{
			if (checkColumns.Contains(column) && SimulateMultiCheck && IsRowSelected(rowHandle))
			{
				CheckState state = GetCellCheckState(column, rowHandle) == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
				foreach (int handle in GetSelectedRows())
					if (handle != rowHandle)
						SetCellCheckState(column, handle, state);
			}
			base.ToggleCheckCell(rowHandle, column);
		}

		protected override void OnCellValueChanged(CellValueChangedEventArgs e)
		{
			base.OnCellValueChanged(e);
			if (!checkColumns.Contains(e.Column))
				return;
			CheckChanged?.Invoke(this, new CheckChangedEventArgs(e.Column, e.RowHandle, GetCellCheckState(e.Column, e.RowHandle)));
			InvalidateColumnHeader(e.Column);
		}

		protected override void OnCustomDrawColumnHeader(GridColumn column, DataGridViewCellPaintingEventArgs e)
		{
			if (!checkColumns.Contains(column))
				return;
			e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
			CheckState state = GetHeaderCheckState(column);
			CheckBoxState glyph = state == CheckState.Checked ? CheckBoxState.CheckedNormal : state == CheckState.Indeterminate ? CheckBoxState.MixedNormal : CheckBoxState.UncheckedNormal;
			Size size = CheckBoxRenderer.GetGlyphSize(e.Graphics, glyph);
			CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.CellBounds.X + (e.CellBounds.Width - size.Width) / 2, e.CellBounds.Y + (e.CellBounds.Height - size.Height) / 2), glyph);
			e.Handled = true;
		}
	}

	public class ApplyFilterEventArgs : EventArgs
	{
		public ApplyFilterEventArgs(string value)
		{
			Value = value;
		}

		public string Value { get; private set; }
		public int TotalCount { get; set; }
		public int FilteredCount { get; set; }
	}

	/// <summary>
	/// A search box: each change of its text raises ApplyFilter, whose handler filters by the value
	/// and gives the counts shown beside the box (ShowCount). Escape clears it.
	/// </summary>
	public class FilterControl : UserControl
	{
		private readonly TextBox editor = new TextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
		private readonly Label count = new Label { Dock = DockStyle.Right, AutoSize = true, ForeColor = SystemColors.GrayText, TextAlign = System.Drawing.ContentAlignment.MiddleRight, Visible = false };
		private BorderStyles editorBorderStyle;
		private bool showCount;

		public FilterControl()
		{
			Controls.Add(editor);
			Controls.Add(count);
			editor.TextChanged += (sender, e) => UpdateFilter();
			editor.KeyDown += (sender, e) =>
			{
				if (e.KeyCode == Keys.Escape && editor.Text.Length > 0)
				{
					ClearFilter();
					e.Handled = true;
				}
			};
		}

		public event EventHandler<ApplyFilterEventArgs> ApplyFilter;

		public new bool DoubleBuffered
		{
			get { return base.DoubleBuffered; }
			set { base.DoubleBuffered = value; }
		}

		public BorderStyles EditorBorderStyle
		{
			get { return editorBorderStyle; }
			set
			{
				editorBorderStyle = value;
				editor.BorderStyle = value == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
			}
		}

		public bool ShowCount
		{
			get { return showCount; }
			set
			{
				showCount = value;
				count.Visible = value && count.Text.Length > 0;
			}
		}

		/// <summary>
		/// Applies the search text again (raises ApplyFilter).
		/// </summary>
		public void UpdateFilter()
		{
			ApplyFilterEventArgs e = new ApplyFilterEventArgs(editor.Text);
			ApplyFilter?.Invoke(this, e);
			count.Text = e.Value.Length > 0 ? string.Format("{0}/{1}", e.FilteredCount, e.TotalCount) : string.Empty;
			count.Visible = showCount && count.Text.Length > 0;
		}

		public void ClearFilter()
		{
			if (editor.Text.Length > 0)
				editor.Text = string.Empty;
			else
				UpdateFilter();
		}
	}

	/// <summary>
	/// A "please wait" box: a turning indicator (while Active) beside its Caption (or Text) and
	/// Description.
	/// </summary>
	public class WaitControl : UserControl
	{
		private const int IndicatorSize = 24;
		private readonly Timer timer = new Timer { Interval = 100 };
		private string caption = string.Empty, description = string.Empty;
		private bool active, drawBorder;
		private int step;

		public WaitControl()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
			timer.Tick += (sender, e) =>
			{
				step = (step + 1) % 8;
				Invalidate();
			};
		}

		public bool Active
		{
			get { return active; }
			set
			{
				active = value;
				timer.Enabled = value;
				Invalidate();
			}
		}

		public string Caption
		{
			get { return caption; }
			set
			{
				caption = value ?? string.Empty;
				OnContentChanged();
			}
		}

		public string Description
		{
			get { return description; }
			set
			{
				description = value ?? string.Empty;
				OnContentChanged();
			}
		}

		public bool DrawBorder
		{
			get { return drawBorder; }
			set
			{
				drawBorder = value;
				Invalidate();
			}
		}

		private string Title
		{
			get { return caption.Length > 0 ? caption : Text; }
		}

		private void OnContentChanged()
		{
			Invalidate();
			if (AutoSize)
				Parent?.PerformLayout(this, "Text");
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			OnContentChanged();
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			using (Font bold = new Font(Font, FontStyle.Bold))
			{
				Size title = TextRenderer.MeasureText(Title, bold);
				Size text = description.Length > 0 ? TextRenderer.MeasureText(description, Font) : Size.Empty;
				return new Size(Padding.Horizontal + 16 + IndicatorSize + 8 + Math.Max(title.Width, text.Width), Padding.Vertical + 16 + Math.Max(IndicatorSize, title.Height + text.Height));
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle bounds = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
			if (drawBorder)
				ControlPaint.DrawBorder(e.Graphics, Rectangle.Inflate(bounds, 0, 0), SystemColors.ControlDark, ButtonBorderStyle.Solid);
			Point center = new Point(bounds.X + 8 + IndicatorSize / 2, bounds.Y + bounds.Height / 2);
			for (int i = 0; i < 8; i++)
			{
				double angle = i * Math.PI / 4;
				int x = center.X + (int)(Math.Cos(angle) * 8), y = center.Y + (int)(Math.Sin(angle) * 8);
				int age = (step - i + 8) % 8;
				using (Brush brush = new SolidBrush(active ? Color.FromArgb(255 - age * 25, ForeColor) : SystemColors.ControlDark))
					e.Graphics.FillEllipse(brush, x - 2, y - 2, 5, 5);
			}
			int left = bounds.X + 16 + IndicatorSize;
			using (Font bold = new Font(Font, FontStyle.Bold))
			{
				Size title = TextRenderer.MeasureText(Title, bold);
				Size text = description.Length > 0 ? TextRenderer.MeasureText(description, Font) : Size.Empty;
				int top = bounds.Y + (bounds.Height - title.Height - text.Height) / 2;
				TextRenderer.DrawText(e.Graphics, Title, bold, new Point(left, top), ForeColor);
				if (description.Length > 0)
					TextRenderer.DrawText(e.Graphics, description, Font, new Point(left, top + title.Height), ForeColor);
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
	/// A flat button drawn as the arrow (or other glyph) of its Kind, framed while the mouse is over
	/// it or it is Pushed; with ButtonType Default it has a button's frame.
	/// </summary>
	public class TransparentButton : SimpleButton
	{
		private bool allowFocus = true, pushed, transparent, hot;
		private ButtonPredefines kind = ButtonPredefines.Combo;
		private CalcButtonType buttonType;
		private Color textColor;

		public TransparentButton()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public bool AllowFocus
		{
			get { return allowFocus; }
			set
			{
				allowFocus = value;
				SetStyle(ControlStyles.Selectable, value);
			}
		}

		public CalcButtonType ButtonType
		{
			get { return buttonType; }
			set
			{
				buttonType = value;
				Invalidate();
			}
		}

		public ButtonPredefines Kind
		{
			get { return kind; }
			set
			{
				kind = value;
				Invalidate();
			}
		}

		public bool Pushed
		{
			get { return pushed; }
			set
			{
				pushed = value;
				Invalidate();
			}
		}

		public Color TextColor
		{
			get { return textColor; }
			set
			{
				textColor = value;
				Invalidate();
			}
		}

		public bool Transparent
		{
			get { return transparent; }
			set
			{
				transparent = value;
				Invalidate();
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			hot = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			hot = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle bounds = ClientRectangle;
			if (transparent)
				ButtonRenderer.DrawParentBackground(e.Graphics, bounds, this);
			else
				using (Brush brush = new SolidBrush(BackColor))
					e.Graphics.FillRectangle(brush, bounds);
			if (buttonType == CalcButtonType.Default)
				ButtonRenderer.DrawButton(e.Graphics, bounds, pushed ? PushButtonState.Pressed : hot ? PushButtonState.Hot : PushButtonState.Normal);
			else if (pushed || hot)
				ControlPaint.DrawBorder3D(e.Graphics, bounds, pushed ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner);
			Color color = !Enabled ? SystemColors.GrayText : textColor.IsEmpty ? ForeColor : textColor;
			Image image = Image;
			if (image != null)
				e.Graphics.DrawImage(image, bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
			else if (Text.Length > 0)
				TextRenderer.DrawText(e.Graphics, Text, Font, bounds, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			else
				DrawGlyph(e.Graphics, bounds, color);
		}

		private void DrawGlyph(Graphics g, Rectangle bounds, Color color)
		{
			int cx = bounds.X + bounds.Width / 2, cy = bounds.Y + bounds.Height / 2;
			using (Brush brush = new SolidBrush(color))
			{
				switch (kind)
				{
					case ButtonPredefines.Right:
						g.FillPolygon(brush, new[] { new Point(cx - 2, cy - 4), new Point(cx + 2, cy), new Point(cx - 2, cy + 4) });
						break;
					case ButtonPredefines.Ellipsis:
						for (int i = -1; i <= 1; i++)
							g.FillRectangle(brush, cx + i * 3 - 1, cy + 2, 2, 2);
						break;
					default:
						g.FillPolygon(brush, new[] { new Point(cx - 4, cy - 2), new Point(cx + 5, cy - 2), new Point(cx, cy + 3) });
						break;
				}
			}
		}
	}

	public class IconSelectionEventArgs : EventArgs
	{
		public IconSelectionEventArgs(BaseEditViewInfo viewInfo)
		{
			ViewInfo = viewInfo;
			ImageIndex = -1;
		}

		/// <summary>
		/// Where the icon is drawn: its Tag is the grid's GridCellInfo.
		/// </summary>
		public BaseEditViewInfo ViewInfo { get; private set; }

		/// <summary>
		/// The icon's index in the ImageList; -1: none.
		/// </summary>
		public int ImageIndex { get; set; }
	}

	public delegate void IconSelectionEventHandler(object sender, IconSelectionEventArgs e);

	/// <summary>
	/// Shows a grid cell's text after an icon of ImageList, the one IconSelection picks for the cell.
	/// </summary>
	public class RepositoryItemImageTextEdit : RepositoryItem
	{
		public ImageList ImageList { get; set; }

		public event IconSelectionEventHandler IconSelection;

		private Image SelectIcon(BaseEditViewInfo viewInfo)
		{
			IconSelectionEventArgs e = new IconSelectionEventArgs(viewInfo);
			IconSelection?.Invoke(this, e);
			return ImageList != null && e.ImageIndex >= 0 && e.ImageIndex < ImageList.Images.Count ? ImageList.Images[e.ImageIndex] : null;
		}

		protected override int CalcCellWidth(object value, Font font, BaseEditViewInfo viewInfo)
		{
			Image icon = SelectIcon(viewInfo);
			return (icon == null ? 0 : icon.Width + 3) + base.CalcCellWidth(value, font, viewInfo);
		}

		protected override void PaintCell(DataGridViewCellPaintingEventArgs e, object value, BaseEditViewInfo viewInfo)
		{
			e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
			Rectangle bounds = Rectangle.Inflate(e.CellBounds, -2, 0);
			Image icon = SelectIcon(viewInfo);
			if (icon != null)
			{
				e.Graphics.DrawImage(icon, bounds.X, bounds.Y + (bounds.Height - icon.Height) / 2, icon.Width, icon.Height);
				bounds = new Rectangle(bounds.X + icon.Width + 3, bounds.Y, Math.Max(0, bounds.Width - icon.Width - 3), bounds.Height);
			}
			bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
			TextRenderer.DrawText(e.Graphics, GetDisplayText(value), e.CellStyle.Font, bounds, selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor,
				TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			e.Handled = true;
		}
	}
}
