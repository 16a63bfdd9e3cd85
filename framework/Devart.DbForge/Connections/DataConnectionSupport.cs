using System;
using System.Data;
using System.Linq;
using Devart.DbForge.DbObjects;
using Devart.DbForge.DbObjects.Oracle;
using Devart.Shell;

namespace Devart.DbForge
{
	/// <summary>
	/// What every connection's session offers: its objects by name and type.
	/// </summary>
	public abstract class DataConnectionSupport : ExplorerHierarchy, IDataConnectionSupport
	{
		private readonly DbObjectManager dbObjectManager = new DbObjectManager();
		private readonly DbObjectNodeFactory nodeFactory = new DbObjectNodeFactory();
		private readonly DbObjectFactory factory = new DbObjectFactory();
		private DbObjects.Oracle.OracleSecurity security;

		public abstract bool IsOpen { get; }
		public abstract Guid Provider { get; }
		public abstract IDataConnection DataConnection { get; }
		public abstract string Database { get; }
		public abstract IServerInformation ServerInformation { get; }
		public abstract string ServerVersion { get; }
		public abstract void Open();
		public abstract void Close();
		public abstract Data.IDbCommandExtension CreateCommand(string sql);
		public abstract IDbConnection LockIDbConnection(object owner);
		public abstract void UnlockIDbConnection(IDbConnection connection, bool close);
		public abstract event EventHandler Closing;

		public void OpenFromAsyncOperation(Devart.Shell.Common.AsyncOperation.AsyncOperation operation)
		{
			if (!IsOpen)
				Open();
		}

		/// <summary>
		/// An error is fatal when the session was lost with it.
		/// </summary>
		public bool IsFatalError(Exception exception)
		{
			return !IsOpen;
		}

		public IDbObject FindDatabase(string name, object reserved)
		{
			return CreateObjectByType(name, false, false, true, null, new[] { "Database" }) as IDbObject;
		}

		public SchemaType SchemaType
		{
			get { return SchemaType.All; }
		}

		public DbObjectNodeFactory DbObjectNodeFactory
		{
			get { return nodeFactory; }
		}

		public DbObjectFactory Factory
		{
			get { return factory; }
		}

		public IHierarchy Hierarchy
		{
			get { return this; }
		}

		public object GetProperty(string name)
		{
			return name == "SecurityObject" ? security ?? (security = new DbObjects.Oracle.OracleSecurity(this)) : null;
		}

		public object DbObjectManager
		{
			get { return dbObjectManager; }
		}

		public void Dispose()
		{
			Close();
		}

		public object CreateObjectByType(string name, bool describe, bool reserved, bool quoted, string ownerObjectType, string[] types)
		{
			ISchemaObjectNameConverter converter = ServiceManager.GetContainer(Provider).Resolve<ISchemaObjectNameConverter>();
			string[] parts = converter.Split(name);
			Func<string, bool> wanted = type => types == null || types.Any(t => string.Equals(t, type, StringComparison.OrdinalIgnoreCase));
			if (wanted("Database") && types != null)
				return new OracleSchema(this, parts[parts.Length - 1]);
			if (wanted("User") && types != null)
				return new OracleUser(null, parts[parts.Length - 1], this, null);
			string owner = parts.Length > 1 ? parts[0] : Database, objectName = parts[parts.Length > 1 ? 1 : 0];
			if (parts.Length > 2)
			{
				// A column, index or constraint of a table; else a routine of a package.
				OracleTable table = CreateObjectByType(converter.Build(new[] { owner, objectName }), describe, reserved, quoted, null, new[] { "Table" }) as OracleTable;
				if (table != null)
					return new OracleTableChild(table, parts[2], types?.FirstOrDefault());
				OraclePackage package = new OraclePackage(this, owner, objectName);
				package.Describe();
				return package.ProcAndFunc.FirstOrDefault(p => wanted(p.ObjectType) && converter.Compare(p.Name, parts[2], ValidateOptions.CompareQuoteSettings) == 0);
			}
			IDbObject found = null;
			QueryHelper.Query(this, "SELECT OBJECT_TYPE FROM ALL_OBJECTS WHERE OWNER = :p0 AND OBJECT_NAME = :p1 ORDER BY OBJECT_TYPE", reader =>
			{
				IDbObject candidate = found == null ? DbObjects.DbObjectManager.CreateObject(this, owner, objectName, reader.GetString(0)) : null;
				if (candidate != null && wanted(candidate.ObjectType))
					found = candidate;
			}, owner, objectName);
			if (found != null && describe)
				found.Describe(false, null);
			return found;
		}

		/// <summary>
		/// The described object of one of the types given.
		/// </summary>
		public IDbObject DescribeDatabaseObject(string fullName, bool describe, string[] types)
		{
			return CreateObjectByType(fullName, describe, false, true, null, types) as IDbObject;
		}
	}
}
