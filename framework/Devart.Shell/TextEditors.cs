using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell
{
	public enum TextEditorType
	{
		Text
	}

	/// <summary>
	/// How a marker shows: IconLine with a glyph beside its line, LineWthMatches the same, for the lines
	/// that hold a search's matches.
	/// </summary>
	public enum TextMarkerType
	{
		IconLine,
		LineWthMatches
	}

	/// <summary>
	/// A range of text by (column, line) positions; the end is just after the last character.
	/// </summary>
	public struct TextSpan
	{
		public static readonly TextSpan Empty = new TextSpan();

		public TextSpan(int startColumn, int startLine, int endColumn, int endLine)
		{
			StartColumn = startColumn;
			StartLine = startLine;
			EndColumn = endColumn;
			EndLine = endLine;
		}

		public int StartColumn { get; private set; }
		public int StartLine { get; private set; }
		public int EndColumn { get; private set; }
		public int EndLine { get; private set; }
	}

	public class TextMarker
	{
		public TextMarker(TextMarkerType type, TextSpan span)
		{
			Type = type;
			Span = span;
		}

		public TextMarkerType Type { get; private set; }
		public TextSpan Span { get; private set; }
	}

	/// <summary>
	/// The markers of an editor; Changed tells the editor to show them anew.
	/// </summary>
	public class TextMarkerCollection : Collection<TextMarker>
	{
		public event EventHandler Changed;

		public void Add(TextMarkerType type, TextSpan span)
		{
			Add(new TextMarker(type, span));
		}

		public void RemoveAll()
		{
			Clear();
		}

		protected override void InsertItem(int index, TextMarker item)
		{
			base.InsertItem(index, item);
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class TextMouseEventArgs : MouseEventArgs
	{
		public TextMouseEventArgs(MouseEventArgs e)
			: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
		}
	}

	/// <summary>
	/// A text editor control; positions are (column, line), both from 0.
	/// </summary>
	public interface ITextEditor
	{
		string Text { get; set; }
		bool ReadOnly { get; set; }
		string SelectedText { get; }
		bool IsEmpty { get; }
		Point CaretPosition { get; set; }
		TextMarkerCollection Markers { get; }

		/// <summary>
		/// The point of the editor's client area where the position's character is shown.
		/// </summary>
		Point PosToClient(int column, int line);
		event EventHandler<TextMouseEventArgs> MouseAction;
		event KeyEventHandler KeyUp;
		event KeyEventHandler KeyDown;
	}

	public interface ITextEditorService
	{
		ITextEditor CreateEditor(TextEditorType type);
	}
}
