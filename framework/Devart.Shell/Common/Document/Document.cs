using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Devart.Shell.Common.Document
{
	/// <summary>
	/// One view of a document (code, design, ...), shown by the document window.
	/// </summary>
	public class DocumentView : IDocumentView
	{
		public DocumentView(string name, string caption, string toolTip, string uiContext, int imageIndex)
		{
			Name = name;
		}

		public string Name { get; private set; }
		public Control Control { get; set; }
	}

	/// <summary>
	/// The views of a document, also found by name.
	/// </summary>
	public class DocumentViewCollection : List<DocumentView>
	{
		public DocumentView this[string name]
		{
			get { return this.FirstOrDefault(v => v.Name == name); }
		}
	}

	public class Document : IDocument
	{
		private readonly DocumentViewCollection views = new DocumentViewCollection();
		private readonly string moniker;

		/// <summary>
		/// The name of the view the window shows first.
		/// </summary>
		protected string initialView;

		public Document(string moniker, string name, DocumentView[] views)
		{
			this.moniker = moniker;
			Name = name;
			foreach (DocumentView view in views)
				RegisterView(view);
		}

		public string Name { get; set; }

		public virtual string Moniker
		{
			get { return moniker; }
		}

		public Guid CategoryId { get; set; }
		public IDocumentWindow Window { get; set; }

		/// <summary>
		/// The image of the document's tab.
		/// </summary>
		public int ImageId { get; set; }

		public DocumentViewCollection Views
		{
			get { return views; }
		}

		protected void RegisterView(DocumentView view)
		{
			views.Add(view);
			IDocumentViewControl viewControl = view.Control as IDocumentViewControl;
			if (viewControl != null)
				viewControl.Document = this;
		}

		public Control GetViewControl()
		{
			DocumentView view = views.FirstOrDefault(v => v.Name == initialView) ?? views.FirstOrDefault();
			return view != null ? view.Control : null;
		}

		public virtual void OnClose()
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
				foreach (DocumentView view in views)
					if (view.Control != null)
						view.Control.Dispose();
		}
	}
}
