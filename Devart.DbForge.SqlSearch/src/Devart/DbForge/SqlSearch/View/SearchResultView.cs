/*
 * Shows search results in a grid bound to the view model's Items list and keeps column widths in
 * proportion to the widest text seen so far. PrepareToResult rebuilds the columns, binds the list,
 * subscribes to its ListChanged event and seeds maxColumnWidths from best-fit widths. As rows are
 * added, Items_ListChanged widens those entries and starts a two-second timer whose tick scales
 * every column to fill the control width. Custom draw handlers paint object-name cells with an
 * icon and show ForegroundText over an empty grid, while mouse handlers pass selection, the
 * context menu and double-click navigation to ViewModel. ViewModel must be set before OnReady or
 * GroupByType is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Devart.DbForge.SqlSearch.Controls;
using Devart.DbForge.SqlSearch.Interfaces;
using Devart.DbForge.SqlSearch.ViewModel;
using Devart.Shell.Controls;

namespace Devart.DbForge.SqlSearch.View
{
	internal partial class SearchResultView : ScalableControl
	{
		#region Fields

		/// <summary>
		/// Fires at most once per start because its tick stops it first, so several width changes
		/// within two seconds lead to a single relayout.
		/// </summary>
		private Timer updateTimer;
		/// <summary>
		/// Holds one width per column, indexed by AbsoluteIndex. It is created in PrepareToResult
		/// and must be filled before Items_ListChanged or the timer tick read it.
		/// </summary>
		private List<int> maxColumnWidths;
		private string foregroundText;

		#endregion

		#region Properties

		public SearchResultViewModel ViewModel { get; set; }

		public string ForegroundText
		{
			get { return foregroundText; }
			set
			{
				// foregroundText is never null here because InitView sets it in the constructor.
				// Refresh repaints so the empty-grid text changes at once.
				if (!foregroundText.Equals(value))
				{
					foregroundText = value;
					this.Refresh();
				}
			}
		}

		#endregion

		#region Constructor

		public SearchResultView()
		{
			InitializeComponent();

			updateTimer = new Timer();
			updateTimer.Interval = 2000;
			updateTimer.Tick += updateTimer_Tick;

			// sub to event
			this.gridView.CustomDrawCell += new RowCellCustomDrawEventHandler(gridView_CustomDrawCell);
			this.gridView.MouseUp += new MouseEventHandler(gridView_MouseUp);
			this.gridView.DoubleClick += gridView_DoubleClick;
            this.gridView.CustomDrawEmptyForeground += gridView_CustomDrawEmptyForeground;
			InitView();
		}

		#endregion

		#region Method

		/// <summary>
		/// When start is true, headers may be shown and the prompt is cleared. When it is false,
		/// the pre-search prompt is restored.
		/// </summary>
		public void OnReady(bool start)
		{
			PrepareToResult(start);
		}

		public void GroupByType()
		{
			if (this.ViewModel.UseGroup)
			{
				// Relies on PopulateColumns having created a column whose field name is
				// ObjectType.
				this.gridView.Columns["ObjectType"].Group();
			}
			else
			{
				this.gridView.Columns["ObjectType"].UnGroup();
			}
		}

		private void InitView()
		{
			this.gridView.GroupFormat = "[#image] {1} {2}";
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.OptionsView.ShowColumnHeaders = false;
			foregroundText = CommonServicesSR.SqlSearchTextBeforeSearch;
		}

		private void PrepareToResult(bool start)
		{
			this.gridView.PopulateColumns(this.ViewModel.Items);
			foreach (GridColumn gridColumn in this.gridView.Columns)
			{
				gridColumn.Visible = this.ViewModel.IsColumnVisible(gridColumn.FieldName);
			}

			this.gridView.ClearColumnsFilter();

			// The old list is unhooked before rebinding so a previous Items list stops driving
			// width updates for this view.
			IBindingList list = null;
			if (gridControl.DataSource != null)
			{
				list = gridControl.DataSource as IBindingList;
				list.ListChanged -= Items_ListChanged;
			}
			gridControl.DataSource = this.ViewModel.Items;
			this.ViewModel.Items.ListChanged += Items_ListChanged;
			this.gridView.BestFitColumns();
			this.gridView.BestFitMaxRowCount = 0;
			// Header visibility is changed only when the previous list was absent or empty.
			if (list == null || list.Count == 0)
			{
				this.gridView.OptionsView.ShowColumnHeaders = start;
			}
            ForegroundText = start ? string.Empty : CommonServicesSR.SqlSearchTextBeforeSearch;

			// remember max width of each column
			maxColumnWidths = new List<int>();
			foreach (GridColumn gridColumn in this.gridView.Columns)
			{
				if (gridColumn.ColumnType == typeof(ObjectName))
				{
					gridColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
				}

				// The best width becomes both the column's minimum and its starting maximum, so
				// later scaling never narrows a column below its first fit.
				gridColumn.MinWidth = gridColumn.GetBestWidth();
				maxColumnWidths.Add(gridColumn.MinWidth);
			}

			GroupByType();
			this.gridView.BestFitMaxRowCount = -1;
		}

	    private void gridView_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
	    {
            if (string.IsNullOrEmpty(ForegroundText))
                return;

            e.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            e.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            e.Appearance.DrawString(e.Cache, ForegroundText, new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height));

            e.Handled = true;
	    }

		private void gridView_DoubleClick(object sender, EventArgs e)
		{
			Point pt = gridControl.PointToClient(Control.MousePosition);
			GridHitInfo info = gridView.CalcHitInfo(pt);
			if (info.InRow || info.InRowCell)
			{
				if (ViewModel != null)
					ViewModel.NavigateToExplorer(null);
			}
		}

		private void updateTimer_Tick(object sender, EventArgs e)
		{
			updateTimer.Stop();
			int summedSize = 0;
			foreach (int size in maxColumnWidths)
				summedSize += size;

			int pos = 0;
			// Example: widths 100, 200 and 100 sum to 400. With Width 800 the ratio is 2, so the
			// first two columns get 200 and 400, and the last gets 800 minus 600, which is 200.
			// This also absorbs rounding.
			double zoneRatio = Convert.ToDouble(Width) / Convert.ToDouble(summedSize);
			foreach (GridColumn gridColumn in this.gridView.Columns)
			{
				int zoneSize = (gridColumn.AbsoluteIndex < maxColumnWidths.Count - 1) ? (int)(maxColumnWidths[gridColumn.AbsoluteIndex] * zoneRatio) : (Width - pos);

				gridColumn.Width = zoneSize;
				pos += gridColumn.Width;
			}
		}

		private void Items_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemAdded)
			{
				// NewIndex is a list index, so it is mapped to a grid row handle. Rows that are
				// not shown, for example because they are filtered out, are skipped.
				int rowHandle = this.gridView.GetRowHandle(e.NewIndex);
				if (!this.gridView.IsValidRowHandle(rowHandle))
					return;

				bool cnahged = false;
				int width = 0;
				foreach (GridColumn gridColumn in this.gridView.Columns)
				{
					string colText = this.gridView.GetRowCellDisplayText(rowHandle, gridColumn);
					if (string.IsNullOrEmpty(colText))
						colText = gridColumn.FieldName;
					// Empty cells are measured by their field name. The 12 pixels add padding
					// around the text.
					width = TextRenderer.MeasureText(colText, gridColumn.AppearanceCell.Font).Width + 12;

					if (maxColumnWidths[gridColumn.AbsoluteIndex] < width)
					{
						cnahged = true;
						maxColumnWidths[gridColumn.AbsoluteIndex] = width;
					}
				}

				if (cnahged)
				{
					updateTimer.Start();
				}
			}
		}

		private void gridView_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && this.ViewModel != null)
			{
				// Selects the focused row first so the menu opened by the view model applies to
				// the row the user is on.
				this.gridView.SelectRow(this.gridView.FocusedRowHandle);
				this.ViewModel.ShowPopupMenu(Cursor.Position);
			}
		}
		
		private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (e.CellValue is ObjectName)
			{
				ObjectName cell = e.CellValue as ObjectName;
				// The icon is drawn at the cell's top-left corner, and the text starts after the
				// icon width plus a 4-pixel gap. If there is no image, only the gap is used.
				Image image = Devart.Shell.ServiceManager.Images.GetImage(cell.GetImageKey());
				int imageWidth = 0;
				if (image != null)
				{
					e.Graphics.DrawImage(image, new Point(e.Bounds.Left, e.Bounds.Top));
					imageWidth = image.Width;
				}
				e.DisplayText = cell.Value;
				e.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
				e.Appearance.DrawString(e.Cache,
					cell.Value,
					new Rectangle(e.Bounds.Left + imageWidth + 4,
						e.Bounds.Top,
						e.Bounds.Width - imageWidth - 4,
						e.Bounds.Height));

				e.Handled = true;
			}
		}

		private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// The focused row becomes the selected item. The result is null when the focused value
			// is null or the row is not an ISearchResultItem.
			ViewModel.SelectedItem = gridView.FocusedValue == null ? null : gridView.GetRow(e.FocusedRowHandle) as ISearchResultItem;
		}

		#endregion
		
		#region Disposable

		protected override void Dispose(bool disposing)
		{
			// The ListChanged handler is removed even when disposing is false.
			if (gridControl.DataSource != null)
			{
				(gridControl.DataSource as IBindingList).ListChanged -= Items_ListChanged;
			}

			if (disposing)
			{
				updateTimer.Tick -= updateTimer_Tick;
				updateTimer.Stop();
				updateTimer.Dispose();
				updateTimer = null;
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
