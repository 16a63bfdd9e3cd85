using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Devart.Shell;
using Microsoft.Win32;

namespace Devart.DbForge
{
	/// <summary>
	/// Nodes of the Database Explorer, found by path and reloaded on demand.
	/// </summary>
	public abstract class ExplorerHierarchy : IHierarchy
	{
		public event EventHandler<NodeAddedEventArgs> NodeAdded;
		// Nodes are not moved in this explorer.
		public event EventHandler<NodeAddedEventArgs> NodeMoved { add { } remove { } }
		public event EventHandler<NodeEventArgs> NodeChanged;
		public event EventHandler<NodeEventArgs> NodeRemoved;

		protected abstract IList<Node> Roots { get; }

		public virtual IHierarchyWindow HierarchyWindow { get; set; }

		public INode ExpandPath(string path, bool select, bool expand, bool load)
		{
			IList<Node> nodes = Roots;
			Node node = null;
			foreach (string part in path.Split('\\'))
			{
				node = nodes.FirstOrDefault(n => string.Equals(n.Text, part, StringComparison.OrdinalIgnoreCase));
				if (node == null)
					return null;
				nodes = node.Children;
			}
			if (HierarchyWindow != null && expand)
				HierarchyWindow.ExpandNode(node);
			if (HierarchyWindow != null && select)
				HierarchyWindow.SelectNode(node, false);
			return node;
		}

		public IEnumerable<INode> GetChildren(INode node)
		{
			return node == null ? Roots.Cast<INode>() : ((Node)node).Children.Cast<INode>();
		}

		public virtual void StartRefresh(object node)
		{
			Node target = node as Node ?? Find(node);
			if (target == null)
				return;
			target.Unload();
			OnNodeChanged(target);
		}

		public bool DeleteObject(object dbObject, bool ask)
		{
			DbObjects.DbObject target = dbObject as DbObjects.DbObject;
			Node node = Find(dbObject);
			if (target == null)
				return false;
			if (ask && !ServiceManager.Messages.AskQuestion(null, string.Format("Drop {0} {1}?", target.ServerObjectType.ToLowerInvariant(), target.FullName)))
				return false;
			using (System.Data.IDbCommand command = target.ConnectionSupport.CreateCommand(string.Format("DROP {0} {1}", target.ServerObjectType, target.FullName)))
				command.ExecuteNonQuery();
			if (node != null && node.ParentNode != null)
			{
				node.ParentNode.Children.Remove(node);
				OnNodeRemoved(node);
			}
			return true;
		}

		/// <summary>
		/// The loaded node that stands for the object.
		/// </summary>
		private Node Find(object nodeObject)
		{
			return Find(Roots, nodeObject);
		}

		private static Node Find(IEnumerable<Node> nodes, object nodeObject)
		{
			foreach (Node node in nodes)
			{
				if (node.NodeObject == nodeObject || node == nodeObject)
					return node;
				if (node.IsLoaded)
				{
					Node found = Find(node.Children, nodeObject);
					if (found != null)
						return found;
				}
			}
			return null;
		}

		protected void OnNodeAdded(Node node)
		{
			NodeAdded?.Invoke(this, new NodeAddedEventArgs(node, node.ParentNode));
		}

		protected void OnNodeChanged(Node node)
		{
			NodeChanged?.Invoke(this, new NodeEventArgs(node));
		}

		protected void OnNodeRemoved(Node node)
		{
			NodeRemoved?.Invoke(this, new NodeEventArgs(node));
		}
	}

	/// <summary>
	/// The saved connections. They are kept in the current user's registry, under the key that
	/// earlier versions' connections are imported into: a subkey a connection.
	/// </summary>
	public sealed class DataConnectionService : ExplorerHierarchy, IDataConnectionService, ICollection
	{
		public const string ConnectionsKey = @"Software\Devart\dbForge Common Settings\Connections\Oracle";

		private readonly List<Node> connections = new List<Node>();

		public event ConnectionEventHandler ConnectionAdded;
		// No command of this program removes a connection.
		public event ConnectionEventHandler ConnectionRemoved { add { } remove { } }

		public IDataConnection GetDefaultConnection(Guid providerId)
		{
			return connections.Cast<IDataConnection>().FirstOrDefault(c => c.Provider == providerId);
		}

		public DataConnectionService()
		{
			Load();
		}

		protected override IList<Node> Roots
		{
			get { return connections; }
		}

		public int Count
		{
			get { return connections.Count; }
		}

		public IDataConnection this[int index]
		{
			get { return (IDataConnection)connections[index]; }
		}

		/// <summary>
		/// Reads the connections from the registry: each subkey is one, named by its Name value (or
		/// by the subkey), sorted by name.
		/// </summary>
		private void Load()
		{
			connections.Clear();
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConnectionsKey))
			{
				if (key == null)
					return;
				foreach (string subkey in key.GetSubKeyNames())
				{
					using (RegistryKey values = key.OpenSubKey(subkey))
					{
						Guid provider;
						if (!Guid.TryParse(Convert.ToString(values.GetValue("Database")), out provider))
							provider = Constants.OracleProviderId;
						connections.Add(new DataConnection(this, subkey, Convert.ToString(values.GetValue("Name") ?? subkey), provider,
							Convert.ToString(values.GetValue("Server")), Convert.ToString(values.GetValue("UserId")), Convert.ToString(values.GetValue("Password"))));
					}
				}
			}
			connections.Sort(ByName);
		}

		/// <summary>
		/// Saves a new connection and shows it.
		/// </summary>
		public IDataConnection Add(string name, string server, string userId, string password)
		{
			string id = Guid.NewGuid().ToString("B");
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ConnectionsKey + "\\" + id))
			{
				key.SetValue("Name", name);
				key.SetValue("Server", server);
				key.SetValue("UserId", userId);
				key.SetValue("Password", password);
				key.SetValue("Database", Constants.OracleProviderId.ToString("B"));
				key.SetValue("Id", id);
				key.SetValue("ModifyDate", DateTime.Now.ToString(CultureInfo.InvariantCulture));
			}
			DataConnection connection = new DataConnection(this, id, name, Constants.OracleProviderId, server, userId, password);
			connections.Add(connection);
			connections.Sort(ByName);
			OnNodeAdded(connection);
			ConnectionAdded?.Invoke(this, connection);
			return connection;
		}

		/// <summary>
		/// With no node, reloads the connections from the registry; the new ones are announced.
		/// </summary>
		public override void StartRefresh(object node)
		{
			if (node != null)
			{
				base.StartRefresh(node);
				return;
			}
			HashSet<string> known = new HashSet<string>(connections.Select(c => ((DataConnection)c).Key));
			CloseAll();
			Load();
			foreach (DataConnection connection in connections.Cast<DataConnection>().Where(c => !known.Contains(c.Key)).ToArray())
			{
				OnNodeAdded(connection);
				ConnectionAdded?.Invoke(this, connection);
			}
		}

		private static int ByName(Node a, Node b)
		{
			return string.Compare(a.Text, b.Text, StringComparison.CurrentCultureIgnoreCase);
		}

		public void CloseAll()
		{
			foreach (Node connection in connections)
				((DataConnection)connection).ConnectionSupport.Dispose();
		}

		#region ICollection

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return connections; }
		}

		public void CopyTo(Array array, int index)
		{
			((ICollection)connections).CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return connections.GetEnumerator();
		}

		#endregion
	}
}
