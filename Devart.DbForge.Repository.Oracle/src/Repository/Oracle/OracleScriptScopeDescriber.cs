using System;
using System.Collections.Generic;
using Devart.DbForge.LanguageService;
using Devart.DbForge.LanguageService.Lexer;

namespace Devart.DbForge.Repository.Oracle
{
	/// <summary>
	/// Reads the header of each CREATE statement of an Oracle script (the kind, the schema and the name), as
	/// SQL*Plus runs it: a statement starts the script or follows a ';' or a '/'. Comments and strings are
	/// passed over; unquoted names are upper-cased as Oracle does.
	/// </summary>
	public class OracleScriptScopeDescriber : ScriptScopeProvider
	{
		private static readonly HashSet<string> modifiers = new HashSet<string>
		{
			"OR", "REPLACE", "EDITIONABLE", "NONEDITIONABLE", "EDITIONING", "FORCE", "NO", "GLOBAL", "PRIVATE", "TEMPORARY"
		};

		private static readonly Dictionary<string, BitSet> kinds = new Dictionary<string, BitSet>
		{
			{ "PROCEDURE", DeclarationType.Procedure }, { "FUNCTION", DeclarationType.Function }, { "PACKAGE", DeclarationType.Package },
			{ "PACKAGE BODY", DeclarationType.PackageBody }, { "TYPE", DeclarationType.ObjectType }, { "TYPE BODY", DeclarationType.ObjectTypeBody },
			{ "TRIGGER", DeclarationType.Trigger }, { "VIEW", DeclarationType.View }, { "MATERIALIZED VIEW", DeclarationType.MaterializedView },
			{ "TABLE", DeclarationType.Table }, { "SEQUENCE", DeclarationType.Sequence }
		};

		protected override IEnumerable<KeyValuePair<string[], BitSet>> ReadObjects(ISqlTokenSource tokens)
		{
			List<string> words = new List<string>();
			while (tokens.NextToken())
			{
				if (!TokenInfo.IsHidden(tokens.CurrentToken.Type))
					words.Add(tokens.CurrentToken.Text);
			}
			OracleNameConverter converter = new OracleNameConverter();
			for (int i = 0; i < words.Count; i++)
			{
				if (!IsWord(words, i, "CREATE") || i > 0 && words[i - 1] != ";" && words[i - 1] != "/")
					continue;
				int at = i + 1;
				while (at < words.Count && modifiers.Contains(words[at].ToUpperInvariant()))
					at++;
				string kind = at < words.Count ? words[at].ToUpperInvariant() : string.Empty;
				if (IsWord(words, at + 1, "BODY") && (kind == "PACKAGE" || kind == "TYPE") || IsWord(words, at + 1, "VIEW") && kind == "MATERIALIZED")
					kind += " " + words[++at].ToUpperInvariant();
				BitSet type;
				if (!kinds.TryGetValue(kind, out type) || kind == "MATERIALIZED VIEW" && IsWord(words, at + 1, "LOG") || at + 1 >= words.Count)
					continue;
				string name = words[at + 1] + (at + 3 < words.Count && words[at + 2] == "." ? "." + words[at + 3] : string.Empty);
				yield return new KeyValuePair<string[], BitSet>(converter.Split(name), type);
			}
		}

		private static bool IsWord(List<string> words, int index, string word)
		{
			return index < words.Count && string.Equals(words[index], word, StringComparison.OrdinalIgnoreCase);
		}
	}
}
