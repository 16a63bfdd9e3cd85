// Stand-in for the Oracle server and its ADO.NET provider (Devart.Data.Oracle), which can't be had here.
// A command rewrites the few Oracle forms SQLite does not know and runs the SQL on the connection's SQLite
// file; statements SQLite can't run (PL/SQL, DCL, user DDL, ALTER ... COMPILE) are recorded in
// EXECUTED_STATEMENTS instead.
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using Mono.Data.Sqlite;

namespace Devart.Data.Oracle
{
	public class OracleCommand : DbCommand
	{
		string commandText = string.Empty;
		readonly OracleParameterCollection parameters = new OracleParameterCollection();

		public OracleCommand()
		{
			CommandTimeout = 30;
			UpdatedRowSource = UpdateRowSource.None;
		}

		public OracleCommand(string commandText)
			: this()
		{
			CommandText = commandText;
		}

		public OracleCommand(string commandText, OracleConnection connection)
			: this(commandText)
		{
			Connection = connection;
		}

		public override string CommandText
		{
			get { return commandText; }
			set { commandText = value ?? string.Empty; }
		}

		public override int CommandTimeout { get; set; }

		public override CommandType CommandType
		{
			get { return CommandType.Text; }
			set
			{
				if (value != CommandType.Text)
					throw new NotSupportedException("Only CommandType.Text is supported.");
			}
		}

		public override bool DesignTimeVisible { get; set; }

		public override UpdateRowSource UpdatedRowSource { get; set; }

		public new OracleConnection Connection { get; set; }

		public new OracleParameterCollection Parameters
		{
			get { return parameters; }
		}

		protected override DbConnection DbConnection
		{
			get { return Connection; }
			set { Connection = (OracleConnection)value; }
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get { return parameters; }
		}

		protected override DbTransaction DbTransaction { get; set; }

		public override void Cancel()
		{
		}

		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			return new OracleParameter();
		}

		public new OracleDataReader ExecuteReader()
		{
			return (OracleDataReader)ExecuteDbDataReader(CommandBehavior.Default);
		}

		public new OracleDataReader ExecuteReader(CommandBehavior behavior)
		{
			return (OracleDataReader)ExecuteDbDataReader(behavior);
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			SqliteCommand command = CreateSqliteCommand();
			if (command == null)
				return new OracleDataReader(null, null, Connection, behavior);
			try
			{
				return new OracleDataReader(command, command.ExecuteReader(behavior & ~CommandBehavior.CloseConnection), Connection, behavior);
			}
			catch (SqliteException e)
			{
				command.Dispose();
				throw OracleException.FromSqlite(e);
			}
		}

		public override int ExecuteNonQuery()
		{
			SqliteCommand command = CreateSqliteCommand();
			if (command == null)
				return 0;
			using (command)
			{
				try
				{
					return command.ExecuteNonQuery();
				}
				catch (SqliteException e)
				{
					throw OracleException.FromSqlite(e);
				}
			}
		}

		public override object ExecuteScalar()
		{
			using (OracleDataReader reader = ExecuteReader())
				return reader.FieldCount > 0 && reader.Read() ? reader.GetValue(0) : null;
		}

		/// <summary>
		/// The SQLite command for the rewritten SQL with the parameters bound; null when the statement was
		/// recorded instead.
		/// </summary>
		SqliteCommand CreateSqliteCommand()
		{
			if (Connection == null || Connection.State != ConnectionState.Open)
				throw new InvalidOperationException("The command needs an open connection.");
			List<SqlToken> tokens = SqlToken.Parse(commandText);
			if (IsRecorded(tokens))
			{
				Record();
				CompileObject(tokens);
				return null;
			}
			if (DropObject(tokens))
				return null;
			SqliteCommand command = Connection.Sqlite.CreateCommand();
			command.CommandText = SqlToken.Rewrite(tokens);
			command.CommandTimeout = CommandTimeout;
			command.Transaction = DbTransaction as SqliteTransaction;
			foreach (OracleParameter parameter in parameters)
				command.Parameters.Add(new SqliteParameter(":" + parameter.ParameterName.TrimStart(':'), ToSqlite(parameter.Value)));
			return command;
		}

