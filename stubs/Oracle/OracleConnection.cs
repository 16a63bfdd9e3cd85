// Stand-in for the Oracle server and its ADO.NET provider (Devart.Data.Oracle), which can't be had here.
// A connection's server is a SQLite file made from seed.sql; logging on checks the seed's STUB_PASSWORDS
// and creates the session's views that depend on the user.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace Devart.Data.Oracle
{
	public class OracleConnection : DbConnection
	{
		string connectionString = string.Empty;
		SqliteConnection sqlite;
		string userId;

		static OracleConnection()
		{
			SqliteFunction.RegisterFunction(typeof(DecodeFunction));
			SqliteFunction.RegisterFunction(typeof(ConcatFunction));
			SqliteFunction.RegisterFunction(typeof(BitAndFunction));
			SqliteFunction.RegisterFunction(typeof(ToDateFunction));
		}

		public OracleConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public override string ConnectionString
		{
			get { return connectionString; }
			set { connectionString = value ?? string.Empty; }
		}

		/// <summary>
		/// The current schema: the logged-on user's.
		/// </summary>
		public override string Database
		{
			get { return userId ?? string.Empty; }
		}

		/// <summary>
		/// The Server value: the path of the SQLite file.
		/// </summary>
		public override string DataSource
		{
			get { return Setting("Server", "Data Source"); }
		}

		public override string ServerVersion
		{
			get
			{
				using (SqliteCommand command = Sqlite.CreateCommand())
				{
					command.CommandText = "SELECT VERSION FROM \"V$INSTANCE\"";
					return Convert.ToString(command.ExecuteScalar(), CultureInfo.InvariantCulture);
				}
			}
		}

		public override ConnectionState State
		{
			get { return sqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
		}

		public string UserId
		{
			get { return userId ?? Setting("User Id", "User", "UserId", "Uid").ToUpperInvariant(); }
		}

		internal SqliteConnection Sqlite
		{
			get
			{
				if (sqlite == null)
					throw new InvalidOperationException("The connection is not open.");
				return sqlite;
			}
		}

		public override void Open()
		{
			if (sqlite != null)
				throw new InvalidOperationException("The connection is already open.");
			string server = DataSource;
			if (server.Length == 0 || !File.Exists(server))
				throw new OracleException(12154, "ORA-12154: TNS:could not resolve the connect identifier specified");
			SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
			builder.DataSource = server;
			builder.FailIfMissing = true;
			SqliteConnection connection = new SqliteConnection(builder.ConnectionString);
			try
			{
				connection.Open();
				string user = LogOn(connection, Setting("User Id", "User", "UserId", "Uid"), Setting("Password", "Pwd"));
				if (user == null)
					throw new OracleException(1017, "ORA-01017: invalid username/password; logon denied");
				CreateSessionViews(connection, user);
				userId = user;
			}
			catch (SqliteException e)
			{
				connection.Dispose();
				throw OracleException.FromSqlite(e);
			}
			catch
			{
				connection.Dispose();
				throw;
			}
			sqlite = connection;
			OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
		}

		public override void Close()
		{
			if (sqlite == null)
				return;
			sqlite.Dispose();
			sqlite = null;
			OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException("The current schema is the user's.");
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return Sqlite.BeginTransaction(isolationLevel == IsolationLevel.Serializable ? IsolationLevel.Serializable : IsolationLevel.ReadCommitted);
		}

		protected override DbCommand CreateDbCommand()
		{
			return new OracleCommand(null, this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Close();
			base.Dispose(disposing);
		}

		string Setting(params string[] keys)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			object value;
			foreach (string key in keys)
				if (builder.TryGetValue(key, out value))
					return Convert.ToString(value, CultureInfo.InvariantCulture);
			return string.Empty;
		}

		/// <summary>
		/// The user name as the seed keeps it, when the password matches; else null.
		/// </summary>
		static string LogOn(SqliteConnection connection, string user, string password)
		{
			using (SqliteCommand command = connection.CreateCommand())
			{
				command.CommandText = "SELECT USERNAME FROM STUB_PASSWORDS WHERE UPPER(USERNAME) = :u AND PASSWORD = :p";
				command.Parameters.Add(new SqliteParameter(":u", user.ToUpperInvariant()));
				command.Parameters.Add(new SqliteParameter(":p", password));
				object name = command.ExecuteScalar();
				return name == null || name is DBNull ? null : Convert.ToString(name, CultureInfo.InvariantCulture).ToUpperInvariant();
			}
		}

		static void CreateSessionViews(SqliteConnection connection, string user)
		{
			string name = "'" + user.Replace("'", "''") + "'";
			using (SqliteCommand command = connection.CreateCommand())
			{
				command.CommandText =
					"CREATE TEMP VIEW SESSION_ROLES AS WITH RECURSIVE R(ROLE) AS (SELECT GRANTED_ROLE FROM DBA_ROLE_PRIVS WHERE GRANTEE = " + name +
					" UNION SELECT p.GRANTED_ROLE FROM DBA_ROLE_PRIVS p JOIN R ON p.GRANTEE = R.ROLE) SELECT ROLE FROM R;\n" +
					"CREATE TEMP VIEW SESSION_PRIVS AS SELECT PRIVILEGE FROM DBA_SYS_PRIVS WHERE GRANTEE = " + name +
					" UNION SELECT p.PRIVILEGE FROM DBA_SYS_PRIVS p JOIN SESSION_ROLES r ON p.GRANTEE = r.ROLE;";
				command.ExecuteNonQuery();
			}
		}
	}

	public class OracleException : DbException
	{
		public OracleException(int code, string message)
			: this(code, message, null)
		{
		}

		/// <summary>
		/// A message that does not start with "ORA-" gets the "ORA-nnnnn: " prefix of the code.
		/// </summary>
		public OracleException(int code, string message, Exception inner)
			: base(message != null && message.StartsWith("ORA-", StringComparison.Ordinal) ? message : string.Format(CultureInfo.InvariantCulture, "ORA-{0:D5}: {1}", code, message), inner)
		{
			Code = code;
		}

		public int Code { get; private set; }

		/// <summary>
		/// The Oracle error that matches a SQLite error.
		/// </summary>
		internal static OracleException FromSqlite(SqliteException e)
		{
			// Mono's message is "<result code text>\r\n<SQLite's message>".
			string message = e.Message;
			int line = message.IndexOf('\n');
			if (line >= 0)
				message = message.Substring(line + 1).Trim();
			if (message.StartsWith("no such table", StringComparison.Ordinal) || message.StartsWith("no such view", StringComparison.Ordinal))
				return new OracleException(942, "ORA-00942: table or view does not exist", e);
			if (message.StartsWith("no such column", StringComparison.Ordinal) || message.StartsWith("no such function", StringComparison.Ordinal))
				return new OracleException(904, "ORA-00904: invalid identifier", e);
			if (message.Contains("syntax error") || message.Contains("incomplete input"))
				return new OracleException(900, "ORA-00900: invalid SQL statement", e);
			if (message.Contains("UNIQUE constraint failed"))
				return new OracleException(1, "ORA-00001: unique constraint violated", e);
			return new OracleException(20000, message, e);
		}
	}

	/// <summary>
	/// DECODE(expr, search1, result1, ..., [default]): NULL matches NULL.
	/// </summary>
	[SqliteFunction(Name = "DECODE", Arguments = -1, FuncType = FunctionType.Scalar)]
	sealed class DecodeFunction : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			int i = 1;
			for (; i + 1 < args.Length; i += 2)
				if (Same(args[0], args[i]))
					return args[i + 1];
			return i < args.Length ? args[i] : DBNull.Value;
		}

		static bool Same(object a, object b)
		{
			bool aNull = a == null || a is DBNull;
			bool bNull = b == null || b is DBNull;
			if (aNull || bNull)
				return aNull && bNull;
			if ((a is long || a is double) && (b is long || b is double))
				return Convert.ToDouble(a, CultureInfo.InvariantCulture) == Convert.ToDouble(b, CultureInfo.InvariantCulture);
			return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.Ordinal);
		}
	}

	/// <summary>
	/// CONCAT(a, b): NULL counts as the empty text.
	/// </summary>
	[SqliteFunction(Name = "CONCAT", Arguments = 2, FuncType = FunctionType.Scalar)]
	sealed class ConcatFunction : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			return Convert.ToString(args[0] is DBNull ? null : args[0], CultureInfo.InvariantCulture) + Convert.ToString(args[1] is DBNull ? null : args[1], CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// BITAND(a, b) of two integers; NULL when either is NULL.
	/// </summary>
	[SqliteFunction(Name = "BITAND", Arguments = 2, FuncType = FunctionType.Scalar)]
	sealed class BitAndFunction : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			if (args[0] is DBNull || args[1] is DBNull)
				return DBNull.Value;
			return Convert.ToInt64(args[0], CultureInfo.InvariantCulture) & Convert.ToInt64(args[1], CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// TO_DATE(text, format): the date as this server keeps dates, 'YYYY-MM-DD HH24:MI:SS'; the format
	/// may use YYYY, MM, DD, HH24, MI and SS.
	/// </summary>
	[SqliteFunction(Name = "TO_DATE", Arguments = 2, FuncType = FunctionType.Scalar)]
	sealed class ToDateFunction : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			if (args[0] is DBNull)
				return DBNull.Value;
			string format = Convert.ToString(args[1], CultureInfo.InvariantCulture).Replace("YYYY", "yyyy").Replace("DD", "dd").Replace("HH24", "HH").Replace("MI", "mm").Replace("SS", "ss");
			return DateTime.ParseExact(Convert.ToString(args[0], CultureInfo.InvariantCulture), format, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
	}
}
