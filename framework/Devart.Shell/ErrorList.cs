using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell.Common;

namespace Devart.Shell
{
	public enum ErrorCategory
	{
		Error
	}

	public interface IError
	{
		ErrorCategory Category { get; }
		string Text { get; }
		IErrorProvider Provider { get; }

		/// <summary>
		/// The document the error is in.
		/// </summary>
		string Moniker { get; }
	}

	/// <summary>
	/// Whoever adds errors to the Error List and takes the user to them.
	/// </summary>
	public interface IErrorProvider
	{
		IError AddError(ErrorCategory category, string text, string moniker, object obj);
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
			RunOnOwnThread(() => list.Items.Add(new ListViewItem(new[] { error.Category.ToString(), error.Text }) { Tag = error }), true);
		}

		public void RemoveErrors(IErrorProvider provider)
		{
			IError[] removed;
			lock (errors)
			{
				removed = errors.Where(e => e.Provider == provider).ToArray();
				errors.RemoveAll(e => e.Provider == provider);
			}
			RunOnOwnThread(() =>
			{
				foreach (ListViewItem item in list.Items.Cast<ListViewItem>().Where(i => removed.Contains(i.Tag)).ToArray())
					list.Items.Remove(item);
			}, true);
			foreach (IError error in removed)
				provider.OnRemoveError(error);
		}
	}

	[ToolWindow(Id = "9B7A0E63-1E31-4C6F-9E9E-58F7D05A1C21", Name = "Output")]
	internal sealed class OutputControl : Controls.ToolWindowControl, IOutputService
	{
		private readonly TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };

		public OutputControl()
		{
			Controls.Add(text);
		}

		public void OutputString(string pane, string value, bool activate)
		{
			RunOnOwnThread(() =>
			{
				text.AppendText(value);
				if (activate && Window != null)
					Window.Activate();
			}, false);
		}
	}
}

namespace Devart.Shell.Common
{
	/// <summary>
	/// An entry of the Error List: its text, in the document of the moniker; the span is not shown.
	/// </summary>
	public class Error : IError
	{
		public Error(IErrorProvider provider, ErrorCategory category, string text, string moniker, TextSpan span)
		{
			Provider = provider;
			Category = category;
			Text = text;
			Moniker = moniker;
		}

		public string Moniker { get; private set; }

		public ErrorCategory Category { get; private set; }
		public string Text { get; private set; }
		public IErrorProvider Provider { get; private set; }
	}
}
