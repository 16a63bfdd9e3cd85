/*
 * Declares two contracts for search results. One is a handler for commands over database objects:
 * deleting, navigating to the explorer or to source, and clearing, with checks that say when each
 * is allowed. The other is a result item, exposing its name, schema, database, type and a settable
 * position, plus navigation, editing, dropping and a details table.
 */
namespace Devart.DbForge.SqlSearch.Interfaces
{
    using System.Collections.Generic;
    using System.Data;

    internal interface ISearchResultCommandHandler
    {
        bool CanDeleteObjects(IEnumerable<IDbObject> dbObjects);
        void DeleteObjects(IEnumerable<IDbObject> dbObjects);
        bool CanNavigateToSource();
        void NavigateToExplorer(IEnumerable<IDbObject> dbObjects);
        ObjectSearchMode SearchMode
        {
            get;
        }
        bool UseObjectExplorer
        {
            get;
        }
        bool IsCommandEnable
        {
            get;
        }
        bool CanClearAll();
        void Clear();
    }

    internal interface ISearchResultItem
    {
        ObjectName Name
        {
            get;
        }
        string Schema
        {
            get;
        }
        string Database
        {
            get;
        }
        string ObjectType
        {
            get;
        }
        bool CanBeDropped
        {
            get;
        }
        int Position
        {
            get;
            set;
        }
        bool IsSameItem(ISearchResultItem item);
        void Navigate();
        void NavigateToSource();
        void Edit();
        bool Drop();
        string GetQualifiedName();
        IDbObject GetDbObject();
        DataTable GetDetailsTable();
    }
}
