/*
 * Contract for a scalable control that shows a chosen search result and supplies its own toolbar
 * items.
 */
using DevExpress.XtraBars;
using Devart.Shell.Controls;

namespace Devart.DbForge.SqlSearch.Interfaces
{
    internal interface ISearchResultDetailsViewer : IScalableControl
    {
        void OnReady(ISearchResultItem item);
        BarItem[] GetToolBarItems();
        void UpdatePosition();
    }
}
