using System;
using System.Collections.Generic;
using System.Data;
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

		/// <summary>
		/// The fetch of the document's data, whose Completed tells that the Data view is filled.
		/// </summary>
		IAsyncSqlOperation AsyncSqlOperation { get; }
	}

	public interface IAsyncSqlOperation
	{
		event EventHandler Completed;
	}

	/// <summary>
	/// A view of a query's rows.
	/// </summary>
	public interface IDataView
	{
		/// <summary>
		/// Whether the rows are still being fetched.
		/// </summary>
		bool IsRefreshing { get; }

		/// <summary>
		/// Focuses the row at the position (from 0), in the named column when there is one.
		/// </summary>
		void NavigateTo(string columnName, int position);
	}

	/// <summary>
	/// The rows a SQL document's query returned, fetched before the view is shown.
	/// </summary>
	internal sealed class QueryDataView : UserControl, IDataView, IAsyncSqlOperation
	{
		private readonly DataGridView grid = new DataGridView { Name = "data", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };

		public QueryDataView()
		{
			Controls.Add(grid);
		}

		public event EventHandler Completed;

		public bool IsRefreshing
		{
			get { return false; }
		}

		public DataTable Data
		{
			get { return (DataTable)grid.DataSource; }
		}

		/// <summary>
		/// Runs the query on the connection and shows its rows.
		/// </summary>
		public void Fetch(IDataConnectionSupport connection, string sql)
		{
			DataTable table = new DataTable();
			QueryHelper.ExecuteReader(connection, sql, reader => table.Load(reader));
			grid.DataSource = table;
			Completed?.Invoke(this, EventArgs.Empty);
		}

		public void NavigateTo(string columnName, int position)
		{
			if (position < 0 || position >= grid.Rows.Count)
				return;
			int column = grid.Columns.Contains(columnName ?? string.Empty) ? grid.Columns[columnName].Index : 0;
			if (grid.Columns.Count > 0)
				grid.CurrentCell = grid[column, position];
		}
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
		private static readonly Dictionary<string, IDbObject> objects = new Dictionary<string, IDbObject>();
		private static int counter;

		/// <summary>
		/// The name of an object's document: its schema-qualified name and type. The object editor's
		/// factory opens the object of a moniker made here.
		/// </summary>
		public static string GenerateObjectMoniker(IDbObject dbObject)
		{
			string moniker = dbObject.FullName + " (" + dbObject.ObjectType + ")";
			lock (objects)
				objects[moniker] = dbObject;
			return moniker;
		}

		/// <summary>
		/// The object editor of the object a moniker was made for; null for another moniker.
		/// </summary>
		internal static IDocument OpenObjectEditor(string moniker)
		{
			IDbObject dbObject;
			lock (objects)
				objects.TryGetValue(moniker, out dbObject);
			return dbObject != null ? EditObject(null, dbObject) : null;
		}

		/// <summary>
		/// Opens the query's rows in the SQL document of that name on the object's connection (the open one,
		/// or a new one), its Data view shown; the other arguments are not used.
		/// </summary>
		public static ISqlDocument RetrieveData(IDbObject dbObject, object editorFactory, string name, string sql, int startRecord, bool reserved1, ref string documentName, bool reserved2, bool reserved3)
		{
			SqlDocument document = ServiceManager.Documents.FindDocument(name) as SqlDocument;
			if (document == null)
				document = (SqlDocument)ServiceManager.Documents.CreateDocument(name, "Code", Guid.Empty, true, null, null, null);
			document.ConnectionSupport = dbObject.ConnectionSupport;
			document.Text = sql;
			document.ShowData();
			documentName = document.Name;
			return document;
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
		private readonly QueryDataView data = new QueryDataView();
		private readonly CodeEditor editor = new CodeEditor();
		private readonly Label connectionLabel = new Label { Name = "connection", Dock = DockStyle.Top, Height = 22, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
		private IDataConnectionSupport connectionSupport;

		public SqlDocument(string moniker)
			: base(moniker, moniker, new DocumentView[0])
		{
			editor.Controls.Add(connectionLabel);
			RegisterView(new DocumentView("Code", "SQL", string.Empty, string.Empty, -1) { Control = editor });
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

		public IAsyncSqlOperation AsyncSqlOperation
		{
			get { return data; }
		}

		/// <summary>
		/// Runs the document's query and adds the Data view of its rows.
		/// </summary>
		internal void ShowData()
		{
			if (Views["Data"] == null)
				RegisterView(new DocumentView("Data", "Data", string.Empty, string.Empty, -1) { Control = data });
			data.Fetch(ConnectionSupport, Text);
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

namespace Devart.DbForge
{
	/// <summary>
	/// The data editor's options: how many rows a page of data holds.
	/// </summary>
	[OptionGroup(Name = "DataEditor")]
	public class DataEditorOptionGroup : OptionGroup
	{
		public DataEditorOptionGroup()
		{
			AddOption("PageLength", 1000);
		}
	}
}
