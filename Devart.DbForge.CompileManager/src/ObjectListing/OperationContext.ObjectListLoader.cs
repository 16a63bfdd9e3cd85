/*
 * Queries the Oracle data dictionary for objects of the configured types and owners. It splits
 * them into invalid items (primary) and valid items (secondary) in the shared operation context.
 * The view is DBA_OBJECTS or ALL_OBJECTS, depending on whether the server reports DBA privileges.
 * Type and owner names are quoted through the provider's name converter and inlined into the IN
 * clauses.
 */
using System;
using App.Context;
using System.Threading;
using System.Text;
using Devart.DbForge;
using Devart.DbForge.Utils;
using System.Data;
using System.Linq;
using App.Compile.Items;
using Devart.Shell;
using Devart.DbForge.Oracle;

namespace ObjectListing
{
    internal class ObjectListLoader : ScriptTaskBase
    {
        public ObjectListLoader(OperationContext operationContext)
            : base(operationContext)
        {
        }

        protected override void RunCore(CancellationToken token)
        {
            // The property value is unboxed to bool, so it must be present and boolean.
            var dbaQueries = (bool)context.DatabaseProvider().DataConnection().ServerInformation.GetProperty("HasDbaPrivileges") 
                ? "DBA_OBJECTS" 
                : "ALL_OBJECTS";

            var nameConverter = ServiceManager.GetContainer(context.DatabaseProvider().DataConnection().Provider).Resolve<ISchemaObjectNameConverter>();
            // Builds a comma-separated quoted list, adding the separator only once the builder is
            // non-empty. For example, PACKAGE and VIEW give 'PACKAGE', 'VIEW'.
            var tc = context.DatabaseProvider().ObjectTypes().Aggregate(new StringBuilder(),
                (b, schema) => b.AppendFormat("{0}'{1}'", b.Length > 0 ? ", " : null, nameConverter.DoubleStringQuote(schema))).ToString();
            var queryStr = context.DatabaseProvider().Owners().Aggregate(new StringBuilder(), 
                (builder, kind) => builder.AppendFormat("{0}'{1}'", builder.Length > 0 ? ", " : null, 
                nameConverter.DoubleStringQuote(kind))).ToString();
            string sqls =
                string.Format(
                    @"SELECT OWNER, OBJECT_NAME, OBJECT_TYPE, STATUS FROM {0}
WHERE OBJECT_TYPE IN({1}) AND OWNER IN({2})
ORDER BY OWNER, OBJECT_TYPE, OBJECT_NAME", dbaQueries, tc, queryStr);

            QueryHelper.ExecuteReader(context.DatabaseProvider().DataConnection(), sqls, delegate(IDataReader reader)
            {
                // Both lists are cleared inside the callback, so earlier results are replaced only
                // after the query has returned a reader.
                context.ItemSet().PrimaryItems().Clear();
                context.ItemSet().SecondaryItems().Clear();
                while (reader.Read())
                {
                    // Checked on every row. Cancelling leaves the lists holding only the rows read
                    // so far.
                    token.ThrowIfCancellationRequested();
                    var obj = new CompileItem();
                    obj.Name = reader.GetString(reader.GetOrdinal("OBJECT_NAME"));
                    obj.Type = reader.GetString(reader.GetOrdinal("OBJECT_TYPE"));
                    obj.Schema = reader.GetString(reader.GetOrdinal("OWNER"));
                    obj.Status = reader.GetString(reader.GetOrdinal("STATUS"));

                    // The comparison ignores case, and any status other than VALID puts the item
                    // in the primary (invalid) list.
                    if (String.Compare(obj.Status, "VALID", true) == 0)
                    {
                        obj.SetKind(ObjectKind.Valid);
                        context.ItemSet().SecondaryItems().Add(obj);
                    }
                    else
                    {
                        obj.SetKind(ObjectKind.Invalid);
                        context.ItemSet().PrimaryItems().Add(obj);
                    }
                }
            });
        }
    }
}
