using System;
using System.Windows.Forms;
using Devart.DbForge.LanguageService;
using Devart.Shell;
using Devart.Shell.Common.Document;

namespace Devart.DbForge
{
	/// <summary>
	/// A document whose text is SQL, run on its connection.
	/// </summary>
	public interface ISqlDocument : IDocument
	{
		IDataConnectionSupport ConnectionSupport { get; set; }
		string Text { get; set; }
	}

	/// <summary>
	/// Opens SQL documents for the tools.
	/// </summary>
	public interface IOpenSqlDocumentProvider
	{
		/// <summary>
		/// A new SQL document with the text, on the connection given (none for null).
		/// </summary>
		ISqlDocument OpenSqlDocument(string text, IDataConnectionSupport connection, string name);
	}

	internal sealed class OpenSqlDocumentProvider : IOpenSqlDocumentProvider
	{
		public ISqlDocument OpenSqlDocument(string text, IDataConnectionSupport connection, string name)
		{
			ISqlDocument document = (ISqlDocument)ServiceManager.Documents.CreateDocument(DocumentUtils.GenerateSqlMoniker(name, "Code"), "Code", Guid.Empty, true, null, null, null);
			document.ConnectionSupport = connection;
			document.Text = text;
			ServiceManager.Windows.CreateDocumentWindow(document);
			return document;
		}
	}

	/// <summary>
	/// A document that shows a database object.
	/// </summary>
	public interface IDbObjectDocument : IDocument
	{
		IDbObject DbObject { get; }
	}

	/// <summary>
	/// A path to an object, one part a step (e.g. a routine's type, then its name).
	/// </summary>
	public class NavigationPath
	{
		public NavigationPath(object pathValue, NavigationPath nextPath)
		{
			PathValue = pathValue;
			NextPath = nextPath;
		}

		public object PathValue { get; private set; }
		public NavigationPath NextPath { get; private set; }
	}

	public static class DocumentUtils
	{
		private static int counter;

		/// <summary>
		/// The name of an object's document: its schema-qualified name and type.
		/// </summary>
		public static string GenerateObjectMoniker(IDbObject dbObject)
		{
			return dbObject.FullName + " (" + dbObject.ObjectType + ")";
		}

		public static IDocument EditObject(object editorFactory, IDbObject dbObject)
		{
			return EditObject(editorFactory, dbObject, true);
		}

		/// <summary>
		/// Opens the object's CREATE script, read from the server, in a read-only SQL document on its
		/// connection; an object already open is shown again.
		/// </summary>
		public static IDocument EditObject(object editorFactory, IDbObject dbObject, bool activate)
		{
			string moniker = GenerateObjectMoniker(dbObject);
			IDocument document = ServiceManager.Documents.FindDocument(moniker);
			if (document == null)
			{
				dbObject.Describe(true, null);
				DbObjectDocument objectDocument = new DbObjectDocument(moniker, dbObject);
				ServiceManager.Windows.CreateDocumentWindow(objectDocument);
				document = objectDocument;
			}
			if (activate)
				document.Window.Activate();
			else
				document.Window.ShowNoActivate();
			return document;
		}

		/// <summary>
		/// A new document's name: the name given, or "SQL1", "SQL2", ... for a new code document
		/// ("Query1", ... for a design document).
		/// </summary>
		public static string GenerateSqlMoniker(string name, string kind)
		{
			if (!string.IsNullOrEmpty(name))
				return name;
			string prefix = kind == "Design" ? "Query" : "SQL";
			while (true)
			{
				string moniker = prefix + ++counter;
				if (ServiceManager.Documents == null || ServiceManager.Documents.FindDocument(moniker) == null)
					return moniker;
			}
		}
	}

	/// <summary>
	/// The "Code" document: a text editor for SQL.
	/// </summary>
	internal class SqlDocument : Document, ISqlDocument
	{
		private readonly TextBox editor = new TextBox { Name = "editor", Dock = DockStyle.Fill, Multiline = true, AcceptsTab = true, AcceptsReturn = true, ScrollBars = ScrollBars.Both, WordWrap = false, Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 10f) };
		private readonly Label connectionLabel = new Label { Name = "connection", Dock = DockStyle.Top, Height = 22, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
		private IDataConnectionSupport connectionSupport;

		public SqlDocument(string moniker)
			: base(moniker, moniker, new DocumentView[0])
		{
			CodeEditor view = new CodeEditor(editor);
			view.Controls.Add(editor);
			view.Controls.Add(connectionLabel);
			RegisterView(new DocumentView("Code", "SQL", string.Empty, string.Empty, -1) { Control = view });
			initialView = "Code";
			ConnectionSupport = null;
		}

		/// <summary>
		/// The connection the document's SQL runs on; the document shows its name.
		/// </summary>
		public IDataConnectionSupport ConnectionSupport
		{
			get { return connectionSupport; }
			set
			{
				connectionSupport = value;
				connectionLabel.Text = "Connection: " + (value != null ? value.DataConnection.Name : "(none)");
			}
		}

		public string Text
		{
			get { return editor.Text; }
			set { editor.Text = value; }
		}

		public bool ReadOnly
		{
			get { return editor.ReadOnly; }
			set { editor.ReadOnly = value; }
		}
	}

	/// <summary>
	/// An object's CREATE script, shown read-only.
	/// </summary>
	internal sealed class DbObjectDocument : SqlDocument, IDbObjectDocument
	{
		public DbObjectDocument(string moniker, IDbObject dbObject)
			: base(moniker)
		{
			DbObject = dbObject;
			ConnectionSupport = dbObject.ConnectionSupport;
			Text = dbObject.GetDdlText(null).Replace("\n", Environment.NewLine);
			ReadOnly = true;
		}

		public IDbObject DbObject { get; private set; }
	}

	/// <summary>
	/// A "Design" (query) document. No editor for it is part of the program, so its view is empty.
	/// </summary>
	internal sealed class DesignDocument : Document
	{
		public DesignDocument(string moniker)
			: base(moniker, moniker, new DocumentView[0])
		{
			RegisterView(new DocumentView("Design", "Design", string.Empty, string.Empty, -1) { Control = new Panel() });
			initialView = "Design";
		}
	}
}
