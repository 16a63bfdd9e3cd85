/*
 * A shell document that hosts the invalid-object manager view and serves as its command target and
 * as the error provider for compile runs. Selecting a connection in the view gives the document a
 * free title, points the link tracker at that connection and sets the category. Later category
 * changes from the tracker flow back through OnChangeCurrentConnection. Errors go to the shared
 * error list and are removed again when the document closes.
 */
using System;
using System.ComponentModel;

using App.Compile.Items;
using Devart;
using Devart.DbForge;
using Devart.Shell;
using Devart.Shell.Common.Document;

internal class CompileDocument : Document, ICommandTarget, IErrorProvider
{
	private string name;
	private CompileManagerControl designView;
	private LinkTracker documentConnectionSupport;

	public CompileDocument(string name) : base(null, null, new DocumentView[0])
	{
		// Sets both the base Name and the field behind Moniker; OnConnectionSelected keeps the two
		// in step.
		this.Name = this.name = name;
		this.designView = new CompileManagerControl();
		this.designView.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
		this.designView.Document = this;
		this.designView.CompileManagerView.ConnectionSelected += OnConnectionSelected;

		DocumentView view = new DocumentView("Design", string.Empty, string.Empty, string.Empty, -1);
		view.Control = this.designView;
		this.RegisterView(view);
		initialView = view.Name;
		documentConnectionSupport = new LinkTracker(this);
		documentConnectionSupport.CategoryChanged += OnChangeCurrentConnection;
	}

	#region IDocument
	public override string Moniker
	{
		get
		{
			return this.name;
		}
	}
	#endregion

	#region Public
	public override void OnClose()
	{
		base.OnClose();
		// Clears the errors that AddError registered with this document as their provider.
		ServiceManager.ErrorList.RemoveErrors(this);
	}

	public static string CreateDocumentName(string connectionName)
	{
		return GetInvalidDocumentName("Invalid Object Manager", connectionName);
	}

	public void BindLink(ObjectFiltering.IObjectFilter link)
	{
		this.designView.CompileManagerView.SetErrorProvider(this);
		this.designView.CompileManagerView.SetConnection(link);
	}
	#endregion

	#region InternalMethods
	private static string GetInvalidDocumentName(string baseName, string currentName)
	{
		// Concatenating null leaves only the base name: "Invalid Object Manager" with no
		// connection, or "Invalid Object Manager (Prod)" for a connection named Prod.
		return baseName + (!string.IsNullOrEmpty(currentName) ? string.Format(" ({0})", currentName) : null);
	}
	#endregion

	#region Private
	protected override void Dispose(bool disposing)
	{
		this.documentConnectionSupport.Dispose();
		base.Dispose(disposing);
	}
	private void OnChangeCurrentConnection(object sender, EventArgs<Guid> e)
	{
		this.CategoryId = e.Value;
	}
	private void OnConnectionSelected(object sender, ObjectFiltering.IObjectFilter link)
	{
		Guard.ArgumentNotNull(link, "link");
		this.designView.CompileManagerView.SetErrorProvider(this);
		IDataConnection currentConnection = link.DataConnection() == null ? null : link.DataConnection().DataConnection;
		#region Set new document name
		// Searches for a title that no open document uses. Counter 0 tries "Invalid Object Manager
		// (X)", then "Invalid Object Manager 1 (X)", "... 2 (X)" and so on, until FindDocument
		// returns null.
		int counter = 0;
		while (true)
		{
			string checkName = GetInvalidDocumentName("Invalid Object Manager" + 
				(counter == 0 ? string.Empty : " " + counter.ToString()),
				currentConnection == null ? string.Empty : link.DataConnection().DataConnection.Name);
			if (ServiceManager.Documents.FindDocument(checkName) == null)
			{
				this.Name = checkName;
				this.name = checkName;
				break;
			}
			++counter;
		}
		#endregion
		if (currentConnection == null)
		{
			this.documentConnectionSupport.ResetConnection();
			this.CategoryId = Guid.Empty;
		}
		else
		{
			this.documentConnectionSupport.SetConnection(currentConnection);
			this.CategoryId = currentConnection.CategoryId;
		}

		if (this.Window != null)
		{
			this.Window.OnDocumentStateChanged();
			this.Window.Caption = this.Name;
		}
	}
	#endregion

	#region ICommandTarget
	public string ShortcutContext 
	{
		get
		{
			return this.designView.CompileManagerView.ShortcutContext;
		}
	}
	public void RegisterCommandHandlers(string cmdSet, string cmd, CommandHandler preExecWizard, CommandHandler postExecWizard)
	{
		throw new NotSupportedException();
	}
	public CommandStatus UpdateCommand(ICommand command, object parameter)
	{
		return this.designView.CompileManagerView.UpdateCommand(command, parameter);
	}
	public CommandStatus InvokeCommand(ICommand command, object parameter)
	{
		return this.designView.CompileManagerView.InvokeCommand(command, parameter);
	}
	#endregion

	#region IErrorProvider
	public IError AddError(ErrorCategory category, string text, string statementText, object obj)
	{
		// The cast requires obj to be a CompileItem, which CapturingErrorProvider supplies. The
		// moniker becomes the error's statement text.
		ObjectError error = new ObjectError(this, category, text, this.Moniker, (CompileItem)obj);
		ServiceManager.ErrorList.Add(error);
		ISynchronizeInvoke syncInvoke = ServiceManager.SyncInvoke;
		Action activateErrorList = () => ServiceManager.ErrorList.Window.Activate();
		// Compile tasks can call this off the UI thread, so activating the error list is
		// marshalled through the sync invoker and waited on; on the UI thread it runs directly.
		if (syncInvoke.InvokeRequired)
			syncInvoke.EndInvoke(syncInvoke.BeginInvoke(activateErrorList, null));
		else
			activateErrorList();
		return error;
	}
	public void NavigateToError(IError error)
	{
		// Works only for errors built here as ObjectError, and selects the row of the compile item
		// that caused the error.
		this.designView.CompileManagerView.GetModel().SelectObjectRow(((ObjectError)error).GetSourceObject());
	}
	public void OnRemoveError(IError error)
	{
	}
	public bool CanNavigate(IError error)
	{
		return true;
	}
	#endregion
}
