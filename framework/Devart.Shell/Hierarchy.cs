using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.DbForge
{
	/// <summary>
	/// A node that a hierarchy changed.
	/// </summary>
	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(object node)
		{
			Node = node;
		}

		public object Node { get; private set; }
	}

	public class NodeAddedEventArgs : NodeEventArgs
	{
		public NodeAddedEventArgs(object node, object parent)
			: base(node)
		{
			Parent = parent;
		}

		public object Parent { get; private set; }
	}
}

namespace Devart.Shell
{
	using Devart.DbForge;

	/// <summary>
	/// A node of a hierarchy: its text and the object it stands for.
	/// </summary>
	public interface INode
	{
		string Text { get; }
		object NodeObject { get; }
		INode Parent { get; }
		IHierarchy ParentHierarchy { get; }
		int ImageIndex { get; }

		/// <summary>
		/// Takes the node out of its parent, its object being deleted; the hierarchy shows it at once
		/// with refresh, else when the parent is refreshed.
		/// </summary>
		void OnDelete(bool refresh);
	}

	/// <summary>
	/// The window that shows a hierarchy.
	/// </summary>
	public interface IHierarchyWindow
	{
		void SelectNode(INode node, bool activate);
		void ExpandNode(INode node);
	}

	/// <summary>
	/// A tree of nodes, such as the Database Explorer's.
	/// </summary>
	public interface IHierarchy
	{
		/// <summary>
		/// The node at the path (node texts separated by '\\'), loading the nodes on the way; null
		/// when there is none. The window selects or expands it when asked to.
		/// </summary>
		INode ExpandPath(string path, bool select, bool expand, bool load);
		IEnumerable<INode> GetChildren(INode node);

		/// <summary>
		/// Reloads the children of the node (all nodes for null).
		/// </summary>
		void StartRefresh(object node);

		/// <summary>
		/// Drops an object of the hierarchy, asking first when ask is set; true when it was dropped.
		/// </summary>
		bool DeleteObject(object dbObject, bool ask);
		IHierarchyWindow HierarchyWindow { get; set; }
		event EventHandler<NodeAddedEventArgs> NodeAdded;
		event EventHandler<NodeAddedEventArgs> NodeMoved;
		event EventHandler<NodeEventArgs> NodeChanged;
		event EventHandler<NodeEventArgs> NodeRemoved;
	}

	/// <summary>
	/// A node whose children are loaded the first time they are asked for.
	/// </summary>
	public class Node : INode
	{
		private readonly Func<Node, IEnumerable<Node>> loader;
		private List<Node> children;

		public Node(IHierarchy hierarchy, Node parent, string text, object nodeObject, int imageIndex, Func<Node, IEnumerable<Node>> loader)
		{
			ParentHierarchy = hierarchy;
			ParentNode = parent;
			Text = text;
			NodeObject = nodeObject ?? this;
			ImageIndex = imageIndex;
			this.loader = loader;
		}

		public string Text { get; set; }
		public object NodeObject { get; private set; }
		public Node ParentNode { get; private set; }
		public IHierarchy ParentHierarchy { get; private set; }
		public int ImageIndex { get; private set; }

		INode INode.Parent
		{
			get { return ParentNode; }
		}

		/// <summary>
		/// Set for a node that shows no children, whatever it holds.
		/// </summary>
		public bool IsAlwaysLeaf { get; set; }

		public bool HasChildren
		{
			get { return loader != null && !IsAlwaysLeaf; }
		}

		public bool IsLoaded
		{
			get { return children != null; }
		}

		public IList<Node> Children
		{
			get
			{
				if (children == null)
					children = loader == null ? new List<Node>() : loader(this).ToList();
				return children;
			}
		}

		public void OnDelete(bool refresh)
		{
			if (ParentNode == null)
				return;
			ParentNode.Children.Remove(this);
			if (refresh)
				ParentHierarchy.StartRefresh(ParentNode);
		}

		/// <summary>
		/// Forgets the children, so they are loaded again.
		/// </summary>
		public void Unload()
		{
			children = null;
		}