		static object ToSqlite(object value)
		{
			if (value == null)
				return DBNull.Value;
			if (value is OracleDate)
				value = ((OracleDate)value).IsNull ? (object)DBNull.Value : ((OracleDate)value).Value;
			if (value is OracleLob)
				value = ((OracleLob)value).IsNull ? (object)DBNull.Value : ((OracleLob)value).Value;
			if (value is DateTime)
				return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
			if (value is decimal)
			{
				decimal number = (decimal)value;
				if (number == decimal.Truncate(number) && number >= long.MinValue && number <= long.MaxValue)
					return (long)number;
				return (double)number;
			}
			return value;
		}

		/// <summary>
		/// Whether the statement is one SQLite can't run; ALTER SESSION SET CURRENT_SCHEMA also sets the
		/// connection's current schema.
		/// </summary>
		bool IsRecorded(List<SqlToken> tokens)
		{
			List<SqlToken> words = tokens.FindAll(t => t.Kind != SqlTokenKind.Space);
			string[] lead = new string[5];
			for (int i = 0; i < lead.Length; i++)
				lead[i] = i < words.Count ? words[i].Text.ToUpperInvariant() : string.Empty;
			switch (lead[0])
			{
				case "BEGIN":
				case "DECLARE":
				case "GRANT":
				case "REVOKE":
					return true;
				case "ALTER":
					if (lead[1] == "SESSION" && lead[2] == "SET" && lead[3] == "CURRENT_SCHEMA" && lead[4] == "=" && words.Count > 5)
						Connection.SetCurrentSchema(words[5].Kind == SqlTokenKind.Quoted ? words[5].Text.Trim('"') : words[5].Text.ToUpperInvariant());
					return Array.IndexOf(new[] { "SESSION", "SYSTEM", "USER", "ROLE", "PROFILE" }, lead[1]) >= 0
						|| words.Exists(t => t.Kind == SqlTokenKind.Word && string.Equals(t.Text, "COMPILE", StringComparison.OrdinalIgnoreCase));
				case "CREATE":
					string kind = lead[1] == "OR" && lead[2] == "REPLACE" ? lead[3] : lead[1];
					return Array.IndexOf(new[] { "USER", "ROLE", "PROFILE", "PROCEDURE", "FUNCTION", "PACKAGE", "TRIGGER", "TYPE" }, kind) >= 0;
				case "DROP":
					return Array.IndexOf(new[] { "USER", "ROLE", "PROFILE" }, lead[1]) >= 0;
				default:
					return false;
			}
		}

