// Stand-in for the DevExpress TreeList (which can't be had), on a TreeView with check boxes: called
// members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListColumn
	{
		private int visibleIndex = -1;

		internal TreeList TreeList { get; set; }
		internal int AbsoluteIndex { get; set; }

		public int VisibleIndex
		{
			get { return visibleIndex; }
			set
			{
				visibleIndex = value;
				TreeList?.UpdateTexts();
			}
		}
	}

	public class TreeListColumnCollection : CollectionBase
	{
		private readonly TreeList treeList;

		internal TreeListColumnCollection(TreeList treeList)
		{
			this.treeList = treeList;
		}

		public TreeListColumn Add()
		{
			TreeListColumn column = new TreeListColumn { TreeList = treeList, AbsoluteIndex = Count };
			List.Add(column);
			return column;
		}
	}
}

namespace DevExpress.XtraTreeList.Nodes
{
	/// <summary>
	/// A node: its values (one a column) and check state, shown by a TreeView node.
	/// </summary>
	public class TreeListNode
	{
		private readonly TreeList treeList;
		private readonly TreeListNodes nodes = new TreeListNodes();
		private CheckState checkState;

		internal TreeListNode(TreeList treeList, int id, object[] values)
		{
			this.treeList = treeList;
			Id = id;
			Values = values;
			ViewNode = new TreeNode { Tag = this };
		}

		internal int Id { get; private set; }
		public object Tag { get; set; }
		internal object[] Values { get; private set; }
		internal TreeNode ViewNode { get; private set; }

		public TreeListNodes Nodes
		{
			get { return nodes; }
		}

		public CheckState CheckState
		{
			get { return checkState; }
			set
			{
				checkState = value;
				treeList.SetViewChecked(this);
			}
		}

		private object GetValue(TreeListColumn column)
		{
			return column != null && column.AbsoluteIndex < Values.Length ? Values[column.AbsoluteIndex] : null;
		}

		public string GetDisplayText(TreeListColumn column)
		{
			return Convert.ToString(GetValue(column));
		}

		internal void SetCheckStateCore(CheckState state)
		{
			checkState = state;
		}
	}

	public class TreeListNodes : IEnumerable<TreeListNode>
	{
		private readonly List<TreeListNode> list = new List<TreeListNode>();

		internal TreeListNodes()
		{
		}

		internal void Add(TreeListNode node)
		{
			list.Add(node);
		}

