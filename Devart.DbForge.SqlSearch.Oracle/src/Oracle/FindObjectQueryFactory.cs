/*
 * Builds Oracle data-dictionary SELECT statements for the object search, covering kinds that the
 * provider's general dba_objects/all_objects query does not. Each query puts a type string in its
 * last column and the object name in the column before it, which is the layout
 * OracleObjectFindProvider.SearchQuery reads; any earlier columns hold the owner and, in
 * four-column queries, a parent name. The constructor fixes which views are read and the schema
 * condition. The methods only read that state, so they can be called in any order.
 */
using System;
using Devart.DbForge.Oracle;

namespace Devart.DbForge.Oracle
{
	/// <summary>
	/// Creates queries for Oracle Find object
	/// </summary>
	internal class FindObjectQueryFactory
	{
		/// <summary>
		/// When true, most methods read dba_ views instead of all_ views. The package queries also
		/// require a server version number of at least 111000, and the materialized view log query
		/// ignores this flag.
		/// </summary>
		private bool useDbaViews;
		/// <summary>
		/// A SQL condition on the owner column, inserted verbatim into the query text. An empty
		/// string means no schema filter. Methods join it in one of three ways: with a trailing "
		/// and" before another condition, with a leading " where ", or with a leading " AND " after
		/// an existing WHERE.
		/// </summary>
		private string searchSchemaString;
		private IDataConnectionSupport connectionSupport;

		public FindObjectQueryFactory(bool useDbaViews, string searchSchemaString, IDataConnectionSupport connectionSupport)
		{
			this.useDbaViews = useDbaViews;
			this.searchSchemaString = searchSchemaString;
			this.connectionSupport = connectionSupport;
		}

