using System;
using System.Data;
using Devart.DbForge.Utils;
using Devart.Shell;

namespace Devart.DbForge
{
	/// <summary>
	/// A saved connection.
	/// </summary>
	public interface IDataConnection
	{
		string Name { get; }
		Guid CategoryId { get; }
		Guid Provider { get; }
		bool IsValid { get; }
		IDataConnectionSupport ConnectionSupport { get; }
	}

	/// <summary>
	/// The session of a connection on its server.
	/// </summary>
	public interface IDataConnectionSupport : IDisposable
	{
		bool IsOpen { get; }
		Guid Provider { get; }
		IDataConnection DataConnection { get; }

		/// <summary>
		/// The current schema.
		/// </summary>
		string Database { get; }
		IServerInformation ServerInformation { get; }

		/// <summary>
		/// The server's version, e.g. "11.2.0.4.0".
		/// </summary>
		string ServerVersion { get; }

		/// <summary>
		/// The Database Explorer's nodes of this connection: its schemas and their objects.
		/// </summary>
		IHierarchy Hierarchy { get; }

		/// <summary>
		/// SecurityObject: what the server's users, roles and profiles draw on (an OracleSecurity);
		/// null for a name it does not know.
		/// </summary>
		object GetProperty(string name);
		void Open();
		void Close();
		Data.IDbCommandExtension CreateCommand(string sql);

		/// <summary>
		/// Raised when the session is about to close.
		/// </summary>
		event EventHandler Closing;

		/// <summary>
		/// Opens the session for an operation of another thread.
		/// </summary>
		void OpenFromAsyncOperation(Devart.Shell.Common.AsyncOperation.AsyncOperation operation);

		/// <summary>
		/// The session's connection, for one operation at a time until it is unlocked.
		/// </summary>
		IDbConnection LockIDbConnection(object owner);
		void UnlockIDbConnection(IDbConnection connection, bool close);

		/// <summary>
		/// Whether an error ends the session's work (the session is lost), rather than one statement's.
		/// </summary>
		bool IsFatalError(Exception exception);

		/// <summary>
		/// The schema of that name; null when the server has none.
		/// </summary>
		IDbObject FindDatabase(string name, object reserved);
		SchemaType SchemaType { get; }
		DbObjectNodeFactory DbObjectNodeFactory { get; }
		DbObjectFactory Factory { get; }

		/// <summary>
		/// The DbObjectManager that lists the objects of a container of this connection.
		/// </summary>
		object DbObjectManager { get; }

		/// <summary>
		/// The object of one of the types given (model type names, e.g. "Table", "Procedure";
		/// "Database" gives the schema) by its name, "schema.name" or, for a packaged routine,
		/// "schema.package.routine"; described when describe is set. Null when there is none.
		/// </summary>
		object CreateObjectByType(string name, bool describe, bool reserved, bool quoted, string ownerObjectType, string[] types);
	}

	/// <summary>
	/// What the server of a connection is and allows, read from the server.
	/// </summary>
	public interface IServerInformation : IPropertyProvider
	{
		/// <summary>
		/// The version as a number: 11.2.0.4 gives 112004.
		/// </summary>
		int ServerVersionNumber { get; }

		/// <summary>
		/// The number of a version: "11.2.0.4" gives 112004.
		/// </summary>
		int GetServerVersionNumber(string version);
	}

	/// <summary>
	/// The images of the objects' nodes.
	/// </summary>
	public class DbObjectNodeFactory
	{
		public int GetNodeImageIndex(string objectType)
		{
			return ServiceManager.Images.GetImageIndex(DbForgeUtils.GetImageByType(objectType));
		}
	}

	/// <summary>
	/// The editor that opens a provider's objects.
	/// </summary>
	public class DbObjectFactory
	{
		public Guid ObjectEditorFactoryId
		{
			get { return DocumentFactories.OracleCommonDocumentIdGuid; }
		}
	}