		/// <summary>
		/// ALTER type [schema.]name COMPILE [DEBUG] [SPECIFICATION|BODY]: the object (a package or type
		/// with its body, unless one part is named) becomes VALID while ALL_ERRORS holds no error of it,
		/// else INVALID.
		/// </summary>
		void CompileObject(List<SqlToken> tokens)
		{
			List<SqlToken> words = tokens.FindAll(t => t.Kind != SqlTokenKind.Space);
			int compile = words.FindIndex(t => t.Kind == SqlTokenKind.Word && string.Equals(t.Text, "COMPILE", StringComparison.OrdinalIgnoreCase));
			if (compile < 3 || !string.Equals(words[0].Text, "ALTER", StringComparison.OrdinalIgnoreCase))
				return;
			string type = words[1].Text.ToUpperInvariant();
			int next = 2;
			if (type == "MATERIALIZED")
				type += " " + words[next++].Text.ToUpperInvariant();
			if (Array.IndexOf(new[] { "PACKAGE", "TYPE", "PROCEDURE", "FUNCTION", "TRIGGER", "VIEW", "MATERIALIZED VIEW" }, type) < 0)
				return;
			Func<SqlToken, string> name = t => t.Kind == SqlTokenKind.Quoted ? t.Text.Trim('"') : t.Text.ToUpperInvariant();
			string owner = Connection.Database, objectName = name(words[next]);
			if (next + 2 < compile && words[next + 1].Text == ".")
			{
				owner = objectName;
				objectName = name(words[next + 2]);
			}
			bool body = words.Skip(compile + 1).Any(w => string.Equals(w.Text, "BODY", StringComparison.OrdinalIgnoreCase));
			bool specification = words.Skip(compile + 1).Any(w => string.Equals(w.Text, "SPECIFICATION", StringComparison.OrdinalIgnoreCase));
			List<string> types = new List<string>();
			if (!body)
				types.Add(type);
			if ((type == "PACKAGE" || type == "TYPE") && !specification)
				types.Add(type + " BODY");
			int found = 0;
			foreach (string compiled in types)
			{
				using (SqliteCommand command = Connection.Sqlite.CreateCommand())
				{
					command.CommandText = @"UPDATE DBA_OBJECTS SET STATUS = CASE WHEN EXISTS (SELECT 1 FROM ALL_ERRORS e WHERE e.OWNER = :o AND e.NAME = :n AND e.TYPE = :t) THEN 'INVALID' ELSE 'VALID' END,
LAST_DDL_TIME = :d WHERE OWNER = :o AND OBJECT_NAME = :n AND OBJECT_TYPE = :t";
					command.Transaction = DbTransaction as SqliteTransaction;
					command.Parameters.Add(new SqliteParameter(":o", owner));
					command.Parameters.Add(new SqliteParameter(":n", objectName));
					command.Parameters.Add(new SqliteParameter(":t", compiled));
					command.Parameters.Add(new SqliteParameter(":d", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
					found += command.ExecuteNonQuery();
				}
			}
			if (found == 0)
				throw new OracleException(4043, string.Format("ORA-04043: object {0} does not exist", objectName));
		}

		/// <summary>
		/// DROP of a schema object: the server forgets the object (a package or type with its body);
		/// false for other statements.
		/// </summary>
		bool DropObject(List<SqlToken> tokens)
		{
			List<SqlToken> words = tokens.FindAll(t => t.Kind != SqlTokenKind.Space);
			if (words.Count < 3 || !string.Equals(words[0].Text, "DROP", StringComparison.OrdinalIgnoreCase))
				return false;
			string type = words[1].Text.ToUpperInvariant();
			int next = 2;
			if ((type == "PACKAGE" || type == "TYPE") && string.Equals(words[2].Text, "BODY", StringComparison.OrdinalIgnoreCase)
				|| type == "MATERIALIZED" && string.Equals(words[2].Text, "VIEW", StringComparison.OrdinalIgnoreCase))
				type += " " + words[next++].Text.ToUpperInvariant();
			if (Array.IndexOf(new[] { "TABLE", "VIEW", "MATERIALIZED VIEW", "PROCEDURE", "FUNCTION", "PACKAGE", "PACKAGE BODY", "TRIGGER", "TYPE", "TYPE BODY", "SEQUENCE", "SYNONYM", "INDEX" }, type) < 0 || next >= words.Count)
				return false;
			Func<SqlToken, string> name = t => t.Kind == SqlTokenKind.Quoted ? t.Text.Trim('"') : t.Text.ToUpperInvariant();
			string owner = Connection.Database, objectName = name(words[next]);
			if (next + 2 < words.Count && words[next + 1].Text == ".")
			{
				owner = objectName;
				objectName = name(words[next + 2]);
			}
			using (SqliteCommand command = Connection.Sqlite.CreateCommand())
			{
				command.CommandText = "DELETE FROM DBA_OBJECTS WHERE OWNER = :o AND OBJECT_NAME = :n AND OBJECT_TYPE IN (:t, :b)";
				command.Transaction = DbTransaction as SqliteTransaction;
				command.Parameters.Add(new SqliteParameter(":o", owner));
				command.Parameters.Add(new SqliteParameter(":n", objectName));
				command.Parameters.Add(new SqliteParameter(":t", type));
				command.Parameters.Add(new SqliteParameter(":b", type == "PACKAGE" || type == "TYPE" ? type + " BODY" : type));
				if (command.ExecuteNonQuery() == 0)
					throw type == "TABLE" || type == "VIEW"
						? new OracleException(942, "ORA-00942: table or view does not exist")
						: new OracleException(4043, string.Format("ORA-04043: object {0} does not exist", objectName));
			}
			Record();
			return true;
		}

		void Record()
		{
			using (SqliteCommand command = Connection.Sqlite.CreateCommand())
			{
				command.CommandText = "INSERT INTO EXECUTED_STATEMENTS (USERNAME, STATEMENT_TEXT, EXECUTED_AT) VALUES (:u, :s, :t)";
				command.Transaction = DbTransaction as SqliteTransaction;
				command.Parameters.Add(new SqliteParameter(":u", Connection.UserId));
				command.Parameters.Add(new SqliteParameter(":s", commandText.Trim()));
				command.Parameters.Add(new SqliteParameter(":t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
				try
				{
					command.ExecuteNonQuery();
				}
				catch (SqliteException e)
				{
					throw OracleException.FromSqlite(e);
				}
			}
		}
	}

	public class OracleDataAdapter : DbDataAdapter
	{
		public OracleDataAdapter(OracleCommand selectCommand)
		{
			SelectCommand = selectCommand;
		}

		public OracleDataAdapter(string selectCommandText, OracleConnection connection)
			: this(new OracleCommand(selectCommandText, connection))
		{
		}
	}

	enum SqlTokenKind
	{
		Space,
		Word,
		Quoted,
		String,
		Number,
		Bind,
		Symbol
	}

	/// <summary>
	/// A piece of SQL text: a word, a literal, a symbol, or white space and comments. Rewrites change the
	/// text of tokens; the SQL is the tokens' texts joined.
	/// </summary>
	sealed class SqlToken
	{
		public SqlTokenKind Kind;
		public string Text;

		/// <summary>
		/// The number of parentheses around the token; a parenthesis has the depth outside it.
		/// </summary>
		public int Depth;

		public static List<SqlToken> Parse(string sql)
		{
			List<SqlToken> tokens = new List<SqlToken>();
			int depth = 0;
			int i = 0;
			while (i < sql.Length)
			{
				int start = i;
				char c = sql[i];
				SqlTokenKind kind;
				if (char.IsWhiteSpace(c))
				{
					kind = SqlTokenKind.Space;
					while (i < sql.Length && char.IsWhiteSpace(sql[i]))
						i++;
				}
				else if (c == '-' && At(sql, i + 1, '-'))
				{
					kind = SqlTokenKind.Space;
					while (i < sql.Length && sql[i] != '\n')
						i++;
				}
				else if (c == '/' && At(sql, i + 1, '*'))
				{
					kind = SqlTokenKind.Space;
					int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
					i = end < 0 ? sql.Length : end + 2;
				}
				else if (c == '\'' || c == '"')
				{
					kind = c == '\'' ? SqlTokenKind.String : SqlTokenKind.Quoted;
					i++;
					while (i < sql.Length && (sql[i] != c || At(sql, i + 1, c)))
						i += sql[i] == c ? 2 : 1;
					i = Math.Min(i + 1, sql.Length);
				}
				else if (char.IsLetter(c) || c == '_')
				{
					kind = SqlTokenKind.Word;
					while (i < sql.Length && IsNameChar(sql[i]))
						i++;
				}
				else if (char.IsDigit(c) || c == '.' && i + 1 < sql.Length && char.IsDigit(sql[i + 1]))
				{
					kind = SqlTokenKind.Number;
					while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.'))
						i++;
				}
				else if (c == ':' && i + 1 < sql.Length && IsNameChar(sql[i + 1]))
				{
					kind = SqlTokenKind.Bind;
					i++;
					while (i < sql.Length && IsNameChar(sql[i]))
						i++;
				}
				else
				{
					kind = SqlTokenKind.Symbol;
					i++;
					if (i < sql.Length && Array.IndexOf(new[] { "<=", ">=", "<>", "!=", "||", ":=" }, sql.Substring(start, 2)) >= 0)
						i++;
				}
				// A comment becomes a space, so that nothing appended to the SQL ends up inside one.
				SqlToken token = new SqlToken { Kind = kind, Text = kind == SqlTokenKind.Space ? " " : sql.Substring(start, i - start) };
				if (token.Is(")"))
					depth--;
				token.Depth = depth;
				if (token.Is("("))
					depth++;
				tokens.Add(token);
			}
			return tokens;
		}

		/// <summary>
		/// The SQL that SQLite runs: names with $ or # quoted, SYS. prefixes dropped, SYSDATE as
		/// datetime('now'), one trailing semicolon dropped, parenthesised members of compound SELECTs
		/// unwrapped, and ROWNUM limits of simple SELECTs turned into LIMIT.
		/// </summary>
		public static string Rewrite(List<SqlToken> tokens)
		{
			int last = Previous(tokens, tokens.Count);
			if (last >= 0 && tokens[last].Is(";"))
				tokens[last].Text = string.Empty;
			for (int i = 0; i < tokens.Count; i++)
			{
				SqlToken token = tokens[i];
				if (token.Kind == SqlTokenKind.Word && (token.Text.IndexOf('$') >= 0 || token.Text.IndexOf('#') >= 0))
					token.Text = "\"" + token.Text + "\"";
				else if (token.IsWord("SYSDATE"))
					token.Text = "datetime('now')";
				else if ((token.IsWord("SYS") || token.Kind == SqlTokenKind.Quoted && token.Text == "\"SYS\"") && !IsText(tokens, Previous(tokens, i), ".")
					&& IsText(tokens, Next(tokens, i), "."))
				{
					int name = Next(tokens, Next(tokens, i));
					if (name < tokens.Count && (tokens[name].Kind == SqlTokenKind.Word || tokens[name].Kind == SqlTokenKind.Quoted))
						Blank(tokens, i, name - 1);
				}
			}
			UnwrapCompoundMembers(tokens);
			LimitRownum(tokens, 0, tokens.Count, 0, null);
			for (int i = 0; i < tokens.Count; i++)
				if (tokens[i].Is("(") && IsText(tokens, Next(tokens, i), "SELECT"))
					LimitRownum(tokens, i + 1, Close(tokens, i), tokens[i].Depth + 1, tokens[Close(tokens, i)]);
			StringBuilder sql = new StringBuilder();
			foreach (SqlToken token in tokens)
				sql.Append(token.Text);
			return sql.ToString();
		}

		static readonly string[] compoundOperators = { "UNION", "INTERSECT", "EXCEPT", "MINUS" };

		/// <summary>
		/// "UNION ALL (SELECT ...)" and "(SELECT ...) UNION ..." lose the parentheses, which SQLite rejects.
		/// </summary>
		static void UnwrapCompoundMembers(List<SqlToken> tokens)
		{
			for (int i = 0; i < tokens.Count; i++)
			{
				if (!tokens[i].Is("(") || !IsText(tokens, Next(tokens, i), "SELECT"))
					continue;
				int close = Close(tokens, i);
				int before = Previous(tokens, i);
				bool afterOperator = IsCompoundOperator(tokens, before)
					|| IsText(tokens, before, "ALL") && IsCompoundOperator(tokens, Previous(tokens, before));
				bool beforeOperator = IsCompoundOperator(tokens, Next(tokens, close))
					&& (before < 0 || tokens[before].Is("(") || afterOperator);
				if (close < tokens.Count && (afterOperator || beforeOperator))
				{
					tokens[i].Text = string.Empty;
					tokens[close].Text = string.Empty;
				}
			}
		}

		/// <summary>
		/// In the SELECT between start and end (tokens at the given depth), a "ROWNUM &lt;= n", "ROWNUM &lt; n"
		/// or "ROWNUM = 1" condition of the WHERE clause is removed and the SELECT gets a LIMIT, put before
		/// the closing parenthesis, or at the end when there is none.
		/// </summary>
		static void LimitRownum(List<SqlToken> tokens, int start, int end, int depth, SqlToken closing)
		{
			int first = Next(tokens, start - 1);
			if (first >= end || !tokens[first].IsWord("SELECT"))
				return;
			for (int i = start; i < end; i++)
				if (tokens[i].Depth == depth && (IsCompoundOperator(tokens, i) || tokens[i].IsWord("LIMIT")))
					return;
			for (int i = start; i < end; i++)
			{
				if (tokens[i].Depth != depth || !tokens[i].IsWord("ROWNUM"))
					continue;
				int op = Next(tokens, i);
				int value = Next(tokens, op);
				int before = Previous(tokens, i);
				if (value >= end || !(IsText(tokens, before, "WHERE") || IsText(tokens, before, "AND")))
					continue;
				string limit = null;
				int n = 0;
				bool number = tokens[value].Kind == SqlTokenKind.Number && int.TryParse(tokens[value].Text, NumberStyles.None, CultureInfo.InvariantCulture, out n);
				if (tokens[op].Is("<="))
					limit = number || tokens[value].Kind == SqlTokenKind.Bind ? tokens[value].Text : null;
				else if (tokens[op].Is("<"))
					limit = number ? Math.Max(n - 1, 0).ToString(CultureInfo.InvariantCulture) : tokens[value].Kind == SqlTokenKind.Bind ? tokens[value].Text + " - 1" : null;
				else if (tokens[op].Is("=") && number && n == 1)
					limit = "1";
				if (limit == null)
					continue;
				int after = Next(tokens, value);
				if (IsText(tokens, before, "AND"))
					Blank(tokens, before, value);
				else if (after < end && IsText(tokens, after, "AND"))
					Blank(tokens, i, after);
				else
					Blank(tokens, before, value);
				if (closing != null)
					closing.Text = " LIMIT " + limit + closing.Text;
				else
					tokens.Add(new SqlToken { Kind = SqlTokenKind.Word, Text = " LIMIT " + limit });
				return;
			}
		}

		static bool IsCompoundOperator(List<SqlToken> tokens, int index)
		{
			return index >= 0 && index < tokens.Count && tokens[index].Kind == SqlTokenKind.Word
				&& Array.IndexOf(compoundOperators, tokens[index].Text.ToUpperInvariant()) >= 0;
		}

		static bool IsText(List<SqlToken> tokens, int index, string text)
		{
			return index >= 0 && index < tokens.Count && string.Equals(tokens[index].Text, text, StringComparison.OrdinalIgnoreCase)
				&& tokens[index].Kind != SqlTokenKind.String && tokens[index].Kind != SqlTokenKind.Quoted;
		}

		/// <summary>
		/// The index of the next token that is not space or blanked, or the count.
		/// </summary>
		static int Next(List<SqlToken> tokens, int index)
		{
			do
				index++;
			while (index < tokens.Count && (tokens[index].Kind == SqlTokenKind.Space || tokens[index].Text.Length == 0));
			return index;
		}

		/// <summary>
		/// The index of the previous token that is not space or blanked, or -1.
		/// </summary>
		static int Previous(List<SqlToken> tokens, int index)
		{
			do
				index--;
			while (index >= 0 && (tokens[index].Kind == SqlTokenKind.Space || tokens[index].Text.Length == 0));
			return index;
		}

		/// <summary>
		/// The index of the parenthesis that closes the one at index, or the count.
		/// </summary>
		static int Close(List<SqlToken> tokens, int index)
		{
			for (int i = index + 1; i < tokens.Count; i++)
				if (tokens[i].Depth == tokens[index].Depth && tokens[i].Kind == SqlTokenKind.Symbol && tokens[i].Text == ")")
					return i;
			return tokens.Count;
		}

		static void Blank(List<SqlToken> tokens, int from, int to)
		{
			for (int i = from; i <= to; i++)
				tokens[i].Text = tokens[i].Kind == SqlTokenKind.Space ? " " : string.Empty;
		}

		static bool At(string text, int index, char c)
		{
			return index < text.Length && text[index] == c;
		}

		static bool IsNameChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#';
		}

		bool Is(string symbol)
		{
			return Kind == SqlTokenKind.Symbol && Text == symbol;
		}

		bool IsWord(string word)
		{
			return Kind == SqlTokenKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
		}
	}
}
