/*
 * Declares how to get a database's name and how to test whether a name belongs to a system
 * database.
 */
namespace DatabaseCatalog
{
    internal interface IDatabaseInfo
    {
        string GetDatabaseName();
        bool IsSystemDatabase(string p0);
    }
}