		public IEnumerator<TreeListNode> GetEnumerator()
		{
			return list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

namespace DevExpress.XtraTreeList
{
	public class NodeEventArgs : EventArgs
	{
	}

	public delegate void NodeEventHandler(object sender, NodeEventArgs e);

	public class TreeListOptionsBehavior
	{
		public TreeListOptionsBehavior()
		{
			Editable = true;
		}

		public bool Editable { get; set; }
	}

	/// <summary>
	/// Applies its settings to the TreeView: ShowCheckBoxes, ShowRoot (root lines), ShowHorzLines
	/// (lines between nodes); the others are kept.
	/// </summary>
	public class TreeListOptionsView
	{
		private readonly TreeList treeList;
		private bool showCheckBoxes, showRoot = true, showHorzLines = true;

		internal TreeListOptionsView(TreeList treeList)
		{
			this.treeList = treeList;
			ShowColumns = ShowIndicator = ShowVertLines = true;
		}

		public bool ShowCheckBoxes
		{
			get { return showCheckBoxes; }
			set
			{
				showCheckBoxes = value;
				treeList.ApplyOptions();
			}
		}

		public bool ShowRoot
		{
			get { return showRoot; }
			set
			{
				showRoot = value;
				treeList.ApplyOptions();
			}
		}

		public bool ShowHorzLines
		{
			get { return showHorzLines; }
			set
			{
				showHorzLines = value;
				treeList.ApplyOptions();
			}
		}

		public bool ShowColumns { get; set; }
		public bool ShowIndicator { get; set; }
		public bool ShowVertLines { get; set; }
	}

	/// <summary>
	/// A tree of nodes, each showing the value of its first visible column, with an optional check
	/// box. AfterCheckNode is raised when the user checks or unchecks a node.
	/// </summary>
	public class TreeList : UserControl, ISupportInitialize
	{
		private readonly TreeView view = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
		private readonly TreeListColumnCollection columns;
		private readonly TreeListNodes nodes = new TreeListNodes();
		private readonly TreeListOptionsBehavior optionsBehavior = new TreeListOptionsBehavior();
		private readonly TreeListOptionsView optionsView;
		private readonly Dictionary<int, TreeListNode> nodesById = new Dictionary<int, TreeListNode>();
		private bool settingCheck;

		public TreeList()
		{
			columns = new TreeListColumnCollection(this);
			optionsView = new TreeListOptionsView(this);
			view.AfterCheck += View_AfterCheck;
			Controls.Add(view);
			ApplyOptions();
		}

		public event NodeEventHandler AfterCheckNode;

		public TreeListColumnCollection Columns
		{
			get { return columns; }
		}

		public TreeListNodes Nodes
		{
			get { return nodes; }
		}

		public TreeListOptionsBehavior OptionsBehavior
		{
			get { return optionsBehavior; }
		}

		public TreeListOptionsView OptionsView
		{
			get { return optionsView; }
		}

		public ImageList SelectImageList
		{
			get { return view.ImageList; }
			set { view.ImageList = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		internal void ApplyOptions()
		{
			view.CheckBoxes = optionsView.ShowCheckBoxes;
			view.ShowRootLines = optionsView.ShowRoot;
			view.ShowLines = optionsView.ShowHorzLines;
			foreach (TreeListNode node in GetAllNodes())
				SetViewChecked(node);
		}

		private TreeListColumn TextColumn()
		{
			return columns.Cast<TreeListColumn>().Where(column => column.VisibleIndex >= 0).OrderBy(column => column.VisibleIndex).FirstOrDefault();
		}

		/// <summary>
		/// The text the node shows: its value of the column (none: its first value).
		/// </summary>
		private static string NodeText(TreeListNode node, TreeListColumn column)
		{
			return column != null ? node.GetDisplayText(column) : Convert.ToString(node.Values.FirstOrDefault());
		}

		internal void UpdateTexts()
		{
			TreeListColumn column = TextColumn();
			foreach (TreeListNode node in GetAllNodes())
				node.ViewNode.Text = NodeText(node, column);
		}

		/// <summary>
		/// Adds a node with the values (one a column, by AbsoluteIndex) under the node of that id
		/// (-1: at the root).
		/// </summary>
		public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex, CheckState checkState)
		{
			TreeListNode parent;
			nodesById.TryGetValue(parentNodeId, out parent);
			object[] values = nodeData as object[] ?? new[] { nodeData };
			TreeListNode node = new TreeListNode(this, nodesById.Count, values);
			nodesById.Add(node.Id, node);
			node.ViewNode.ImageIndex = imageIndex;
			node.ViewNode.SelectedImageIndex = selectImageIndex;
			node.ViewNode.Text = NodeText(node, TextColumn());
			(parent == null ? nodes : parent.Nodes).Add(node);
			(parent == null ? view.Nodes : parent.ViewNode.Nodes).Add(node.ViewNode);
			node.CheckState = checkState;
			return node;
		}

		/// <summary>
		/// The checked nodes of every level, in tree order.
		/// </summary>
		public List<TreeListNode> GetAllCheckedNodes()
		{
			return GetAllNodes().Where(node => node.CheckState == CheckState.Checked).ToList();
		}

		private IEnumerable<TreeListNode> GetAllNodes()
		{
			Stack<IEnumerator<TreeListNode>> stack = new Stack<IEnumerator<TreeListNode>>();
			stack.Push(nodes.GetEnumerator());
			while (stack.Count > 0)
			{
				if (!stack.Peek().MoveNext())
				{
					stack.Pop();
					continue;
				}
				TreeListNode node = stack.Peek().Current;
				yield return node;
				stack.Push(node.Nodes.GetEnumerator());
			}
		}

		public void CheckAll()
		{
			foreach (TreeListNode node in GetAllNodes())
				node.CheckState = CheckState.Checked;
		}

		public void UncheckAll()
		{
			foreach (TreeListNode node in GetAllNodes())
				node.CheckState = CheckState.Unchecked;
		}

		internal void SetViewChecked(TreeListNode node)
		{
			settingCheck = true;
			try
			{
				node.ViewNode.Checked = node.CheckState == CheckState.Checked;
			}
			finally
			{
				settingCheck = false;
			}
		}

		private void View_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (settingCheck)
				return;
			TreeListNode node = (TreeListNode)e.Node.Tag;
			node.SetCheckStateCore(e.Node.Checked ? CheckState.Checked : CheckState.Unchecked);
			if (!view.Focused)
				view.Focus();
			AfterCheckNode?.Invoke(this, new NodeEventArgs());
		}
	}
}
