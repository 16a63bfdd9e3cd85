using System;
using System.IO;
using Microsoft.Win32;
using Mono.Data.Sqlite;

namespace Tests
{
	/// <summary>
	/// Stand-in Oracle servers for the tests: a database file made from the seed script, and a
	/// registry without connections.
	/// </summary>
	static class OracleServer
	{
		public static string Create()
		{
			string file = Path.Combine(Programs.NewFolder(), "server.db");
			Execute(file, File.ReadAllText(Path.Combine(Programs.Folder, "seed.sql")));
			return file;
		}

		public static void Execute(string file, string sql)
		{
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
			{
				connection.Open();
				using (SqliteCommand command = new SqliteCommand(sql, connection))
					command.ExecuteNonQuery();
			}
		}

		public static object Scalar(string file, string sql)
		{
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
			{
				connection.Open();
				using (SqliteCommand command = new SqliteCommand(sql, connection))
					return command.ExecuteScalar();
			}
		}

		/// <summary>
		/// The statements the server recorded instead of running them, in order, joined by '|'.
		/// </summary>
		public static string Executed(string file)
		{
			return Scalar(file, "SELECT group_concat(STATEMENT_TEXT, '|') FROM EXECUTED_STATEMENTS") as string ?? string.Empty;
		}

		/// <summary>
		/// Forgets the saved connections, and the old ones that an import would copy.
		/// </summary>
		public static void ClearConnections()
		{
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\Devart\dbForge Common Settings\Connections\Oracle", false);
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\JallaRel", false);
		}
	}
}
