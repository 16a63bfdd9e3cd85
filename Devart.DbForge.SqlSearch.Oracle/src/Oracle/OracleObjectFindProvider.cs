/*
 * Implements the Oracle side of object and data search. SearchOperation builds a schema condition
 * from OwnerObjects and runs one general query over dba_objects or all_objects for tables, views
 * and most source kinds. Unless it is searching data, it then runs FindObjectQueryFactory queries
 * for the remaining kinds, checking for cancellation between them. SearchQuery reads every result
 * set by column position, maps the last column through GetType, and then does one of three things
 * depending on the mode: searches data, adds a name result, or collects objects for
 * FullTextSearch. The connection's HasDbaPrivileges property decides between dba_ and all_ views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Devart.DbForge.DbObjects;
using Devart.DbForge.DbObjects.Oracle;
using Devart.DbForge.Utils;
using System.Data;
using Devart.DbForge.Data;
using Devart.Shell;
using Devart.Shell.Common.AsyncOperation;
using Devart.DbForge.Oracle;

namespace Devart.DbForge.Oracle
{
	internal class OracleObjectFindProvider : DbObjectFindProvider
	{
		private string[] typesGeneral = new string[] { "Table", "View", "MaterializedView" };
		private string[] typesSource = new string[] { "Function", "Procedure", "Trigger", "Sequence", "MaterializedViewLog", "Package", "PackageBody", "TableType", "ArrayType", 
			"ObjectType", "TypeBody", "Cluster" };
		private string[] typesName = new string[] { "Column", "Index", "Constraint", "Synonym" };

		#region IObjectFindProvider members

		/// <summary>
		/// Modes other than FullText and Name, such as Data, get only the three general types.
		/// FullText adds the 12 source types. Name adds those plus the 4 name-only types, giving 19
		/// entries.
		/// </summary>
		public override List<string> GetSearchObjectTypes(ObjectSearchMode mode)
		{
			List<string> result = new List<string>();
			result.AddRange(typesGeneral);
			if (mode == ObjectSearchMode.FullText || mode == ObjectSearchMode.Name)
				result.AddRange(typesSource);
			if (mode == ObjectSearchMode.Name)
				result.AddRange(typesName);					
			return result;
		}

		/// <summary>
		/// Compares the schema name to SYS and SYSTEM, ignoring case.
		/// </summary>
		public override bool IsSystemDatabase(string database)
		{
			return String.Compare(database, "SYS", StringComparison.InvariantCultureIgnoreCase) == 0 ||
				   String.Compare(database, "SYSTEM", StringComparison.InvariantCultureIgnoreCase) == 0;
		}

		/// <summary>
		/// The general query is built with searchData true, so only TABLE, VIEW and MATERIALIZED
		/// VIEW rows return, and anything that is not a table goes into views. Returns false when
		/// both sets are empty.
		/// </summary>
		public override bool GetObjectsForDataSearch(string owner, IAsyncOperation asyncCallback, out IEnumerable<string> tables, out IEnumerable<string> views)
		{
			ICollection<string> tablesCollection = new HashSet<string>();
			ICollection<string> viewsCollection = new HashSet<string>();
			List<string> objectTypes = new List<string> { "Table", "View", "MaterializedView" };
			// The property value is cast directly to bool, so it must hold a bool.
			bool isSuperUser = (bool)ConnectionSupport.ServerInformation.GetProperty("HasDbaPrivileges");
			ISchemaObjectNameConverter nameConverter = Devart.Shell.IocContainerExtentions.Resolve<ISchemaObjectNameConverter>(Devart.Shell.ServiceManager.GetContainer(ConnectionSupport.Provider));
			string schemaSearchString = GetSchemaSearchString("owner", new string[] { owner }, nameConverter);
			string sql = GetSearchQuery(objectTypes, isSuperUser, schemaSearchString, true);
			QueryHelper.ExecuteReader(ConnectionSupport, sql, delegate(IDataReader reader)
			{
				while (reader.Read())
				{
					// Cancellation surfaces as OperationCanceledException thrown from inside the
					// reader callback.
					if (asyncCallback.CancelRequested)
						throw new OperationCanceledException();
					string objName = reader.GetString(reader.GetOrdinal("object_name"));
					if (String.Compare(reader.GetString(reader.GetOrdinal("object_type")), "Table", true) == 0)
					{
						// Rows are ordered by owner, then object_type, so 'MATERIALIZED VIEW' rows
						// come before 'TABLE' rows. A table whose name was already read as a
						// materialized view is therefore kept out of tables.
						if (!viewsCollection.Contains(objName))
							tablesCollection.Add(objName);
					}
					else
						viewsCollection.Add(objName);
				}
			});
			tables = tablesCollection;
			views = viewsCollection;
			return tables.Any() || views.Any();
		}

		public override String GetTypeGroupName(String typeName)
		{
			return "General";
		}

		/// <summary>
		/// Returns the names of the Schemas container's children with duplicates removed. The
		/// HashSet gives the array no defined order.
		/// </summary>
		public override string[] GetAvailableDatabases()
		{
			List<DbForge.IDbObject> children = new List<DbForge.IDbObject>();
			OracleDataConnectionSupport support = (OracleDataConnectionSupport)ConnectionSupport;
			support.Schemas.CreateChildren(children, null, false, ConnectionSupport.SchemaType, null);
			HashSet<string> objects = new HashSet<string>();
			foreach (DbForge.IDbObject obj in children)
			{
				objects.Add(obj.Name);
			}
			return objects.ToArray<string>();
		}
		#endregion
		
		public override void Initialize()
		{
			// CreateChildren is called only while Schemas.Filled is false, and the list it fills
			// is not read here.
			if (!((OracleDataConnectionSupport)ConnectionSupport).Schemas.Filled)
			{
				List<object> children = new List<object>();
				((DbForge.IContainerObject)ConnectionSupport).CreateChildren(children, null, false, ConnectionSupport.SchemaType, null);
			}
		}

		/// <summary>
		/// Returns false when the type name is empty, BFILE, BLOB, LONG or REF, and true for every
		/// other type.
		/// </summary>
		protected override bool CheckColumnType(int typeId)
		{
			switch (OracleColumnType.GetTypeName(String.Empty, typeId))
			{
				case "":
				case "BFILE":
				case "BLOB":
				case "LONG":
				case "REF":
					return false;
				default:
					return true;
			}
		}

		/// <summary>
		/// Returns a LIKE template with {0} for the column and {1} for the pattern; without
		/// MatchCase the column is wrapped in UPPER. Example: an NCHAR column without MatchCase
		/// gives "UPPER({0}) Like '{1}' Escape N'\'". Types other than NVARCHAR2 and NCHAR use a
		/// plain '\' escape literal.
		/// </summary>
		protected override string GetSubCondition(int typeId)
		{
			String typeName = OracleColumnType.GetTypeName(String.Empty, typeId);
			String result;
			if (FindOptions.MatchCase)
				result = "{0} Like '{1}' ";
			else
				result = "UPPER({0}) Like '{1}' ";
			if (typeName == "NVARCHAR2" || typeName == "NCHAR")
				result += "Escape N'\\'";
			else
				result += "Escape '\\'";
			return result;
		}

		protected override void TuneDescriber(DbForge.IDbObjectDescriber describer)
		{
			base.TuneDescriber(describer);
			// After the base tuning, body groups are renamed to their owner's group: TypeBody to
			// ObjectType, PackageBody to Package.
			if (describer.GroupName == "TypeBody")
				describer.GroupName = "ObjectType";
			else if (describer.GroupName == "PackageBody")
				describer.GroupName = "Package";
		}

		protected override void CopyToDescribedObjects(SortedList<string, SortedList<string, System.Collections.IList>> objectsInfo, List<DbForge.IDbObject> describedObjects, 
																			  DbForge.IDbObjectDescriber describer, string groupName, string ownerName)
		{
			// When the describer's group is ObjectType but TypeBody was asked for (or Package and
			// PackageBody), each described type or package is replaced by its Body. Objects
			// without a body are removed, and all of this happens before the base copy.
			if ((describer.GroupName == "ObjectType" && groupName == "TypeBody") ||
				 describer.GroupName == "Package" && groupName == "PackageBody")
			{
				for (int j = 0; j < describer.DescribedObjects.Count; j++)
				{
					DbForge.IDbObject curObject = describer.DescribedObjects[j];
					if (curObject.ObjectType == "ObjectType")
					{
						OracleObjectType info = (OracleObjectType)describer.DescribedObjects[j];
						// After RemoveAt, j-- makes the loop revisit the index that the next
						// object moved into.
						if (info.Body != null)
							describer.DescribedObjects[j] = (DbForge.IDbObject)info.Body;
						else
							describer.DescribedObjects.RemoveAt(j--);
					}
					else if (curObject.ObjectType == "Package")
					{
						OraclePackage info = (OraclePackage)describer.DescribedObjects[j];
						if (info.Body != null)
							describer.DescribedObjects[j] = (DbForge.IDbObject)info.Body;
						else
							describer.DescribedObjects.RemoveAt(j--);
					}
				}
			}
			base.CopyToDescribedObjects(objectsInfo, describedObjects, describer, groupName, ownerName);
		}

		protected override void SearchOperation()
		{
			base.SearchOperation();
			operation.StatusText = SR.FindObjectForm_SearchStated;
			ISchemaObjectNameConverter nameConverter = IocContainerExtentions.Resolve<ISchemaObjectNameConverter>(ServiceManager.GetContainer(ConnectionSupport.Provider));
			string searchSchemaString = GetSchemaSearchString("owner", OwnerObjects, nameConverter);
			// This one flag picks dba_ or all_ views for the general query and for every factory
			// query.
			bool useDbaViews = (bool)ConnectionSupport.ServerInformation.GetProperty("HasDbaPrivileges");

			if (operation.CancelRequested)
				return;

			List<DbObjectInfo> searchedObjects = new List<DbObjectInfo>();

			// search all objects, included into the FindTypes list
			try
			{
				// In Data mode the general query keeps only tables, views and materialized views,
				// and the method returns right after running it.
				string searchObjectTypesSQL = GetSearchQuery(FindTypes, useDbaViews, searchSchemaString, operation.SearchMode == DbForge.ObjectSearchMode.Data ? true : false);

				// An empty string means no requested kind has an object_type condition, so no
				// general query runs.
				if (!String.IsNullOrEmpty(searchObjectTypesSQL))
					SearchQuery(searchedObjects, searchObjectTypesSQL, 0);

				// by Data, Name or FullText
				if (operation.SearchMode == DbForge.ObjectSearchMode.Data)
					return;

				FindObjectQueryFactory queryFactory = new FindObjectQueryFactory(useDbaViews, searchSchemaString, this.ConnectionSupport);
				// ObjectTypes
				if (FindTypes.Contains("ObjectType"))
				{
					SearchQuery(searchedObjects, queryFactory.CreateForObjectType(), 0);
				}

				if (operation.CancelRequested)
					return;

				bool containsArrayType = FindTypes.Contains("ArrayType");
				bool containsTableType = FindTypes.Contains("TableType");
				// Array and Table Types
				if (containsArrayType || containsTableType)
				{
					SearchQuery(searchedObjects, queryFactory.CreateForArrayTypeAndTableType(containsArrayType, containsTableType), 0);
				}

				if (operation.CancelRequested)
					return;

				// PackageProcedures
				if (FindTypes.Contains("Package") && FindTypes.Contains("Procedure"))
				{
					// Runs only when both Package and Procedure are requested. SearchQuery reads
					// the package name as the parent and maps the rows to Procedure.
					SearchQuery(searchedObjects, queryFactory.CreateForPackageProcedure(), 0);
				}

				if (operation.CancelRequested)
					return;

				// PackageFunctions
				if (FindTypes.Contains("Package") && FindTypes.Contains("Function"))
				{
					SearchQuery(searchedObjects, queryFactory.CreateForPackageFunction(), 0);
				}

				if (operation.CancelRequested)
					return;

				// Materialized view logs (as source is included materialized views)
				if (FindTypes.Contains("MaterializedViewLog"))
				{
					// Materialized view logs name their owner column log_owner, so the schema
					// condition is rebuilt on that column.
					string searchString = GetSchemaSearchString("log_owner", OwnerObjects, nameConverter);
					SearchQuery(searchedObjects, queryFactory.CreateForMaterializedViewLogs(searchString), 0);
				}

				if (operation.CancelRequested)
					return;

				// Materialized view for 8.1.7 databases
				if (ConnectionSupport.ServerInformation.ServerVersionNumber < 92000 && FindTypes.Contains("MaterializedView"))
				{
					// For server version numbers below 92000, materialized views are also read
					// from the snapshots view.
					string searchString = GetSchemaSearchString("owner", OwnerObjects, nameConverter);
					SearchQuery(searchedObjects, queryFactory.CreateForMaterializedView(searchString), 0);
				}

				if (operation.CancelRequested)
					return;

				// by name
				if (operation.SearchMode == DbForge.ObjectSearchMode.FullText)
					FullTextSearch(searchedObjects);
				else
				{
					// Indexes
					if (FindTypes.Contains("Index"))
					{
						// Indexes, constraints and columns are searched only in Name mode; in
						// FullText mode, FullTextSearch works on the objects collected so far.
						SearchQuery(searchedObjects, queryFactory.CreateForIndexes(), 0);
					}

					if (operation.CancelRequested)
						return;

					// Constraints
					if (FindTypes.Contains("Constraint"))
					{
						SearchQuery(searchedObjects, queryFactory.CreateForConstraint(), 0);
					}

					if (operation.CancelRequested)
						return;

					// Columns
					if (FindTypes.Contains("Column"))
					{
						SearchQuery(searchedObjects, queryFactory.CreateForColumn(), 0);
					}
				}
			}
			catch
			{
				// An exception raised after cancellation was requested is swallowed; any other
				// exception propagates.
				if (!operation.CancelRequested)
					throw;
			}
		}

		protected override string GetLookForDataQuery(string objectName, string wherePattern)
		{
			// wherePattern must begin with a WHERE clause, since " AND ROWNUM <= 500" is appended
			// to it; at most 500 rows are read per object.
			return String.Format("SELECT * FROM {0} {1} AND ROWNUM <= 500", objectName, wherePattern);
		}

		/// <summary>
		/// Each requested kind appends an object_type condition through GetObjectSearchString,
		/// which shares firstCondition by ref across the calls, and " )" closes the list. Returns
		/// an empty string when no kind is requested, and callers check for that.
		/// </summary>
		private string GetSearchQuery(List<string> findTypes, bool useDbaViews, string searchSchemaString, bool searchData)
		{
			string searchObjectsSQL = String.Empty, typeSearchCondition = String.Empty;

			bool firstCondition = false;
			StringBuilder objectsSearchBuilder = new StringBuilder();

			// Tables
			if (findTypes.Contains("Table"))
				objectsSearchBuilder.Append(GetObjectSearchString(ref firstCondition, " object_type", "'TABLE'"));

			// Views
			if (findTypes.Contains("View"))
				objectsSearchBuilder.Append(GetObjectSearchString(ref firstCondition, " object_type", "'VIEW'"));

			// Materialized Views
			if (((IPropertyProvider)ConnectionSupport.ServerInformation).IsPropertySupported("MaterializedView"))
				if (findTypes.Contains("MaterializedView"))
					objectsSearchBuilder.Append(GetObjectSearchString(ref firstCondition, " object_type", "'MATERIALIZED VIEW'"));

			// A data search needs only tables, views and materialized views, so synonyms and
			// source kinds are skipped.
			if (!searchData)
			{
				// Synonyms
				if (findTypes.Contains("Synonym"))
					objectsSearchBuilder.Append(GetObjectSearchString(ref firstCondition, " object_type", "'SYNONYM'"));

				// Sequences
				if (findTypes.Contains("Sequence"))
					objectsSearchBuilder.Append(GetObjectSearchString(ref firstCondition, " object_type", "'SEQUENCE'"));

				// Packages
				if (findTypes.Contains("Package"))
					objectsSearchBuilder.Append(GetObjectSearchString(ref firstCondition, " object_type", "'PACKAGE'"));

				// Package Bodies
				if (findTypes.Contains("PackageBody"))
					objectsSearchBuilder.Append(GetObjectSearchString(ref firstCondition, " object_type", "'PACKAGE BODY'"));

				// Types Bodies
				if (findTypes.Contains("TypeBody"))
					objectsSearchBuilder.Append(GetObjectSearchString(ref firstCondition, " object_type", "'TYPE BODY'"));

				// Procedures
				if (findTypes.Contains("Procedure"))
					objectsSearchBuilder.Append(GetObjectSearchString(ref firstCondition, " object_type", "'PROCEDURE'"));

				// Functions
				if (findTypes.Contains("Function"))
					objectsSearchBuilder.Append(GetObjectSearchString(ref firstCondition, " object_type", "'FUNCTION'"));

				// Triggers
				if (findTypes.Contains("Trigger"))
					objectsSearchBuilder.Append(GetObjectSearchString(ref firstCondition, " object_type", "'TRIGGER'"));

				// Clusters
				if (findTypes.Contains("Cluster"))
					objectsSearchBuilder.Append(GetObjectSearchString(ref firstCondition, " object_type", "'CLUSTER'"));
			}

			typeSearchCondition = objectsSearchBuilder.ToString();

			if (typeSearchCondition != String.Empty)
				typeSearchCondition += " )";

			// Example: with schema fragment S and type condition T, the WHERE reads "S and T";
			// without a fragment it is just T.
			string whereString = searchSchemaString;
			if (typeSearchCondition != String.Empty)
			{
				if (whereString != String.Empty)
					whereString += " and";
				whereString += typeSearchCondition;
			}

			if (typeSearchCondition != String.Empty)
			{
				if (useDbaViews)
					searchObjectsSQL = String.Format(@"SELECT owner, object_name, object_type FROM dba_objects WHERE {0} 
                            AND object_name NOT LIKE 'BIN$%'
                            AND object_name NOT LIKE 'MLOG$_BIN$%'
                            ORDER BY 1, 3, 2", whereString);
				else
					searchObjectsSQL = String.Format(@"SELECT owner, object_name, object_type FROM all_objects WHERE {0} 
                          AND object_name NOT LIKE 'BIN$%'
                          AND object_name NOT LIKE 'MLOG$_BIN$%'
                          ORDER BY 1, 3, 2", whereString);
			}
			return searchObjectsSQL;
		}

		/// <summary>
		/// Reads columns by position: the last column is the type string, the one before it is the
		/// object name, and all earlier columns fill owners. owners has two slots, so the queries
		/// passed here return three or four columns. Example: owner, table_name, index_name,
		/// 'INDEX' gives owners = [owner, table_name], name index_name, type Index.
		/// </summary>
		private void SearchQuery(List<DbObjectInfo> objects, string sql, int copyObjectsToSearch)
		{
			IDataReader reader = null;
			String[] owners = new String[2];
			String objectName, readType;


			int rowID = 0;
			string cursor = "";

			try
			{
				// by Object Name
				// Partial cleaning the label
				string tempText = operation.StatusText;
				operation.StatusText = " ";
				operation.StatusText = tempText;

				if (operation.CancelRequested)
					return;

				reader = QueryHelper.ExecuteReader(operation.Command, sql, ConnectionSupport.ServerInformation);

				// On a null reader or a cancellation the method returns; the finally block still
				// closes a non-null reader.
				if (reader == null || operation.CancelRequested) return;

				int ownerOffset, objOffset;

				// An empty pattern makes every row a match, listing all objects of the requested
				// kinds. Otherwise IsMatch gets a third argument that is true when MatchCase is
				// off or the mode is Data.
				bool wantNamesList = String.IsNullOrEmpty(objectSearchPattern);
				while (!reader.IsClosed && reader.Read())
				{
					cursor = "";
					ownerOffset = reader.FieldCount - 2;
					objOffset = reader.FieldCount - 1;
					rowID = -1;

					objectName = reader.GetString(ownerOffset);

					readType = reader.GetString(objOffset);

					string type = GetType(readType);

					// Both slots are cleared for each row, so owners[1] is null for three-column
					// rows.
					Array.Clear(owners, 0, 2);

					for (int s = 0; ownerOffset > s; s++)
						owners[s] = reader.GetString(s);

					// Checks if the object matches to the search criteria
					bool isMatch = wantNamesList || IsMatch(objectName, objectSearchPattern, FindOptions.MatchCase == false || operation.SearchMode == DbForge.ObjectSearchMode.Data);

					// When FindObjects has entries, only objects listed there are handled.
					// MaterializedView is looked up as View, and the key is owner.name, or
					// owner.parent.name when there is a parent.
					if (FindObjects != null && FindObjects.Count > 0)
					{
						if (type == "MaterializedView")
							type = "View";
						if (!FindObjects.ContainsKey(type))
							continue;

						string fullObjectName = String.IsNullOrEmpty(owners[1]) ? String.Format("{0}.{1}", owners[0], objectName) : String.Format("{0}.{1}.{2}", owners[0], owners[1], objectName);
						if (FindObjects[type].Contains(fullObjectName) == false)
							continue;
					}

					if (operation.CancelRequested)
						return;

					operation.StatusBarText(owners[0], objectName, false);

					if (isMatch)
					{
						// if looks for data with objectName then look for the data
						if (operation.SearchMode == DbForge.ObjectSearchMode.Data)
						{
							// In Data mode each matching object gets its own data search, with a
							// name converter resolved per row.
							ISchemaObjectNameConverter nc = Devart.Shell.IocContainerExtentions.Resolve<ISchemaObjectNameConverter>(Devart.Shell.ServiceManager.GetContainer(ConnectionSupport.Provider));
							DbObjectInfo obj = new DbObjectInfo(owners[0], null, objectName, type, null, null, nc);
							// looks for data
							LookForData(obj);
						}
						else if (operation.SearchMode == DbForge.ObjectSearchMode.Name)
						{
							// if we want list of founded objects
							operation.StatusBarText(owners[0], objectName, true);

							// rowID is -1 for every row, so AddResult receives -2 together with an
							// empty cursor.
							AddResult(owners[0], owners[1], null, objectName, type,
											rowID - 1, cursor);
						}
						else
						{
							// full text
							DbObjectInfo tmp = new DbObjectInfo(owners[0], String.Empty, objectName, type, String.Empty, String.Empty, this.nameConverter);
							// Full-text mode only collects objects here. When owners[1] holds a
							// parent name, the parent is added as well, with the same type.
							objects.Add(tmp);

							if (owners[1] != null)
							{
								DbObjectInfo tmp1 = new DbObjectInfo(owners[0], String.Empty, owners[1], type, String.Empty, String.Empty, this.nameConverter);
								objects.Add(tmp1);
							}
						}

						if (operation.CancelRequested)
							return;
					}
				}

			}
			finally
			{
				if (reader != null)
					reader.Close();
			}
		}

		/// <summary>
		/// Maps the strings in each query's last column to internal type names. PACKAGE PROCEDURE
		/// and PACKAGE FUNCTION become plain Procedure and Function, TYPE and OBJECT both become
		/// ObjectType, and unknown strings give "unknown type".
		/// </summary>
		private String GetType(String readType)
		{
			string type = null;

			switch (readType)
			{
				// TABLE
				case "TABLE":
					type = "Table";
					break;
				// VIEW
				case "VIEW":
					type = "View";
					break;
				// SYNONYM
				case "SYNONYM":
					type = "Synonym";
					break;

				// SEQUENCE
				case "SEQUENCE":
					type = "Sequence";
					break;

				case "PACKAGE":
					type = "Package";
					break;
				case "FUNCTION":
					type = "Function";
					break;
				case "PROCEDURE":
					type = "Procedure";
					break;
				case "TRIGGER":
					type = "Trigger";
					break;
				case "OBJECT":
					type = "ObjectType";
					break;
				case "VARYING ARRAY":
					type = "ArrayType";
					break;
				case "TABLE TYPE":
					type = "TableType";
					break;
				case "PACKAGE PROCEDURE":
					type = "Procedure";
					break;
				case "PACKAGE FUNCTION":
					type = "Function";
					break;
				// MATERIALIZED VIEW
				case "MATERIALIZED VIEW":
					type = "MaterializedView";
					break;
				case "MATERIALIZED VIEW LOG":
					type = "MaterializedViewLog";
					break;

				case "TYPE":
					type = "ObjectType";
					break;
				case "PACKAGE BODY":
					type = "PackageBody";
					break;
				case "TYPE BODY":
					type = "TypeBody";
					break;

				// CONSTRAINTS
				case "C":
					type = "CheckConstraint";
					break;
				// The constraint query returns raw constraint_type codes here; '?' and 'U' both
				// map to UniqueKey.
				case "?":
				case "U":
					type = "UniqueKey";
					break;
				case "P":
					type = "Primary";
					break;
				case "R":
					type = "ForeignKey";
					break;
				// COLUMN
				case "column":
					type = "Column";
					break;

				case "INDEX":
					type = "Index";
					break;

				case "CLUSTER":
					type = "Cluster";
					break;

				default:
					type = "unknown type";
					break;
			}

			return type;
		}
	}
}
