// Stand-in for DevExpress's StructuralParserServicesHolder (code parser services), which can't be had:
// only the member 012's CommentBuilder calls.
using System;
using System.Text;

namespace DevExpress.CodeParser
{
	public static class StructuralParserServicesHolder
	{
		/// <summary>
		/// Turns each line of the text into a line comment of the language named (SQL, C#, Basic, ...).
		/// </summary>
		public static string GetComment(string text, string language)
		{
			string start, end = string.Empty;
			switch ((language ?? string.Empty).ToUpperInvariant())
			{
				case "SQL":
				case "PLSQL":
				case "PL/SQL":
				case "TSQL":
				case "T-SQL":
					start = "-- ";
					break;
				case "BASIC":
				case "VB":
				case "VISUALBASIC":
					start = "' ";
					break;
				case "HTML":
				case "XML":
				case "XAML":
					start = "<!-- ";
					end = " -->";
					break;
				default: // C#, C/C++, J#, JavaScript and the other C-like languages
					start = "// ";
					break;
			}
			StringBuilder comment = new StringBuilder();
			foreach (string line in text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
			{
				if (comment.Length > 0)
					comment.AppendLine();
				comment.Append(start).Append(line).Append(end);
			}
			return comment.ToString();
		}
	}
}
