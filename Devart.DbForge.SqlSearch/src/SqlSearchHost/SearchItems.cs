using System;
using Devart.Shell;

namespace Devart.DbForge.SqlSearch
{
	/// <summary>
	/// A found object's name, shown with the image of its type.
	/// </summary>
	public class ObjectName : IComparable
	{
		private readonly int imageIndex;

		public ObjectName(int imageIndex, string name)
		{
			this.imageIndex = imageIndex;
			Value = name;
		}

		public string Value { get; private set; }

		public int GetImageKey()
		{
			return imageIndex;
		}

		public int CompareTo(object obj)
		{
			ObjectName other = obj as ObjectName;
			return string.Compare(Value, other != null ? other.Value : null, StringComparison.CurrentCultureIgnoreCase);
		}

		public override string ToString()
		{
			return Value;
		}
	}

	/// <summary>
	/// A text searched before: how often, and when last. The most used come first, then the latest.
	/// </summary>
	public class SuggestInfo : IComparable<SuggestInfo>
	{
		public string Value { get; set; }
		public int Count { get; set; }
		public DateTime TimeStamp { get; set; }

		public int CompareTo(SuggestInfo other)
		{
			int byCount = other.Count.CompareTo(Count);
			return byCount != 0 ? byCount : other.TimeStamp.CompareTo(TimeStamp);
		}

		public override string ToString()
		{
			return Value;
		}
	}

	/// <summary>
	/// The help keywords of the SQL Search.
	/// </summary>
	public static class SqlSearchHelpKeywords
	{
		public const string SqlSearch = "Devart.DbForge.SqlSearch";

		public static void Register()
		{
			CommonHelpKeywords.AddWebKeywordTable(new System.Collections.Generic.Dictionary<string, string> { { SqlSearch, "SQL_Search" } });
		}
	}
}
