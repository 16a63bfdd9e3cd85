// Stand-in for the DevExpress XtraGrid (which can't be had): a GridControl showing its GridView as a
// DataGridView over a DataTable or DataView. Called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
	/// <summary>
	/// Shows its MainView and hands it the DataSource.
	/// </summary>
	public class GridControl : Control, ISupportInitialize
	{
		public const int InvalidRowHandle = int.MinValue;
		private readonly ViewRepositoryCollection viewCollection;
		private BaseView mainView;
		private object dataSource;

		private readonly GridEmbeddedNavigator embeddedNavigator = new GridEmbeddedNavigator();

		public GridControl()
		{
			viewCollection = new ViewRepositoryCollection(this);
			Size = new Size(400, 200);
		}

		public event EventHandler DataSourceChanged;

		/// <summary>
		/// The record navigator; this grid shows none.
		/// </summary>
		public GridEmbeddedNavigator EmbeddedNavigator
		{
			get { return embeddedNavigator; }
		}

		public BaseView MainView
		{
			get { return mainView; }
			set
			{
				if (mainView == value)
					return;
				if (mainView != null)
					Controls.Remove(mainView.Surface);
				mainView = value;
				if (mainView == null)
					return;
				mainView.GridControl = this;
				Controls.Add(mainView.Surface);
				mainView.SetDataSource(dataSource);
			}
		}

		/// <summary>
		/// A DataTable or DataView.
		/// </summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				mainView?.SetDataSource(value);
				DataSourceChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public ViewRepositoryCollection ViewCollection
		{
			get { return viewCollection; }
		}

		public ToolTipController ToolTipController
		{
			get { return ToolTipController.Get(this); }
			set { ToolTipController.Set(this, value); }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class GridEmbeddedNavigator
	{
		public string Name { get; set; }
	}

	public enum ColumnSortMode
	{
		Default,
		Value,
		DisplayText,
		Custom
	}

	public class ViewRepositoryCollection : CollectionBase
	{
		private readonly GridControl owner;

		internal ViewRepositoryCollection(GridControl owner)
		{
			this.owner = owner;
		}

		public void AddRange(BaseView[] views)
		{
			foreach (BaseView view in views)
			{
				view.GridControl = owner;
				List.Add(view);
			}
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ShowFilterPanelMode
	{
		Default,
		Never
	}

	public class ColumnEventArgs : EventArgs
	{
	}

	public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);

	public class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(GridColumn column)
		{
			Column = column;
		}

		public GridColumn Column { get; private set; }
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			PrevFocusedRowHandle = prevFocusedRowHandle;
			FocusedRowHandle = focusedRowHandle;
		}

		public int PrevFocusedRowHandle { get; private set; }
		public int FocusedRowHandle { get; private set; }
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	/// <summary>
	/// A cell about to be shown; a handler may change the text it shows.
	/// </summary>
	public class RowCellCustomDrawEventArgs : EventArgs
	{
		public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, string displayText)
		{
			RowHandle = rowHandle;
			Column = column;
			CellValue = cellValue;
			DisplayText = displayText;
		}

		public int RowHandle { get; private set; }
		public GridColumn Column { get; private set; }
		public object CellValue { get; private set; }
		public string DisplayText { get; set; }
	}

	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

	public class BaseHitInfo
	{
		public bool IsValid { get; internal set; }
	}

	public class DataController
	{
		private readonly BaseView view;

		internal DataController(BaseView view)
		{
			this.view = view;
		}

		/// <summary>
		/// The number of rows in the data source, filtered out or not.
		/// </summary>
		public int ListSourceRowCount
		{
			get { return view.ListSourceRowCount; }
		}
	}

	public abstract class BaseView : Component, ISupportInitialize
	{
		private readonly DataController dataController;

		protected BaseView()
		{
			dataController = new DataController(this);
		}

		public GridControl GridControl { get; set; }
		public string Name { get; set; }

		public DataController DataControllerCore
		{
			get { return dataController; }
		}

		internal abstract Control Surface { get; }
		internal abstract int ListSourceRowCount { get; }

		internal abstract void SetDataSource(object dataSource);

		/// <summary>
		/// What is at the point, in the grid control's coordinates.
		/// </summary>
		public abstract BaseHitInfo CalcHitInfo(Point point);

		public virtual void BeginInit()
		{
		}

		public virtual void EndInit()
		{
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumn
	{
		public DefaultBoolean AllowSort { get; set; }
		public DefaultBoolean AllowGroup { get; set; }
	}

	public class OptionsColumnFilter
	{
		public OptionsColumnFilter()
		{
			AllowFilter = true;
		}

		public bool AllowFilter { get; set; }
	}

	/// <summary>
	/// A column of a GridView, showing the data field FieldName. The width stays within MinWidth and
	/// MaxWidth (0: no maximum); VisibleIndex is the place among the shown columns, -1 when hidden.
	/// </summary>
	public class GridColumn
	{
		private static readonly RepositoryItem textEdit = new RepositoryItem();
		private readonly OptionsColumnFilter optionsFilter = new OptionsColumnFilter();
		private readonly OptionsColumn optionsColumn = new OptionsColumn();
		private string caption = string.Empty;
		private int width = 75, minWidth = 20, maxWidth;
		private int visibleIndex = -1;
		private RepositoryItem columnEdit;

		public string FieldName { get; set; }
		public GridView View { get; internal set; }
		internal DataGridViewColumn GridColumnCore { get; set; }

		public string Caption
		{
			get { return caption; }
			set
			{
				caption = value ?? string.Empty;
				View?.UpdateColumn(this);
			}
		}

		public int Width
		{
			get { return width; }
			set
			{
				width = Clamp(value);
				View?.UpdateColumn(this);
			}
		}

		public int MinWidth
		{
			get { return minWidth; }
			set
			{
				minWidth = Math.Max(0, value);
				Width = width;
			}
		}

		public int MaxWidth
		{
			get { return maxWidth; }
			set
			{
				maxWidth = Math.Max(0, value);
				Width = width;
			}
		}

		public int VisibleIndex
		{
			get { return View != null ? View.GetVisibleIndex(this) : visibleIndex; }
			set
			{
				visibleIndex = value < 0 ? -1 : value;
				View?.SetVisibleIndex(this, visibleIndex);
			}
		}

		/// <summary>
		/// The editor that shows (and edits) the cells.
		/// </summary>
		public RepositoryItem ColumnEdit
		{
			get { return columnEdit; }
			set
			{
				columnEdit = value;
				View?.UpdateColumn(this);
			}
		}

		/// <summary>
		/// The editor that shows the cells: ColumnEdit, or without one an editor of plain text.
		/// </summary>
		internal RepositoryItem RealColumnEdit
		{
			get { return columnEdit ?? textEdit; }
		}

		public OptionsColumnFilter OptionsFilter
		{
			get { return optionsFilter; }
		}

		public OptionsColumn OptionsColumn
		{
			get { return optionsColumn; }
		}

		public bool Visible
		{
			get { return VisibleIndex >= 0; }
			set
			{
				if (value != Visible)
					VisibleIndex = value ? int.MaxValue : -1;
			}
		}

		/// <summary>
		/// The type of the data field's values.
		/// </summary>
		public Type ColumnType
		{
			get { return View != null ? View.GetColumnType(this) : typeof(object); }
		}

		public ColumnSortMode SortMode { get; set; }

		public void BestFit()
		{
			Width = GetBestWidth();
		}

		internal int PendingVisibleIndex
		{
			get { return visibleIndex; }
		}

		private int Clamp(int value)
		{
			value = Math.Max(value, Math.Max(minWidth, 1));
			return maxWidth > 0 ? Math.Min(value, Math.Max(maxWidth, minWidth)) : value;
		}

		internal void SetWidthCore(int value)
		{
			width = value;
		}

		/// <summary>
		/// The width that shows the caption and the text of the shown rows whole.
		/// </summary>
		public int GetBestWidth()
		{
			return View != null ? View.CalcBestWidth(this) : width;
		}
	}

	public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
	{
		private readonly GridView view;

		internal GridColumnCollection(GridView view)
		{
			this.view = view;
		}

		/// <summary>
		/// The column of the field; null if there is none.
		/// </summary>
		public GridColumn this[int index]
		{
			get { return (GridColumn)List[index]; }
		}

		public GridColumn this[string fieldName]
		{
			get { return this.FirstOrDefault(column => column.FieldName == fieldName); }
		}

		internal void Add(GridColumn column)
		{
			List.Add(column);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			view.OnColumnAdded((GridColumn)value);
		}

		IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator()
		{
			return InnerList.Cast<GridColumn>().GetEnumerator();
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridHitInfo : BaseHitInfo
	{
		public GridView View { get; internal set; }
		public GridColumn Column { get; internal set; }
		public int RowHandle { get; internal set; }
		public bool InRowCell { get; internal set; }
	}

	/// <summary>
	/// A cell of a grid: the Tag of what its editor paints there.
	/// </summary>
	public class GridCellInfo
	{
		public GridCellInfo(GridColumn column, int rowHandle)
		{
			Column = column;
			RowHandle = rowHandle;
		}

		public GridColumn Column { get; private set; }
		public int RowHandle { get; private set; }
	}

	public class GridViewRects
	{
		internal GridViewRects(int columnTotalWidth, int columnPanelWidth)
		{
			ColumnTotalWidth = columnTotalWidth;
			ColumnPanelWidth = columnPanelWidth;
		}

		/// <summary>
		/// The width of the shown columns together.
		/// </summary>
		public int ColumnTotalWidth { get; private set; }

		/// <summary>
		/// The width there is for the columns.
		/// </summary>
		public int ColumnPanelWidth { get; private set; }
	}

	public class GridViewInfo
	{
		internal GridViewInfo(GridViewRects viewRects)
		{
			ViewRects = viewRects;
		}

		public GridViewRects ViewRects { get; private set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum DrawFocusRectStyle
	{
		Default,
		None
	}

	public class GridOptionsBehavior
	{
		public GridOptionsBehavior()
		{
			Editable = true;
		}

		public DefaultBoolean AllowAddRows { get; set; }
		public DefaultBoolean AllowDeleteRows { get; set; }
		public bool Editable { get; set; }
	}

	public class GridOptionsCustomization
	{
		public GridOptionsCustomization()
		{
			AllowSort = AllowFilter = AllowColumnMoving = true;
		}

		public bool AllowGroup { get; set; }
		public bool AllowSort { get; set; }
		public bool AllowFilter { get; set; }
		public bool AllowColumnMoving { get; set; }
	}

	/// <summary>
	/// The filter of the columns' values; this grid has none to clear.
	/// </summary>
	public class ViewFilter
	{
		public void Clear()
		{
		}
	}

	public class GridOptionsFilter
	{
		public bool AllowFilterEditor { get; set; }
	}

	public class GridOptionsFind
	{
		public bool AllowFindPanel { get; set; }
	}

	public class GridOptionsMenu
	{
		public bool EnableColumnMenu { get; set; }
		public bool EnableFooterMenu { get; set; }
		public bool EnableGroupPanelMenu { get; set; }
		public bool ShowGroupSortSummaryItems { get; set; }
	}

	public class GridOptionsNavigation
	{
		public bool UseTabKey { get; set; }
	}

	public class GridOptionsSelection
	{
		public bool EnableAppearanceFocusedCell { get; set; }
		public bool UseIndicatorForSelection { get; set; }
	}

	public class GridOptionsView
	{
		private bool showColumnHeaders = true;
		internal Action Changed;

		public GridOptionsView()
		{
			ColumnAutoWidth = ShowGroupPanel = ShowIndicator = true;
		}

		public bool ShowColumnHeaders
		{
			get { return showColumnHeaders; }
			set
			{
				showColumnHeaders = value;
				Changed?.Invoke();
			}
		}

		public bool ColumnAutoWidth { get; set; }
		public bool ShowGroupPanel { get; set; }
		public bool ShowIndicator { get; set; }
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
		public WaitAnimationOptions WaitAnimationOptions { get; set; }
	}

	/// <summary>
	/// Shows the rows of a DataTable or DataView (the columns made from its fields) in a
	/// DataGridView. A row handle is the row's place among the rows shown: those whose shown
	/// columns' text contains FindFilterText, in the order of the column last clicked (if any).
	/// Editable: a click or Space toggles a check-box cell, other cells edit in place;
	/// ShowingEditor can refuse either.
	/// </summary>
	public class GridView : BaseView
	{
		private readonly GridSurface grid;
		private readonly GridColumnCollection columns;
		private readonly List<GridColumn> visibleColumns = new List<GridColumn>();
		private readonly GridOptionsBehavior optionsBehavior = new GridOptionsBehavior();
		private readonly GridOptionsCustomization optionsCustomization = new GridOptionsCustomization();
		private readonly GridOptionsFilter optionsFilter = new GridOptionsFilter();
		private readonly GridOptionsFind optionsFind = new GridOptionsFind();
		private readonly GridOptionsMenu optionsMenu = new GridOptionsMenu();
		private readonly GridOptionsNavigation optionsNavigation = new GridOptionsNavigation();
		private readonly GridOptionsSelection optionsSelection = new GridOptionsSelection();
		private readonly GridOptionsView optionsView = new GridOptionsView();
		private DataView source;
		private List<DataRow> rows = new List<DataRow>();
		private HashSet<DataRow> shownRows = new HashSet<DataRow>();
		private bool dirty;
		private int lockCount;
		private string findFilterText = string.Empty;
		private GridColumn sortColumn;
		private bool sortDescending;
		private BorderStyles borderStyle;
		private int[] selectionAtMouseDown;
		private readonly ViewFilter activeFilter = new ViewFilter();
		private int focusedRowHandle = GridControl.InvalidRowHandle;

		public GridView()
		{
			columns = new GridColumnCollection(this);
			grid = new GridSurface(this);
			grid.CellValueNeeded += Grid_CellValueNeeded;
			grid.CellValuePushed += Grid_CellValuePushed;
			grid.CellBeginEdit += Grid_CellBeginEdit;
			grid.CellPainting += Grid_CellPainting;
			grid.CellMouseClick += Grid_CellMouseClick;
			grid.ColumnHeaderMouseClick += (sender, e) => OnColumnHeaderClick(ColumnOf(e.ColumnIndex));
			grid.ColumnWidthChanged += Grid_ColumnWidthChanged;
			grid.KeyDown += Grid_KeyDown;
			grid.CurrentCellChanged += Grid_CurrentCellChanged;
			optionsView.Changed = ApplyOptions;
		}

		public event CellValueChangedEventHandler CellValueChanged;
		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event RowCellCustomDrawEventHandler CustomDrawCell;

		public ViewFilter ActiveFilter
		{
			get { return activeFilter; }
		}

		/// <summary>
		/// This grid does not group rows.
		/// </summary>
		public int GroupCount
		{
			get { return 0; }
		}

		public bool IsGroupRow(int rowHandle)
		{
			return false;
		}

		public int SelectedRowsCount
		{
			get { return GetSelectedRows().Length; }
		}
		public event ColumnEventHandler ColumnWidthChanged;
		public event CancelEventHandler ShowingEditor;

		public GridColumnCollection Columns
		{
			get { return columns; }
		}

		/// <summary>
		/// The shown columns, in their order.
		/// </summary>
		public GridColumn[] VisibleColumns
		{
			get { return visibleColumns.ToArray(); }
		}

		public GridOptionsBehavior OptionsBehavior
		{
			get { return optionsBehavior; }
		}

		public GridOptionsCustomization OptionsCustomization
		{
			get { return optionsCustomization; }
		}

		public GridOptionsFilter OptionsFilter
		{
			get { return optionsFilter; }
		}

		public GridOptionsFind OptionsFind
		{
			get { return optionsFind; }
		}

		public GridOptionsMenu OptionsMenu
		{
			get { return optionsMenu; }
		}

		public GridOptionsNavigation OptionsNavigation
		{
			get { return optionsNavigation; }
		}

		public GridOptionsSelection OptionsSelection
		{
			get { return optionsSelection; }
		}

		public GridOptionsView OptionsView
		{
			get { return optionsView; }
		}

		public DrawFocusRectStyle FocusRectStyle { get; set; }

		public BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				grid.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		public int RowHeight
		{
			get { return grid.RowTemplate.Height; }
			set { grid.RowTemplate.Height = value; }
		}

		public int ColumnPanelRowHeight
		{
			get { return grid.ColumnHeadersHeight; }
			set { grid.ColumnHeadersHeight = Math.Max(4, value); }
		}

		/// <summary>
		/// How many rows BestFitColumns measures; 0 or less: all.
		/// </summary>
		public int BestFitMaxRowCount { get; set; }

		/// <summary>
		/// Shows only the rows whose shown columns' text contains it, case ignored.
		/// </summary>
		public string FindFilterText
		{
			get { return findFilterText; }
			set
			{
				findFilterText = value ?? string.Empty;
				RefreshData();
			}
		}

		public int RowCount
		{
			get
			{
				EnsureRows();
				return rows.Count;
			}
		}

		public int FocusedRowHandle
		{
			get
			{
				EnsureRows();
				int row = grid.CurrentCellAddress.Y;
				return row >= 0 && row < rows.Count ? row : GridControl.InvalidRowHandle;
			}
			set
			{
				EnsureRows();
				if (value < 0 || value >= rows.Count || value >= grid.RowCount)
					return;
				int column = grid.CurrentCellAddress.X >= 0 ? grid.CurrentCellAddress.X : visibleColumns.Count > 0 ? visibleColumns[0].GridColumnCore.Index : -1;
				if (column >= 0)
					grid.MoveTo(column, value);
			}
		}

		public GridColumn FocusedColumn
		{
			get { return grid.CurrentCellAddress.X >= 0 ? ColumnOf(grid.CurrentCellAddress.X) : null; }
		}

		public GridViewInfo ViewInfo
		{
			get
			{
				int panel = grid.ClientSize.Width - (grid.RowHeadersVisible ? grid.RowHeadersWidth : 0);
				VScrollBar scrollBar = grid.Controls.OfType<VScrollBar>().FirstOrDefault();
				if (scrollBar != null && scrollBar.Visible)
					panel -= scrollBar.Width;
				return new GridViewInfo(new GridViewRects(visibleColumns.Sum(column => column.Width), panel));
			}
		}

		internal override Control Surface
		{
			get { return grid; }
		}

		internal override int ListSourceRowCount
		{
			get { return source == null ? 0 : source.Count; }
		}

		internal override void SetDataSource(object dataSource)
		{
			if (source != null)
				source.ListChanged -= Source_ListChanged;
			source = dataSource as DataView ?? (dataSource as DataTable)?.DefaultView;
			if (source != null)
			{
				source.ListChanged += Source_ListChanged;
				if (columns.Count == 0)
					AddColumns();
				foreach (GridColumn column in columns)
					UpdateColumn(column);
			}
			ApplyOptions();
			RefreshData();
		}

		private void AddColumns()
		{
			foreach (DataColumn field in source.Table.Columns)
				columns.Add(new GridColumn { FieldName = field.ColumnName, Caption = field.Caption, VisibleIndex = int.MaxValue });
		}

		/// <summary>
		/// Makes the columns anew from the data source's fields.
		/// </summary>
		public void PopulateColumns()
		{
			// Mono's DataGridView keeps the current cell and the selection of the rows that clearing the
			// columns removes.
			grid.CurrentCell = null;
			grid.ClearSelection();
			foreach (GridColumn column in columns)
				column.View = null;
			columns.Clear();
			visibleColumns.Clear();
			grid.Columns.Clear();
			sortColumn = null;
			if (source != null)
				AddColumns();
			RefreshData();
		}

		internal Type GetColumnType(GridColumn column)
		{
			return source != null && source.Table.Columns.Contains(column.FieldName) ? source.Table.Columns[column.FieldName].DataType : typeof(object);
		}
		public override void EndInit()
		{
			ApplyOptions();
		}

		private void ApplyOptions()
		{
			grid.RowHeadersVisible = optionsView.ShowIndicator;
			grid.AutoSizeColumnsMode = optionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			grid.ReadOnly = !optionsBehavior.Editable;
			grid.StandardTab = !optionsNavigation.UseTabKey;
			grid.ColumnHeadersVisible = optionsView.ShowColumnHeaders;
		}

		#region Columns
		private GridColumn ColumnOf(int index)
		{
			return index < 0 || index >= grid.Columns.Count ? null : grid.Columns[index].Tag as GridColumn;
		}

		internal void OnColumnAdded(GridColumn column)
		{
			column.View = this;
			if (column.PendingVisibleIndex >= 0)
				visibleColumns.Insert(Math.Min(column.PendingVisibleIndex, visibleColumns.Count), column);
			UpdateColumn(column);
		}

		internal int GetVisibleIndex(GridColumn column)
		{
			return visibleColumns.IndexOf(column);
		}

		internal void SetVisibleIndex(GridColumn column, int index)
		{
			visibleColumns.Remove(column);
			if (index >= 0)
				visibleColumns.Insert(Math.Min(index, visibleColumns.Count), column);
			ArrangeColumns();
			if (findFilterText.Length > 0)
				RefreshData();
		}

		/// <summary>
		/// Puts the DataGridView's columns in the order shown (the hidden ones last), by their places
		/// in its collection: Mono doesn't keep DisplayIndex orders.
		/// </summary>
		private void ArrangeColumns()
		{
			DataGridViewColumn[] order = visibleColumns.Concat(columns.Except(visibleColumns)).Select(column => column.GridColumnCore).Where(core => core != null).ToArray();
			if (order.Where((core, i) => core.Index != i || core.DisplayIndex != i).Any())
			{
				DataRow focused = ShownCurrentRow();
				grid.Columns.Clear();
				grid.Columns.AddRange(order);
				if (lockCount == 0 && order.Length > 0)
				{
					grid.RowCount = rows.Count;
					if (focused != null && rows.Contains(focused))
						FocusedRowHandle = rows.IndexOf(focused);
				}
			}
			for (int i = 0; i < order.Length; i++)
				order[i].Visible = i < visibleColumns.Count;
		}

		protected virtual bool IsCheckColumn(GridColumn column)
		{
			if (column.ColumnEdit != null)
				return column.ColumnEdit is RepositoryItemCheckEdit;
			return source != null && source.Table.Columns.Contains(column.FieldName) && source.Table.Columns[column.FieldName].DataType == typeof(bool);
		}

		/// <summary>
		/// Shows the column's settings in its DataGridView column, made anew when the kind of cell
		/// (check box or text) changes.
		/// </summary>
		protected internal void UpdateColumn(GridColumn column)
		{
			bool check = IsCheckColumn(column);
			DataGridViewColumn core = column.GridColumnCore;
			if (core == null || (core is DataGridViewCheckBoxColumn) != check)
			{
				DataGridViewColumn made = check ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
				made.Tag = column;
				if (core != null)
				{
					grid.Columns.Insert(core.Index, made);
					grid.Columns.Remove(core);
				}
				else
					grid.Columns.Add(made);
				column.GridColumnCore = core = made;
				ArrangeColumns();
			}
			core.Name = column.FieldName;
			core.HeaderText = column.Caption;
			core.ReadOnly = check;
			core.SortMode = check ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Programmatic;
			core.MinimumWidth = 2;
			core.Width = column.Width;
			core.MinimumWidth = Math.Max(2, column.MinWidth);
			core.Resizable = column.MaxWidth > 0 && column.MaxWidth <= column.MinWidth ? DataGridViewTriState.False : DataGridViewTriState.True;
			grid.Invalidate();
		}

		public void InvalidateColumnHeader(GridColumn column)
		{
			if (column?.GridColumnCore != null)
				grid.InvalidateCell(column.GridColumnCore.Index, -1);
		}

		public void BestFitColumns()
		{
			foreach (GridColumn column in VisibleColumns)
				column.Width = column.GetBestWidth();
		}

		internal int CalcBestWidth(GridColumn column)
		{
			EnsureRows();
			Font cellFont = grid.DefaultCellStyle.Font ?? grid.Font;
			int best = TextRenderer.MeasureText(column.Caption, grid.ColumnHeadersDefaultCellStyle.Font ?? grid.Font).Width + 24;
			int count = BestFitMaxRowCount > 0 ? Math.Min(BestFitMaxRowCount, rows.Count) : rows.Count;
			bool check = IsCheckColumn(column);
			for (int handle = 0; handle < count; handle++)
			{
				object value = GetRowCellValue(handle, column);
				int width = check ? 16 : column.RealColumnEdit.CalcCellWidth(value, cellFont, new BaseEditViewInfo(new GridCellInfo(column, handle)));
				best = Math.Max(best, width + 10);
			}
			return best;
		}

		/// <summary>
		/// Sorts the rows by the column, or the other way when they are sorted by it already.
		/// </summary>
		protected virtual void OnColumnHeaderClick(GridColumn column)
		{
			if (column == null || IsCheckColumn(column) || (column.OptionsColumn.AllowSort == DefaultBoolean.Default ? !optionsCustomization.AllowSort : column.OptionsColumn.AllowSort == DefaultBoolean.False))
				return;
			sortDescending = sortColumn == column && !sortDescending;
			sortColumn = column;
			foreach (DataGridViewColumn each in grid.Columns)
				each.HeaderCell.SortGlyphDirection = SortOrder.None;
			column.GridColumnCore.HeaderCell.SortGlyphDirection = sortDescending ? SortOrder.Descending : SortOrder.Ascending;
			RefreshData();
		}

		/// <summary>
		/// Paints the column's header; one that does sets e.Handled.
		/// </summary>
		protected virtual void OnCustomDrawColumnHeader(GridColumn column, DataGridViewCellPaintingEventArgs e)
		{
		}
		#endregion

		#region Rows
		private string GetDisplayText(DataRow row, GridColumn column)
		{
			return column.RealColumnEdit.GetDisplayText(row.Table.Columns.Contains(column.FieldName) ? row[column.FieldName] : null);
		}

		private bool Matches(DataRow row)
		{
			if (findFilterText.Length == 0)
				return true;
			foreach (GridColumn column in visibleColumns)
				if (!IsCheckColumn(column) && GetDisplayText(row, column).IndexOf(findFilterText, StringComparison.CurrentCultureIgnoreCase) >= 0)
					return true;
			return false;
		}

		private int Compare(DataRow x, DataRow y)
		{
			object a = x[sortColumn.FieldName], b = y[sortColumn.FieldName];
			bool noA = a == null || a is DBNull, noB = b == null || b is DBNull;
			if (noA || noB)
				return noA == noB ? 0 : noA ? -1 : 1;
			if (a.GetType() == b.GetType() && a is IComparable)
				return ((IComparable)a).CompareTo(b);
			return string.Compare(GetDisplayText(x, sortColumn), GetDisplayText(y, sortColumn), StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// The row of the current cell, among the rows the DataGridView shows (not read anew).
		/// </summary>
		private DataRow ShownCurrentRow()
		{
			int index = grid.CurrentCellAddress.Y;
			return index >= 0 && index < rows.Count && index < grid.RowCount ? rows[index] : null;
		}

		private void EnsureRows()
		{
			if (!dirty)
				return;
			dirty = false;
			List<DataRow> shown = new List<DataRow>();
			if (source != null)
				foreach (DataRowView view in source)
					if (Matches(view.Row))
						shown.Add(view.Row);
			if (sortColumn != null && source != null && source.Table.Columns.Contains(sortColumn.FieldName))
			{
				Comparison<DataRow> compare = sortDescending ? (Comparison<DataRow>)((x, y) => Compare(y, x)) : Compare;
				shown = shown.Select((row, index) => new { row, index }).OrderBy(item => item.row, Comparer<DataRow>.Create(compare)).ThenBy(item => item.index).Select(item => item.row).ToList();
			}
			rows = shown;
			shownRows = new HashSet<DataRow>(shown);
		}

		/// <summary>
		/// Reads the rows to show anew and shows them, keeping the focused row.
		/// </summary>
		public void RefreshData()
		{
			dirty = true;
			if (lockCount > 0)
				return;
			DataRow focused = ShownCurrentRow();
			EnsureRows();
			// Mono's DataGridView fails to move the current cell off rows it removes.
			if (grid.CurrentCellAddress.Y >= rows.Count)
				grid.CurrentCell = null;
			if (grid.Columns.Count > 0)
				grid.RowCount = rows.Count;
			int handle = focused == null ? -1 : rows.IndexOf(focused);
			if (handle >= 0)
				FocusedRowHandle = handle;
			grid.Invalidate();
		}

		private void Source_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (!dirty && e.NewIndex >= 0 && e.NewIndex < source.Count)
			{
				DataRow row = source[e.NewIndex].Row;
				if (e.ListChangedType == ListChangedType.ItemChanged && sortColumn == null && shownRows.Contains(row) == Matches(row))
				{
					grid.Invalidate();
					return;
				}
				if (e.ListChangedType == ListChangedType.ItemAdded && sortColumn == null && e.NewIndex == source.Count - 1)
				{
					if (Matches(row))
					{
						rows.Add(row);
						shownRows.Add(row);
						if (lockCount == 0 && grid.Columns.Count > 0)
							grid.RowCount = rows.Count;
					}
					return;
				}
			}
			RefreshData();
		}

		/// <summary>
		/// Clears the filters set on columns; this grid offers none (OptionsFilter only keeps its
		/// values), so only FindFilterText filters and it is kept.
		/// </summary>
		public void ClearColumnsFilter()
		{
		}

		public void BeginUpdate()
		{
			lockCount++;
		}

		public void EndUpdate()
		{
			if (lockCount > 0 && --lockCount == 0)
				RefreshData();
		}

		/// <summary>
		/// The handle of the data source's row; GridControl.InvalidRowHandle when it isn't shown.
		/// </summary>
		public int GetRowHandle(int dataSourceIndex)
		{
			EnsureRows();
			if (source == null || dataSourceIndex < 0 || dataSourceIndex >= source.Count)
				return GridControl.InvalidRowHandle;
			int handle = rows.IndexOf(source[dataSourceIndex].Row);
			return handle >= 0 ? handle : GridControl.InvalidRowHandle;
		}

		public DataRow GetDataRow(int rowHandle)
		{
			EnsureRows();
			return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
		}

		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
		}

		public object GetRowCellValue(int rowHandle, string fieldName)
		{
			DataRow row = GetDataRow(rowHandle);
			return row != null && row.Table.Columns.Contains(fieldName) ? row[fieldName] : null;
		}

		private void SetRowCellValue(int rowHandle, GridColumn column, object value)
		{
			DataRow row = GetDataRow(rowHandle);
			if (row == null || column == null)
				return;
			row[column.FieldName] = value ?? DBNull.Value;
			OnCellValueChanged(new CellValueChangedEventArgs(column));
		}

		protected virtual void OnCellValueChanged(CellValueChangedEventArgs e)
		{
			CellValueChanged?.Invoke(this, e);
		}

		public void SelectRow(int rowHandle)
		{
			if (rowHandle >= 0 && rowHandle < grid.RowCount)
				grid.Rows[rowHandle].Selected = true;
		}

		public void ClearSelection()
		{
			grid.ClearSelection();
		}

		public bool IsRowSelected(int rowHandle)
		{
			return rowHandle >= 0 && rowHandle < grid.RowCount && (grid.Rows.GetRowState(rowHandle) & DataGridViewElementStates.Selected) != 0;
		}

		public int[] GetSelectedRows()
		{
			return Enumerable.Range(0, grid.RowCount).Where(IsRowSelected).ToArray();
		}
		#endregion

		#region Editing
		public bool PostEditor()
		{
			return !grid.IsCurrentCellInEditMode || grid.EndEdit();
		}

		private bool CanEdit(int rowHandle, GridColumn column)
		{
			if (!optionsBehavior.Editable || column == null || rowHandle < 0 || rowHandle >= grid.RowCount)
				return false;
			if (grid.CurrentCellAddress != new Point(column.GridColumnCore.Index, rowHandle))
				grid.CurrentCell = grid[column.GridColumnCore.Index, rowHandle];
			CancelEventArgs e = new CancelEventArgs();
			ShowingEditor?.Invoke(this, e);
			return !e.Cancel;
		}

		/// <summary>
		/// Turns the check-box cell over, as a click on it does.
		/// </summary>
		protected virtual void ToggleCheckCell(int rowHandle, GridColumn column)
		{
			SetRowCellValue(rowHandle, column, !true.Equals(GetRowCellValue(rowHandle, column)));
			column.ColumnEdit?.RaiseEditValueChanged(this);
		}

		private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			int[] selection = selectionAtMouseDown;
			selectionAtMouseDown = null;
			GridColumn column = ColumnOf(e.ColumnIndex);
			if (e.Button != MouseButtons.Left || e.RowIndex < 0 || column == null || !IsCheckColumn(column) || !CanEdit(e.RowIndex, column))
				return;
			if (selection != null && selection.Contains(e.RowIndex))
				foreach (int handle in selection)
					SelectRow(handle);
			ToggleCheckCell(e.RowIndex, column);
		}

		private void Grid_KeyDown(object sender, KeyEventArgs e)
		{
			GridColumn column = FocusedColumn;
			if (e.KeyCode != Keys.Space || e.Modifiers != Keys.None || column == null || !IsCheckColumn(column) || !CanEdit(grid.CurrentCellAddress.Y, column))
				return;
			ToggleCheckCell(grid.CurrentCellAddress.Y, column);
			e.Handled = true;
		}

		private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			CancelEventArgs args = new CancelEventArgs();
			ShowingEditor?.Invoke(this, args);
			e.Cancel = args.Cancel;
		}

		private void Grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			GridColumn column = ColumnOf(e.ColumnIndex);
			SetRowCellValue(e.RowIndex, column, e.Value);
			column?.ColumnEdit?.RaiseEditValueChanged(this);
		}
		#endregion

		#region Painting
		private void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			GridColumn column = ColumnOf(e.ColumnIndex);
			DataRow row = GetDataRow(e.RowIndex);
			if (column == null || row == null)
				return;
			if (IsCheckColumn(column))
				e.Value = true.Equals(GetRowCellValue(e.RowIndex, column));
			else if (CustomDrawCell != null)
			{
				RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(e.RowIndex, column, GetRowCellValue(e.RowIndex, column), GetDisplayText(row, column));
				CustomDrawCell(this, args);
				e.Value = args.DisplayText;
			}
			else
				e.Value = GetDisplayText(row, column);
		}

		private void Grid_CurrentCellChanged(object sender, EventArgs e)
		{
			int previous = focusedRowHandle;
			focusedRowHandle = FocusedRowHandle;
			if (focusedRowHandle != previous)
				FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, focusedRowHandle));
		}

		private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			GridColumn column = ColumnOf(e.ColumnIndex);
			if (column == null)
				return;
			if (e.RowIndex < 0)
				OnCustomDrawColumnHeader(column, e);
			else if (column.ColumnEdit != null && !IsCheckColumn(column) && e.RowIndex < RowCount)
				column.ColumnEdit.PaintCell(e, GetRowCellValue(e.RowIndex, column), new BaseEditViewInfo(new GridCellInfo(column, e.RowIndex)));
		}

		private void Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			GridColumn column = ColumnOf(e.Column.Index);
			if (column == null)
				return;
			if (column.MaxWidth > 0 && e.Column.Width > Math.Max(column.MaxWidth, column.MinWidth))
			{
				e.Column.Width = Math.Max(column.MaxWidth, column.MinWidth);
				return;
			}
			column.SetWidthCore(e.Column.Width);
			if (grid.IsHandleCreated)
				ColumnWidthChanged?.Invoke(this, new ColumnEventArgs());
		}

		public override BaseHitInfo CalcHitInfo(Point point)
		{
			point.Offset(-grid.Left, -grid.Top);
			DataGridView.HitTestInfo hit = grid.HitTest(point.X, point.Y);
			return new GridHitInfo
			{
				View = this,
				IsValid = grid.ClientRectangle.Contains(point),
				Column = ColumnOf(hit.ColumnIndex),
				RowHandle = hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader ? hit.RowIndex : GridControl.InvalidRowHandle,
				InRowCell = hit.Type == DataGridViewHitTestType.Cell
			};
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (source != null)
					source.ListChanged -= Source_ListChanged;
				grid.Dispose();
			}
			base.Dispose(disposing);
		}

		private sealed class GridSurface : DataGridView
		{
			private readonly GridView view;

			public GridSurface(GridView view)
			{
				this.view = view;
				Dock = DockStyle.Fill;
				VirtualMode = true;
				AutoGenerateColumns = false;
				AllowUserToAddRows = AllowUserToDeleteRows = AllowUserToResizeRows = false;
				SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				MultiSelect = true;
				BackgroundColor = SystemColors.Window;
				ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
				RowHeadersWidth = 24;
				DoubleBuffered = true;
			}

			/// <summary>
			/// Makes the cell current and selects its row. Mono's DataGridView fails to scroll to a row of a
			/// grid that shows none (too low for a row), so such a grid's current cell is set without scrolling.
			/// </summary>
			public void MoveTo(int column, int row)
			{
				if (DisplayedRowCount(false) > 0)
				{
					CurrentCell = this[column, row];
					return;
				}
				ClearSelection();
				SetCurrentCellAddressCore(column, row, true, false, false);
				Rows[row].Selected = true;
			}

			protected override bool ShowFocusCues
			{
				get { return view.FocusRectStyle != DrawFocusRectStyle.None && base.ShowFocusCues; }
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				// A click on a check box of a selected row keeps the selection, so the whole
				// selection can be checked at once.
				HitTestInfo hit = HitTest(e.X, e.Y);
				GridColumn column = view.ColumnOf(hit.ColumnIndex);
				view.selectionAtMouseDown = hit.Type == DataGridViewHitTestType.Cell && column != null && view.IsCheckColumn(column) && view.IsRowSelected(hit.RowIndex) ? view.GetSelectedRows() : null;
				base.OnMouseDown(e);
			}
		}
	}
}
