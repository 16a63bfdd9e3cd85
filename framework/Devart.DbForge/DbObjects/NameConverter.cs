using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Devart.DbForge
{
	[Flags]
	public enum ValidateOptions
	{
		None = 0,
		NameOnly = 1,

		/// <summary>
		/// Quotes a name that needs it: not upper case, a reserved word, or not a plain identifier.
		/// </summary>
		WithQuoting = 2,
		ColumnName = 4,
		QuoteAlways = 8,

		/// <summary>
		/// In Compare: a quoted name keeps its case, an unquoted one is taken as upper case.
		/// </summary>
		CompareQuoteSettings = 16,

		/// <summary>
		/// In Compare: letter case counts.
		/// </summary>
		CompareWordRegister = 32,

		/// <summary>
		/// In Validate: an unquoted name all in lower case is taken in upper case, as the server reads it.
		/// </summary>
		FirstCapitalSymbolAtLowCase = 64,
		Quote = WithQuoting,
		QuoteAtLowCaseSymbol = WithQuoting,

		/// <summary>
		/// Case rules of servers that fold names otherwise; Oracle's names keep their case.
		/// </summary>
		ForceParse = None,
		FirstCapitalSymbolAtDb = None
	}

	/// <summary>
	/// How a server's object names are written: quoting, joining and comparing.
	/// </summary>
	public interface ISchemaObjectNameConverter
	{
		string Validate(string name, ValidateOptions options);
		string Build(string[] parts);
		string[] Split(string fullName);
		int Compare(string name1, string name2, ValidateOptions options);
		string ClearQuotes(string name);
		bool IsQuoted(string name);

		/// <summary>
		/// The text doubled where it holds quotes, for a string literal: O'Neil gives O''Neil.
		/// </summary>
		string DoubleStringQuote(string text);
	}

	/// <summary>
	/// Oracle's names: unquoted names are upper case; quoted ones keep their case and may hold any
	/// character, a quote written twice.
	/// </summary>
	public sealed class OracleNameConverter : ISchemaObjectNameConverter
	{
		private static readonly HashSet<string> reservedWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"ACCESS", "ADD", "ALL", "ALTER", "AND", "ANY", "AS", "ASC", "AUDIT", "BETWEEN", "BY", "CHAR", "CHECK", "CLUSTER", "COLUMN",
			"COMMENT", "COMPRESS", "CONNECT", "CREATE", "CURRENT", "DATE", "DECIMAL", "DEFAULT", "DELETE", "DESC", "DISTINCT", "DROP",
			"ELSE", "EXCLUSIVE", "EXISTS", "FILE", "FLOAT", "FOR", "FROM", "GRANT", "GROUP", "HAVING", "IDENTIFIED", "IMMEDIATE", "IN",
			"INCREMENT", "INDEX", "INITIAL", "INSERT", "INTEGER", "INTERSECT", "INTO", "IS", "LEVEL", "LIKE", "LOCK", "LONG", "MAXEXTENTS",
			"MINUS", "MLSLABEL", "MODE", "MODIFY", "NOAUDIT", "NOCOMPRESS", "NOT", "NOWAIT", "NULL", "NUMBER", "OF", "OFFLINE", "ON",
			"ONLINE", "OPTION", "OR", "ORDER", "PCTFREE", "PRIOR", "PUBLIC", "RAW", "RENAME", "RESOURCE", "REVOKE", "ROW", "ROWID",
			"ROWNUM", "ROWS", "SELECT", "SESSION", "SET", "SHARE", "SIZE", "SMALLINT", "START", "SUCCESSFUL", "SYNONYM", "SYSDATE",
			"TABLE", "THEN", "TO", "TRIGGER", "UID", "UNION", "UNIQUE", "UPDATE", "USER", "VALIDATE", "VALUES", "VARCHAR", "VARCHAR2",
			"VIEW", "WHENEVER", "WHERE", "WITH"
		};

		private static bool IsPlain(string name)
		{
			if (name.Length == 0 || !char.IsLetter(name[0]) || reservedWords.Contains(name))
				return false;
			return name.All(c => c >= 'A' && c <= 'Z' || char.IsDigit(c) || c == '_' || c == '$' || c == '#');
		}

		public string Validate(string name, ValidateOptions options)
		{
			if (string.IsNullOrEmpty(name))
				return name;
			if (IsQuoted(name))
				return name;
			if ((options & ValidateOptions.FirstCapitalSymbolAtLowCase) != 0 && name == name.ToLowerInvariant())
				name = name.ToUpperInvariant();
			if ((options & ValidateOptions.QuoteAlways) != 0 || (options & ValidateOptions.WithQuoting) != 0 && !IsPlain(name))
				return "\"" + name.Replace("\"", "\"\"") + "\"";
			return name;
		}

		public string Build(string[] parts)
		{
			return string.Join(".", parts.Where(p => !string.IsNullOrEmpty(p)).Select(p => Validate(p, ValidateOptions.WithQuoting)));
		}

		/// <summary>
		/// The parts of a dotted name, unquoted; an unquoted part is upper-cased as Oracle does.
		/// </summary>
		public string[] Split(string fullName)
		{
			List<string> parts = new List<string>();
			StringBuilder part = new StringBuilder();
			bool quoted = false, wasQuoted = false;
			for (int i = 0; i < fullName.Length; i++)
			{
				char c = fullName[i];
				if (c == '"')
				{
					if (quoted && i + 1 < fullName.Length && fullName[i + 1] == '"')
					{
						part.Append('"');
						i++;
					}
					else
					{
						quoted = !quoted;
						wasQuoted = true;
					}
				}
				else if (c == '.' && !quoted)
				{
					parts.Add(wasQuoted ? part.ToString() : part.ToString().Trim().ToUpperInvariant());
					part.Clear();
					wasQuoted = false;
				}
				else
					part.Append(c);
			}
			parts.Add(wasQuoted ? part.ToString() : part.ToString().Trim().ToUpperInvariant());
			return parts.ToArray();
		}

		public int Compare(string name1, string name2, ValidateOptions options)
		{
			if ((options & ValidateOptions.CompareQuoteSettings) != 0)
			{
				name1 = string.Join(".", Split(name1 ?? string.Empty));
				name2 = string.Join(".", Split(name2 ?? string.Empty));
			}
			return string.Compare(ClearQuotes(name1), ClearQuotes(name2), (options & ValidateOptions.CompareWordRegister) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
		}

		public bool IsQuoted(string name)
		{
			return name != null && name.Length > 1 && name[0] == '"' && name[name.Length - 1] == '"';
		}

		public string ClearQuotes(string name)
		{
			if (IsQuoted(name))
				return name.Substring(1, name.Length - 2).Replace("\"\"", "\"");
			return name;
		}

		public string DoubleStringQuote(string text)
		{
			return text == null ? null : text.Replace("'", "''");
		}
	}
}
