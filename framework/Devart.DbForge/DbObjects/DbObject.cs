using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Devart.Shell;
using Devart.Shell.Common.AsyncOperation;

namespace Devart.DbForge
{
	/// <summary>
	/// An object of a database: described from the server's data dictionary, scripted as DDL.
	/// </summary>
	public interface IDbObject
	{
		string Name { get; }

		/// <summary>
		/// The schema the object belongs to.
		/// </summary>
		string Owner { get; }

		/// <summary>
		/// The model's type name, e.g. "Table", "PackageBody".
		/// </summary>
		string ObjectType { get; }

		/// <summary>
		/// The schema within the object's database, as its own part of a name; an Oracle owner is
		/// the database, so none.
		/// </summary>
		string SchemaName { get; }

		/// <summary>
		/// The quoted schema-qualified name.
		/// </summary>
		string FullName { get; }

		/// <summary>
		/// The object this one is part of (the package of a packaged routine); null for most.
		/// </summary>
		IDbObject OwnerObject { get; }
		IDataConnectionSupport ConnectionSupport { get; }

		/// <summary>
		/// Reads the object from the server: the first time, and again when refresh is set.
		/// </summary>
		void Describe(bool refresh, IOptionGroup options);
		object GetObjectId();

		/// <summary>
		/// The object's CREATE script, built from its description.
		/// </summary>
		string GetDdlText(IOptionGroup options);

		/// <summary>
		/// The path of its node below its connection, e.g. "SCOTT\Tables\EMP".
		/// </summary>
		string GetPath();
	}

	/// <summary>
	/// The schemas a listing covers.
	/// </summary>
	public enum SchemaType
	{
		All,
		Default
	}

	/// <summary>
	/// An object that holds other objects, such as a schema.
	/// </summary>
	public interface IContainerObject
	{
		IList CreateChildren(IList list, object filter, bool ignoreFilter, SchemaType schemaType, IAsyncOperation operation);
	}
}

namespace Devart.DbForge.DbObjects
{
	public abstract class DbObject : IDbObject
	{
		private bool described;

		protected DbObject(IDataConnectionSupport connectionSupport, string owner, string name, string objectType, string serverObjectType)
		{
			ConnectionSupport = connectionSupport;
			Owner = owner;
			Name = name;
			ObjectType = objectType;
			ServerObjectType = serverObjectType;
		}

		public string Name { get; set; }
		public string Owner { get; private set; }

		/// <summary>
		/// Whether the object is new: made in an editor, not on the server yet.
		/// </summary>
		public bool IsNotCreated { get; set; }

		public IServerInformation ServerInformation
		{
			get { return ConnectionSupport.ServerInformation; }
		}
		public string ObjectType { get; private set; }

		/// <summary>
		/// The server's type name, e.g. "TABLE", "PACKAGE BODY".
		/// </summary>
		public string ServerObjectType { get; private set; }

		public string SchemaName
		{
			get { return null; }
		}
		public IDataConnectionSupport ConnectionSupport { get; private set; }

		public virtual IDbObject OwnerObject
		{
			get { return null; }
		}

		public string FullName
		{
			get { return NameConverter.Build(new[] { Owner, Name }); }
		}

		protected static ISchemaObjectNameConverter NameConverter
		{
			get { return ServiceManager.GetContainer(Constants.OracleProviderId).Resolve<ISchemaObjectNameConverter>(); }
		}

		public void Describe()
		{
			Describe(false, null);
		}

		public void Describe(bool refresh, IOptionGroup options)
		{
			if (described && !refresh || IsNotCreated)
				return;
			DoDescribe();
			described = true;
		}

		protected abstract void DoDescribe();

		protected abstract string BuildDdl();

		public string GetDdlText(IOptionGroup options)
		{
			Describe(false, options);
			ScriptOptions = options;
			return BuildDdl();
		}

		/// <summary>
		/// The options of the script being built; null for the defaults.
		/// </summary>
		protected IOptionGroup ScriptOptions { get; private set; }

		/// <summary>
		/// The name the script gives the object: with its schema, unless the options' UseSchemaNamePrefix
		/// is off.
		/// </summary>
		protected string ScriptName
		{
			get { return ScriptOptions == null || ScriptOptions.GetValue<bool>("UseSchemaNamePrefix") ? FullName : QuoteName(Name); }
		}

		/// <summary>
		/// The statements that turn the target (the object as the server has it) into this one; the
		/// objects that are edited say.
		/// </summary>
		public virtual string GetAlterText(IDbObject target)
		{
			return string.Empty;
		}

		/// <summary>
		/// A copy to edit.
		/// </summary>
		public virtual DbObject Clone()
		{
			return (DbObject)MemberwiseClone();
		}

		public object GetObjectId()
		{
			return Owner + "." + Name + "." + ObjectType;
		}

		public virtual string GetPath()
		{
			return Owner + "\\" + DbObjectManager.GetFolderName(ServerObjectType) + "\\" + Name;
		}

