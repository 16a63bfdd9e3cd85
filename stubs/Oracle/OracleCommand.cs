// Stand-in for the Oracle server and its ADO.NET provider (Devart.Data.Oracle), which can't be had here.
// A command rewrites the few Oracle forms SQLite does not know and runs the SQL on the connection's SQLite
// file; the statements SQLite can't run that the tools send are recorded in EXECUTED_STATEMENTS (ALTER ...
// COMPILE and DROP of a schema object also change the object's row in DBA_OBJECTS; PL/SQL blocks, the other
// ALTER statements, GRANT, REVOKE, CREATE of objects other than tables and DROP of users, roles and profiles
// are only recorded).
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

		public OracleCommand(string commandText, OracleConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
			CommandTimeout = 30;
			UpdatedRowSource = UpdateRowSource.None;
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

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			string sql = SqliteSql();
			if (sql == null)
				return new OracleDataReader(null, null, Connection, behavior);
			SqliteCommand command = CreateSqliteCommand(sql, BoundParameters());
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
			string sql = SqliteSql();
			return sql == null ? 0 : Execute(sql, BoundParameters());
		}

		public override object ExecuteScalar()
		{
			using (OracleDataReader reader = ExecuteReader())
				return reader.FieldCount > 0 && reader.Read() ? reader.GetValue(0) : null;
		}

		/// <summary>
		/// The rewritten SQL for SQLite; null when the statement was carried out here instead.
		/// </summary>
		string SqliteSql()
		{
			if (Connection == null || Connection.State != ConnectionState.Open)
				throw new InvalidOperationException("The command needs an open connection.");
			List<SqlToken> tokens = SqlToken.Parse(commandText);
			List<SqlToken> words = tokens.FindAll(t => t.Kind != SqlTokenKind.Space);
			if (CompileObject(words) || DropObject(words) || RecordOnly(words))
				return null;
			// Each statement is committed as it runs; like Oracle, a COMMIT with nothing to commit is accepted.
			if (words.Count > 0 && words[0].IsWord("COMMIT") && DbTransaction == null)
				return null;
			HashSet<string> users = new HashSet<string>();
			using (SqliteCommand command = CreateSqliteCommand("SELECT USERNAME FROM DBA_USERS"))
			using (SqliteDataReader reader = command.ExecuteReader())
				while (reader.Read())
					users.Add(reader.GetString(0));
			return SqlToken.Rewrite(tokens, users);
		}

		SqliteParameter[] BoundParameters()
		{
			return parameters.Cast<OracleParameter>().Select(p => new SqliteParameter(":" + p.ParameterName.TrimStart(':'), ToSqlite(p.Value))).ToArray();
		}

		/// <summary>
		/// A SQLite command on the connection's file, in the command's transaction, with the parameters bound.
		/// </summary>
		SqliteCommand CreateSqliteCommand(string sql, params SqliteParameter[] sqlParameters)
		{
			SqliteCommand command = Connection.Sqlite.CreateCommand();
			command.CommandText = sql;
			command.CommandTimeout = CommandTimeout;
			command.Transaction = DbTransaction as SqliteTransaction;
			command.Parameters.AddRange(sqlParameters);
			return command;
		}

		/// <summary>
		/// Runs the SQL on SQLite; the number of rows it changed.
		/// </summary>
		int Execute(string sql, params SqliteParameter[] sqlParameters)
		{
			using (SqliteCommand command = CreateSqliteCommand(sql, sqlParameters))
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

		static object ToSqlite(object value)
		{
			if (value == null)
				return DBNull.Value;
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
		/// ALTER type [schema.]name COMPILE [BODY], which is recorded: the object (a package or type with
		/// its body, unless BODY is named) becomes VALID while ALL_ERRORS holds no
		/// error of it, else INVALID. False for other statements.
		/// </summary>
		bool CompileObject(List<SqlToken> words)
		{
			int compile = words.FindIndex(t => t.Kind == SqlTokenKind.Word && string.Equals(t.Text, "COMPILE", StringComparison.OrdinalIgnoreCase));
			if (compile < 3 || !string.Equals(words[0].Text, "ALTER", StringComparison.OrdinalIgnoreCase))
				return false;
			string type = words[1].Text.ToUpperInvariant();
			if (Array.IndexOf(new[] { "PACKAGE", "TYPE", "PROCEDURE", "FUNCTION", "TRIGGER" }, type) < 0)
				return false;
			string owner, name;
			ReadName(words, 2, compile, out owner, out name);
			Record();
			bool body = words.Skip(compile + 1).Any(w => string.Equals(w.Text, "BODY", StringComparison.OrdinalIgnoreCase));
			List<string> types = new List<string>();
			if (!body)
				types.Add(type);
			if (type == "PACKAGE" || type == "TYPE")
				types.Add(type + " BODY");
			int found = 0;
			foreach (string compiled in types)
				found += Execute(@"UPDATE DBA_OBJECTS SET STATUS = CASE WHEN EXISTS (SELECT 1 FROM ALL_ERRORS e WHERE e.OWNER = :o AND e.NAME = :n AND e.TYPE = :t) THEN 'INVALID' ELSE 'VALID' END,
LAST_DDL_TIME = :d WHERE OWNER = :o AND OBJECT_NAME = :n AND OBJECT_TYPE = :t",
					new SqliteParameter(":o", owner), new SqliteParameter(":n", name), new SqliteParameter(":t", compiled), new SqliteParameter(":d", Now()));
			if (found == 0)
				throw NoSuchObject(name);
			return true;
		}

		/// <summary>
		/// DROP of a schema object: the server forgets the object (a package or type with its body), and the
		/// statement is recorded. False for other statements.
		/// </summary>
		bool DropObject(List<SqlToken> words)
		{
			if (words.Count < 3 || !string.Equals(words[0].Text, "DROP", StringComparison.OrdinalIgnoreCase))
				return false;
			string type = words[1].Text.ToUpperInvariant();
			int next = 2;
			if ((type == "PACKAGE" || type == "TYPE") && string.Equals(words[2].Text, "BODY", StringComparison.OrdinalIgnoreCase)
				|| type == "MATERIALIZED" && string.Equals(words[2].Text, "VIEW", StringComparison.OrdinalIgnoreCase))
				type += " " + words[next++].Text.ToUpperInvariant();
			if (Array.IndexOf(new[] { "TABLE", "VIEW", "MATERIALIZED VIEW", "PROCEDURE", "FUNCTION", "PACKAGE", "PACKAGE BODY", "TRIGGER", "TYPE", "TYPE BODY", "SEQUENCE", "SYNONYM" }, type) < 0 || next >= words.Count)
				return false;
			string owner, name;
			ReadName(words, next, words.Count, out owner, out name);
			if (Execute("DELETE FROM DBA_OBJECTS WHERE OWNER = :o AND OBJECT_NAME = :n AND OBJECT_TYPE IN (:t, :b)",
				new SqliteParameter(":o", owner), new SqliteParameter(":n", name), new SqliteParameter(":t", type),
				new SqliteParameter(":b", type == "PACKAGE" || type == "TYPE" ? type + " BODY" : type)) == 0)
				throw type == "TABLE" || type == "VIEW" ? new OracleException(942, "ORA-00942: table or view does not exist") : NoSuchObject(name);
			Record();
			return true;
		}

		/// <summary>
		/// A PL/SQL block, an ALTER statement (such as ALTER SYSTEM KILL SESSION), a GRANT or REVOKE, the
		/// CREATE of an object other than a table or the DROP of a user, role or profile, which is only
		/// recorded. False for other statements.
		/// </summary>
		bool RecordOnly(List<SqlToken> words)
		{
			if (words.Count < 2 || !(words[0].IsWord("BEGIN") || words[0].IsWord("DECLARE") || words[0].IsWord("ALTER") || words[0].IsWord("GRANT") || words[0].IsWord("REVOKE")
				|| words[0].IsWord("CREATE") && !words.Take(4).Any(w => w.IsWord("TABLE"))
				|| words[0].IsWord("DROP") && (words[1].IsWord("USER") || words[1].IsWord("ROLE") || words[1].IsWord("PROFILE"))))
				return false;
			Record();
			return true;
		}

		/// <summary>
		/// The object that "[owner.]name" at words[index] names, before words[end]; without an owner, the
		/// current schema's. Quoted names keep their case.
		/// </summary>
		void ReadName(List<SqlToken> words, int index, int end, out string owner, out string name)
		{
			Func<SqlToken, string> text = t => t.Kind == SqlTokenKind.Quoted ? t.Text.Trim('"') : t.Text.ToUpperInvariant();
			owner = Connection.Database;
			name = text(words[index]);
			if (index + 2 < end && words[index + 1].Text == ".")
			{
				owner = name;
				name = text(words[index + 2]);
			}
		}

		static OracleException NoSuchObject(string name)
		{
			return new OracleException(4043, string.Format("ORA-04043: object {0} does not exist", name));
		}

		void Record()
		{
			Execute("INSERT INTO EXECUTED_STATEMENTS (USERNAME, STATEMENT_TEXT, EXECUTED_AT) VALUES (:u, :s, :t)",
				new SqliteParameter(":u", Connection.UserId), new SqliteParameter(":s", commandText.Trim()), new SqliteParameter(":t", Now()));
		}

		static string Now()
		{
			return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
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
		/// The SQL that SQLite runs: names with $ or # quoted, a user's object "OWNER.NAME" as one quoted name
		/// (the tables of the users' data are named so), SYS's without its owner, a CREATE TABLE without
		/// its Oracle clauses, and a ROWNUM limit of a SELECT turned into LIMIT.
		/// </summary>
		public static string Rewrite(List<SqlToken> tokens, ICollection<string> users)
		{
			QualifiedNames(tokens, users);
			TableClauses(tokens);
			foreach (SqlToken token in tokens)
				if (token.Kind == SqlTokenKind.Word && (token.Text.IndexOf('$') >= 0 || token.Text.IndexOf('#') >= 0))
					token.Text = "\"" + token.Text + "\"";
			UnwrapCompoundMembers(tokens);
			LimitRownum(tokens);
			StringBuilder sql = new StringBuilder();
			foreach (SqlToken token in tokens)
				sql.Append(token.Text);
			return sql.ToString();
		}

		/// <summary>
		/// In a SELECT, a "ROWNUM &lt;= n" condition of the outer WHERE clause is removed and the SELECT gets a
		/// LIMIT at the end.
		/// </summary>
		static void LimitRownum(List<SqlToken> tokens)
		{
			int first = Next(tokens, -1);
			if (first >= tokens.Count || !tokens[first].IsWord("SELECT"))
				return;
			for (int i = first; i < tokens.Count; i++)
			{
				if (tokens[i].Depth != 0 || !tokens[i].IsWord("ROWNUM"))
					continue;
				int op = Next(tokens, i);
				int value = Next(tokens, op);
				int before = Previous(tokens, i);
				int n;
				if (value >= tokens.Count || !tokens[op].Is("<=") || !(IsText(tokens, before, "WHERE") || IsText(tokens, before, "AND"))
					|| tokens[value].Kind != SqlTokenKind.Number || !int.TryParse(tokens[value].Text, NumberStyles.None, CultureInfo.InvariantCulture, out n))
					continue;
				string limit = tokens[value].Text;
				int after = Next(tokens, value);
				if (IsText(tokens, before, "AND"))
					Blank(tokens, before, value);
				else if (IsText(tokens, after, "AND"))
					Blank(tokens, i, after);
				else
					Blank(tokens, before, value);
				tokens.Add(new SqlToken { Kind = SqlTokenKind.Word, Text = " LIMIT " + limit });
				return;
			}
		}

		/// <summary>
		/// In a CREATE TABLE, the TABLESPACE clause and the ENABLE or DISABLE of a constraint go.
		/// </summary>
		static void TableClauses(List<SqlToken> tokens)
		{
			int first = Next(tokens, -1);
			if (first >= tokens.Count || !tokens[first].IsWord("CREATE") || !IsText(tokens, Next(tokens, first), "TABLE"))
				return;
			for (int i = first; i < tokens.Count; i++)
				if (tokens[i].Depth == 0 && tokens[i].IsWord("TABLESPACE"))
					Blank(tokens, i, Next(tokens, i));
				else if (tokens[i].Depth == 1 && (tokens[i].IsWord("ENABLE") || tokens[i].IsWord("DISABLE")))
					Blank(tokens, i, i);
		}

		static void QualifiedNames(List<SqlToken> tokens, ICollection<string> users)
		{
			Func<SqlToken, string> name = t => t.Kind == SqlTokenKind.Quoted ? t.Text.Trim('"') : t.Kind == SqlTokenKind.Word ? t.Text.ToUpperInvariant() : null;
			for (int i = 0; i + 2 < tokens.Count; i++)
			{
				string owner = name(tokens[i]);
				if (owner == null || !users.Contains(owner) || !tokens[i + 1].Is(".") || name(tokens[i + 2]) == null || i > 0 && tokens[i - 1].Is("."))
					continue;
				if (owner != "SYS")
				{
					tokens[i + 2].Text = "\"" + owner + "." + name(tokens[i + 2]) + "\"";
					tokens[i + 2].Kind = SqlTokenKind.Quoted;
				}
				tokens[i].Text = tokens[i + 1].Text = string.Empty;
			}
		}

		/// <summary>
		/// "UNION [ALL] (SELECT ...)" and "GROUP BY (a, b)" lose the parentheses, which SQLite rejects.
		/// </summary>
		static void UnwrapCompoundMembers(List<SqlToken> tokens)
		{
			for (int i = 0; i < tokens.Count; i++)
			{
				int before = Previous(tokens, i);
				if (IsText(tokens, before, "ALL"))
					before = Previous(tokens, before);
				bool groupBy = IsText(tokens, before, "BY") && IsText(tokens, Previous(tokens, before), "GROUP");
				if (!tokens[i].Is("(") || !groupBy && (!IsText(tokens, Next(tokens, i), "SELECT") || !IsText(tokens, before, "UNION")))
					continue;
				int close = tokens.FindIndex(i + 1, t => t.Depth == tokens[i].Depth && t.Is(")"));
				if (close < 0)
					continue;
				tokens[i].Text = string.Empty;
				tokens[close].Text = string.Empty;
			}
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

		internal bool Is(string symbol)
		{
			return Kind == SqlTokenKind.Symbol && Text == symbol;
		}

		internal bool IsWord(string word)
		{
			return Kind == SqlTokenKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
		}
	}
}
