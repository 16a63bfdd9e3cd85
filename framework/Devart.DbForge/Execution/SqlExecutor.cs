using System;
using System.Collections.Generic;
using System.ComponentModel;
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
		Short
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
		OutputLevel OutputLevel { get; set; }

		/// <summary>
		/// Whether an error takes the user to its statement; no editor shows these scripts, so the
		/// errors go to the error provider alone, with the executor's Moniker as their document.
		/// </summary>
		bool NavigateToError { get; set; }

		/// <summary>
		/// False while the script runs.
		/// </summary>
		bool IsDone { get; }

		/// <summary>
		/// Raised, on the program's own thread, when the script has run or was cancelled.
		/// </summary>
		event EventHandler<AsyncOperationEventArgs> Done;

		/// <summary>
		/// Runs the script: to its end before returning when wait is set, else in the background.
		/// </summary>
		void Start(bool wait);

		/// <summary>
		/// Stops the script before its next statement.
		/// </summary>
		void Cancel();

		/// <summary>
		/// PropertyCurrentStatement: the statement running (an ISqlStatement); PropertyExecutedCount:
		/// how many statements have run.
		/// </summary>
		object GetProperty(string name);
	}

	/// <summary>
	/// A statement of a script, and where it starts in the script.
	/// </summary>
	public interface ISqlStatement
	{
		string Text { get; }
		int Offset { get; }
	}

	internal sealed class SqlExecutor : ISqlExecutor
	{
		private static readonly Regex plsql = new Regex(@"^(\s*--[^\n]*\n)*\s*(DECLARE|BEGIN|CREATE\s+(OR\s+REPLACE\s+)?(PROCEDURE|FUNCTION|PACKAGE|TYPE|TRIGGER))\b", RegexOptions.IgnoreCase);
		private static readonly Regex compile = new Regex(@"^\s*ALTER\s+(PACKAGE|TYPE|PROCEDURE|FUNCTION|TRIGGER)\s+(.+?)\s+COMPILE\b(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		public string Name { get; set; }
		public IDataConnectionSupport ConnectionSupport { get; set; }
		public string Sql { get; set; }
		public string Moniker { get; set; }
		public IErrorProvider ErrorProvider { get; set; }
		public bool ShowErrorMessages { get; set; }
		public OutputLevel OutputLevel { get; set; }
		public bool NavigateToError { get; set; }
		public bool IsDone { get; private set; }
		public event EventHandler<AsyncOperationEventArgs> Done;

		private volatile bool cancelled;
		private Statement current;
		private int executedCount;

		private sealed class Statement : ISqlStatement
		{
			public string Text { get; set; }
			public int Offset { get; set; }
		}

		public SqlExecutor()
		{
			ShowErrorMessages = true;
			OutputLevel = OutputLevel.Short;
			IsDone = true;
		}

		public void Start(bool wait)
		{
			IsDone = false;
			cancelled = false;
			executedCount = 0;
			if (wait)
				Run();
			else
				new Thread(Run) { IsBackground = true }.Start();
		}

		public void Cancel()
		{
			cancelled = true;
		}

		public object GetProperty(string name)
		{
			switch (name)
			{
				case "PropertyCurrentStatement":
					return current;
				case "PropertyExecutedCount":
					return executedCount;
				default:
					return null;
			}
		}

		private void Run()
		{
			try
			{
				foreach (Statement statement in Split(Sql ?? string.Empty))
				{
					if (cancelled)
						break;
					current = statement;
					Execute(statement.Text);
					executedCount++;
				}
			}
			finally
			{
				IsDone = true;
				EventHandler<AsyncOperationEventArgs> done = Done;
				if (done != null)
				{
					ISynchronizeInvoke owner = ServiceManager.SyncInvoke;
					if (owner != null && owner.InvokeRequired)
						owner.BeginInvoke(done, new object[] { this, new AsyncOperationEventArgs(null) });
					else
						done(this, new AsyncOperationEventArgs(null));
				}
			}
		}

		/// <summary>
		/// Runs one statement; a server error, and each error the server records for an object it
		/// compiled (ALL_ERRORS), goes to the error provider.
		/// </summary>
		private void Execute(string statement)
		{
			Output(statement);
			try
			{
				using (IDbCommand command = ConnectionSupport.CreateCommand(statement))
					command.ExecuteNonQuery();
			}
			catch (System.Data.Common.DbException ex)
			{
				Report(ex.Message, statement);
				return;
			}
			Match match = compile.Match(statement);
			if (!match.Success)
				return;
			string type = match.Groups[1].Value.ToUpperInvariant(), clauses = match.Groups[3].Value.ToUpperInvariant();
			List<string> types = new List<string> { clauses.Contains("BODY") ? type + " BODY" : type };
			// A package or type compiled without SPECIFICATION compiles its body too.
			if ((type == "PACKAGE" || type == "TYPE") && types[0] == type && !clauses.Contains("SPECIFICATION"))
				types.Add(type + " BODY");
			ISchemaObjectNameConverter names = ServiceManager.GetContainer(ConnectionSupport.Provider).Resolve<ISchemaObjectNameConverter>();
			string[] parts = names.Split(match.Groups[2].Value);
			string owner = parts.Length > 1 ? parts[0] : ConnectionSupport.Database, name = parts[parts.Length - 1];
			List<string> errors = new List<string>();
			foreach (string compiled in types)
				QueryHelper.Query(ConnectionSupport, "SELECT LINE, POSITION, TEXT FROM ALL_ERRORS WHERE OWNER = :p0 AND NAME = :p1 AND TYPE = :p2 ORDER BY SEQUENCE",
					reader => errors.Add(string.Format("{0} {1}.{2} ({3}:{4}): {5}", compiled, owner, name, reader["LINE"], reader["POSITION"], reader["TEXT"])), owner, name, compiled);
			foreach (string error in errors)
				Report(error, statement);
		}

		private void Report(string message, string statementText)
		{
			Output(message);
			if (ErrorProvider != null)
				ErrorProvider.AddError(ErrorCategory.Error, message, Moniker, null);
			if (ShowErrorMessages)
				ServiceManager.Messages.ShowError(null, message);
		}

		private void Output(string text)
		{
			if (OutputLevel != OutputLevel.None && ServiceManager.Output != null)
				ServiceManager.Output.OutputString("General", text + Environment.NewLine, false);
		}

		/// <summary>
		/// The statements of a script, with where each starts: separated by ';' outside quotes and
		/// comments, or by a line that holds only '/'; a PL/SQL block or unit (DECLARE, BEGIN, CREATE
		/// PROCEDURE, FUNCTION, PACKAGE, TYPE or TRIGGER) ends only at such a line.
		/// </summary>
		private static IEnumerable<Statement> Split(string sql)
		{
			List<Statement> statements = new List<Statement>();
			StringBuilder text = new StringBuilder();
			int start = 0, offset = 0;
			Action add = () =>
			{
				string statement = text.ToString();
				if (statement.Trim().Length > 0)
					statements.Add(new Statement { Text = statement.Trim(), Offset = start + statement.Length - statement.TrimStart().Length });
				text.Clear();
				start = offset;
			};
			char quote = '\0';
			foreach (string line in sql.Replace("\r\n", "\n").Split('\n'))
			{
				if (quote == '\0' && line.Trim() == "/")
				{
					offset += line.Length + 1;
					add();
					continue;
				}
				for (int i = 0; i < line.Length; i++)
				{
					char c = line[i];
					if (quote == '\0' && c == '-' && i + 1 < line.Length && line[i + 1] == '-')
					{
						text.Append(line.Substring(i));
						offset += line.Length - i;
						break;
					}
					offset++;
					if (quote == '\0' && c == ';' && !plsql.IsMatch(text.ToString()))
					{
						add();
						continue;
					}
					if (c == quote)
						quote = '\0';
					else if (quote == '\0' && (c == '\'' || c == '"'))
						quote = c;
					text.Append(c);
				}
				text.Append('\n');
				offset++;
			}
			add();
			return statements;
		}
	}
}
