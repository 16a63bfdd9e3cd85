/*
 * Declares a callback that carries a database's table and view names.
 */
namespace SelectionEvents
{
    internal delegate void DatabaseObjectsChangedHandler(string database, System.Collections.Generic.IEnumerable<string> tables, System.Collections.Generic.IEnumerable<string> views);
}
