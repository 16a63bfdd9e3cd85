/*
 * A grid view that builds its filter columns through SearchFilterColumnCollection, so its filter
 * editor gets clause-aware columns.
 */
namespace Devart.DbForge.SqlSearch.Controls
{
    using System.Runtime.CompilerServices;
    using DevExpress.XtraEditors.Filtering;
    using DevExpress.XtraGrid.Views.Grid;

    internal class SearchResultGridView : GridView
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override FilterColumnCollection CreateFilterColumnCollection()
        {
            return new SearchFilterColumnCollection(this);
        }
    }
}
