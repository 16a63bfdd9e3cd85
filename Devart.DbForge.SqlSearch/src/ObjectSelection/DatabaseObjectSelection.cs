/*
 * Keeps the table and view names loaded for each database in the object selector, each mapped to
 * the shell image index for its kind. It records the user's per-database selections in the
 * SearchModel collection returned by eUNdsMeKAR. The constructor fetches both image indices, marks
 * the instance as loading, registers it with the SelectionCoordinator and starts with every object
 * selected. AddDatabaseObjects fills the map and passes the same names to the coordinator, and
 * Reset empties both. GetSummaryText turns the current selection into a short display text.
 */
namespace ObjectSelection
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using SearchModel = YioSMW3L6YPiR4MaC4.SearchModel;
    using SelectionCoordinator = pNuZ4eVhB5FyP6UCTL.SelectionCoordinator;

    internal class DatabaseObjectSelection
    {
        private int viewImageIndex;
        private int tableImageIndex;
        private SearchModel searchModel;
        private SelectionCoordinator selectionCoordinator;
        /// <summary>
        /// Maps each database name to a dictionary of object name to image index; a database's
        /// tables and views share one inner dictionary.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, int>> objectsByDatabase;
        private System.Windows.Forms.CheckState selectAllState;
        /// <summary>
        /// Set true by the constructor; only SetIsLoading changes it.
        /// </summary>
        private bool isLoading;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatabaseObjectSelection(SearchModel model, SelectionCoordinator coordinator)
        {
            viewImageIndex = Devart.Shell.ServiceManager.Images.GetImageIndex(1224);
            tableImageIndex = Devart.Shell.ServiceManager.Images.GetImageIndex(1210);
            SetIsLoading(true);
            objectsByDatabase = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, int>>();
            selectionCoordinator = coordinator;
            selectionCoordinator.hAXE6OZ5gL(this);
            searchModel = model;
            // Starting Checked makes GetSummaryText return the all-objects text until SelectAll
            // changes.
            SelectAll = System.Windows.Forms.CheckState.Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public string GetSummaryText()
        {
            if (SelectAll == System.Windows.Forms.CheckState.Checked)
            {
                return Devart.DbForge.CommonServicesSR.SqlSearchObjectsString;
            }
            // With no loaded databases at all, the result is the no-objects text, whatever the
            // model holds.
            if (GetObjectsByDatabase().Count == 0)
            {
                return Devart.DbForge.CommonServicesSR.SqlSearchNoObjectsFound;
            }
            string dot = ".";
            StringBuilder sb = new StringBuilder();
            int cnt = 10;
            foreach (KeyValuePair<string, System.Collections.Generic.ICollection<string>> kp in searchModel.eUNdsMeKAR())
            {
                foreach (string ss in kp.Value)
                {
                    // Drops everything up to the first dot, so dbo.Orders shows as Orders. A name
                    // without a dot shows whole, because IndexOf gives -1 and the substring starts
                    // at 0.
                    sb.AppendFormat((sb.Length == 0) ? "{0}" : "; {0}", ss.Substring(ss.IndexOf(dot) + 1));
                    // The test uses cnt before it is decremented. Starting at 10, it first finds
                    // cnt negative on the twelfth name, so at most twelve names are joined. The
                    // twelfth is followed by ..., even when it was the last one.
                    if (cnt-- < 0)
                    {
                        sb.Append("...");
                        return sb.ToString();
                    }
                }
            }
            // Also reached with an empty string when databases are loaded but the model holds no
            // selected names.
            return sb.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public int GetViewImageIndex()
        {
            return viewImageIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public int GetTableImageIndex()
        {
            return tableImageIndex;
        }

        public System.Windows.Forms.CheckState SelectAll
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return selectAllState;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                selectAllState = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, int>> GetObjectsByDatabase()
        {
            return objectsByDatabase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool GetIsLoading()
        {
            return isLoading;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetIsLoading(bool loading)
        {
            isLoading = loading;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            objectsByDatabase.Clear();
            // The model's selections and SelectAll are not touched here.
            selectionCoordinator.Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddDatabaseObjects(string database, System.Collections.Generic.IEnumerable<string> tables, System.Collections.Generic.IEnumerable<string> views)
        {
            System.Collections.Generic.Dictionary<string, int> objects = new System.Collections.Generic.Dictionary<string, int>();
            foreach (string table in tables)
            {
                // Dictionary.Add throws on a name listed twice, including a name that is both a
                // table and a view. In that case the database stays out of objectsByDatabase and
                // the coordinator is not told.
                objects.Add(table, tableImageIndex);
            }
            foreach (string view in views)
            {
                objects.Add(view, viewImageIndex);
            }
            // A database that was already added throws here, before the coordinator call.
            objectsByDatabase.Add(database, objects);
            // The coordinator receives the original sequences, not the dictionary built above.
            selectionCoordinator.ALuExcq41e(database, tables, views);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateSelection(string database, System.Collections.Generic.ICollection<string> selected)
        {
            if (selected.Count > 0)
            {
                // The collection is stored by reference, so later changes the caller makes to it
                // show in the model.
                searchModel.eUNdsMeKAR()[database] = selected;
            }
            else
            {
                // An empty selection removes the database's entry, so this method never leaves an
                // empty collection in the model.
                searchModel.eUNdsMeKAR().Remove(database);
            }
        }
    }
}
