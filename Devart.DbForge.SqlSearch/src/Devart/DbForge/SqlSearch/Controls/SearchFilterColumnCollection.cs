/*
 * Gives a grid view's filter editor one ClauseAwareFilterColumn for each grid column, so those
 * columns offer lookup clauses where the base column would offer generic ones.
 * SearchResultGridView installs this collection.
 */
namespace Devart.DbForge.SqlSearch.Controls
{
    using System.Runtime.CompilerServices;
    using DevExpress.XtraEditors.Filtering;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.FilterEditor;
    using DevExpress.XtraGrid.Views.Grid;
    using FilterColumnClauses;

    internal class SearchFilterColumnCollection : ViewFilterColumnCollection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SearchFilterColumnCollection(GridView view) : base(view)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override FilterColumn CreateFilterColumn(GridColumn column)
        {
            return new ClauseAwareFilterColumn(column);
        }
    }
}
