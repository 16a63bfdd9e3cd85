using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Devart
{
	public static class Guard
	{
		public static void ArgumentNotNull<T>(T value, string name) where T : class
		{
			if (value == null)
				throw new ArgumentNullException(name);
		}

		/// <summary>
		/// Throws unless the value is a T.
		/// </summary>
		public static void CheckObjectType<T>(object value)
		{
			if (!(value is T))
				throw new ArgumentException(string.Format("{0} is not a {1}.", value, typeof(T).Name));
		}
	}

	public class EventArgs<T> : EventArgs
	{
		public EventArgs(T value)
		{
			Value = value;
		}

		public T Value { get; private set; }
	}
}

namespace Devart.Shell
{
	/// <summary>
	/// Gives a property or an option a caption: a string of a resource class.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class StringResourceAttribute : Attribute
	{
		private readonly Type resource;
		private readonly string key;

		public StringResourceAttribute(Type resource, string key)
		{
			this.resource = resource;
			this.key = key;
		}

		public string GetValue()
		{
			return GetValue(resource, key);
		}

		/// <summary>
		/// The value of a static string property of a resource class; null when it has no such
		/// property.
		/// </summary>
		internal static string GetValue(Type resource, string key)
		{
			PropertyInfo property = resource.GetProperty(key, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			return property != null ? (string)property.GetValue(null, null) : null;
		}
	}

	/// <summary>
	/// An error whose message is for the user: it is shown, not treated as a fault of the program.
	/// </summary>
	public class MessageException : Exception
	{
		public MessageException(string message)
			: base(message)
		{
		}

		public MessageException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}

	public interface IErrorReportService
	{
		/// <summary>
		/// Whether the exception is a message for the user (a MessageException or an error of the
		/// database server) rather than a fault.
		/// </summary>
		bool IsMessageException(object sender, Exception exception);
	}

	internal sealed class ErrorReportService : IErrorReportService
	{
		public bool IsMessageException(object sender, Exception exception)
		{
			return exception is MessageException || exception is System.Data.Common.DbException || exception is OperationCanceledException;
		}
	}
}

namespace Devart.Shell.Common.Utils
{
	public static class WinUtils
	{
		/// <summary>
		/// Whether the screen's fonts are set larger than the normal 96 dots an inch.
		/// </summary>
		public static bool SystemHasLargeFonts
		{
			get
			{
				using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
					return graphics.DpiX > 96;
			}
		}
	}

	public static class MiscUtils
	{
		public static void SetDataToClipboard(string data, string format)
		{
			Clipboard.SetData(format, data);
		}

		/// <summary>
		/// The regular expression of a search text: its characters as they are, but with wildcards '*' (any
		/// text) and '?' (one character); whole words between word boundaries; otherwise, with matchPart, the
		/// text anywhere in a longer one.
		/// </summary>
		public static string GetRegexpPattern(string text, bool useWildCards, bool wholeWords, bool matchPart)
		{
			string pattern = Regex.Escape(text ?? string.Empty);
			if (useWildCards)
				pattern = pattern.Replace(@"\*", ".*").Replace(@"\?", ".");
			if (wholeWords)
				return @"\b" + pattern + @"\b";
			return matchPart ? ".*" + pattern + ".*" : pattern;
		}

		public static bool WildCardExist(string text)
		{
			return text != null && text.IndexOfAny(new[] { '*', '?' }) >= 0;
		}

		/// <summary>
		/// The LIKE pattern (escape character '\') of a search text: '*' and '?' as % and _ with wildcards;
		/// anywhere in the value unless exact.
		/// </summary>
		public static string GetSqlPattern(string text, bool useWildCards, bool exact)
		{
			string pattern = (text ?? string.Empty).Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_");
			if (useWildCards)
				pattern = pattern.Replace('*', '%').Replace('?', '_');
			return exact ? pattern : "%" + pattern + "%";
		}

		/// <summary>
		/// The bytes as hexadecimal digits, upper case, after "0x" when prefix is set.
		/// </summary>
		public static string ToHex(byte[] data, bool prefix)
		{
			return (prefix ? "0x" : string.Empty) + BitConverter.ToString(data).Replace("-", string.Empty);
		}
	}

	public static class FileUtils
	{
		/// <summary>
		/// The name with the characters a file name can't hold replaced by '_'.
		/// </summary>
		public static string ValidateDocumentName(string name)
		{
			return new string(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
		}
	}

	public static class RegUtils
	{
		public const string SettingsKey = @"Software\Devart\dbForge Common Settings";

		/// <summary>
		/// The folder the user saves documents to: the settings key's DocumentsFolder value, else the
		/// user's documents.
		/// </summary>
		public static string GetDocumentDirectoryFromRegistry()
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SettingsKey))
			{
				string folder = key != null ? key.GetValue("DocumentsFolder") as string : null;
				return string.IsNullOrEmpty(folder) ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : folder;
			}
		}
	}
}
