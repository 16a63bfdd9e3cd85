using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Collections;
using System.Threading;
using Devart.Data.Oracle;
using Devart.DbForge.DbObjects.Oracle;
using Devart.Shell;

namespace Devart.DbForge
{
	/// <summary>
	/// A saved connection and its node in the Database Explorer: below it, the schemas of its
	/// server.
	/// </summary>
	public sealed class DataConnection : Node, IDataConnection
	{
		private readonly OracleDataConnectionSupport connectionSupport;

		internal DataConnection(IHierarchy service, string key, string name, Guid provider, string server, string userId, string password)
			: base(service, null, name, null, 2001, node => ((DataConnection)node).connectionSupport.LoadSchemas())
		{
			Key = key;
			Provider = provider;
			Server = server;
			UserId = userId;
			Password = password;
			connectionSupport = new OracleDataConnectionSupport(this);
		}

		/// <summary>
		/// The registry subkey the connection is saved under.
		/// </summary>
		public string Key { get; private set; }
		public string Name { get { return Text; } }
		public Guid CategoryId { get { return Guid.Empty; } }
		public Guid Provider { get; private set; }
		public string Server { get; private set; }
		public string UserId { get; private set; }
		public string Password { get; private set; }

		public bool IsValid
		{
			get { return !string.IsNullOrEmpty(Server) && !string.IsNullOrEmpty(UserId); }
		}

		public IDataConnectionSupport ConnectionSupport
		{
			get { return connectionSupport; }
		}
	}

	/// <summary>
	/// A session of a connection on its Oracle server, and the explorer nodes below the connection.
	/// </summary>
	public sealed class OracleDataConnectionSupport : DataConnectionSupport, IContainerObject
	{
		private readonly DataConnection connection;
		private readonly object sessionLock = new object();
		private OracleConnection session;
		private ServerInformation serverInformation;

		public OracleDataConnectionSupport(DataConnection connection)
		{
			this.connection = connection;
			Schemas = new OracleSchemaCollection(this);
		}

		public override event EventHandler Closing;

		/// <summary>
		/// The server's schemas.
		/// </summary>
		public OracleSchemaCollection Schemas { get; private set; }

		public IList CreateChildren(IList list, object filter, bool ignoreFilter, SchemaType schemaType, IAsyncOperation operation)
		{
			return Schemas.CreateChildren(list, filter, ignoreFilter, schemaType, operation);
		}

		public override bool IsOpen
		{
			get { return session != null && session.State == ConnectionState.Open; }
		}

		public override Guid Provider
		{
			get { return connection.Provider; }
		}

		public override IDataConnection DataConnection
		{
			get { return connection; }
		}

		public override string Database
		{
			get { return IsOpen ? session.Database : connection.UserId.ToUpperInvariant(); }
		}

		public override IServerInformation ServerInformation
		{
			get
			{
				if (!IsOpen)
					Open();
				return serverInformation;
			}
		}

		public override string ServerVersion
		{
			get { return ((ServerInformation)ServerInformation).ServerVersion; }
		}

		protected override IList<Node> Roots
		{
			get { return connection.Children; }
		}

		public override IHierarchyWindow HierarchyWindow
		{
			get { return connection.ParentHierarchy.HierarchyWindow; }
			set { connection.ParentHierarchy.HierarchyWindow = value; }
		}

		public static string BuildConnectionString(string server, string userId, string password)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder["Server"] = server;
			builder["User Id"] = userId;
			builder["Password"] = password;
			return builder.ConnectionString;
		}

		public override void Open()
		{
			if (IsOpen)
				return;
			OracleConnection opened = new OracleConnection(BuildConnectionString(connection.Server, connection.UserId, connection.Password));
			opened.Open();
			session = opened;
			serverInformation = new ServerInformation(this);
		}

		public override void Close()
		{
			if (session != null)
			{
				Closing?.Invoke(this, EventArgs.Empty);
				session.Close();
			}
			session = null;
		}

		public override Data.IDbCommandExtension CreateCommand(string sql)
		{
			if (!IsOpen)
				Open();
			return new Data.DbCommandExtension(new OracleCommand(sql, session));
		}

		/// <summary>
		/// The session's connection, held until it is unlocked; another operation waits for it.
		/// </summary>
		public override IDbConnection LockIDbConnection(object owner)
		{
			Monitor.Enter(sessionLock);
			if (!IsOpen)
				Open();
			return session;
		}

		public override void UnlockIDbConnection(IDbConnection connection, bool close)
		{
			if (close)
				Close();
			Monitor.Exit(sessionLock);
		}

		/// <summary>
		/// The schemas (ALL_USERS) of a connection.
		/// </summary>
		internal static List<string> ReadSchemas(IDataConnectionSupport connection)
		{
			List<string> schemas = new List<string>();
			QueryHelper.ExecuteReader(connection, "SELECT USERNAME FROM ALL_USERS ORDER BY USERNAME", reader =>
			{
				while (reader.Read())
					schemas.Add(reader.GetString(0));
			});
			return schemas;
		}

		internal IEnumerable<Node> LoadSchemas()
		{
			return ReadSchemas(this).Select(schema => new Node(this, connection, schema, new OracleSchema(this, schema), 2002, LoadFolders));
		}

