using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Devart.DbForge.LanguageService.Lexer;
using Devart.Shell;

namespace Devart.DbForge.LanguageService.Lexer
{
	/// <summary>
	/// A piece of SQL text; Start and End are (column, line) positions, End just after the last character.
	/// </summary>
	public interface IToken
	{
		int Type { get; }
		string Text { get; }
		Point Start { get; }
		Point End { get; }
	}

	/// <summary>
	/// The token types that are not keywords; a keyword's type is its number in the syntax schema.
	/// </summary>
	public static class TokenInfo
	{
		public const int WhiteSpace = 1;
		public const int Comment = 2;
		public const int Identifier = 3;
		public const int String = 4;
		public const int Number = 5;
		public const int Symbol = 6;

		/// <summary>
		/// White space and comments, which a parser passes over.
		/// </summary>
		public static bool IsHidden(int type)
		{
			return type == WhiteSpace || type == Comment;
		}
	}
}

namespace Devart.DbForge.LanguageService
{
	/// <summary>
	/// The keywords of a SQL dialect.
	/// </summary>
	public interface ISyntaxSchema
	{
		/// <summary>
		/// The token type of a keyword (in lower case); the default for any other word.
		/// </summary>
		int GetTokenNumber(string keyword, int defaultNumber);
	}

	public interface ISqlTokenSource
	{
		bool NextToken();
		IToken CurrentToken { get; }
	}

	/// <summary>
	/// The text of an editor, read as tokens; the moniker names what the text is.
	/// </summary>
	public interface IDbSource
	{
		string Moniker { get; set; }
		ISqlTokenSource GetTokenSource();
	}

	internal sealed class OracleSyntaxSchema : ISyntaxSchema
	{
		private static readonly string[] keywords =
		{
			"as", "begin", "body", "create", "declare", "end", "exception", "function", "is", "member", "or", "package",
			"procedure", "replace", "return", "trigger", "type"
		};

		public int GetTokenNumber(string keyword, int defaultNumber)
		{
			int index = Array.IndexOf(keywords, keyword);
			return index < 0 ? defaultNumber : 100 + index;
		}
	}

	/// <summary>
	/// Splits SQL into tokens: white space, -- and /* */ comments, 'strings', "names", words, numbers, symbols.
	/// </summary>
	internal sealed class SqlTokenSource : ISqlTokenSource
	{
		private sealed class Token : IToken
		{
			public int Type { get; set; }
			public string Text { get; set; }
			public Point Start { get; set; }
			public Point End { get; set; }
		}

		private readonly string text;
		private readonly ISyntaxSchema schema;
		private int index, line, column;

		public SqlTokenSource(string text, ISyntaxSchema schema)
		{
			this.text = text.Replace("\r\n", "\n");
			this.schema = schema;
		}

		public IToken CurrentToken { get; private set; }

		public bool NextToken()
		{
			if (index >= text.Length)
				return false;
			int start = index;
			Point startPosition = new Point(column, line);
			char c = text[index];
			int type;
			if (char.IsWhiteSpace(c))
			{
				type = TokenInfo.WhiteSpace;
				Skip(i => char.IsWhiteSpace(text[i]));
			}
			else if (c == '-' && At(index + 1, '-'))
			{
				type = TokenInfo.Comment;
				Skip(i => text[i] != '\n');
			}
			else if (c == '/' && At(index + 1, '*'))
			{
				type = TokenInfo.Comment;
				int end = text.IndexOf("*/", index + 2, StringComparison.Ordinal);
				Move((end < 0 ? text.Length : end + 2) - index);
			}
			else if (c == '\'' || c == '"')
			{
				type = c == '\'' ? TokenInfo.String : TokenInfo.Identifier;
				Move(1);
				Skip(i => text[i] != c);
				Move(Math.Min(1, text.Length - index));
			}
			else if (char.IsLetter(c) || c == '_')
			{
				Skip(i => char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '$' || text[i] == '#');
				type = schema.GetTokenNumber(text.Substring(start, index - start).ToLowerInvariant(), TokenInfo.Identifier);
			}
			else if (char.IsDigit(c))
			{
				type = TokenInfo.Number;
				Skip(i => char.IsDigit(text[i]) || text[i] == '.');
			}
			else
			{
				type = TokenInfo.Symbol;
				Move(1);
			}
			CurrentToken = new Token { Type = type, Text = text.Substring(start, index - start), Start = startPosition, End = new Point(column, line) };
			return true;
		}

		private bool At(int i, char c)
		{
			return i < text.Length && text[i] == c;
		}

		private void Skip(Func<int, bool> part)
		{
			while (index < text.Length && part(index))
				Move(1);
		}

		private void Move(int count)
		{
			for (int i = 0; i < count; i++, index++)
			{
				if (text[index] == '\n')
				{
					line++;
					column = 0;
				}
				else
					column++;
			}
		}
	}
}