		/// <summary>
		/// Lists types whose typecode is OBJECT, ordered by owner, typecode, then name. Example:
		/// with schema fragment S, the clause reads "WHERE S and typecode = 'OBJECT'".
		/// </summary>
		public string CreateForObjectType()
		{
			string searchObjectTypesSQL;
			if (useDbaViews)
			{
				searchObjectTypesSQL = String.Format(@"SELECT owner, type_name, typecode FROM sys.dba_types WHERE {0} typecode = 'OBJECT' 
                            ORDER BY 1, 3, 2", (searchSchemaString != String.Empty) ? searchSchemaString + " and" : "");
			}
			else
			{
				searchObjectTypesSQL = String.Format(@"SELECT owner, type_name, typecode FROM sys.all_types WHERE {0} typecode = 'OBJECT' 
                            ORDER BY 1, 3, 2", (searchSchemaString != String.Empty) ? searchSchemaString + " and" : "");
			}
			return searchObjectTypesSQL;
		}

		/// <summary>
		/// DECODE renames coll_type 'TABLE' to 'TABLE TYPE', so the last column reads 'VARYING
		/// ARRAY' or 'TABLE TYPE'. These are the strings the provider maps to ArrayType and
		/// TableType.
		/// </summary>
		public string CreateForArrayTypeAndTableType(bool containsArrayType, bool containsTableType)
		{
			string condition = "";
			if (searchSchemaString != String.Empty)
			{
				condition += searchSchemaString;
			}

			// Exclusive or: the coll_type filter is added only when exactly one kind is wanted.
			// When both flags are set, rows of every coll_type are returned.
			if (containsArrayType ^ containsTableType)
			{
				if (condition != "")
				{
					condition += " and";
				}

				condition += " coll_type IN (";
				if (containsArrayType)
				{
					condition += "'VARYING ARRAY'";
				}

				if (containsTableType)
				{
					condition += (containsArrayType ? ", " : String.Empty) + "'TABLE'";
				}

				condition += ")";
			}

			// WHERE is added only when some condition exists. With no schema filter and both flags
			// set, the query has no WHERE clause.
			if (condition != "")
			{
				condition = " where " + condition;
			}

			return String.Format(useDbaViews ? @"SELECT owner, type_name, DECODE(coll_type, 'TABLE', 'TABLE TYPE', coll_type) AS table_item
                                  FROM dba_coll_types {0} 
                                  ORDER BY 1, 3, 2" : @"SELECT owner, type_name, DECODE(coll_type, 'TABLE', 'TABLE TYPE', coll_type) AS table_item
                                FROM all_coll_types {0} 
                                ORDER BY 1, 3, 2", condition);
		}

		/// <summary>
		/// Oracle's argument views put a function's return value at position 0. Grouping by owner,
		/// package, subprogram and overload and keeping only groups whose smallest POSITION is
		/// above zero therefore leaves procedures. The b subquery limits rows to names of PACKAGE
		/// objects.
		/// </summary>
		public string CreateForPackageProcedure()
		{
			string query;

			string bracket = "";
			string arrangeSchemaString = "";
			string arrangeAliasSchemaString = "";
			if (searchSchemaString != String.Empty)
			{
				// The fragment plus " and" fills both {0} places: the package subquery and the
				// outer WHERE.
				bracket = searchSchemaString + " and";
				arrangeSchemaString = "a." + bracket;
				arrangeAliasSchemaString = "AND a." + searchSchemaString;
			}

			// DBA views are used only when the flag is set and the server version number is 111000
			// or higher; otherwise the all_ views are queried.
			bool isDbaFilterView = connectionSupport.ServerInformation.ServerVersionNumber >= 111000;

			if (useDbaViews && isDbaFilterView)
			{
				query = String.Format(@"SELECT owner, package_name, object_name, object_type FROM(
                                        SELECT a.owner, a.package_name, a.object_name, MIN(a.POSITION) AS object_position, 'PACKAGE PROCEDURE' AS object_type
                                        FROM dba_arguments a, 
                                        (SELECT object_name FROM dba_objects
                                         WHERE {0} object_type = 'PACKAGE') b
                                        WHERE {0} a.package_name = b.object_name
                                        GROUP BY (a.owner, a.package_name, a.object_name, a.OVERLOAD) ) WHERE object_position > 0 ORDER BY 1, 2, 3", bracket, arrangeSchemaString, arrangeAliasSchemaString);
			}
			else
			{
				query = String.Format(@"SELECT owner, package_name, object_name, object_type FROM(
                                        SELECT a.owner, a.package_name, a.object_name, MIN(a.POSITION) AS object_position, 'PACKAGE PROCEDURE' AS object_type
                                        FROM all_arguments a, 
                                        (SELECT object_name FROM all_objects
                                         WHERE {0} object_type = 'PACKAGE') b
                                        WHERE {0} a.package_name = b.object_name
                                        GROUP BY (a.owner, a.package_name, a.object_name, a.OVERLOAD) ) WHERE object_position > 0 ORDER BY 1, 2, 3", bracket, arrangeSchemaString, arrangeAliasSchemaString);
			}

			return query;
		}

		/// <summary>
		/// A row with a null argument_name at position 0 is a function's return value. DISTINCT
		/// folds overloads sharing one name into a single row.
		/// </summary>
		public string CreateForPackageFunction()
		{
			string result;
			bool isDbaFilterView = connectionSupport.ServerInformation.ServerVersionNumber >= 111000;

			if (useDbaViews && isDbaFilterView)
			{
				result = String.Format(@"SELECT DISTINCT a.owner, a.package_name, a.object_name, 'PACKAGE FUNCTION' AS object_type 
FROM dba_arguments a, 
(SELECT object_name FROM dba_objects 
 WHERE {0} object_type = 'PACKAGE') b 
WHERE {0} a.package_name = b.object_name AND (argument_name IS NULL AND position = 0) 
ORDER BY 1, 2, 3", (searchSchemaString != String.Empty) ? searchSchemaString + " and" : "");
			}
			else
			{
				result = String.Format(@"SELECT DISTINCT a.owner, a.package_name, a.object_name, 'PACKAGE FUNCTION' AS object_type 
FROM all_arguments a, 
(SELECT object_name FROM all_objects 
 WHERE {0} object_type = 'PACKAGE') b 
WHERE {0} a.package_name = b.object_name AND (argument_name IS NULL AND position = 0) 
ORDER BY 1, 2, 3", (searchSchemaString != String.Empty) ? searchSchemaString + " and" : "");
			}

			return result;
		}

		/// <summary>
		/// Takes its own condition because the caller builds it on log_owner. Reads all_mview_logs
		/// when the server version number is 92000 or higher, and all_snapshot_logs otherwise.
		/// </summary>
		public string CreateForMaterializedViewLogs(string searchSchema)
		{
			return String.Format(@"SELECT log_owner, log_table, 'MATERIALIZED VIEW LOG' FROM {0} {1} 
ORDER BY 1, 2", connectionSupport.ServerInformation.ServerVersionNumber >= 92000 ? "sys.all_mview_logs" : "sys.all_snapshot_logs",	(searchSchema != String.Empty ? " where " + searchSchema : ""));
		}

		/// <summary>
		/// The provider calls this only for server version numbers below 92000, passing a condition
		/// built on owner.
		/// </summary>
		public string CreateForMaterializedView(string searchSchema)
		{
			return String.Format(useDbaViews ? @"SELECT owner, name, 'MATERIALIZED VIEW' FROM dba_snapshots {0} 
ORDER BY 1, 2" : @"SELECT owner, name, 'MATERIALIZED VIEW' FROM all_snapshots {0} 
ORDER BY 1, 2", (searchSchema != String.Empty ? " where " + searchSchema : ""));
		}

		public string CreateForIndexes()
		{
			return String.Format(useDbaViews ? @"SELECT owner, table_name, index_name, 'INDEX' FROM dba_indexes {0} 
ORDER BY 1, 2, 3" : @"SELECT owner, table_name, index_name, 'INDEX' FROM all_indexes {0} 
ORDER BY 1, 2, 3", (searchSchemaString != String.Empty ? " where " + searchSchemaString : ""));
		}

		/// <summary>
		/// A WHERE clause already exists here, so the fragment is joined with " AND ". Names
		/// starting with BIN$ or MLOG$_BIN$ are excluded. The last column is the raw
		/// constraint_type code, which the provider maps to a constraint kind.
		/// </summary>
		public string CreateForConstraint()
		{
			return String.Format(useDbaViews ? @"SELECT owner, table_name, constraint_name, constraint_type FROM dba_constraints 
WHERE constraint_type NOT IN ('O', 'V') {0}  AND constraint_name NOT LIKE 'BIN$%'  AND constraint_name NOT LIKE 'MLOG$_BIN$%'  AND table_name NOT LIKE 'BIN$%'  AND table_name NOT LIKE 'MLOG$_BIN$%' ORDER BY 1, 4, 2, 3" : @"SELECT owner, table_name, constraint_name, constraint_type FROM all_constraints 
WHERE constraint_type NOT IN ('O', 'V') {0}  AND constraint_name NOT LIKE 'BIN$%'  AND constraint_name NOT LIKE 'MLOG$_BIN$%'  AND table_name NOT LIKE 'BIN$%'  AND table_name NOT LIKE 'MLOG$_BIN$%' ORDER BY 1, 4, 2, 3", (searchSchemaString != String.Empty ? " AND " + searchSchemaString : ""));
		}

		/// <summary>
		/// The literal 'column' is lowercase to match the case label in the provider's type
		/// mapping.
		/// </summary>
		public string CreateForColumn()
		{
			return String.Format(useDbaViews ? @"SELECT owner, table_name, column_name, 'column' FROM dba_tab_columns
                           WHERE table_name NOT LIKE 'BIN$%'
                             AND table_name NOT LIKE 'MLOG$_BIN$%' {0} ORDER BY 1, 2, 3" 
: @"SELECT owner, table_name, column_name, 'column' FROM all_tab_columns
                        WHERE table_name NOT LIKE 'BIN$%'
                          AND table_name NOT LIKE 'MLOG$_BIN$%' {0} ORDER BY 1, 2, 3", (searchSchemaString != String.Empty ? " AND " + searchSchemaString : ""));}
	}
}
