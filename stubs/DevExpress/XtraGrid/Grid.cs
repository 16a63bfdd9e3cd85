// Stand-in for the DevExpress XtraGrid (which can't be had): a GridControl showing its GridView as a
// DataGridView over a DataTable or DataView, or over a list of objects. Called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.FilterEditor;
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
		/// A DataTable or DataView, or a list of objects (an IBindingList's changes are shown as
		/// they are made).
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

		/// <summary>
		/// Reads the data source's rows anew and shows them as they are now.
		/// </summary>
		public void RefreshDataSource()
		{
			mainView?.RefreshDataSourceCore();
		}

		public ToolTipController ToolTipController
		{
			get { return ToolTipController.Get(this); }
			set { ToolTipController.Set(this, value); }
		}

		/// <summary>
		/// The view is drawn anew with the control (a Refresh of a parent invalidates only its own
		/// children).
		/// </summary>
		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			base.OnInvalidated(e);
			mainView?.Surface.Invalidate();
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
		public Padding Margin { get; set; }
	}

	/// <summary>
	/// What a column's filter compares: its values or their display text. This grid has no column
	/// filters, so it is kept.
	/// </summary>
	public enum ColumnFilterMode
	{
		Value,
		DisplayText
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

		public int Add(BaseView view)
		{
			view.GridControl = owner;
			return List.Add(view);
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
	/// Something of a view about to be painted in Bounds: a handler that paints it itself (on Cache
	/// or Graphics, with Appearance) sets Handled.
	/// </summary>
	public class CustomDrawEventArgs : EventArgs
	{
		public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance)
		{
			Cache = cache;
			Bounds = bounds;
			Appearance = appearance;
		}

		public GraphicsCache Cache { get; private set; }
		public Rectangle Bounds { get; private set; }
		public AppearanceObject Appearance { get; private set; }
		public bool Handled { get; set; }

		public Graphics Graphics
		{
			get { return Cache.Graphics; }
		}
	}

	public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

	/// <summary>
	/// A cell about to be painted; a handler may paint it itself (and set Handled), or change the
	/// text it shows.
	/// </summary>
	public class RowCellCustomDrawEventArgs : CustomDrawEventArgs
	{
		public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText)
			: base(cache, bounds, appearance)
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

		/// <summary>
		/// Raised when the view's grid gets the focus.
		/// </summary>
		public event EventHandler GotFocus;

		public GridControl GridControl { get; set; }
		public string Name { get; set; }

		public DataController DataControllerCore
		{
			get { return dataController; }
		}

		internal abstract Control Surface { get; }
		internal abstract int ListSourceRowCount { get; }

		internal abstract void SetDataSource(object dataSource);

		internal abstract void RefreshDataSourceCore();

		internal void RaiseGotFocus()
		{
			GotFocus?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// What is at the point, in the grid control's coordinates.
		/// </summary>
		public BaseHitInfo CalcHitInfo(Point point)
		{
			return CalcHitInfoCore(point);
		}

		internal abstract BaseHitInfo CalcHitInfoCore(Point point);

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
	/// <summary>
	/// What may be done with a column: AllowEdit or AllowFocus false keeps its cells from being
	/// edited (and its check boxes from being toggled); ShowCaption false leaves its header empty;
	/// AllowSort says whether a click on its header sorts by it (Default: as the view's
	/// OptionsCustomization says). The user can't drag columns here, so AllowMove and AllowGroup are
	/// only kept.
	/// </summary>
	public class OptionsColumn
	{
		private bool showCaption = true;
		internal Action Changed;

		public OptionsColumn()
		{
			AllowEdit = AllowFocus = AllowMove = true;
		}

		public DefaultBoolean AllowSort { get; set; }
		public DefaultBoolean AllowGroup { get; set; }
		public bool AllowEdit { get; set; }
		public bool AllowFocus { get; set; }
		public bool AllowMove { get; set; }

		public bool ShowCaption
		{
			get { return showCaption; }
			set
			{
				showCaption = value;
				Changed?.Invoke();
			}
		}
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
	/// A column the rows are grouped by is not shown while they are (its VisibleIndex is kept).
	/// </summary>
	public class GridColumn
	{
		private static readonly RepositoryItem textEdit = new RepositoryItem();
		private readonly OptionsColumnFilter optionsFilter = new OptionsColumnFilter();
		private readonly OptionsColumn optionsColumn = new OptionsColumn();
		private readonly AppearanceObject appearanceCell = new AppearanceObject();
		private readonly FormatInfo displayFormat = new FormatInfo();
		private string caption = string.Empty;
		private int width = 75, minWidth = 20, maxWidth;
		private int visibleIndex = -1;
		private RepositoryItem columnEdit;
		private RepositoryItemCheckEdit checkEdit;

		public GridColumn()
		{
			appearanceCell.Changed += (sender, e) => View?.UpdateColumn(this);
			optionsColumn.Changed = () => View?.UpdateColumn(this);
			displayFormat.Changed += (sender, e) => View?.UpdateColumn(this);
		}

		public string FieldName { get; set; }
		public GridView View { get; internal set; }
		internal DataGridViewColumn GridColumnCore { get; set; }

		/// <summary>
		/// The look of the cells: Font is the font they are shown in.
		/// </summary>
		public AppearanceObject AppearanceCell
		{
			get { return appearanceCell; }
		}

		/// <summary>
		/// The place in the view's Columns.
		/// </summary>
		public int AbsoluteIndex
		{
			get { return View != null ? View.Columns.IndexOf(this) : -1; }
		}

		public ColumnFilterMode FilterMode { get; set; }

		/// <summary>
		/// Groups the rows by the column's values (after the columns they are grouped by already).
		/// </summary>
		public void Group()
		{
			View?.SetGrouped(this, true);
		}

		public void UnGroup()
		{
			View?.SetGrouped(this, false);
		}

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
				if (columnEdit != null)
					columnEdit.PropertiesChanged -= ColumnEdit_PropertiesChanged;
				columnEdit = value;
				if (columnEdit != null)
					columnEdit.PropertiesChanged += ColumnEdit_PropertiesChanged;
				View?.UpdateColumn(this);
			}
		}

		/// <summary>
		/// The editor that shows the cells: ColumnEdit; without one, a check box of the column's own
		/// for a column of check boxes (such as one of bool values), else an editor of plain text.
		/// </summary>
		public RepositoryItem RealColumnEdit
		{
			get
			{
				if (columnEdit != null)
					return columnEdit;
				if (View == null || !View.IsCheck(this))
					return textEdit;
				if (checkEdit == null)
				{
					checkEdit = new RepositoryItemCheckEdit();
					checkEdit.PropertiesChanged += ColumnEdit_PropertiesChanged;
				}
				return checkEdit;
			}
		}

		/// <summary>
		/// How the cells show their values as text. It is used by a column without a ColumnEdit that
		/// doesn't show check boxes; for example, a Format whose ICustomFormatter makes the text of
		/// each value.
		/// </summary>
		public FormatInfo DisplayFormat
		{
			get { return displayFormat; }
		}

		private void ColumnEdit_PropertiesChanged(object sender, EventArgs e)
		{
			View?.UpdateColumn(this);
		}

		/// <summary>
		/// Whether the cells' text is made by DisplayFormat.
		/// </summary>
		internal bool UsesDisplayFormat
		{
			get { return columnEdit == null && displayFormat.Format != null && (View == null || !View.IsCheck(this)); }
		}

		/// <summary>
		/// The text a cell shows, and is searched and sorted by, for the value.
		/// </summary>
		internal string GetDisplayText(object value)
		{
			return UsesDisplayFormat ? displayFormat.GetDisplayText(value) : RealColumnEdit.GetDisplayText(value);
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

		internal int IndexOf(GridColumn column)
		{
			return List.IndexOf(column);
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

		/// <summary>
		/// On a row (data or group row), its cells or its indicator.
		/// </summary>
		public bool InRow { get; internal set; }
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
		private bool editable = true;
		internal Action Changed;

		public GridOptionsBehavior()
		{
			CopyToClipboardWithColumnHeaders = true;
		}

		public DefaultBoolean AllowAddRows { get; set; }
		public DefaultBoolean AllowDeleteRows { get; set; }

		/// <summary>
		/// Whether the cells can be edited (and check boxes toggled).
		/// </summary>
		public bool Editable
		{
			get { return editable; }
			set
			{
				editable = value;
				Changed?.Invoke();
			}
		}

		/// <summary>
		/// Kept: the grid always keeps the focused row when its rows are read anew.
		/// </summary>
		public bool KeepFocusedRowOnUpdate { get; set; }

		/// <summary>
		/// Whether Ctrl+C copies the column captions above the rows.
		/// </summary>
		public bool CopyToClipboardWithColumnHeaders { get; set; }
	}

	public class GridOptionsHint
	{
		public GridOptionsHint()
		{
			ShowCellHints = true;
		}

		/// <summary>
		/// Whether a cell whose text is cut shows it whole in a tool tip.
		/// </summary>
		public bool ShowCellHints { get; set; }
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

		/// <summary>
		/// Kept: cells show one line of text, so every row is as high as RowHeight.
		/// </summary>
		public bool RowAutoHeight { get; set; }

		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
		public WaitAnimationOptions WaitAnimationOptions { get; set; }
	}

	/// <summary>
	/// Shows the rows of a DataTable or DataView (the columns made from its fields), or the items of
	/// a list (the columns made from the item type's browsable properties), in a DataGridView. A
	/// row handle is the row's place among the data rows shown: those whose shown columns' text
	/// contains FindFilterText, in the order of the column last clicked (if any). Editable: a click
	/// or Space toggles a check-box cell, other cells edit in place; ShowingEditor can refuse either.
	/// Grouped by columns (GridColumn.Group), the data rows are ordered by the grouped columns'
	/// values and each run of equal values follows a group row showing GroupFormat; group rows have
	/// the handles -1, -2, ... in the order shown, and are always expanded.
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
		private readonly GridOptionsHint optionsHint = new GridOptionsHint();
		private readonly List<GridColumn> groupedColumns = new List<GridColumn>();
		private DataView source;
		private IList list;
		private PropertyDescriptorCollection itemProperties;
		private List<object> rows = new List<object>();
		private HashSet<object> shownRows = new HashSet<object>();
		private List<GroupRow> groupRows = new List<GroupRow>();
		private List<int> shownHandles;
		private int[] dataRowIndexes;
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
			grid.RowPostPaint += Grid_RowPostPaint;
			grid.MouseUp += (sender, e) => MouseUp?.Invoke(this, e);
			grid.DoubleClick += (sender, e) => DoubleClick?.Invoke(this, e);
			grid.GotFocus += (sender, e) => RaiseGotFocus();
			optionsView.Changed = ApplyOptions;
			optionsBehavior.Changed = ApplyOptions;
			GroupFormat = "{0}: [#image]{1} {2}";
		}

		public event CellValueChangedEventHandler CellValueChanged;
		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event RowCellCustomDrawEventHandler CustomDrawCell;

		/// <summary>
		/// Raised when the grid shows no rows, to paint its empty area.
		/// </summary>
		public event CustomDrawEventHandler CustomDrawEmptyForeground;

		/// <summary>
		/// The mouse events of the grid, in the grid control's coordinates.
		/// </summary>
		public event MouseEventHandler MouseUp;

		public event EventHandler DoubleClick;

		public ViewFilter ActiveFilter
		{
			get { return activeFilter; }
		}

		/// <summary>
		/// How many columns the rows are grouped by.
		/// </summary>
		public int GroupCount
		{
			get { return groupedColumns.Count; }
		}

		/// <summary>
		/// The text of a group row: {0} the column's caption, {1} the value's text, {2} the number of
		/// its rows in brackets; "[#image]" (no image here) is left out.
		/// </summary>
		public string GroupFormat { get; set; }

		public bool IsGroupRow(int rowHandle)
		{
			EnsureRows();
			return rowHandle < 0 && rowHandle != GridControl.InvalidRowHandle && -rowHandle - 1 < groupRows.Count;
		}

		/// <summary>
		/// Whether the handle is of a data row or a group row shown.
		/// </summary>
		public bool IsValidRowHandle(int rowHandle)
		{
			EnsureRows();
			return (rowHandle >= 0 && rowHandle < rows.Count) || IsGroupRow(rowHandle);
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

		public GridOptionsHint OptionsHint
		{
			get { return optionsHint; }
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

		/// <summary>
		/// The number of rows shown: data rows and group rows.
		/// </summary>
		public int RowCount
		{
			get
			{
				EnsureRows();
				return ShownCount;
			}
		}

		public int FocusedRowHandle
		{
			get
			{
				EnsureRows();
				return HandleOfIndex(grid.CurrentCellAddress.Y);
			}
			set
			{
				EnsureRows();
				int index = IndexOfHandle(value);
				if (index < 0 || index >= grid.RowCount)
					return;
				int column = grid.CurrentCellAddress.X >= 0 && grid.Columns[grid.CurrentCellAddress.X].Visible ? grid.CurrentCellAddress.X : FirstShownColumnIndex();
				if (column >= 0)
					grid.MoveTo(column, index);
			}
		}

		public GridColumn FocusedColumn
		{
			get { return grid.CurrentCellAddress.X >= 0 ? ColumnOf(grid.CurrentCellAddress.X) : null; }
		}

		/// <summary>
		/// The value of the focused cell; null when none is focused.
		/// </summary>
		public object FocusedValue
		{
			get { return FocusedColumn == null ? null : GetRowCellValue(FocusedRowHandle, FocusedColumn); }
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
			get { return list == null ? 0 : list.Count; }
		}

		private static DataView AsDataView(object dataSource)
		{
			return dataSource as DataView ?? (dataSource as DataTable)?.DefaultView;
		}

		private static IList AsList(object dataSource)
		{
			IListSource listSource = dataSource as IListSource;
			return AsDataView(dataSource) ?? (listSource != null ? listSource.GetList() : dataSource as IList);
		}

		/// <summary>
		/// The properties of a list's items that are shown as columns: the browsable ones.
		/// </summary>
		private static PropertyDescriptorCollection GetItemProperties(IList items)
		{
			PropertyDescriptor[] properties = ListBindingHelper.GetListItemProperties(items).Cast<PropertyDescriptor>().Where(property => property.IsBrowsable).ToArray();
			return new PropertyDescriptorCollection(properties, true);
		}

		internal override void RefreshDataSourceCore()
		{
			RefreshData();
		}

		internal override void SetDataSource(object dataSource)
		{
			IBindingList bindingList = list as IBindingList;
			if (bindingList != null)
				bindingList.ListChanged -= Source_ListChanged;
			source = AsDataView(dataSource);
			list = AsList(dataSource);
			itemProperties = list == null || source != null ? null : GetItemProperties(list);
			bindingList = list as IBindingList;
			if (bindingList != null)
				bindingList.ListChanged += Source_ListChanged;
			if (list != null)
			{
				if (columns.Count == 0)
					AddColumns(list);
				foreach (GridColumn column in columns)
					UpdateColumn(column);
			}
			ApplyOptions();
			RefreshData();
		}

		/// <summary>
		/// Makes the columns of the fields of a table, or of the browsable properties of a list's items
		/// (captioned with their display names).
		/// </summary>
		private void AddColumns(IList items)
		{
			DataView view = items as DataView;
			if (view != null)
			{
				foreach (DataColumn field in view.Table.Columns)
					columns.Add(new GridColumn { FieldName = field.ColumnName, Caption = field.Caption, VisibleIndex = int.MaxValue });
				return;
			}
			foreach (PropertyDescriptor property in GetItemProperties(items))
				columns.Add(new GridColumn { FieldName = property.Name, Caption = property.DisplayName, VisibleIndex = int.MaxValue });
		}

		/// <summary>
		/// Makes the columns anew from the data source's fields.
		/// </summary>
		public void PopulateColumns()
		{
			PopulateColumns(list);
		}

		/// <summary>
		/// Makes the columns anew from the fields of the data source given (a table or a list), which
		/// the grid shows, or is about to: the rows bound until DataSource changes are read as before
		/// (a column whose field they lack shows empty).
		/// </summary>
		public void PopulateColumns(object dataSource)
		{
			// Mono's DataGridView keeps the current cell and the selection of the rows that clearing the
			// columns removes.
			grid.CurrentCell = null;
			grid.ClearSelection();
			foreach (GridColumn column in columns)
				column.View = null;
			columns.Clear();
			visibleColumns.Clear();
			groupedColumns.Clear();
			grid.Columns.Clear();
			sortColumn = null;
			IList items = AsList(dataSource);
			if (items != null)
				AddColumns(items);
			RefreshData();
		}

		internal Type GetColumnType(GridColumn column)
		{
			if (source != null)
				return source.Table.Columns.Contains(column.FieldName) ? source.Table.Columns[column.FieldName].DataType : typeof(object);
			PropertyDescriptor property = itemProperties?.Find(column.FieldName, false);
			return property != null ? property.PropertyType : typeof(object);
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
			grid.ShowCellToolTips = optionsHint.ShowCellHints;
			grid.ClipboardCopyMode = optionsBehavior.CopyToClipboardWithColumnHeaders ? DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText : DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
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
		/// in its collection: Mono doesn't keep DisplayIndex orders. The columns the rows are grouped
		/// by are hidden.
		/// </summary>
		private void ArrangeColumns()
		{
			DataGridViewColumn[] order = visibleColumns.Concat(columns.Except(visibleColumns)).Select(column => column.GridColumnCore).Where(core => core != null).ToArray();
			if (order.Where((core, i) => core.Index != i || core.DisplayIndex != i).Any())
			{
				object focused = ShownCurrentRow();
				grid.Columns.Clear();
				grid.Columns.AddRange(order);
				if (lockCount == 0 && order.Length > 0)
				{
					grid.RowCount = ShownCount;
					if (focused != null && rows.Contains(focused))
						FocusedRowHandle = rows.IndexOf(focused);
				}
			}
			for (int i = 0; i < order.Length; i++)
			{
				bool visible = i < visibleColumns.Count && !groupedColumns.Contains((GridColumn)order[i].Tag);
				if (order[i].Visible == visible)
					continue;
				// Mono's DataGridView fails to hide the column of the current cell.
				int focused = FocusedRowHandle;
				if (!visible && grid.CurrentCellAddress.X == order[i].Index)
					grid.CurrentCell = null;
				order[i].Visible = visible;
				if (focused != GridControl.InvalidRowHandle && grid.CurrentCell == null)
					FocusedRowHandle = focused;
			}
		}

		private int FirstShownColumnIndex()
		{
			DataGridViewColumn first = grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
			return first == null ? -1 : first.Index;
		}

		internal bool IsCheck(GridColumn column)
		{
			return IsCheckColumn(column);
		}

		protected virtual bool IsCheckColumn(GridColumn column)
		{
			if (column.ColumnEdit != null)
				return column.ColumnEdit is RepositoryItemCheckEdit;
			return GetColumnType(column) == typeof(bool);
		}

		/// <summary>
		/// Groups the rows by the column (after those they are grouped by already), or no more by it.
		/// </summary>
		internal void SetGrouped(GridColumn column, bool grouped)
		{
			if (groupedColumns.Contains(column) == grouped)
				return;
			if (grouped)
				groupedColumns.Add(column);
			else
				groupedColumns.Remove(column);
			RefreshData();
			ArrangeColumns();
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
			core.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption : string.Empty;
			if (check)
				core.DefaultCellStyle.Alignment = (column.RealColumnEdit as RepositoryItemCheckEdit)?.GlyphAlignment == HorzAlignment.Near ? DataGridViewContentAlignment.MiddleLeft : DataGridViewContentAlignment.MiddleCenter;
			core.ReadOnly = check;
			core.SortMode = check ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Programmatic;
			core.MinimumWidth = 2;
			core.Width = column.Width;
			core.MinimumWidth = Math.Max(2, column.MinWidth);
			core.Resizable = column.MaxWidth > 0 && column.MaxWidth <= column.MinWidth ? DataGridViewTriState.False : DataGridViewTriState.True;
			core.DefaultCellStyle.Font = column.AppearanceCell.Options.UseFont ? column.AppearanceCell.Font : null;
			column.AppearanceCell.DefaultFont = grid.DefaultCellStyle.Font ?? grid.Font;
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
			if (column.AppearanceCell.Options.UseFont)
				cellFont = column.AppearanceCell.Font;
			for (int handle = 0; handle < count; handle++)
			{
				object value = GetRowCellValue(handle, column);
				int width = check ? 16 : column.UsesDisplayFormat ? TextRenderer.MeasureText(column.GetDisplayText(value), cellFont).Width
					: column.RealColumnEdit.CalcCellWidth(value, cellFont, new BaseEditViewInfo(new GridCellInfo(column, handle)));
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
		/// <summary>
		/// The row's value of the field: a table row's field, a list item's property.
		/// </summary>
		private object GetValue(object row, string fieldName)
		{
			DataRow dataRow = row as DataRow;
			if (dataRow != null)
				return dataRow.Table.Columns.Contains(fieldName) ? dataRow[fieldName] : null;
			PropertyDescriptor property = row == null ? null : itemProperties?.Find(fieldName, false);
			return property != null ? property.GetValue(row) : null;
		}

		private string GetDisplayText(object row, GridColumn column)
		{
			return column.GetDisplayText(GetValue(row, column.FieldName));
		}

		private bool Matches(object row)
		{
			if (findFilterText.Length == 0)
				return true;
			foreach (GridColumn column in visibleColumns)
				if (!IsCheckColumn(column) && GetDisplayText(row, column).IndexOf(findFilterText, StringComparison.CurrentCultureIgnoreCase) >= 0)
					return true;
			return false;
		}

		private int Compare(object x, object y, GridColumn column)
		{
			object a = GetValue(x, column.FieldName), b = GetValue(y, column.FieldName);
			bool noA = a == null || a is DBNull, noB = b == null || b is DBNull;
			if (noA || noB)
				return noA == noB ? 0 : noA ? -1 : 1;
			if (a.GetType() == b.GetType() && a is IComparable)
				return ((IComparable)a).CompareTo(b);
			return string.Compare(GetDisplayText(x, column), GetDisplayText(y, column), StringComparison.CurrentCultureIgnoreCase);
		}

		private int CompareGroups(object x, object y)
		{
			foreach (GridColumn column in groupedColumns)
			{
				int result = Compare(x, y, column);
				if (result != 0)
					return result;
			}
			return 0;
		}

		/// <summary>
		/// The table row or list item at the place in the data source.
		/// </summary>
		private object RowAt(int index)
		{
			object item = list[index];
			return item is DataRowView ? ((DataRowView)item).Row : item;
		}

		private int ShownCount
		{
			get { return shownHandles != null ? shownHandles.Count : rows.Count; }
		}

		/// <summary>
		/// The handle of the row shown at the place in the DataGridView.
		/// </summary>
		private int HandleOfIndex(int index)
		{
			if (index < 0 || index >= ShownCount)
				return GridControl.InvalidRowHandle;
			return shownHandles != null ? shownHandles[index] : index;
		}

		/// <summary>
		/// The place in the DataGridView of the row with the handle; -1 when it isn't shown.
		/// </summary>
		private int IndexOfHandle(int rowHandle)
		{
			EnsureRows();
			if (rowHandle >= 0 && rowHandle < rows.Count)
				return shownHandles != null ? dataRowIndexes[rowHandle] : rowHandle;
			return IsGroupRow(rowHandle) ? groupRows[-rowHandle - 1].Index : -1;
		}

		/// <summary>
		/// The row of the current cell, among the rows the DataGridView shows (not read anew); null
		/// on a group row.
		/// </summary>
		private object ShownCurrentRow()
		{
			int index = grid.CurrentCellAddress.Y;
			if (index < 0 || index >= grid.RowCount)
				return null;
			int handle = HandleOfIndex(index);
			return handle >= 0 ? rows[handle] : null;
		}

		private void EnsureRows()
		{
			if (!dirty)
				return;
			dirty = false;
			List<object> shown = new List<object>();
			if (list != null)
				for (int index = 0; index < list.Count; index++)
				{
					object row = RowAt(index);
					if (Matches(row))
						shown.Add(row);
				}
			if (sortColumn != null && (source != null ? source.Table.Columns.Contains(sortColumn.FieldName) : itemProperties?.Find(sortColumn.FieldName, false) != null))
			{
				Comparison<object> compare = sortDescending ? (Comparison<object>)((x, y) => Compare(y, x, sortColumn)) : (x, y) => Compare(x, y, sortColumn);
				shown = shown.Select((row, index) => new { row, index }).OrderBy(item => item.row, Comparer<object>.Create(compare)).ThenBy(item => item.index).Select(item => item.row).ToList();
			}
			if (groupedColumns.Count > 0)
				shown = shown.Select((row, index) => new { row, index }).OrderBy(item => item.row, Comparer<object>.Create(CompareGroups)).ThenBy(item => item.index).Select(item => item.row).ToList();
			rows = shown;
			shownRows = new HashSet<object>(shown);
			MakeGroupRows();
		}

		/// <summary>
		/// Lays the group rows out before the runs of data rows with equal grouped values, one level a
		/// grouped column.
		/// </summary>
		private void MakeGroupRows()
		{
			groupRows = new List<GroupRow>();
			if (groupedColumns.Count == 0)
			{
				shownHandles = null;
				dataRowIndexes = null;
				return;
			}
			shownHandles = new List<int>();
			dataRowIndexes = new int[rows.Count];
			GroupRow[] open = new GroupRow[groupedColumns.Count];
			for (int handle = 0; handle < rows.Count; handle++)
			{
				int level = 0;
				if (handle > 0)
					while (level < groupedColumns.Count && Compare(rows[handle - 1], rows[handle], groupedColumns[level]) == 0)
						level++;
				for (; level < groupedColumns.Count; level++)
				{
					GridColumn column = groupedColumns[level];
					open[level] = new GroupRow(column, GetValue(rows[handle], column.FieldName), level, shownHandles.Count);
					groupRows.Add(open[level]);
					shownHandles.Add(-groupRows.Count);
				}
				foreach (GroupRow group in open)
					group.Count++;
				dataRowIndexes[handle] = shownHandles.Count;
				shownHandles.Add(handle);
			}
		}

		/// <summary>
		/// The text the group row shows, by GroupFormat.
		/// </summary>
		private string GetGroupRowText(GroupRow group)
		{
			string format = (GroupFormat ?? string.Empty).Replace("[#image]", string.Empty);
			string text;
			try
			{
				text = string.Format(format, group.Column.Caption, group.Column.GetDisplayText(group.Value), "(" + group.Count + ")");
			}
			catch (FormatException)
			{
				text = format;
			}
			return string.Join(" ", text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
		}

		/// <summary>
		/// Reads the rows to show anew and shows them, keeping the focused row.
		/// </summary>
		public void RefreshData()
		{
			dirty = true;
			if (lockCount > 0)
				return;
			if (grid.InvokeRequired)
			{
				if (grid.IsHandleCreated)
					grid.BeginInvoke(new MethodInvoker(RefreshData));
				return;
			}
			object focused = ShownCurrentRow();
			EnsureRows();
			// Mono's DataGridView fails to move the current cell off rows it removes.
			if (grid.CurrentCellAddress.Y >= ShownCount)
				grid.CurrentCell = null;
			if (grid.Columns.Count > 0)
				grid.RowCount = ShownCount;
			int handle = focused == null ? -1 : rows.IndexOf(focused);
			if (handle >= 0)
				FocusedRowHandle = handle;
			grid.Invalidate();
		}

		/// <summary>
		/// Shows a change of the data source: a changed row, or one added at the end, without reading
		/// the rows anew where the order and grouping allow. A change made on another thread is shown
		/// on the grid's.
		/// </summary>
		private void Source_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (!dirty && e.NewIndex >= 0 && e.NewIndex < list.Count && !grid.InvokeRequired)
			{
				object row = RowAt(e.NewIndex);
				if (e.ListChangedType == ListChangedType.ItemChanged && sortColumn == null && groupedColumns.Count == 0 && shownRows.Contains(row) == Matches(row))
				{
					grid.Invalidate();
					return;
				}
				if (e.ListChangedType == ListChangedType.ItemAdded && sortColumn == null && groupedColumns.Count == 0 && e.NewIndex == list.Count - 1)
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
			if (list == null || dataSourceIndex < 0 || dataSourceIndex >= list.Count)
				return GridControl.InvalidRowHandle;
			int handle = rows.IndexOf(RowAt(dataSourceIndex));
			return handle >= 0 ? handle : GridControl.InvalidRowHandle;
		}

		public DataRow GetDataRow(int rowHandle)
		{
			EnsureRows();
			return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] as DataRow : null;
		}

		/// <summary>
		/// The data source's row of the handle: a table's DataRowView or a list's item; null for a
		/// group row.
		/// </summary>
		public object GetRow(int rowHandle)
		{
			EnsureRows();
			if (rowHandle < 0 || rowHandle >= rows.Count)
				return null;
			object row = rows[rowHandle];
			return source != null ? source.Cast<DataRowView>().FirstOrDefault(view => view.Row == row) : row;
		}

		/// <summary>
		/// The cell's value; of a group row, its value of the column it groups by (null for the
		/// other columns).
		/// </summary>
		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
		}

		public object GetRowCellValue(int rowHandle, string fieldName)
		{
			EnsureRows();
			if (IsGroupRow(rowHandle))
			{
				GroupRow group = groupRows[-rowHandle - 1];
				return group.Column.FieldName == fieldName ? group.Value : null;
			}
			return rowHandle >= 0 && rowHandle < rows.Count ? GetValue(rows[rowHandle], fieldName) : null;
		}

		/// <summary>
		/// The text the cell shows.
		/// </summary>
		public string GetRowCellDisplayText(int rowHandle, GridColumn column)
		{
			return column == null ? string.Empty : column.GetDisplayText(GetRowCellValue(rowHandle, column));
		}

		private void SetRowCellValue(int rowHandle, GridColumn column, object value)
		{
			EnsureRows();
			if (rowHandle < 0 || rowHandle >= rows.Count || column == null)
				return;
			DataRow row = rows[rowHandle] as DataRow;
			if (row != null)
				row[column.FieldName] = value ?? DBNull.Value;
			else
			{
				PropertyDescriptor property = itemProperties?.Find(column.FieldName, false);
				if (property == null || property.IsReadOnly)
					return;
				property.SetValue(rows[rowHandle], value);
			}
			OnCellValueChanged(new CellValueChangedEventArgs(column));
		}

		protected virtual void OnCellValueChanged(CellValueChangedEventArgs e)
		{
			CellValueChanged?.Invoke(this, e);
		}

		public void SelectRow(int rowHandle)
		{
			int index = IndexOfHandle(rowHandle);
			if (index >= 0 && index < grid.RowCount)
				grid.Rows[index].Selected = true;
		}

		public void ClearSelection()
		{
			grid.ClearSelection();
		}

		public bool IsRowSelected(int rowHandle)
		{
			int index = IndexOfHandle(rowHandle);
			return index >= 0 && index < grid.RowCount && IsIndexSelected(index);
		}

		private bool IsIndexSelected(int index)
		{
			return (grid.Rows.GetRowState(index) & DataGridViewElementStates.Selected) != 0;
		}

		/// <summary>
		/// The handles of the selected rows (group rows included), in the order shown.
		/// </summary>
		public int[] GetSelectedRows()
		{
			EnsureRows();
			return Enumerable.Range(0, Math.Min(grid.RowCount, ShownCount)).Where(IsIndexSelected).Select(HandleOfIndex).ToArray();
		}
		#endregion

		#region Editing
		public bool PostEditor()
		{
			return !grid.IsCurrentCellInEditMode || grid.EndEdit();
		}

		private bool CanEdit(int rowHandle, GridColumn column)
		{
			int index = rowHandle >= 0 ? IndexOfHandle(rowHandle) : -1;
			if (!CanEditColumn(column) || index < 0 || index >= grid.RowCount)
				return false;
			if (grid.CurrentCellAddress != new Point(column.GridColumnCore.Index, index))
				grid.CurrentCell = grid[column.GridColumnCore.Index, index];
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
			int rowHandle = HandleOfIndex(e.RowIndex);
			if (e.Button != MouseButtons.Left || rowHandle < 0 || column == null || !IsCheckColumn(column) || !CanEdit(rowHandle, column))
				return;
			if (selection != null && selection.Contains(rowHandle))
				foreach (int handle in selection)
					SelectRow(handle);
			ToggleCheckCell(rowHandle, column);
		}

		private void Grid_KeyDown(object sender, KeyEventArgs e)
		{
			GridColumn column = FocusedColumn;
			int rowHandle = FocusedRowHandle;
			if (e.KeyCode != Keys.Space || e.Modifiers != Keys.None || column == null || !IsCheckColumn(column) || rowHandle < 0 || !CanEdit(rowHandle, column))
				return;
			ToggleCheckCell(rowHandle, column);
			e.Handled = true;
		}

		private bool CanEditColumn(GridColumn column)
		{
			return optionsBehavior.Editable && column != null && column.OptionsColumn.AllowEdit && column.OptionsColumn.AllowFocus;
		}

		private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (HandleOfIndex(e.RowIndex) < 0 || !CanEditColumn(ColumnOf(e.ColumnIndex)))
			{
				e.Cancel = true;
				return;
			}
			CancelEventArgs args = new CancelEventArgs();
			ShowingEditor?.Invoke(this, args);
			e.Cancel = args.Cancel;
		}

		private void Grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			GridColumn column = ColumnOf(e.ColumnIndex);
			SetRowCellValue(HandleOfIndex(e.RowIndex), column, e.Value);
			column?.ColumnEdit?.RaiseEditValueChanged(this);
		}
		#endregion

		#region Painting
		private void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			GridColumn column = ColumnOf(e.ColumnIndex);
			EnsureRows();
			int rowHandle = HandleOfIndex(e.RowIndex);
			if (column == null || rowHandle == GridControl.InvalidRowHandle)
				return;
			if (rowHandle < 0)
				e.Value = IsCheckColumn(column) ? (object)false : string.Empty;
			else if (IsCheckColumn(column))
				e.Value = true.Equals(GetRowCellValue(rowHandle, column));
			else
				e.Value = GetDisplayText(rows[rowHandle], column);
		}

		private void Grid_CurrentCellChanged(object sender, EventArgs e)
		{
			int previous = focusedRowHandle;
			focusedRowHandle = FocusedRowHandle;
			if (focusedRowHandle != previous)
				FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, focusedRowHandle));
		}

		/// <summary>
		/// Paints a cell: a header as OnCustomDrawColumnHeader says; a group row's cells only as its
		/// background (its text goes over the whole row afterwards); a data cell as CustomDrawCell
		/// (raised with the cell's background painted) says, else as its ColumnEdit paints it, else
		/// as the DataGridView does.
		/// </summary>
		private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			GridColumn column = ColumnOf(e.ColumnIndex);
			if (column == null)
				return;
			if (e.RowIndex < 0)
			{
				OnCustomDrawColumnHeader(column, e);
				return;
			}
			int rowHandle = HandleOfIndex(e.RowIndex);
			if (rowHandle == GridControl.InvalidRowHandle)
				return;
			if (rowHandle < 0)
			{
				bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
				using (Brush brush = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : SystemColors.Control))
					e.Graphics.FillRectangle(brush, e.CellBounds);
				e.Handled = true;
				return;
			}
			if (IsCheckColumn(column))
			{
				if ((column.RealColumnEdit as RepositoryItemCheckEdit)?.GlyphAlignment == HorzAlignment.Near)
					PaintCheckAtLeft(e);
				return;
			}
			if (CustomDrawCell != null && PaintCustomCell(e, rowHandle, column))
				return;
			if (column.ColumnEdit != null)
				column.ColumnEdit.PaintCell(e, GetRowCellValue(rowHandle, column), new BaseEditViewInfo(new GridCellInfo(column, rowHandle)));
		}

		/// <summary>
		/// Paints a check-box cell with the box at its left: Mono's DataGridView draws it in the
		/// middle whatever the cell's alignment.
		/// </summary>
		private static void PaintCheckAtLeft(DataGridViewCellPaintingEventArgs e)
		{
			e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
			CheckBoxState state = true.Equals(e.Value) ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
			Size size = CheckBoxRenderer.GetGlyphSize(e.Graphics, state);
			CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.CellBounds.X + 4, e.CellBounds.Y + (e.CellBounds.Height - size.Height) / 2), state);
			e.Handled = true;
		}

		/// <summary>
		/// Raises CustomDrawCell for a data cell; true when the cell is painted (by the handler, or
		/// with the text the handler gave).
		/// </summary>
		private bool PaintCustomCell(DataGridViewCellPaintingEventArgs e, int rowHandle, GridColumn column)
		{
			bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
			string text = GetDisplayText(rows[rowHandle], column);
			AppearanceObject appearance = new AppearanceObject { DefaultFont = e.CellStyle.Font ?? grid.Font, ForeColor = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor };
			Rectangle bounds = new Rectangle(e.CellBounds.X + 2, e.CellBounds.Y + 1, Math.Max(0, e.CellBounds.Width - 5), Math.Max(0, e.CellBounds.Height - 3));
			e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
			RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(new GraphicsCache(e.Graphics), bounds, appearance, rowHandle, column, GetRowCellValue(rowHandle, column), text);
			CustomDrawCell(this, args);
			if (!args.Handled && args.DisplayText == text)
				return false;
			if (!args.Handled)
				appearance.DrawString(args.Cache, args.DisplayText, bounds);
			e.Handled = true;
			return true;
		}

		/// <summary>
		/// Writes a group row's text over the whole row, indented by its level.
		/// </summary>
		private void Grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			int rowHandle = HandleOfIndex(e.RowIndex);
			if (!IsGroupRow(rowHandle))
				return;
			GroupRow group = groupRows[-rowHandle - 1];
			int left = e.RowBounds.Left + (grid.RowHeadersVisible ? grid.RowHeadersWidth : 0) - grid.HorizontalScrollingOffset + 4 + group.Level * 16;
			Rectangle bounds = new Rectangle(left, e.RowBounds.Top, Math.Max(0, e.RowBounds.Right - left), e.RowBounds.Height - 1);
			bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
			using (Font font = new Font(grid.DefaultCellStyle.Font ?? grid.Font, FontStyle.Bold))
				TextRenderer.DrawText(e.Graphics, GetGroupRowText(group), font, bounds, selected ? grid.DefaultCellStyle.SelectionForeColor : SystemColors.ControlText,
					TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
			using (Pen pen = new Pen(SystemColors.ControlDark))
				e.Graphics.DrawLine(pen, e.RowBounds.Left, e.RowBounds.Bottom - 1, e.RowBounds.Right, e.RowBounds.Bottom - 1);
		}

		/// <summary>
		/// Raises CustomDrawEmptyForeground over the grid's empty area while it shows no rows.
		/// </summary>
		private void PaintEmptyForeground(Graphics graphics)
		{
			if (CustomDrawEmptyForeground == null || RowCount > 0)
				return;
			int top = grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0;
			Rectangle bounds = new Rectangle(0, top, grid.ClientSize.Width, Math.Max(0, grid.ClientSize.Height - top));
			AppearanceObject appearance = new AppearanceObject { DefaultFont = grid.Font, ForeColor = SystemColors.GrayText };
			CustomDrawEmptyForeground(this, new CustomDrawEventArgs(new GraphicsCache(graphics), bounds, appearance));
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

		/// <summary>
		/// What is at the point, in the grid control's coordinates: InRow on any row, InRowCell on a
		/// data row's cell.
		/// </summary>
		public new GridHitInfo CalcHitInfo(Point point)
		{
			point.Offset(-grid.Left, -grid.Top);
			DataGridView.HitTestInfo hit = grid.HitTest(point.X, point.Y);
			bool inRow = hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader;
			int rowHandle = inRow ? HandleOfIndex(hit.RowIndex) : GridControl.InvalidRowHandle;
			return new GridHitInfo
			{
				View = this,
				IsValid = grid.ClientRectangle.Contains(point),
				Column = ColumnOf(hit.ColumnIndex),
				RowHandle = rowHandle,
				InRow = inRow && rowHandle != GridControl.InvalidRowHandle,
				InRowCell = hit.Type == DataGridViewHitTestType.Cell && rowHandle >= 0
			};
		}

		internal override BaseHitInfo CalcHitInfoCore(Point point)
		{
			return CalcHitInfo(point);
		}
		#endregion

		/// <summary>
		/// The filter columns a filter editor offers for the view's columns. This grid has no filter
		/// editor, so nothing here asks for them.
		/// </summary>
		protected virtual FilterColumnCollection CreateFilterColumnCollection()
		{
			return new ViewFilterColumnCollection(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				IBindingList bindingList = list as IBindingList;
				if (bindingList != null)
					bindingList.ListChanged -= Source_ListChanged;
				grid.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// A group row: the grouped column's value shared by its Count data rows, at Index in the
		/// DataGridView.
		/// </summary>
		private sealed class GroupRow
		{
			public GroupRow(GridColumn column, object value, int level, int index)
			{
				Column = column;
				Value = value;
				Level = level;
				Index = index;
			}

			public GridColumn Column { get; private set; }
			public object Value { get; private set; }
			public int Level { get; private set; }
			public int Index { get; private set; }
			public int Count { get; set; }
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
				view.selectionAtMouseDown = hit.Type == DataGridViewHitTestType.Cell && column != null && view.IsCheckColumn(column) && view.IsIndexSelected(hit.RowIndex) ? view.GetSelectedRows() : null;
				base.OnMouseDown(e);
				// A right click focuses the row under the mouse (keeping the selection when the row is
				// in it), so a menu shown then acts on that row.
				if (e.Button == MouseButtons.Right && (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader) && hit.RowIndex < RowCount && CurrentCellAddress.Y != hit.RowIndex)
				{
					bool keepSelection = view.IsIndexSelected(hit.RowIndex);
					int[] selection = keepSelection ? SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index).ToArray() : null;
					int columnIndex = hit.ColumnIndex >= 0 && Columns[hit.ColumnIndex].Visible ? hit.ColumnIndex : view.FirstShownColumnIndex();
					if (columnIndex >= 0)
						MoveTo(columnIndex, hit.RowIndex);
					if (selection != null)
						foreach (int index in selection)
							Rows[index].Selected = true;
				}
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				base.OnPaint(e);
				view.PaintEmptyForeground(e.Graphics);
			}
		}
	}
}
