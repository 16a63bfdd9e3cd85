using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.DbForge
{
	/// <summary>
	/// The connection of the Database Explorer's selection.
	/// </summary>
	internal sealed class ExplorerService : IExplorerService
	{
		private IDataConnection currentConnection;

		public event EventHandler<IDataConnection> CurrentConnectionChanged;

		public IDataConnection CurrentConnection
		{
			get { return currentConnection; }
			set
			{
				if (currentConnection == value)
					return;
				currentConnection = value;
				CurrentConnectionChanged?.Invoke(this, value);
			}
		}

		public IHierarchyWindow Window
		{
			get { return ((DataConnectionService)ServiceManager.GetService<IDataConnectionService>()).HierarchyWindow; }
		}

		/// <summary>
		/// The node selected in the explorer.
		/// </summary>
		public INode SelectedNode { get; internal set; }
	}

	/// <summary>
	/// The Database Explorer: its tool window, View › Database Explorer and Database › New
	/// Connection.
	/// </summary>
	[Guid("6E1B2C3D-4F5A-4B6C-8D7E-9F0A1B2C3D83")]
	internal sealed class ObjectExplorerModule : CommandTargetModule
	{
		public override void Attach()
		{
			RegisterCommandHandlers("ShowExplorer", "ObjectExplorer", (ICommand c, ref CommandStatus s, object p) => ServiceManager.Windows.ShowToolWindow(CommonModules.ObjectExplorerGuid), null);
			RegisterCommandHandlers("NewConnectionNew", "DbForge", (ICommand c, ref CommandStatus s, object p) => NewConnectionForm.AddConnection(), null);
		}

		public override void Detach()
		{
			((DataConnectionService)ServiceManager.GetService<IDataConnectionService>()).CloseAll();
		}

		public override void SetupUI()
		{
			ServiceManager.Commands.AddCommand("ShowExplorer", "ObjectExplorer", null, "Database &Explorer", "Shows the Database Explorer", 2000, CommandBehaviour.None);
			ServiceManager.Commands.AddCommand("NewConnectionNew", "DbForge", null, "&New Connection...", "Adds a connection to a database server", 2001, CommandBehaviour.None);
		}

		public override IToolWindowControl CreateToolWindowControl(Guid windowId)
		{
			return windowId == CommonModules.ObjectExplorerGuid ? new DatabaseExplorerControl() : null;
		}
	}

	/// <summary>
	/// A tree of a hierarchy's nodes, each filled when it is opened; it follows the hierarchy's
	/// changes.
	/// </summary>
	public class HierarchyTreeView : TreeView
	{
		private IHierarchy hierarchy;

		public HierarchyTreeView()
		{
			HideSelection = false;
			ImageList = ServiceManager.Images.ImageList;
			BeforeExpand += (s, e) => Fill(e.Node);
		}

		public IHierarchy Hierarchy
		{
			get { return hierarchy; }
			set
			{
				if (hierarchy != null)
				{
					hierarchy.NodeAdded -= OnNodeAdded;
					hierarchy.NodeChanged -= OnNodeChanged;
					hierarchy.NodeRemoved -= OnNodeRemoved;
				}
				hierarchy = value;
				if (hierarchy != null)
				{
					hierarchy.NodeAdded += OnNodeAdded;
					hierarchy.NodeChanged += OnNodeChanged;
					hierarchy.NodeRemoved += OnNodeRemoved;
				}
				Reload();
			}
		}

		private void Reload()
		{
			BeginUpdate();
			Nodes.Clear();
			if (hierarchy != null)
				Nodes.AddRange(hierarchy.GetChildren(null).Select(CreateTreeNode).ToArray());
			EndUpdate();
		}

		public IList<INode> SelectedNodes
		{
			get { return SelectedNode != null ? new[] { (INode)SelectedNode.Tag } : new INode[0]; }
		}

		private static TreeNode CreateTreeNode(INode node)
		{
			int image = ServiceManager.Images.GetImageIndex(node.ImageIndex);
			TreeNode treeNode = new TreeNode(node.Text, image, image) { Tag = node };
			if (node is Node && ((Node)node).HasChildren)
				treeNode.Nodes.Add(new TreeNode());
			return treeNode;
		}

		/// <summary>
		/// Fills a tree node with its node's children; an error of the server is shown, and the node
		/// stays closed.
		/// </summary>
		private void Fill(TreeNode treeNode)
		{
			if (treeNode.Nodes.Count != 1 || treeNode.Nodes[0].Tag != null)
				return;
			INode[] children;
			try
			{
				children = hierarchy.GetChildren((INode)treeNode.Tag).ToArray();
			}
			catch (Exception ex)
			{
				(treeNode.Tag as Node)?.Unload();
				ServiceManager.HandleException(this, ex);
				return;
			}
			treeNode.Nodes.Clear();
			treeNode.Nodes.AddRange(children.Select(CreateTreeNode).ToArray());
		}

		/// <summary>
		/// The tree node of the node, its parents filled; null for none.
		/// </summary>
		public TreeNode Find(INode node)
		{
			if (node == null)
				return null;
			TreeNode parent = Find(node.Parent);
			if (parent != null)
				Fill(parent);
			return (parent != null ? parent.Nodes : Nodes).Cast<TreeNode>().FirstOrDefault(n => n.Tag == node);
		}

		/// <summary>
		/// Selects the node, its parents opened.
		/// </summary>
		public void Select(INode node)
		{
			TreeNode treeNode = Find(node);
			if (treeNode == null)
				return;
			for (TreeNode parent = treeNode.Parent; parent != null; parent = parent.Parent)
				parent.Expand();
			SelectedNode = treeNode;
		}

		private void OnNodeAdded(object sender, NodeAddedEventArgs e)
		{
			if (e.Parent == null)
			{
				Reload();
				return;
			}
			TreeNode parent = Find((INode)e.Parent);
			if (parent != null && (parent.Nodes.Count != 1 || parent.Nodes[0].Tag != null))
				parent.Nodes.Add(CreateTreeNode((INode)e.Node));
		}

		private void OnNodeRemoved(object sender, NodeEventArgs e)
		{
			Find((INode)e.Node)?.Remove();
		}

		/// <summary>
		/// Shows the node's children anew; a node taken out of its parent goes.
		/// </summary>
		private void OnNodeChanged(object sender, NodeEventArgs e)
		{
			Node node = (Node)e.Node;
			TreeNode treeNode = Find(node);
			if (treeNode == null)
				return;
			if (node.ParentNode != null && !node.ParentNode.Children.Contains(node))
			{
				treeNode.Remove();
				return;
			}
			bool expanded = treeNode.IsExpanded;
			treeNode.Nodes.Clear();
			treeNode.Nodes.Add(new TreeNode());
			treeNode.Collapse();
			if (expanded)
				treeNode.Expand();
		}
	}

	/// <summary>
	/// The explorer's tree: connections, their schemas, the object folders of a schema and the
	/// objects, read from the server when a node is first expanded.
	/// </summary>
	[ToolWindow(Id = "6E1B2C3D-4F5A-4B6C-8D7E-9F0A1B2C3D83", Name = "Database Explorer", Dock = DockStyle.Left)]
	internal sealed class DatabaseExplorerControl : ToolWindowControl, IHierarchyWindow
	{
		private readonly HierarchyTreeView tree = new HierarchyTreeView { Dock = DockStyle.Fill };
		private readonly DataConnectionService service;

		public DatabaseExplorerControl()
		{
			service = (DataConnectionService)ServiceManager.GetService<IDataConnectionService>();
			service.HierarchyWindow = this;
			tree.AfterSelect += (s, e) =>
			{
				Explorer.SelectedNode = (INode)e.Node.Tag;
				Explorer.CurrentConnection = ConnectionOf(e.Node);
			};
			tree.NodeMouseDoubleClick += (s, e) => Open(e.Node);
			tree.NodeMouseClick += (s, e) =>
			{
				object instance = PopupInstance((INode)e.Node.Tag);
				if (e.Button != MouseButtons.Right || instance == null)
					return;
				tree.SelectedNode = e.Node;
				ServiceManager.CommandBars.ShowPopup(Cursor.Position, instance, new CommandBarPopupProvider(PopupBar));
			};
			tree.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Enter && tree.SelectedNode != null)
					Open(tree.SelectedNode);
			};
			Controls.Add(tree);
			tree.Hierarchy = service;
		}

		/// <summary>
		/// The command bar of the context menu of connections and schemas.
		/// </summary>
		internal const string PopupBar = "DatabaseExplorerPopup";

		/// <summary>
		/// What a node's context menu acts on: a connection's session, or a schema; other nodes have none.
		/// </summary>
		internal static object PopupInstance(INode node)
		{
			IDataConnection connection = node.NodeObject as IDataConnection;
			return connection != null ? connection.ConnectionSupport : node.NodeObject as IDatabase;
		}

		private static ExplorerService Explorer
		{
			get { return (ExplorerService)ServiceManager.Container.Resolve<IExplorerService>(); }
		}

		/// <summary>
		/// Opens an object node's CREATE script.
		/// </summary>
		private void Open(TreeNode treeNode)
		{
			IDbObject dbObject = ((Node)treeNode.Tag).NodeObject as IDbObject;
			if (dbObject == null)
				return;
			try
			{
				DocumentUtils.EditObject(null, dbObject);
			}
			catch (Exception ex)
			{
				ServiceManager.HandleException(this, ex);
			}
		}

		private static IDataConnection ConnectionOf(TreeNode treeNode)
		{
			while (treeNode != null && !(treeNode.Tag is IDataConnection))
				treeNode = treeNode.Parent;
			return treeNode != null ? (IDataConnection)treeNode.Tag : null;
		}

		public void SelectNode(INode node, bool activate)
		{
			tree.Select(node);
			if (activate && Window != null)
				Window.Activate();
		}

		public void ExpandNode(INode node)
		{
			tree.Find(node)?.Expand();
		}
	}

	/// <summary>
	/// Database › New Connection: a name, the server, the user and the password; the connection is
	/// tried before it is added.
	/// </summary>
	internal sealed class NewConnectionForm : Form
	{
		private readonly TextBox name = new TextBox { Name = "name" };
		private readonly TextBox server = new TextBox { Name = "server" };
		private readonly TextBox user = new TextBox { Name = "user" };
		private readonly TextBox password = new TextBox { Name = "password", UseSystemPasswordChar = true };

		public NewConnectionForm()
		{
			Text = "New Connection";
			ClientSize = new Size(420, 190);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			string[] labels = { "&Name:", "&Server:", "&User:", "&Password:" };
			TextBox[] boxes = { name, server, user, password };
			for (int i = 0; i < boxes.Length; i++)
			{
				Controls.Add(new Label { Text = labels[i], Location = new Point(12, 15 + i * 32), AutoSize = true });
				boxes[i].Location = new Point(100, 12 + i * 32);
				boxes[i].Width = 305;
				Controls.Add(boxes[i]);
			}
			Button ok = new Button { Name = "ok", Text = "OK", Location = new Point(249, 150) };
			Button cancel = new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(330, 150) };
			ok.Click += (s, e) => Add();
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public static void AddConnection()
		{
			using (NewConnectionForm form = new NewConnectionForm())
				form.ShowDialog(ServiceManager.Windows.DialogOwner);
		}

		private void Add()
		{
			if (name.Text.Trim().Length == 0)
			{
				ServiceManager.Messages.ShowError(this, "Enter a name for the connection.");
				return;
			}
			try
			{
				using (Devart.Data.Oracle.OracleConnection connection = new Devart.Data.Oracle.OracleConnection(OracleDataConnectionSupport.BuildConnectionString(server.Text, user.Text, password.Text)))
					connection.Open();
			}
			catch (Exception ex)
			{
				ServiceManager.Messages.ShowError(this, "The server can't be opened: " + ex.Message);
				return;
			}
			DataConnectionService service = (DataConnectionService)ServiceManager.GetService<IDataConnectionService>();
			IDataConnection added = service.Add(name.Text.Trim(), server.Text, user.Text, password.Text);
			if (service.HierarchyWindow != null)
				service.HierarchyWindow.SelectNode((INode)added, false);
			else
				ServiceManager.Container.Resolve<IExplorerService>().CurrentConnection = added;
			DialogResult = DialogResult.OK;
		}
	}
}