		/// <summary>
		/// A name quoted where Oracle needs it.
		/// </summary>
		internal static string QuoteName(string name)
		{
			return NameConverter.Validate(name, ValidateOptions.WithQuoting);
		}

		internal static string QuoteList(IEnumerable<string> names)
		{
			return string.Join(", ", names.Select(QuoteName));
		}

		internal static string BuildName(string owner, string name)
		{
			return NameConverter.Build(new[] { owner, name });
		}

		/// <summary>
		/// Runs a query whose values (named :p0, :p1, ...) are the arguments, row by row.
		/// </summary>
		protected internal void Query(string sql, Action<IDataReader> row, params object[] values)
		{
			QueryHelper.Query(ConnectionSupport, sql, row, values);
		}

		protected static string ReadText(IDataReader reader, string column)
		{
			object value = reader[column];
			return value == DBNull.Value ? null : Convert.ToString(value);
		}

		protected static int? ReadNumber(IDataReader reader, string column)
		{
			object value = reader[column];
			return value == DBNull.Value ? (int?)null : Convert.ToInt32(value);
		}

		/// <summary>
		/// The text of a PL/SQL object as the server keeps it, line by line.
		/// </summary>
		protected string ReadSource(string type)
		{
			StringBuilder source = new StringBuilder();
			Query("SELECT TEXT FROM ALL_SOURCE WHERE OWNER = :p0 AND NAME = :p1 AND TYPE = :p2 ORDER BY LINE", reader => source.Append(ReadText(reader, "TEXT")), Owner, Name, type);
			return source.ToString();
		}

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// The objects of one type in a schema: a folder of the Database Explorer.
	/// </summary>
	public class DbObjectCollection : IDbObjectCollection
	{
		private static readonly Dictionary<string, string> itemTypes = new Dictionary<string, string>
		{
			{ "TABLE", "Table" }, { "VIEW", "View" }, { "MATERIALIZED VIEW", "MaterializedView" }, { "PROCEDURE", "Procedure" },
			{ "FUNCTION", "Function" }, { "PACKAGE", "Package" }, { "TRIGGER", "Trigger" }, { "TYPE", "ObjectType" },
			{ "SEQUENCE", "Sequence" }, { "SYNONYM", "Synonym" }
		};

		public DbObjectCollection(IDbObject ownerObject, string serverObjectType)
		{
			OwnerObject = ownerObject;
			ServerObjectType = serverObjectType;
			ItemType = itemTypes[serverObjectType];
		}

		public IDataConnectionSupport ConnectionSupport
		{
			get { return OwnerObject.ConnectionSupport; }
		}

		public IDbObject OwnerObject { get; private set; }
		public string ItemType { get; private set; }
		public string ServerObjectType { get; private set; }
	}

	/// <summary>
	/// Makes the objects of a schema, and the explorer folder each type goes into.
	/// </summary>
	public class DbObjectManager
	{
		private static readonly Dictionary<string, string> folders = new Dictionary<string, string>
		{
			{ "TABLE", "Tables" }, { "VIEW", "Views" }, { "MATERIALIZED VIEW", "MaterializedViews" }, { "PROCEDURE", "Procedures" },
			{ "FUNCTION", "Functions" }, { "PACKAGE", "Packages" }, { "PACKAGE BODY", "Packages" }, { "TRIGGER", "Triggers" },
			{ "TYPE", "Types" }, { "TYPE BODY", "Types" }, { "SEQUENCE", "Sequences" }, { "SYNONYM", "Synonyms" }
		};

		/// <summary>
		/// The object types the explorer shows, in their folders' order.
		/// </summary>
		public static readonly string[] FolderTypes = { "TABLE", "VIEW", "MATERIALIZED VIEW", "PROCEDURE", "FUNCTION", "PACKAGE", "TRIGGER", "TYPE", "SEQUENCE", "SYNONYM" };

		internal static bool HasFolder(string objectType)
		{
			return folders.ContainsKey(objectType);
		}

		public static string GetFolderName(string objectType)
		{
			string key;
			return folders.TryGetValue(objectType, out key) ? GlossaryRes.ResourceManager.GetString(key) : objectType;
		}

		/// <summary>
		/// The object of a type, not described yet; null for a type the model does not know.
		/// </summary>
		public static IDbObject CreateObject(IDataConnectionSupport connectionSupport, string owner, string name, string objectType)
		{
			return Oracle.OracleObjectFactory.Create(connectionSupport, owner, name, objectType);
		}

		/// <summary>
		/// The objects the container holds.
		/// </summary>
		public IList CreateChildren(IDbCommand command, IContainerObject container, bool ignoreFilter, SchemaType schemaType, IAsyncOperation operation)
		{
			return container.CreateChildren(new ArrayList(), null, ignoreFilter, schemaType, operation);
		}
	}
}