	public static class QueryHelper
	{
		/// <summary>
		/// Runs the query on the connection, opening it first, and hands the reader to the delegate.
		/// </summary>
		public static void ExecuteReader(IDataConnectionSupport connection, string sql, ReaderReadDelegate read)
		{
			if (!connection.IsOpen)
				connection.Open();
			using (IDbCommand command = connection.CreateCommand(sql))
			using (IDataReader reader = command.ExecuteReader())
				read(reader);
		}

		/// <summary>
		/// Runs the query on the command's connection.
		/// </summary>
		public static IDataReader ExecuteReader(Data.IDbCommandExtension command, string sql, IServerInformation serverInformation)
		{
			command.CommandText = sql;
			return command.ExecuteReader();
		}

		/// <summary>
		/// The columns of the query's result: a row a column, with ColumnName and ProviderType among others.
		/// </summary>
		public static DataTable GetSchemaTable(IDataConnectionSupport connection, string sql)
		{
			using (IDbCommand command = connection.CreateCommand(sql))
			using (IDataReader reader = command.ExecuteReader())
				return reader.GetSchemaTable();
		}

		/// <summary>
		/// Runs a query whose values (named :p0, :p1, ...) are the arguments, row by row.
		/// </summary>
		internal static void Query(IDataConnectionSupport connection, string sql, Action<IDataReader> row, params object[] values)
		{
			using (IDbCommand command = connection.CreateCommand(sql))
			{
				for (int i = 0; i < values.Length; i++)
					command.Parameters.Add(new Devart.Data.Oracle.OracleParameter("p" + i, values[i]));
				using (IDataReader reader = command.ExecuteReader())
					while (reader.Read())
						row(reader);
			}
		}
	}

	/// <summary>
	/// The saved connections.
	/// </summary>
	public delegate void ConnectionEventHandler(object sender, IDataConnection connection);

	public interface IDataConnectionService
	{
		int Count { get; }
		IDataConnection this[int index] { get; }
		event ConnectionEventHandler ConnectionAdded;
		event ConnectionEventHandler ConnectionRemoved;

		/// <summary>
		/// The first connection of the provider; null while there is none.
		/// </summary>
		IDataConnection GetDefaultConnection(Guid providerId);

		/// <summary>
		/// Reloads the connections from where they are saved.
		/// </summary>
		void StartRefresh(object node);
	}

	/// <summary>
	/// The Database Explorer: the connection of its selection.
	/// </summary>
	public interface IExplorerService
	{
		IDataConnection CurrentConnection { get; set; }
		event EventHandler<IDataConnection> CurrentConnectionChanged;

		/// <summary>
		/// The Database Explorer's tree, once its window is made; else null.
		/// </summary>
		IHierarchyWindow Window { get; }
	}

	/// <summary>
	/// The colours that connections are grouped by.
	/// </summary>
	public interface ICategoryService
	{
		ICategoryImageProvider GetCategoryImageProvider(Guid providerId);
	}

	public interface ICategoryImageProvider
	{
		System.Drawing.Image GetImage(Guid categoryId);
	}

	/// <summary>
	/// The Summary tool window.
	/// </summary>
	public interface ISummaryWindowService
	{
	}

	/// <summary>
	/// The icon of a file in lists of files.
	/// </summary>
	public class RecentFilesHelper
	{
		public int GetIconIndexByFileName(string fileName)
		{
			string extension = System.IO.Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant();
			return extension == ".sql" ? 1000 : extension == ".oradev" ? 1100 : 9;
		}
	}

	public static class DataConnectionUtils
	{
		/// <summary>
		/// The connection of the Database Explorer's selection; null while there is none.
		/// </summary>
		public static IDataConnection GetCurrentConnection()
		{
			IIocContainer container = ServiceManager.Container;
			return container.IsRegistered<IExplorerService>() ? container.Resolve<IExplorerService>().CurrentConnection : null;
		}
	}
}
