using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using Devart.DbForge.SqlSearch.Interfaces;
using Devart.Shell.Controls;
using FilterGrid;

namespace SqlSearchViewer
{
    /// <summary>
    /// The details pane of a data search: the rows of the selected object that matched, filtered by
    /// the search text.
    /// </summary>
    internal class ObjectGridViewer : ScalableControl, ISearchResultDetailsViewer
    {
        private readonly SearchFilterGridControl grid = new SearchFilterGridControl { Dock = DockStyle.Fill, Name = "grid" };
        private readonly GridView gridView = new GridView();
        private ISearchResultItem currentSearchResultItem;
        private string filter = string.Empty;
        private bool matchCase, wholeWords, useWildCards;

        public ObjectGridViewer()
        {
            grid.MainView = gridView;
            gridView.OptionsBehavior.Editable = false;
            Controls.Add(grid);
        }

        public void OnReady(ISearchResultItem searchResult)
        {
            currentSearchResultItem = searchResult;
            grid.DataSource = searchResult == null ? null : searchResult.GetDetailsTable();
            gridView.PopulateColumns();
            grid.SetFilterOptions(filter, !matchCase, wholeWords, useWildCards);
        }

        public BarItem[] GetToolBarItems()
        {
            return new BarItem[0];
        }

        /// <summary>
        /// The item's position becomes the focused row, so the found data opens at that row.
        /// </summary>
        public void UpdatePosition()
        {
            if (currentSearchResultItem != null && gridView.FocusedRowHandle >= 0)
                currentSearchResultItem.Position = gridView.FocusedRowHandle;
        }

        public void UpdateFilter(string filter, bool matchCase, bool wholeWords, bool useWildCards)
        {
            this.filter = filter;
            this.matchCase = matchCase;
            this.wholeWords = wholeWords;
            this.useWildCards = useWildCards;
            grid.SetFilterOptions(filter, !matchCase, wholeWords, useWildCards);
        }
    }
}
