using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using Devart.Shell.Common.Utils;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevExpress.Utils;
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
	/// A grid column's layout (width and place), put back on the column of the same field.
	/// </summary>
	public class ColumnInfo
	{
		private readonly string fieldName;
		private readonly int width;
		private readonly int visibleIndex;

		public ColumnInfo(GridColumn column)
		{
			fieldName = column.FieldName;
			width = column.Width;
			visibleIndex = column.VisibleIndex;
		}

		/// <summary>
		/// False, and the column unchanged, when it shows another field.
		/// </summary>
		public bool Update(GridColumn column)
		{
			if (column.FieldName != fieldName)
				return false;
			column.Width = width;
			column.VisibleIndex = visibleIndex;
			return true;
		}
	}

	public enum RepositoryEditorType
	{
		Grid
	}

	/// <summary>
	/// Makes the editors that show a provider's values of a type in a place (such as a grid).
	/// </summary>
	public interface IRepositoryItemFactory
	{
		RepositoryItem CreateRepositoryEditor(RepositoryEditorType editorType, Type valueType);
	}

	/// <summary>
	/// A grid that keeps the settings the designer gives it: no PopupMenu, no scrolling
	/// (CurrentPageOffset 0), editing on a key or F2 (EditImmediatelly false) and no grayed text
	/// while disabled (UseDisabledStatePainter false), all of which the plain grid does already.
	/// </summary>
	public class CustomGridControl : GridControl
	{
		public PopupMenu PopupMenu { get; set; }
		public int CurrentPageOffset { get; set; }
		public bool EditImmediatelly { get; set; }
		public bool UseDisabledStatePainter { get; set; }
	}

	/// <summary>
	/// A grid of a DataTable's rows that match FilterString (wildcards, whole words and case as the fields
	/// say) in any cell; ShowTransparentLabel shows or hides the label laid over the grid.
	/// </summary>
	public class FilterGridControl : GridControl
	{
		private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter, Visible = false };
		private DataTable table, shown;
		protected bool useWildCards, wholeWords, ignoreCase;

		public FilterGridControl()
		{
			Controls.Add(label);
			label.BringToFront();
		}

		public string FilterString { get; set; }

		public void ShowTransparentLabel(bool show)
		{
			label.Visible = show;
		}

		/// <summary>
		/// Shows the rows of the bound table that match the filter.
		/// </summary>
		public void UpdateFilter()
		{
			if (DataSource != shown)
				table = DataSource as DataTable;
			if (table == null)
				return;
			if (string.IsNullOrEmpty(FilterString))
			{
				shown = table;
				DataSource = table;
				return;
			}
			Regex pattern = new Regex(MiscUtils.GetRegexpPattern(FilterString, useWildCards, wholeWords, true), ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
			shown = table.Clone();
			foreach (DataRow row in table.Rows)
				if (row.ItemArray.Any(value => pattern.IsMatch(Convert.ToString(value))))
					shown.ImportRow(row);
			DataSource = shown;
		}
	}

	/// <summary>
	/// A value shown as a check box: its state, and whether it may be changed.
	/// </summary>
	public interface ICheckable
	{
		CheckState CheckState { get; set; }
		bool Enabled { get; }
	}

	public class CheckChangedEventArgs : EventArgs
	{
	}

	public class HeaderCheckToggledEventArgs : EventArgs
	{
		public HeaderCheckToggledEventArgs(CheckState checkState)
		{
			CheckState = checkState;
		}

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

		private CheckState GetCellCheckState(GridColumn column, int rowHandle)
		{
			object value = GetRowCellValue(rowHandle, column);
			return value is bool ? ((bool)value ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate;
		}

		public void SetCellCheckState(GridColumn column, int rowHandle, CheckState checkState)
		{
			SetCheck(GetDataRow(rowHandle), column, checkState);
		}

		private void SetCheck(DataRow row, GridColumn column, CheckState checkState)
		{
			if (row == null || column == null)
				return;
			row[column.FieldName] = checkState == CheckState.Indeterminate ? (object)DBNull.Value : checkState == CheckState.Checked;
			CheckChanged?.Invoke(this, new CheckChangedEventArgs());
			InvalidateColumnHeader(column);
		}

		/// <summary>
		/// Checked when all shown rows are checked, unchecked when none is, else indeterminate.
		/// </summary>
		private CheckState GetHeaderCheckState(GridColumn column)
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
			HeaderCheckToggledEventArgs e = new HeaderCheckToggledEventArgs(GetHeaderCheckState(column) == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
			BeforeHeaderCheckToggle?.Invoke(this, e);
			DataRow[] rows = Enumerable.Range(0, RowCount).Select(GetDataRow).ToArray();
			BeginUpdate();
			try
			{
				foreach (DataRow row in rows)
					SetCheck(row, column, e.CheckState);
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
			CheckChanged?.Invoke(this, new CheckChangedEventArgs());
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
			string caption = column.OptionsColumn.ShowCaption ? column.Caption : string.Empty;
			int left = string.IsNullOrEmpty(caption) ? e.CellBounds.X + (e.CellBounds.Width - size.Width) / 2 : e.CellBounds.X + 4;
			CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(left, e.CellBounds.Y + (e.CellBounds.Height - size.Height) / 2), glyph);
			Rectangle text = new Rectangle(left + size.Width + 4, e.CellBounds.Y, Math.Max(0, e.CellBounds.Right - left - size.Width - 4), e.CellBounds.Height);
			TextRenderer.DrawText(e.Graphics, caption, e.CellStyle.Font, text, e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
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

		/// <summary>
		/// Only kept: it is only set to Default, the single border the box has.
		/// </summary>
		public BorderStyles EditorBorderStyle { get; set; }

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
	/// A "please wait" box: a turning indicator (while Active) beside its Text in bold. Caption and
	/// Description (the text shown instead of Text, and under it) are only set empty, so only kept.
	/// </summary>
	public class WaitControl : UserControl
	{
		private const int IndicatorSize = 24;
		private readonly Timer timer = new Timer { Interval = 100 };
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

		public string Caption { get; set; }
		public string Description { get; set; }

		public bool DrawBorder
		{
			get { return drawBorder; }
			set
			{
				drawBorder = value;
				Invalidate();
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
			if (AutoSize)
				Parent?.PerformLayout(this, "Text");
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			using (Font bold = new Font(Font, FontStyle.Bold))
			{
				Size text = TextRenderer.MeasureText(Text, bold);
				return new Size(Padding.Horizontal + 16 + IndicatorSize + 8 + text.Width, Padding.Vertical + 16 + Math.Max(IndicatorSize, text.Height));
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle bounds = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
			if (drawBorder)
				ControlPaint.DrawBorder(e.Graphics, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			Point center = new Point(bounds.X + 8 + IndicatorSize / 2, bounds.Y + bounds.Height / 2);
			for (int i = 0; i < 8; i++)
			{
				double angle = i * Math.PI / 4;
				int x = center.X + (int)(Math.Cos(angle) * 8), y = center.Y + (int)(Math.Sin(angle) * 8);
				int age = (step - i + 8) % 8;
				using (Brush brush = new SolidBrush(active ? Color.FromArgb(255 - age * 25, ForeColor) : SystemColors.ControlDark))
					e.Graphics.FillEllipse(brush, x - 2, y - 2, 5, 5);
			}
			using (Font bold = new Font(Font, FontStyle.Bold))
			{
				Size text = TextRenderer.MeasureText(Text, bold);
				TextRenderer.DrawText(e.Graphics, Text, bold, new Point(bounds.X + 16 + IndicatorSize, bounds.Y + (bounds.Height - text.Height) / 2), ForeColor);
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
	/// A flat button on its parent's background, drawn as its image (ImageList and ImageIndex) or else as
	/// an arrow (Kind Right: pointing right, else down), framed while the mouse is over it and sunken while
	/// Pushed; ToolTip is its tool tip. Transparent, ButtonType and TextColor are only kept.
	/// </summary>
	public class TransparentButton : SimpleButton
	{
		private readonly System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
		private bool allowFocus = true, hot, pushed;
		private ButtonPredefines kind = ButtonPredefines.Combo;

		public string ToolTip
		{
			get { return toolTip.GetToolTip(this); }
			set { toolTip.SetToolTip(this, value); }
		}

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

		public CalcButtonType ButtonType { get; set; }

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

		public Color TextColor { get; set; }
		public bool Transparent { get; set; }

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
			ButtonRenderer.DrawParentBackground(e.Graphics, bounds, this);
			if (pushed)
				ControlPaint.DrawBorder3D(e.Graphics, bounds, Border3DStyle.SunkenOuter);
			else if (hot)
				ControlPaint.DrawBorder3D(e.Graphics, bounds, Border3DStyle.RaisedInner);
			int cx = bounds.X + bounds.Width / 2, cy = bounds.Y + bounds.Height / 2;
			if (ImageList != null && ImageIndex >= 0 && ImageIndex < ImageList.Images.Count)
			{
				Image image = ImageList.Images[ImageIndex];
				e.Graphics.DrawImage(image, cx - image.Width / 2, cy - image.Height / 2);
				return;
			}
			Point[] arrow = kind == ButtonPredefines.Right ? new[] { new Point(cx - 2, cy - 4), new Point(cx + 2, cy), new Point(cx - 2, cy + 4) }
				: new[] { new Point(cx - 4, cy - 2), new Point(cx + 5, cy - 2), new Point(cx, cy + 3) };
			using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
				e.Graphics.FillPolygon(brush, arrow);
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
			return ImageCollection.GetImageListImage(ImageList, e.ImageIndex);
		}

		protected override int CalcCellWidth(object value, Font font, BaseEditViewInfo viewInfo)
		{
			return CalcIconAndTextWidth(SelectIcon(viewInfo), GetDisplayText(value), font);
		}

		protected override void PaintCell(DataGridViewCellPaintingEventArgs e, object value, BaseEditViewInfo viewInfo)
		{
			PaintIconAndText(e, SelectIcon(viewInfo), GetDisplayText(value), false);
		}
	}

	/// <summary>
	/// The bars' controller of the studio's own tool windows; the bars take no visual style here.
	/// </summary>
	public class StyledBarAndDockingController : DevExpress.XtraBars.BarAndDockingController
	{
		public StyledBarAndDockingController(System.ComponentModel.IContainer container)
			: base(container)
		{
		}
	}
}