		public override string ToString()
		{
			return Text;
		}
	}
	/// <summary>
	/// Named properties of an object, and which of them it has.
	/// </summary>
	public interface IPropertyProvider
	{
		bool IsPropertySupported(string name);
		object GetProperty(string name);
	}

	/// <summary>
	/// The files opened lately.
	/// </summary>
	public interface IRecentFileProvider
	{
		string[] RecentFiles { get; }
		event EventHandler ListChanged;
	}

	/// <summary>
	/// Names the product of an assembly: the prefix its splash shows.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed class ProductInfoAttribute : Attribute
	{
		public string ProductPrefix { get; set; }
	}

	/// <summary>
	/// Words the shell shows in several places.
	/// </summary>
	public static class GlossaryRes
	{
		private static System.Resources.ResourceManager resourceMan;

		public static System.Resources.ResourceManager ResourceManager
		{
			get { return resourceMan ?? (resourceMan = new System.Resources.ResourceManager("Devart.Shell.GlossaryRes", typeof(GlossaryRes).Assembly)); }
		}

		public static string Version { get { return ResourceManager.GetString("Version"); } }
		public static string CancelButton { get { return ResourceManager.GetString("CancelButton"); } }
		public static string CancelButtonText { get { return ResourceManager.GetString("CancelButtonText"); } }
		public static string OkButton { get { return ResourceManager.GetString("OkButton"); } }
		public static string Stop { get { return ResourceManager.GetString("Stop"); } }
		public static string Error { get { return ResourceManager.GetString("Error"); } }
		public static string Functions { get { return ResourceManager.GetString("Functions"); } }
		public static string Procedures { get { return ResourceManager.GetString("Procedures"); } }
		public static string Triggers { get { return ResourceManager.GetString("Triggers"); } }
		public static string Packages { get { return ResourceManager.GetString("Packages"); } }
		public static string PackageBodies { get { return ResourceManager.GetString("PackageBodies"); } }
		public static string Types { get { return ResourceManager.GetString("Types"); } }
		public static string TypeBodies { get { return ResourceManager.GetString("TypeBodies"); } }
		public static string CsvFileFilter { get { return ResourceManager.GetString("CsvFileFilter"); } }
		public static string Status { get { return ResourceManager.GetString("Status"); } }
		public static string UserTypes { get { return ResourceManager.GetString("UserTypes"); } }
		public static string ArrayTypes { get { return ResourceManager.GetString("ArrayTypes"); } }
		public static string ObjectTypes { get { return ResourceManager.GetString("ObjectTypes"); } }
		public static string TableTypes { get { return ResourceManager.GetString("TableTypes"); } }
		public static string Tables { get { return ResourceManager.GetString("Tables"); } }
		public static string Views { get { return ResourceManager.GetString("Views"); } }
		public static string Sequences { get { return ResourceManager.GetString("Sequences"); } }
		public static string MaterializedViews { get { return ResourceManager.GetString("MaterializedViews"); } }
		public static string MaterializedViewLogs { get { return ResourceManager.GetString("MaterializedViewLogs"); } }
		public static string Synonyms { get { return ResourceManager.GetString("Synonyms"); } }
		public static string DbLinks { get { return ResourceManager.GetString("DbLinks"); } }
		public static string Clusters { get { return ResourceManager.GetString("Clusters"); } }
		public static string Roles { get { return ResourceManager.GetString("Roles"); } }
		public static string Profiles { get { return ResourceManager.GetString("Profiles"); } }
		public static string UnitsBytes { get { return ResourceManager.GetString("UnitsBytes"); } }
		public static string UnitsKBytes { get { return ResourceManager.GetString("UnitsKBytes"); } }
		public static string UnitsMBytes { get { return ResourceManager.GetString("UnitsMBytes"); } }
		public static string Program { get { return ResourceManager.GetString("Program"); } }
		public static string Value { get { return ResourceManager.GetString("Value"); } }
		public static string Query { get { return ResourceManager.GetString("Query"); } }
		public static string Type { get { return ResourceManager.GetString("Type"); } }
	}
}
