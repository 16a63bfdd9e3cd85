using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Devart.DbForge.LanguageService;
using Devart.Shell.Common;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace Devart.DbForge
{
	/// <summary>
	/// A SQL editor: its text read as tokens through its source; Selection's width is in characters along
	/// one line.
	/// </summary>
	public interface ICodeEditor : ITextEditor
	{
		IDbSource Source { get; set; }
		Rectangle Selection { get; set; }

		/// <summary>
		/// Sets a display option: WordWrap and ShowLineNumbers (bool) change the editor; the others are kept.
		/// </summary>
		void SetProperty(string name, object value);
	}

	public interface ICodeFormatter
	{
		string FormatText(string text);
	}

	/// <summary>
	/// A provider's SQL language: the sources of editors and the formatter of scripts.
	/// </summary>
	public interface IDbLanguageService
	{
		IDbSource CreateSource();
		ICodeFormatter CreateFormatter();
	}

	public static class DbLanguageExtensions
	{
		public static IDbLanguageService ResolveDbLanguage(this IIocContainer container)
		{
			return container.Resolve<IDbLanguageService>();
		}
	}

	internal sealed class OracleLanguageService : IDbLanguageService
	{
		public IDbSource CreateSource()
		{
			return new SqlSource();
		}

		public ICodeFormatter CreateFormatter()
		{
			return new SqlFormatter();
		}
	}

	/// <summary>
	/// Lays a script out the same way each time: lines end with "\n", without trailing blanks, and at
	/// most one empty line stands between two others.
	/// </summary>
	internal sealed class SqlFormatter : ICodeFormatter
	{
		public string FormatText(string text)
		{
			string[] lines = (text ?? string.Empty).Replace("\r\n", "\n").Split('\n').Select(l => l.TrimEnd()).ToArray();
			return Regex.Replace(string.Join("\n", lines), "\n{3,}", "\n\n");
		}
	}

	/// <summary>
	/// The text of the editor it is given to, read as SQL tokens.
	/// </summary>
	internal sealed class SqlSource : IDbSource
	{
		public string Moniker { get; set; }
		public ITextEditor Editor { get; set; }

		public ISqlTokenSource GetTokenSource()
		{
			return new SqlTokenSource(Editor != null ? Editor.Text : string.Empty, ServiceManager.GetContainer(Constants.OracleProviderId).Resolve<ISyntaxSchema>());
		}
	}

	internal sealed class TextEditorService : ITextEditorService
	{
		public ITextEditor CreateEditor(TextEditorType type)
		{
			return new CodeEditor();
		}
	}

	/// <summary>
	/// A text box (named "editor") with a gutter that shows the line numbers (ShowLineNumbers) and a glyph
	/// beside each line that holds a marker. It answers the SelectAll and Copy commands.
	/// </summary>
	public sealed class CodeEditor : UserControl, ICodeEditor, ICommandTarget
	{
		private readonly RichTextBox editor = new RichTextBox { Name = "editor", Dock = DockStyle.Fill, Multiline = true, AcceptsTab = true, ScrollBars = RichTextBoxScrollBars.Both, WordWrap = false, HideSelection = false, Font = new Font(FontFamily.GenericMonospace, 10f) };
		private readonly Panel gutter = new Panel { Dock = DockStyle.Left, Width = 0 };
		private readonly TextMarkerCollection markers = new TextMarkerCollection();
		private readonly CommandTargetHelper commands = new CommandTargetHelper();
		private readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		private IDbSource source;
		private bool showLineNumbers;

		public CodeEditor()
		{
			Controls.Add(editor);
			Controls.Add(gutter);
			Source = new SqlSource();
			gutter.Paint += Gutter_Paint;
			markers.Changed += (sender, e) => UpdateGutter();
			editor.TextChanged += (sender, e) => gutter.Invalidate();
			editor.KeyDown += (sender, e) => OnKeyDown(e);
			editor.KeyUp += (sender, e) =>
			{
				OnKeyUp(e);
				gutter.Invalidate();
			};
			editor.MouseUp += (sender, e) =>
			{
				MouseAction?.Invoke(this, new TextMouseEventArgs(e));
				gutter.Invalidate();
			};
			editor.VScroll += (sender, e) => gutter.Invalidate();
			editor.Resize += (sender, e) => gutter.Invalidate();
			commands.RegisterCommandHandlers("SelectAll", "Standard", (ICommand c, ref CommandStatus s, object p) => editor.SelectAll(), null);
			commands.RegisterCommandHandlers("Copy", "Standard", (ICommand c, ref CommandStatus s, object p) => MiscUtils.SetDataToClipboard(editor.SelectedText, DataFormats.Text), null);
		}

		public event EventHandler<TextMouseEventArgs> MouseAction;

		public IDbSource Source
		{
			get { return source; }
			set
			{
				source = value;
				SqlSource sql = value as SqlSource;
				if (sql != null)
					sql.Editor = this;
			}
		}

		public override string Text
		{
			get { return editor.Text; }
			set
			{
				editor.Text = (value ?? string.Empty).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
				editor.Select(0, 0);
			}
		}

		public bool ReadOnly
		{
			get { return editor.ReadOnly; }
			set { editor.ReadOnly = value; }
		}

		public string SelectedText
		{
			get { return editor.SelectedText; }
		}

		public bool IsEmpty
		{
			get { return editor.TextLength == 0; }
		}

		public TextMarkerCollection Markers
		{
			get { return markers; }
		}

		public Point CaretPosition
		{
			get { return PositionOf(editor.SelectionStart); }
			set { editor.Select(IndexOf(value), 0); }
		}

		public Rectangle Selection
		{
			get { return new Rectangle(CaretPosition, new Size(editor.SelectionLength, 0)); }
			set { editor.Select(IndexOf(value.Location), value.Width); }
		}

		public Point PosToClient(int column, int line)
		{
			Point point = editor.GetPositionFromCharIndex(IndexOf(new Point(column, line)));
			return new Point(point.X + editor.Left, point.Y + editor.Top);
		}

		public void SetProperty(string name, object value)
		{
			properties[name] = value;
			switch (name)
			{
				case "WordWrap":
					editor.WordWrap = true.Equals(value);
					editor.ScrollBars = editor.WordWrap ? RichTextBoxScrollBars.Vertical : RichTextBoxScrollBars.Both;
					break;
				case "ShowLineNumbers":
					showLineNumbers = true.Equals(value);
					UpdateGutter();
					break;
			}
		}

		public string ShortcutContext
		{
			get { return string.Empty; }
		}

		public void RegisterCommandHandlers(string name, string category, CommandHandler handler, CommandHandler updateHandler)
		{
			commands.RegisterCommandHandlers(name, category, handler, updateHandler);
		}

		public CommandStatus UpdateCommand(ICommand command, object parameter)
		{
			return commands.UpdateCommand(command, parameter);
		}

		public CommandStatus InvokeCommand(ICommand command, object parameter)
		{
			return commands.InvokeCommand(command, parameter);
		}

		/// <summary>
		/// The (column, line) of a character index of the text.
		/// </summary>
		private Point PositionOf(int index)
		{
			string text = editor.Text;
			string before = text.Substring(0, Math.Max(0, Math.Min(index, text.Length)));
			return new Point(before.Length - before.LastIndexOf('\n') - 1, before.Count(c => c == '\n'));
		}

		private int IndexOf(Point position)
		{
			int line = Math.Max(0, position.Y), index = 0;
			string text = editor.Text;
			for (int i = 0; i < line && index >= 0; i++)
				index = text.IndexOf('\n', index) + 1;
			if (index <= 0 && line > 0)
				return text.Length;
			return Math.Min(index + position.X, text.Length);
		}

		private void UpdateGutter()
		{
			bool marks = markers.Count > 0;
			gutter.Width = (showLineNumbers ? TextRenderer.MeasureText("00000", editor.Font).Width : 0) + (marks ? 14 : 0);
			// Mono hides a control whose window had no width; it is shown again once it has one.
			gutter.Visible = gutter.Width > 0;
			gutter.Invalidate();
		}

		/// <summary>
		/// Draws the numbers and glyphs of the lines shown, each beside its line of the text.
		/// </summary>
		private void Gutter_Paint(object sender, PaintEventArgs e)
		{
			int height = editor.Font.Height;
			string text = editor.Text;
			HashSet<int> marked = new HashSet<int>(markers.Select(m => m.Span.StartLine));
			int line = PositionOf(editor.GetCharIndexFromPosition(new Point(1, 1))).Y;
			int index = IndexOf(new Point(0, line));
			while (true)
			{
				int y = editor.GetPositionFromCharIndex(index).Y + editor.Top - gutter.Top;
				if (y >= gutter.Height)
					break;
				if (marked.Contains(line))
					e.Graphics.FillPolygon(Brushes.SteelBlue, new[] { new Point(3, y + 2), new Point(11, y + height / 2), new Point(3, y + height - 2) });
				if (showLineNumbers)
					TextRenderer.DrawText(e.Graphics, (line + 1).ToString(), editor.Font, new Rectangle(marked.Count > 0 ? 14 : 0, y, gutter.Width - (markers.Count > 0 ? 14 : 0) - 2, height), SystemColors.GrayText, TextFormatFlags.Right);
				index = text.IndexOf('\n', index) + 1;
				if (index == 0)
					break;
				line++;
			}
		}
	}
}
