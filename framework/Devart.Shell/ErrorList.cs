using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell.Common;

namespace Devart.Shell
{
	public enum ErrorCategory
	{
		Error,
		Warning,
		Message
	}

	public interface IError
	{
		ErrorCategory Category { get; }
		string Text { get; }
		string StatementText { get; }
		IErrorProvider Provider { get; }
		TextSpan Span { get; }
	}

	/// <summary>
	/// Whoever adds errors to the Error List and takes the user to them.
	/// </summary>
	public interface IErrorProvider
	{
		IError AddError(ErrorCategory category, string text, string statementText, object obj);
		void NavigateToError(IError error);
		void OnRemoveError(IError error);
		bool CanNavigate(IError error);
	}

	public interface IErrorListService
	{
		void Add(IError error);
		void RemoveErrors(IErrorProvider provider);
		IEnumerable<IError> Errors { get; }
		IToolWindow Window { get; }
	}

	public interface IOutputService
	{
		void OutputString(string pane, string text, bool activate);
		string GetText(string pane);
		IToolWindow Window { get; }
	}

	/// <summary>
	/// The Error List tool window and its service.
	/// </summary>
	[ToolWindow(Id = "5D9F1C7E-6C59-4E52-8C3B-2B0F3A2F7A10", Name = "Error List")]
	internal sealed class ErrorListControl : Controls.ToolWindowControl, IErrorListService
	{
		private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
		private readonly List<IError> errors = new List<IError>();

		public ErrorListControl()
		{
			list.Columns.Add("Category", 80);
			list.Columns.Add("Description", 600);
			list.ItemActivate += (s, e) =>
			{
				IError error = (IError)list.SelectedItems[0].Tag;
				if (error.Provider != null && error.Provider.CanNavigate(error))
					error.Provider.NavigateToError(error);
			};
			Controls.Add(list);
		}

		public IEnumerable<IError> Errors
		{
			get { lock (errors) return errors.ToArray(); }
		}

		public void Add(IError error)
		{
			lock (errors)
				errors.Add(error);
			Invoke(() => list.Items.Add(new ListViewItem(new[] { error.Category.ToString(), error.Text }) { Tag = error }));
		}

		public void RemoveErrors(IErrorProvider provider)
		{
			IError[] removed;
			lock (errors)
			{
				removed = errors.Where(e => e.Provider == provider).ToArray();
				errors.RemoveAll(e => e.Provider == provider);
			}
			Invoke(() =>
			{
				foreach (ListViewItem item in list.Items.Cast<ListViewItem>().Where(i => removed.Contains(i.Tag)).ToArray())
					list.Items.Remove(item);
			});
			foreach (IError error in removed)
				provider.OnRemoveError(error);
		}

		private void Invoke(Action action)
		{
			if (IsHandleCreated && InvokeRequired)
				base.Invoke(action);
			else
				action();
		}
	}

	[ToolWindow(Id = "9B7A0E63-1E31-4C6F-9E9E-58F7D05A1C21", Name = "Output")]
	internal sealed class OutputControl : Controls.ToolWindowControl, IOutputService
	{
		private readonly TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
		private readonly Dictionary<string, System.Text.StringBuilder> panes = new Dictionary<string, System.Text.StringBuilder>();

		public OutputControl()
		{
			Controls.Add(text);
		}

		public void OutputString(string pane, string value, bool activate)
		{
			lock (panes)
			{
				System.Text.StringBuilder builder;
				if (!panes.TryGetValue(pane ?? string.Empty, out builder))
					panes[pane ?? string.Empty] = builder = new System.Text.StringBuilder();
				builder.Append(value);
			}
			Action show = () =>
			{
				text.AppendText(value);
				if (activate && Window != null)
					Window.Activate();
			};
			if (IsHandleCreated && InvokeRequired)
				BeginInvoke(show);
			else
				show();
		}

		public string GetText(string pane)
		{
			lock (panes)
			{
				System.Text.StringBuilder builder;
				return panes.TryGetValue(pane ?? string.Empty, out builder) ? builder.ToString() : string.Empty;
			}
		}
	}
}

namespace Devart.Shell.Common
{
	/// <summary>
	/// A range of a text: line and column of its start and end.
	/// </summary>
	public struct TextSpan
	{
		public static readonly TextSpan Empty = new TextSpan();

		public TextSpan(int startLine, int startColumn, int endLine, int endColumn)
		{
			StartLine = startLine;
			StartColumn = startColumn;
			EndLine = endLine;
			EndColumn = endColumn;
		}

		public int StartLine { get; private set; }
		public int StartColumn { get; private set; }
		public int EndLine { get; private set; }
		public int EndColumn { get; private set; }
	}

	/// <summary>
	/// An entry of the Error List.
	/// </summary>
	public class Error : IError
	{
		public Error(IErrorProvider provider, ErrorCategory category, string text, string statementText, TextSpan span)
		{
			Provider = provider;
			Category = category;
			Text = text;
			StatementText = statementText;
			Span = span;
		}

		public ErrorCategory Category { get; private set; }
		public string Text { get; private set; }
		public string StatementText { get; private set; }
		public IErrorProvider Provider { get; private set; }
		public TextSpan Span { get; private set; }
	}
}
