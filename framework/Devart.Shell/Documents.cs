using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Devart.Shell
{
	public interface IDocument : IDisposable
	{
		string Name { get; set; }
		string Moniker { get; }
		Guid CategoryId { get; set; }
		IDocumentWindow Window { get; set; }
		Common.Document.DocumentViewCollection Views { get; }

		/// <summary>
		/// The control the document window shows first.
		/// </summary>
		Control GetViewControl();
		void OnClose();
	}

	public interface IWindow
	{
		string Caption { get; set; }
		void Activate();
		void ShowNoActivate();
		void Close();
	}

	/// <summary>
	/// The control of a document's view.
	/// </summary>
public interface IDocumentViewControl
	{
		IDocument Document { get; set; }
		bool HasDataToSerialize { get; }
		bool Modified { get; set; }
		event EventHandler Changed;
		void LoadFromXml(XmlReader reader);
		void SaveToXml(XmlWriter writer, bool force = false);
	}

	public interface IDocumentWindow : IWindow
	{
		IDocument Document { get; }

		/// <summary>
		/// The view of the document the window shows.
		/// </summary>
		IDocumentView ActiveView { get; set; }
		void OnDocumentStateChanged();
	}

	/// <summary>
	/// One view of a document (code, data, design, ...).
	/// </summary>
	public interface IDocumentView
	{
		string Name { get; }
		Control Control { get; }
	}

	public interface IUIShell
	{
		/// <summary>
		/// Shows the view of the document of that moniker, the open one or one that the editor factory of
		/// that id makes; null when there is neither.
		/// </summary>
		IDocumentWindow OpenEditor(string moniker, string viewName, Guid editorFactoryId);
		void RegisterEditorFactory(Guid editorFactoryId, Func<string, IDocument> factory);
	}

	internal sealed class UIShell : IUIShell
	{
		private readonly Dictionary<Guid, Func<string, IDocument>> factories = new Dictionary<Guid, Func<string, IDocument>>();

		public void RegisterEditorFactory(Guid editorFactoryId, Func<string, IDocument> factory)
		{
			factories[editorFactoryId] = factory;
		}

		public IDocumentWindow OpenEditor(string moniker, string viewName, Guid editorFactoryId)
		{
			IDocument document = ServiceManager.Documents.FindDocument(moniker);
			Func<string, IDocument> factory;
			if (document == null && factories.TryGetValue(editorFactoryId, out factory))
				document = factory(moniker);
			if (document == null)
				return null;
			if (document.Window == null)
				ServiceManager.Windows.CreateDocumentWindow(document);
			IDocumentView view = document.Views[viewName];
			if (view != null)
				document.Window.ActiveView = view;
			document.Window.Activate();
			return document.Window;
		}
	}

	public interface IDocumentService
	{
		IDocument ActiveDocument { get; }
		IEnumerable<IDocument> Documents { get; }

		/// <summary>
		/// Creates a document of the kind given (e.g. "Code", "Design") with the factory registered for
		/// that kind.
		/// </summary>
		IDocument CreateDocument(string moniker, string kind, Guid editorId, bool isNew, object data, object connection, object view);
		IDocument FindDocument(string name);
		void RegisterDocumentKind(string kind, Func<string, IDocument> factory);
	}

	internal sealed class DocumentService : IDocumentService
	{
		private readonly Dictionary<string, Func<string, IDocument>> factories = new Dictionary<string, Func<string, IDocument>>();
		private readonly List<IDocument> documents = new List<IDocument>();

		public IDocument ActiveDocument { get; internal set; }

		public IEnumerable<IDocument> Documents
		{
			get { return documents.ToArray(); }
		}

		public void RegisterDocumentKind(string kind, Func<string, IDocument> factory)
		{
			factories[kind] = factory;
		}

		public IDocument CreateDocument(string moniker, string kind, Guid editorId, bool isNew, object data, object connection, object view)
		{
			Func<string, IDocument> factory;
			if (!factories.TryGetValue(kind, out factory))
				throw new NotSupportedException(string.Format("No editor is registered for documents of kind '{0}'.", kind));
			IDocument document = factory(moniker);
			if (string.IsNullOrEmpty(document.Name))
				document.Name = moniker;
			return document;
		}

		public IDocument FindDocument(string name)
		{
			return documents.FirstOrDefault(d => d.Name == name || d.Moniker == name);
		}

		internal void Add(IDocument document)
		{
			if (!documents.Contains(document))
				documents.Add(document);
		}

		internal void Remove(IDocument document)
		{
			documents.Remove(document);
			if (ActiveDocument == document)
				ActiveDocument = null;
		}
	}
}
