using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Devart.Shell;

namespace Devart.DbForge
{
	public enum OutputLevel
	{
		None,
		Short,
		Full
	}

	/// <summary>
	/// A statement of a script: its text and where it starts.
	/// </summary>
	public interface ISqlStatement
	{
		string Text { get; }
		int Offset { get; }
	}

	public enum OperationStatus
	{
		None,
		InProgress,
		Success,
		Error,
		Warning
	}

	/// <summary>
	/// Runs a script on a connection statement by statement; errors go to the error provider.
	/// </summary>
	public interface ISqlExecutor
	{
		string Name { get; set; }
		IDataConnectionSupport ConnectionSupport { get; set; }
		string Sql { get; set; }
		string Moniker { get; set; }
		IErrorProvider ErrorProvider { get; set; }
		bool ShowErrorMessages { get; set; }
		bool NavigateToError { get; set; }
		OutputLevel OutputLevel { get; set; }
		bool IsDone { get; }
		event EventHandler Done;

		/// <summary>
		/// Runs the script: to its end before returning when wait is set, else in the background.
		/// </summary>
		void Start(bool wait);
		void Cancel();

		/// <summary>
		/// PropertyCurrentStatement: the statement running or last run; PropertyExecutedCount: how
		/// many statements ran.
		/// </summary>
		object GetProperty(string name);
	}

	internal sealed class SqlExecutor : ISqlExecutor
	{
		private sealed class Statement : ISqlStatement
		{
			public string Text { get; set; }
			public int Offset { get; set; }
		}

		private static readonly Regex compile = new Regex(@"^\s*ALTER\s+(PACKAGE|TYPE|PROCEDURE|FUNCTION|TRIGGER|VIEW|MATERIALIZED\s+VIEW)\s+(.+?)\s+COMPILE\b(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private volatile bool cancel;
		private Statement current;
		private int executed;

		public event EventHandler Done;

		public string Name { get; set; }
		public IDataConnectionSupport ConnectionSupport { get; set; }
		public string Sql { get; set; }
		public string Moniker { get; set; }
		public IErrorProvider ErrorProvider { get; set; }
		public bool ShowErrorMessages { get; set; }
		public bool NavigateToError { get; set; }
		public OutputLevel OutputLevel { get; set; }
		public bool IsDone { get; private set; }

		public SqlExecutor()
		{
			ShowErrorMessages = true;
			OutputLevel = OutputLevel.Short;
			IsDone = true;
		}

		public void Start(bool wait)
		{
			IsDone = false;
			cancel = false;
			executed = 0;
			if (wait)
				Run();
			else
				new Thread(Run) { IsBackground = true }.Start();
		}

		public void Cancel()
		{
			cancel = true;
		}

		public object GetProperty(string name)
		{
			switch (name)
			{
				case "PropertyCurrentStatement":
					return current;
				case "PropertyExecutedCount":
					return executed;
				default:
					throw new NotSupportedException(string.Format("The executor property '{0}' is not known.", name));
			}
		}

		private void Run()
		{
			try
			{
				foreach (Statement statement in Split(Sql ?? string.Empty))
				{
					if (cancel)
						break;
					current = statement;
					Execute(statement);
					executed++;
				}
			}
			finally
			{
				IsDone = true;
				Done?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Runs one statement; a server error, and each error the server records for an object it
		/// compiled (ALL_ERRORS), goes to the error provider.
		/// </summary>
		private void Execute(Statement statement)
		{
			Output(statement.Text);
			try
			{
				using (IDbCommand command = ConnectionSupport.CreateCommand(statement.Text))
					command.ExecuteNonQuery();
			}
			catch (System.Data.Common.DbException ex)
			{
				Report(ex.Message, statement.Text);
				return;
			}
			Match match = compile.Match(statement.Text);
			if (!match.Success)
				return;
			string type = Regex.Replace(match.Groups[1].Value.ToUpperInvariant(), @"\s+", " ");
			if (match.Groups[3].Value.IndexOf("BODY", StringComparison.OrdinalIgnoreCase) >= 0)
				type += " BODY";
			ISchemaObjectNameConverter names = ServiceManager.GetContainer(ConnectionSupport.Provider).Resolve<ISchemaObjectNameConverter>();
			string[] parts = names.Split(match.Groups[2].Value);
			string owner = parts.Length > 1 ? parts[0] : ConnectionSupport.Database, name = parts[parts.Length - 1];
			List<string> errors = new List<string>();
			using (IDbCommand command = ConnectionSupport.CreateCommand("SELECT LINE, POSITION, TEXT FROM ALL_ERRORS WHERE OWNER = :owner AND NAME = :name AND TYPE = :type ORDER BY SEQUENCE"))
			{
				command.Parameters.Add(new Data.Oracle.OracleParameter("owner", owner));
				command.Parameters.Add(new Data.Oracle.OracleParameter("name", name));
				command.Parameters.Add(new Data.Oracle.OracleParameter("type", type));
				using (IDataReader reader = command.ExecuteReader())
					while (reader.Read())
						errors.Add(string.Format("{0} {1}.{2} ({3}:{4}): {5}", type, owner, name, reader["LINE"], reader["POSITION"], reader["TEXT"]));
			}
			foreach (string error in errors)
				Report(error, statement.Text);
		}

		private void Report(string message, string statementText)
		{
			Output(message);
			if (ErrorProvider != null)
				ErrorProvider.AddError(ErrorCategory.Error, message, statementText, null);
			if (ShowErrorMessages)
				ServiceManager.Messages.ShowError(null, message);
		}

		private void Output(string text)
		{
			if (OutputLevel != OutputLevel.None && ServiceManager.Output != null)
				ServiceManager.Output.OutputString("General", text + Environment.NewLine, false);
		}

		/// <summary>
		/// The statements of a script: separated by ';' outside quotes and comments, a PL/SQL block
		/// (CREATE PROCEDURE, BEGIN, DECLARE, ...) ending at a line holding only '/'.
		/// </summary>
		private static IEnumerable<Statement> Split(string sql)
		{
			List<Statement> statements = new List<Statement>();
			StringBuilder text = new StringBuilder();
			int start = 0;
			bool block = false;
			Action<int> flush = end =>
			{
				string statement = text.ToString().Trim();
				if (statement.Length > 0)
					statements.Add(new Statement { Text = statement, Offset = start });
				text.Clear();
				start = end;
				block = false;
			};
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				if (text.ToString().Trim().Length == 0)
				{
					start = i;
					block = Regex.IsMatch(sql.Substring(i), @"^\s*(BEGIN|DECLARE|CREATE\s+(OR\s+REPLACE\s+)?(PROCEDURE|FUNCTION|PACKAGE|TRIGGER|TYPE))\b", RegexOptions.IgnoreCase);
				}
				if (c == '\'' || c == '"')
				{
					int end = sql.IndexOf(c, i + 1);
					end = end < 0 ? sql.Length - 1 : end;
					text.Append(sql, i, end - i + 1);
					i = end;
				}
				else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
				{
					int end = sql.IndexOf('\n', i);
					end = end < 0 ? sql.Length - 1 : end;
					text.Append(sql, i, end - i + 1);
					i = end;
				}
				else if (block && c == '/' && (i == 0 || sql[i - 1] == '\n') && (i + 1 == sql.Length || sql[i + 1] == '\r' || sql[i + 1] == '\n'))
					flush(i + 1);
				else if (!block && c == ';')
					flush(i + 1);
				else
					text.Append(c);
			}
			flush(sql.Length);
			return statements;
		}
	}
}
