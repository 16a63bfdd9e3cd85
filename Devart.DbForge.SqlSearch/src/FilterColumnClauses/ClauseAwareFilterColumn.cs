/*
 * A grid filter column that reports lookup clauses wherever the base column would offer generic
 * ones.
 */
namespace FilterColumnClauses
{
    using System.Runtime.CompilerServices;
    using DevExpress.Data.Filtering.Helpers;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.FilterEditor;

    internal class ClauseAwareFilterColumn : GridFilterColumn
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClauseAwareFilterColumn(GridColumn column) : base(column)
        {
        }

        public override FilterColumnClauseClass ClauseClass
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                FilterColumnClauseClass clauseClass = base.ClauseClass;
                // Example: a base class of Generic yields Lookup, while Lookup or any other class
                // passes through unchanged.
                if (clauseClass == FilterColumnClauseClass.Generic)
                {
                    return FilterColumnClauseClass.Lookup;
                }
                return clauseClass;
            }
        }
    }
}
