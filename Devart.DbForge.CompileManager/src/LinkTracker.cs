using System;
using Devart;
using Devart.DbForge;
using Devart.Shell;

/// <summary>
/// Follows the connection of a document: announces its category when it is set and whenever the
/// connection changes.
/// </summary>
internal class LinkTracker : IDisposable
{
	private readonly IDocument document;
	private IDataConnection connection;

	public event EventHandler<EventArgs<Guid>> CategoryChanged;

	public LinkTracker(IDocument document)
	{
		this.document = document;
		((IHierarchy)ServiceManager.GetService<IDataConnectionService>()).NodeChanged += OnNodeChanged;
	}

	public void SetConnection(IDataConnection value)
	{
		this.connection = value;
		OnCategoryChanged();
	}

	public void ResetConnection()
	{
		this.connection = null;
	}

	private void OnNodeChanged(object sender, NodeEventArgs e)
	{
		if (this.connection != null && e.Node == this.connection)
			OnCategoryChanged();
	}

	private void OnCategoryChanged()
	{
		CategoryChanged?.Invoke(this.document, new EventArgs<Guid>(this.connection.CategoryId));
	}

	public void Dispose()
	{
		IHierarchy connections = ServiceManager.GetService<IDataConnectionService>() as IHierarchy;
		if (connections != null)
			connections.NodeChanged -= OnNodeChanged;
	}
}
