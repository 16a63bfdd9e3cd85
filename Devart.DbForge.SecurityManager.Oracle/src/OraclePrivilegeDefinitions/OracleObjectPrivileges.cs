/*
 * Holds the Oracle object-privilege keywords offered for each kind of object, as static arrays.
 * OracleObjectPrivilegeEditorPage.GetAvailablePrivileges returns one of these arrays by object
 * type. readonly fixes only the array references, so the elements of a shared array could still be
 * changed in place and every reader would see the change.
 */
namespace OraclePrivilegeDefinitions
{
    internal class OracleObjectPrivileges
    {
        /// <summary>
        /// Returned for both tables and materialized views.
        /// </summary>
        public static readonly string[] TablePrivileges = new string[]
            {
                "ALTER",
                "DELETE",
                "FLASHBACK",
                "INDEX",
                "INSERT",
                "REFERENCES",
                "SELECT",
                "UPDATE",
                "ON COMMIT REFRESH",
                "QUERY REWRITE",
                "DEBUG"
            };

        /// <summary>
        /// Adds UNDER, and unlike the table list has no ALTER, INDEX, ON COMMIT REFRESH or QUERY
        /// REWRITE.
        /// </summary>
        public static readonly string[] ViewPrivileges = new string[]
            {
                "DELETE",
                "FLASHBACK",
                "INSERT",
                "SELECT",
                "UPDATE",
                "REFERENCES",
                "DEBUG",
                "UNDER"
            };

        /// <summary>
        /// Returned for array, object and table types.
        /// </summary>
        public static readonly string[] TypePrivileges = new string[] { "EXECUTE", "DEBUG" };

        public static readonly string[] SequencePrivileges = new string[] { "ALTER", "SELECT" };

        public static readonly string[] SynonymPrivileges = new string[]
            {
                "ALTER",
                "DELETE",
                "INDEX",
                "INSERT",
                "REFERENCES",
                "SELECT",
                "UPDATE"
            };

        public static readonly string[] SelectFlashbackPrivileges = new string[] { "SELECT", "FLASHBACK" };

        public static readonly string[] RoutinePrivileges = new string[] { "EXECUTE", "DEBUG" };

        public static readonly string[] PackagePrivileges = new string[] { "EXECUTE", "DEBUG" };

        public static readonly string[] QueuePrivileges = new string[] { "ENQUEUE", "DEQUEUE" };

        public static readonly string[] ExecuteOnlyPrivileges = new string[] { "EXECUTE" };

        public static readonly string[] ExecuteGrantPrivileges = new string[] { "EXECUTE" };

        /// <summary>
        /// Used for columns owned by a table or materialized view.
        /// </summary>
        public static readonly string[] ColumnTablePrivileges = new string[] { "INSERT", "REFERENCES", "UPDATE" };

        /// <summary>
        /// Used for view columns; unlike the table-column list it has no REFERENCES.
        /// </summary>
        public static readonly string[] ColumnViewPrivileges = new string[] { "INSERT", "UPDATE" };
    }
}
