/*
 * Builds the Oracle server scope from catalog queries. The root query turns each user into a
 * database declaration hidden from the right panel, and keeps the user matching the connection's
 * database as describingContext.Database. The five later queries, each filtered to that owner, add
 * objects, package members, columns, standalone-routine arguments and packaged-routine arguments.
 * Row handlers find their parents through describingContext lists keyed by object id, which
 * earlier handlers fill, so the order in GetQueries and the ORDER BY clauses must stay in step.
 * Overloaded routines become same-named child declarations, and a function's position-0 argument
 * sets its return type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Devart.Shell;

namespace Devart.DbForge.Repository.Oracle
{
    public class OracleServerScopeDescriber : ServerScopeDescriber
    {
        #region Private Fields ---------------------------------------------------------------------

        /// <summary>
        /// The list of supported object types.
        /// </summary>
        public static string SupportedObjectTypes = "('TABLE', 'VIEW', 'FUNCTION', 'PROCEDURE', 'PACKAGE', 'SEQUENCE')";

        /// <summary>
        /// The query to obtain the list of databases in Oracle.
        /// </summary>
        public static string DatabaseQuery =
            "SELECT\r\n  username\r\nFROM\r\n  sys.all_users\r\nORDER BY username;";

        /// <summary>
        /// The query to obtain the list of objects in Oracle.
        /// </summary>
        public static string ObjectsQuery =
            "SELECT\r\n  object_id,\r\n  object_name,\r\n  object_type\r\nFROM\r\n  sys.all_objects\r\nWHERE\r\n  owner = '{0}' AND UPPER(object_type) IN {1}\r\nORDER BY object_id, object_type;";

        /// <summary>
        /// The query to obtain the list of package members in Oracle.
        /// </summary>
        public static string PackageRoutinesQuery =
            "SELECT DISTINCT\r\n  aa.object_id package_id,\r\n  aa.object_name,\r\n  CASE WHEN f.object_name IS NOT NULL THEN 1 ELSE 0 END is_function\r\nFROM all_arguments aa\r\nLEFT JOIN (SELECT object_name FROM all_arguments WHERE owner = '{0}' AND package_name IS NOT NULL AND position = 0 AND data_level = 0) f\r\n  ON f.object_name = aa.object_name\r\nWHERE owner = '{0}' AND data_level = 0 AND package_name IS NOT NULL\r\nORDER BY package_id, aa.object_name;";

        /// <summary>
        /// The query to obtain the list of columns for tables/views in Oracle.
        /// </summary>
        public static string ColumnsQuery =
            "SELECT\r\n  ao.object_id owner_id,\r\n  atc.column_name,\r\n  CASE WHEN atc.nullable = 'Y' THEN 1 ELSE 0 END AS is_nullable,\r\n  atc.data_type,\r\n  atc.data_length,\r\n  atc.data_precision,\r\n  atc.data_scale\r\nFROM all_tab_columns atc\r\nINNER JOIN all_objects ao ON ao.object_name = atc.table_name AND ao.owner = atc.owner\r\nWHERE atc.owner = '{0}' AND UPPER(ao.object_type) IN ('TABLE', 'VIEW')\r\nORDER BY ao.object_id, ao.object_type, atc.column_id;";

        /// <summary>
        /// The query to obtain the list of parameters/arguments functions/procedures in Oracle.
        /// </summary>
        public static string ParametersQuery =
            "SELECT\r\n  object_id owner_id,\r\n  object_name owner_name,\r\n  argument_name name,\r\n  position,\r\n  CASE WHEN UPPER(in_out) = 'IN' THEN 0 ELSE 1 END is_out,\r\n  CASE WHEN overload IS NULL THEN 1 ELSE CAST(overload AS NUMBER) END overload,\r\n  data_type,\r\n  data_length,\r\n  data_precision,\r\n  data_scale\r\nFROM all_arguments\r\nWHERE owner = '{0}' AND data_level = 0 AND package_name IS {1} NULL\r\nORDER BY owner_id, owner_name, overload, position;";

        /// <summary>
        /// The query condition to obtain the list of parameters/arguments of functions/procedures that belong to packages in Oracle.
        /// </summary>
        private const string PackageCondition = "NOT";

        #endregion

        #region Protected Properties ---------------------------------------------------------------
        /// <summary>
        /// Returns an empty string, so this describer supplies no progress text of its own.
        /// </summary>
        protected override string ProgressMessage
        {
            get { return string.Empty; }
        }
        #endregion

        #region Overriden Methods ------------------------------------------------------------------

        /// <summary>
        /// Database and function declarations take their image from the Oracle image helper
        /// singleton; other kinds call DeclarationType.GetImageIndex directly.
        /// </summary>
        private int GetImageIndex(BitSet type)
        {
            return OracleDeclarationImageHelper.Instance.GetImageIndex(type, null);
        }

        /// <summary>
        /// Gives the base describer an Oracle-specific executor for each query script.
        /// </summary>
        protected override QueryExecutor CreateExecutor(string script, IDataConnectionSupport connectionSupport)
        {
            return new OracleQueryExecutor(script, connectionSupport);
        }

        /// <summary>
        /// Refines lookups for package members: with a package id and a member name, it scans
        /// PackageLevelObjects from the stored counter and compares names ordinally. An equal name
        /// becomes the result and moves the counter to it; a greater name stops the scan and keeps
        /// the base result. This scan only moves the counter forward, so callers must ask for
        /// members in the list's own order. The package-routine and parameter queries supply that
        /// order by sorting on package id and then name.
        /// </summary>
        protected override DeclarationInfo GetNextDeclarationInfo(BitSet type, params object[] declarationIds)
        {
            // The base lookup runs first for every type; the block below only adjusts it for
            // package members.
            DeclarationInfo result = base.GetNextDeclarationInfo(type, declarationIds);

            // searching for position of namespace or object
            if (result != null && declarationIds.Length == 2 && type == DeclarationType.PackageLevelObjects)
            {
                // next declaration id is the second in the list
                // the first declaration id is package id
                string nextDeclarationId = (string)declarationIds[1];
                // The counter is read after the base call, so the scan starts wherever the base
                // lookup left it.
                int startIndex = describingContext.GetCounter(type);
                List<DeclarationInfo> declarations = describingContext.GetDeclarations(type);
                // findinding object position
                for (int i = startIndex; i < declarations.Count; i++)
                {
                    DeclarationInfo parentInfo = declarations[i];

                    // getting parent object name and comparing with
                    int comparisonResult =
                        string.CompareOrdinal(parentInfo.Declaration.Name, nextDeclarationId);

                    // Example: with members A, C and D and a lookup for C, A compares lower and is
                    // passed over; C matches and its index becomes the counter, so the next lookup
                    // begins at C.
                    if (comparisonResult == 0)
                    {
                        // sets the list of members
                        IList<IDeclaration> members = GetMembers((CompositeDeclaration)parentInfo.Declaration);
                        result = parentInfo;
                        startIndex = i;
                        break;
                    }
                    else if (comparisonResult > 0)
                    {
                        // Names are sorted, so once a greater name appears the wanted member
                        // cannot follow, and the counter keeps its starting value.
                        break;
                    }
                }
                // sets the new position
                describingContext.SetCounter(type, startIndex);
            }

            return result;
        }

        /// <summary>
        /// Only the user list is queried at the root. Its handler sets describingContext.Database,
        /// which ReadObjectDeclarations needs before it can attach anything.
        /// </summary>
        protected override IList<ServerScopeDeclarationsQuery> GetRootQueries(IServerInformation serverInformation)
        {
            List<ServerScopeDeclarationsQuery> result = new List<ServerScopeDeclarationsQuery>();
            result.Add(new ServerScopeDeclarationsQuery(DatabaseQuery, ReadDatabaseDeclarations));
            return result;
        }

        /// <summary>
        /// Order matters here. Objects come first because they fill the Package and
        /// SchemaLevelObjects lists, and package members then fill PackageLevelObjects. Columns and
        /// standalone arguments look up SchemaLevelObjects, and packaged arguments look up
        /// PackageLevelObjects. GetQuery puts the owner name into {0} of each script.
        /// </summary>
        protected override IList<ServerScopeDeclarationsQuery> GetQueries(IServerInformation serverInformation)
        {
            List<ServerScopeDeclarationsQuery> result = new List<ServerScopeDeclarationsQuery>();
            result.Add(new ServerScopeDeclarationsQuery(GetQuery(ObjectsQuery, SupportedObjectTypes), ReadObjectDeclarations));
            result.Add(new ServerScopeDeclarationsQuery(GetQuery(PackageRoutinesQuery), ReadPackageMembersDeclarations));
            result.Add(new ServerScopeDeclarationsQuery(GetQuery(ColumnsQuery), ReadColumnDeclarations));
            // An empty second argument yields "package_name IS  NULL", which selects arguments of
            // standalone routines; the next line passes NOT to select packaged ones.
            result.Add(new ServerScopeDeclarationsQuery(GetQuery(ParametersQuery, string.Empty), ReadArgumentDeclarations));
            result.Add(new ServerScopeDeclarationsQuery(GetQuery(ParametersQuery, PackageCondition), this.ReadParameterDeclarations));
            return result;
        }

        private void ReadDatabaseDeclarations(IDataReader reader, IServerInformation information)
        {
            string name = reader.GetString(reader.GetOrdinal("username"));
            BitSet type = DeclarationType.Database;
            CompositeDeclaration declaration = new CompositeDeclaration(name, type, GetImageIndex(type));
            declaration.LoadUpInfo = new LoadUpInfo(true); // do not try to deep describe declarations.
            declaration.LoadUpInfo.SetStatus(
                DeclarationLoadUpType.RightPanelDeclaration, false); // hides from the right panel
            // Every user is added to the scope, but only the one whose name matches the
            // connection's database becomes the parent of later object declarations.
            this.scope.AddDeclaration(declaration);
            if (this.NamesEquals(name, this.ConnectionSupport.Database))
                this.describingContext.Database = declaration;
        }

        /// <summary>
        /// Handles one ObjectsQuery row. GetDeclarationType throws for any object_type outside its
        /// six cases, which match SupportedObjectTypes.
        /// </summary>
        private void ReadObjectDeclarations(IDataReader reader, IServerInformation information)
        {
            int declarationId = reader.GetInt32(reader.GetOrdinal("object_id"));
            string name = reader.GetString(reader.GetOrdinal("object_name"));
            BitSet type = GetDeclarationType(reader.GetString(reader.GetOrdinal("object_type")));
            CompositeDeclaration declaration = (type == DeclarationType.Function) ? new FunctionDeclaration(name, type, GetImageIndex(type)) : new CompositeDeclaration(name, type, DeclarationType.GetImageIndex(type));

            // Sequences receive CURRVAL and NEXTVAL as built-in function members.
            if (type == DeclarationType.Sequence)
            {
                declaration.AddDeclaration(new FunctionDeclaration("CURRVAL", DeclarationType.BuiltInFunction, DeclarationType.GetImageIndex(DeclarationType.Function)));
                declaration.AddDeclaration(new FunctionDeclaration("NEXTVAL", DeclarationType.BuiltInFunction, DeclarationType.GetImageIndex(DeclarationType.Function)));
            }

            // Relies on the root query having set describingContext.Database. The object is filed
            // under its object_id in either the Package list or the SchemaLevelObjects list for
            // later parent lookups.
            describingContext.Database.AddDeclaration(declaration);
            if (type == DeclarationType.Package)
                describingContext.GetDeclarations(DeclarationType.Package).Add(new DeclarationInfo(declarationId, declaration));
            else
                describingContext.GetDeclarations(DeclarationType.SchemaLevelObjects).Add(new DeclarationInfo(declarationId, declaration));
            scope.AddDeclaration(declaration);
        }

        /// <summary>
        /// Handles one PackageRoutinesQuery row; is_function decides between a function and a
        /// procedure declaration.
        /// </summary>
        private void ReadPackageMembersDeclarations(IDataReader reader, IServerInformation information)
        {
            int packageId = reader.GetInt32(reader.GetOrdinal("package_id"));
            string name = reader.GetString(reader.GetOrdinal("object_name"));
            BitSet type = reader.GetBoolean(reader.GetOrdinal("is_function")) ? DeclarationType.Function : DeclarationType.Procedure;
            CompositeDeclaration declaration = (type == DeclarationType.Function) ? new FunctionDeclaration(name, type, GetImageIndex(type)) : new CompositeDeclaration(name, type, DeclarationType.GetImageIndex(type));
            // Finds the owning package by id among the Package entries filed by
            // ReadObjectDeclarations.
            DeclarationInfo parentInfo = GetNextDeclarationInfo(DeclarationType.Package, packageId);
            if (parentInfo != null)
            {
                ((CompositeDeclaration)parentInfo.Declaration).AddDeclaration(declaration);
                scope.AddDeclaration(declaration);
            }

            // The member is filed under its package id even when no package was found. This keeps
            // PackageLevelObjects in the query's package-id-and-name order, which
            // GetNextDeclarationInfo scans.
            describingContext.GetDeclarations(DeclarationType.PackageLevelObjects).Add(new DeclarationInfo(packageId, declaration));
        }

        private void ReadColumnDeclarations(IDataReader reader, IServerInformation information)
        {
            int ownerId = reader.GetInt32(reader.GetOrdinal("owner_id"));
            string columnName = reader.GetString(reader.GetOrdinal("column_name"));
            OracleDataTypeInfo dataTypeInfo = GetOracleDataTypeInfo(reader);
            // Columns arrive sorted by owner id and column_id, so each table or view receives its
            // columns in definition order.
            DeclarationInfo parentInfo = GetNextDeclarationInfo(DeclarationType.SchemaLevelObjects, ownerId);
            if (parentInfo != null)
            {
                // create column declaration
                ColumnDeclaration columnDeclaration = new ColumnDeclaration(columnName, dataTypeInfo, DeclarationType.GetImageIndex(DeclarationType.Column));
                columnDeclaration.Properties = new DeclarationProperties();
                // The query's CASE gives is_nullable as 1 or 0, which is read here as a boolean
                // property.
                columnDeclaration.Properties.SetProperty("IsNullable", reader.GetBoolean(reader.GetOrdinal("is_nullable")));

                // get parent info by next object id
                CompositeDeclaration parentDeclaration = (CompositeDeclaration)parentInfo.Declaration;

                // add obtained column to the last obtained object
                parentDeclaration.AddDeclaration(columnDeclaration);
                scope.AddDeclaration(columnDeclaration);
            }
        }

        /// <summary>
        /// Standalone routine arguments: the parent is looked up by object id alone in
        /// SchemaLevelObjects.
        /// </summary>
        private void ReadArgumentDeclarations(IDataReader reader, IServerInformation information)
        {
            this.ReadParameterDeclarations(reader, false);
        }

        /// <summary>
        /// Packaged routine arguments: the parent is looked up by package id and routine name in
        /// PackageLevelObjects.
        /// </summary>
        private void ReadParameterDeclarations(IDataReader reader, IServerInformation information)
        {
            this.ReadParameterDeclarations(reader, true);
        }

        /// <summary>
        /// Shared body for both argument queries, where type selects the packaged path. The query
        /// returns overload as 1 when Oracle's overload column is NULL, so after subtracting one, 0
        /// means the first or only version.
        /// </summary>
        private void ReadParameterDeclarations(IDataReader reader, bool type)
        {
            int ownerId = reader.GetInt32(reader.GetOrdinal("owner_id"));
            string ownerName = reader.GetString(reader.GetOrdinal("owner_name"));
            // NULL for a function's result (position 0) and for the one row of a routine without
            // arguments.
            string name = this.GetValue<string>(reader, "name", null);
            bool isOut = reader.GetBoolean(reader.GetOrdinal("is_out"));
            int overload = reader.GetInt32(reader.GetOrdinal("overload")) - 1;
            int position = reader.GetInt32(reader.GetOrdinal("position"));
            OracleDataTypeInfo dataTypeInfo = this.GetOracleDataTypeInfo(reader);
            DeclarationInfo parentInfo = !type ? this.GetNextDeclarationInfo(DeclarationType.SchemaLevelObjects, ownerId) : this.GetNextDeclarationInfo(DeclarationType.PackageLevelObjects, ownerId, ownerName);

            if (parentInfo != null)
            {
                // get parent info by next object id
                CompositeDeclaration parentDeclaration = (CompositeDeclaration)parentInfo.Declaration;

                // find suitable overload
                IList<IDeclaration> overloads = this.GetMembers(parentDeclaration);
                // Overload k (k > 0) is the k-th member of the parent with the parent's name and
                // type: its first argument row adds it, and its later rows attach to it. Index 0
                // always uses the parent itself.
                if (overload > 0 && overload > overloads.Count)
                {
                    // Example: a row with overload column 2 gives overload 1. If the parent has no
                    // same-named members yet, Count is 0 and a new child is created; if one such
                    // member already exists, the row reuses overloads[0].
                    var overloadType = parentDeclaration.Type;
                    var declaration = overloadType == DeclarationType.Function
                                          ? new FunctionDeclaration(parentDeclaration.Name, overloadType, this.GetImageIndex(overloadType))
                                          : new CompositeDeclaration(parentDeclaration.Name, overloadType, DeclarationType.GetImageIndex(overloadType));
                    parentDeclaration.AddDeclaration(declaration);
                    this.scope.AddDeclaration(declaration);
                    // The remaining steps of this call attach the parameter or return type to the
                    // new overload rather than to the parent.
                    parentDeclaration = declaration;
                }
                else if (overload > 0)
                    parentDeclaration = (CompositeDeclaration)overloads[overload - 1];

                // A function's position-0 argument is its return value, so it sets the return type
                // instead of adding a parameter; a row without a name adds no parameter.
                if (parentDeclaration.Type == DeclarationType.Function && position == 0)
                {
                    ((FunctionDeclaration)parentDeclaration).DataTypeInfo = dataTypeInfo;
                }
                else if (name != null)
                {
                    // isOut is true for any in_out value other than IN, so IN OUT arguments count
                    // as out.
                    var parameterDeclaration = new ParameterDeclaration(name, dataTypeInfo, DeclarationType.GetImageIndex(DeclarationType.Parameter), isOut);
                    parentDeclaration.AddDeclaration(parameterDeclaration);
                    this.scope.AddDeclaration(parameterDeclaration);
                }
            }
        }

        /// <summary>
        /// ColumnsQuery and ParametersQuery both return data_type, data_length, data_precision and
        /// data_scale, so one reader serves both handlers.
        /// </summary>
        private OracleDataTypeInfo GetOracleDataTypeInfo(IDataReader reader)
        {
            string type = this.GetValue(reader, "data_type", "unknown");
            int precision = this.GetValue(reader, "data_precision", 0);
            int scale = this.GetValue(reader, "data_scale", 0);
            int length = this.GetValue(reader, "data_length", 0);
            OracleDataTypeInfo dataTypeInfo = new OracleDataTypeInfo(type, precision, scale, length);

            return dataTypeInfo;
        }

        /// <summary>
        /// Puts the owner name at {0} ahead of any extra arguments and doubles single quotes so it
        /// stays a valid SQL literal: A'B becomes A''B. A null DatabaseName is formatted as an
        /// empty string, which gives owner = ''.
        /// </summary>
        private string GetQuery(string format, params string[] additionalParameters)
        {
            List<string> items = new List<string>(additionalParameters);
            string databaseName = DatabaseName;
            items.Insert(0, databaseName == null ? null : databaseName.Replace("'", "''"));
            return string.Format(format, items.ToArray());
        }

        /// <summary>
        /// Asks for members of the declaration's own type; ReadParameterDeclarations uses this list
        /// as the overloads of a routine.
        /// </summary>
        private IList<IDeclaration> GetMembers(CompositeDeclaration declaration)
        {
            return declaration.GetMembers(declaration.Type);
        }

        /// <summary>
        /// Trims the value and matches it case-sensitively against the six names in
        /// SupportedObjectTypes. Anything else throws InvalidOperationException, so a type added to
        /// that list also needs a case here.
        /// </summary>
        private static BitSet GetDeclarationType(string objectType)
        {
            switch (objectType.Trim())
            {
                case "TABLE":
                    return DeclarationType.Table;
                case "VIEW":
                    return DeclarationType.View;
                case "FUNCTION":
                    return DeclarationType.Function;
                case "PROCEDURE":
                    return DeclarationType.Procedure;
                case "PACKAGE":
                    return DeclarationType.Package;
                case "SEQUENCE":
                    return DeclarationType.Sequence;
                default:
                    throw new InvalidOperationException("Object type is not supported");
            }
        }

        #endregion
    } // OracleServerScopeDescriber
}