		private IEnumerable<Node> LoadFolders(Node schema)
		{
			return DbObjects.DbObjectManager.FolderTypes.Select(type => new Node(this, schema, DbObjects.DbObjectManager.GetFolderName(type), new DbObjects.DbObjectCollection((IDbObject)schema.NodeObject, type), 2003, LoadObjects));
		}

		private IEnumerable<Node> LoadObjects(Node folder)
		{
			List<Node> objects = new List<Node>();
			string schema = folder.ParentNode.Text;
			string objectType = ((DbObjects.DbObjectCollection)folder.NodeObject).ServerObjectType;
			QueryHelper.Query(this, "SELECT OBJECT_NAME FROM ALL_OBJECTS WHERE OWNER = :p0 AND OBJECT_TYPE = :p1 ORDER BY OBJECT_NAME", reader =>
			{
				IDbObject dbObject = DbObjects.DbObjectManager.CreateObject(this, schema, reader.GetString(0), objectType);
				objects.Add(new Node(this, folder, dbObject.Name, dbObject, DbForgeUtils.GetImageByType(dbObject.ObjectType), null));
			}, schema, objectType);
			return objects;
		}
	}

	/// <summary>
	/// The server's version and privileges, read when asked for.
	/// </summary>
	internal sealed class ServerInformation : IServerInformation, ICloneable
	{
		private readonly OracleDataConnectionSupport connection;
		private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

		public ServerInformation(OracleDataConnectionSupport connection)
			: this(connection, null)
		{
		}

		/// <summary>
		/// A server known by its version only, such as the one a project's scripts are for.
		/// </summary>
		public ServerInformation(string version)
			: this(null, version)
		{
		}

		private ServerInformation(OracleDataConnectionSupport connection, string version)
		{
			this.connection = connection;
			ServerVersion = version ?? Convert.ToString(Scalar("SELECT VERSION FROM V$INSTANCE"));
			ServerVersionNumber = GetServerVersionNumber(ServerVersion);
		}

		public string ServerVersion { get; private set; }
		public int ServerVersionNumber { get; private set; }

		public int GetServerVersionNumber(string version)
		{
			int[] numbers = (version ?? string.Empty).Split('.').Select(p => { int n; int.TryParse(p, out n); return n; }).Concat(new int[4]).Take(4).ToArray();
			return numbers[0] * 10000 + numbers[1] * 1000 + numbers[2] * 100 + numbers[3];
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		private object Scalar(string sql)
		{
			using (IDbCommand command = connection.CreateCommand(sql))
				return command.ExecuteScalar();
		}

		/// <summary>
		/// HasDbaPrivileges: the session may read the DBA_ views; InstanceCount: the instances of a
		/// cluster; MaterializedView: the server has materialized views; SupportsDisconnectSession,
		/// SupportsUserAuthentication: the server (9i and later) can disconnect a session and
		/// authenticate users externally or globally.
		/// </summary>
		public object GetProperty(string name)
		{
			object value;
			if (properties.TryGetValue(name, out value))
				return value;
			switch (name)
			{
				case "HasDbaPrivileges":
					value = Convert.ToInt32(Scalar("SELECT COUNT(*) FROM SESSION_PRIVS WHERE PRIVILEGE = 'SELECT ANY DICTIONARY'")) > 0;
					break;
				case "InstanceCount":
					value = Convert.ToInt32(Scalar("SELECT COUNT(*) FROM GV$INSTANCE"));
					break;
				case "MaterializedView":
					try
					{
						Scalar("SELECT COUNT(*) FROM ALL_MVIEWS WHERE ROWNUM <= 1");
						value = true;
					}
					catch (Devart.Data.Oracle.OracleException ex) when (ex.Code == 942)
					{
						value = false;
					}
					break;
				case "SupportsDisconnectSession":
				case "SupportsUserAuthentication":
					value = ServerVersionNumber >= 90000;
					break;
				default:
					throw new NotSupportedException(string.Format("The server property '{0}' is not known.", name));
			}
			properties[name] = value;
			return value;
		}

		/// <summary>
		/// Whether the server has the feature a property names; HasDbaPrivileges and InstanceCount
		/// are always there.
		/// </summary>
		public bool IsPropertySupported(string name)
		{
			switch (name)
			{
				case "HasDbaPrivileges":
				case "InstanceCount":
					return true;
				case "MaterializedView":
				case "SupportsDisconnectSession":
				case "SupportsUserAuthentication":
					return (bool)GetProperty(name);
				default:
					return false;
			}
		}
	}

	/// <summary>
	/// The schemas of a connection's server (ALL_USERS), read once.
	/// </summary>
	public sealed class OracleSchemaCollection : IContainerObject
	{
		private readonly OracleDataConnectionSupport connection;

		internal OracleSchemaCollection(OracleDataConnectionSupport connection)
		{
			this.connection = connection;
		}

		/// <summary>
		/// Whether the schemas were read.
		/// </summary>
		public bool Filled { get; private set; }

		public IList CreateChildren(IList list, object filter, bool ignoreFilter, SchemaType schemaType, IAsyncOperation operation)
		{
			foreach (string schema in OracleDataConnectionSupport.ReadSchemas(connection))
				list.Add(new OracleSchema(connection, schema));
			Filled = true;
			return list;
		}
	}
}
