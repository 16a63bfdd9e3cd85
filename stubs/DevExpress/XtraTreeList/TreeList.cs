// Stand-in for the DevExpress TreeList (which can't be had), on a TreeView with check boxes: called
// members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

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
	/// A node: its values (one a column) and check state, shown by a TreeView node while Visible
	/// (a hidden node's TreeView node is taken out of the tree).
	/// </summary>
	public class TreeListNode
	{
		private readonly TreeList treeList;
		private readonly TreeListNodes nodes = new TreeListNodes();
		private CheckState checkState;
		private bool visible = true;

		internal TreeListNode(TreeList treeList, int id, object[] values, TreeListNode parentNode)
		{
			this.treeList = treeList;
			Id = id;
			Values = values;
			ParentNode = parentNode;
			ViewNode = new TreeNode { Tag = this };
		}

		internal int Id { get; private set; }
		public object Tag { get; set; }
		internal object[] Values { get; private set; }
		internal TreeNode ViewNode { get; private set; }

		/// <summary>
		/// The node this one is a child of; null for a root node.
		/// </summary>
		public TreeListNode ParentNode { get; private set; }

		public TreeListNodes Nodes
		{
			get { return nodes; }
		}

		public bool HasChildren
		{
			get { return nodes.Count > 0; }
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible == value)
					return;
				visible = value;
				treeList.OnNodeVisibleChanged(this);
			}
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

		public bool Checked
		{
			get { return checkState == CheckState.Checked; }
			set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		}

		private object GetValue(TreeListColumn column)
		{
			return column != null && column.AbsoluteIndex < Values.Length ? Values[column.AbsoluteIndex] : null;
		}

		public string GetDisplayText(TreeListColumn column)
		{
			return Convert.ToString(GetValue(column));
		}

		/// <summary>
		/// The text of the value of the column with the absolute index.
		/// </summary>
		public string GetDisplayText(int columnIndex)
		{
			return columnIndex >= 0 && columnIndex < Values.Length ? Convert.ToString(Values[columnIndex]) : string.Empty;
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

		internal int Count
		{
			get { return list.Count; }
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

namespace DevExpress.XtraTreeList.ViewInfo
{
	/// <summary>
	/// The summary footer of a tree list; this tree shows none, so NeedsRecalcAll is kept.
	/// </summary>
	public class TreeListFooterInfo
	{
		public bool NeedsRecalcAll { get; set; }
	}

	public class TreeListViewInfo
	{
		private readonly TreeListFooterInfo summaryFooterInfo = new TreeListFooterInfo();

		public TreeListFooterInfo SummaryFooterInfo
		{
			get { return summaryFooterInfo; }
		}
	}
}

namespace DevExpress.XtraTreeList
{
	public class NodeEventArgs : EventArgs
	{
	}

	public delegate void NodeEventHandler(object sender, NodeEventArgs e);

	/// <summary>
	/// A node about to be checked or unchecked: a handler may refuse it (CanCheck) or change the
	/// state it gets.
	/// </summary>
	public class CheckNodeEventArgs : EventArgs
	{
		public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state)
		{
			Node = node;
			PrevState = prevState;
			State = state;
			CanCheck = true;
		}

		public TreeListNode Node { get; private set; }
		public CheckState PrevState { get; private set; }
		public CheckState State { get; set; }
		public bool CanCheck { get; set; }
	}

	public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

	/// <summary>
	/// A node the filter lets through: a handler that decides itself sets the node's Visible and
	/// Handled.
	/// </summary>
	public class FilterNodeEventArgs : EventArgs
	{
		public FilterNodeEventArgs(TreeListNode node)
		{
			Node = node;
		}

		public TreeListNode Node { get; private set; }
		public bool Handled { get; set; }
	}

	public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);

	/// <summary>
	/// How filtering treats a parent: Standard hides a node the filter doesn't let through together
	/// with its children (the only way this tree filters).
	/// </summary>
	public enum FilterMode
	{
		Default,
		Standard
	}

	/// <summary>
	/// The part of a node under a point: its expand button (Button), image (SelectImage), state
	/// image, check box (NodeCheckBox), text (Cell), or the rest of its row (Row).
	/// </summary>
	public enum HitInfoType
	{
		None,
		Row,
		Cell,
		Button,
		SelectImage,
		StateImage,
		NodeCheckBox
	}

	public class TreeListHitInfo
	{
		internal TreeListHitInfo(HitInfoType hitInfoType, TreeListNode node)
		{
			HitInfoType = hitInfoType;
			Node = node;
		}

		public HitInfoType HitInfoType { get; private set; }
		public TreeListNode Node { get; private set; }
	}

	public class TreeListOptionsBehavior
	{
		public TreeListOptionsBehavior()
		{
			Editable = true;
		}

		public bool Editable { get; set; }

		/// <summary>
		/// Whether checking a node checks its children too (and sets its parents' states).
		/// </summary>
		public bool AllowRecursiveNodeChecking { get; set; }
	}

	/// <summary>
	/// Applies its settings to the TreeView: ShowCheckBoxes, ShowRoot (root lines), ShowHorzLines
	/// (lines between nodes); the others are kept.
	/// </summary>
	public class TreeListOptionsView
	{
		private readonly TreeList treeList;
		private bool showCheckBoxes, showRoot = true, showHorzLines = true, showAutoFilterRow;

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

		/// <summary>
		/// Whether a filter box is shown above the nodes: typing in it filters them.
		/// </summary>
		public bool ShowAutoFilterRow
		{
			get { return showAutoFilterRow; }
			set
			{
				showAutoFilterRow = value;
				treeList.ApplyOptions();
			}
		}
	}

	/// <summary>
	/// A tree of nodes, each showing the value of its first visible column, with an optional check
	/// box. BeforeCheckNode and AfterCheckNode are raised when the user checks or unchecks a node.
	/// With the auto filter row shown, the text typed in it (ActiveFilterString) filters the nodes:
	/// a node is shown when one of its values contains the text (case ignored); FilterNode may decide
	/// otherwise for the nodes let through.
	/// </summary>
	public class TreeList : UserControl, ISupportInitialize
	{
		private readonly TreeView view = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
		private readonly TreeListColumnCollection columns;
		private readonly TreeListNodes nodes = new TreeListNodes();
		private readonly TreeListOptionsBehavior optionsBehavior = new TreeListOptionsBehavior();
		private readonly TreeListOptionsView optionsView;
		private readonly TreeListViewInfo viewInfo = new TreeListViewInfo();
		private readonly Dictionary<int, TreeListNode> nodesById = new Dictionary<int, TreeListNode>();
		private readonly TreeListNode autoFilterNode;
		private TextEdit filterEditor;
		private string activeFilterString = string.Empty;
		private CheckState? checkingState;
		private bool settingCheck;
		private int updateCount;

		public TreeList()
		{
			columns = new TreeListColumnCollection(this);
			optionsView = new TreeListOptionsView(this);
			autoFilterNode = new TreeListNode(this, -1, new object[0], null);
			view.BeforeCheck += View_BeforeCheck;
			view.AfterCheck += View_AfterCheck;
			view.MouseDown += (sender, e) => OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + view.Left, e.Y + view.Top, e.Delta));
			Controls.Add(view);
			ApplyOptions();
		}

		public event NodeEventHandler AfterCheckNode;
		public event CheckNodeEventHandler BeforeCheckNode;
		public event FilterNodeEventHandler FilterNode;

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

		protected TreeListViewInfo ViewInfo
		{
			get { return viewInfo; }
		}

		/// <summary>
		/// The node of the auto filter row; it is none of the tree's nodes.
		/// </summary>
		public TreeListNode AutoFilterNode
		{
			get { return autoFilterNode; }
		}

		/// <summary>
		/// The editor of the auto filter row while it is shown; else null.
		/// </summary>
		public TextEdit ActiveEditor
		{
			get { return optionsView.ShowAutoFilterRow ? filterEditor : null; }
		}

		/// <summary>
		/// The text the nodes are filtered by (no filter language here: see the class); setting it
		/// puts it in the auto filter row and filters anew.
		/// </summary>
		public string ActiveFilterString
		{
			get { return activeFilterString; }
			set
			{
				value = value ?? string.Empty;
				if (activeFilterString == value)
					return;
				activeFilterString = value;
				if (filterEditor != null && filterEditor.Text != value)
					filterEditor.Text = value;
				UpdateFilter();
			}
		}

		/// <summary>
		/// Whether the nodes are filtered: while the auto filter row is shown.
		/// </summary>
		protected bool AllowFilterNodes
		{
			get { return optionsView.ShowAutoFilterRow; }
		}

		internal void ApplyOptions()
		{
			view.CheckBoxes = optionsView.ShowCheckBoxes;
			view.ShowRootLines = optionsView.ShowRoot;
			view.ShowLines = optionsView.ShowHorzLines;
			foreach (TreeListNode node in GetAllNodes())
				SetViewChecked(node);
			if (optionsView.ShowAutoFilterRow && filterEditor == null)
			{
				filterEditor = new TextEdit { Dock = DockStyle.Top, Text = activeFilterString };
				filterEditor.TextChanged += (sender, e) => OnActiveEditor_ValueChanged(sender, e);
				Controls.Add(filterEditor);
			}
			if (filterEditor != null)
				filterEditor.Visible = optionsView.ShowAutoFilterRow;
		}

		public void BeginUpdate()
		{
			if (updateCount++ == 0)
				view.BeginUpdate();
		}

		/// <summary>
		/// Shows the changes made since BeginUpdate (nodes shown or hidden) at once.
		/// </summary>
		public void EndUpdate()
		{
			if (updateCount == 0 || --updateCount > 0)
				return;
			ShowVisibleNodes(nodes, view.Nodes);
			view.EndUpdate();
		}

		internal void OnNodeVisibleChanged(TreeListNode node)
		{
			if (updateCount == 0)
				ShowVisibleNodes(node.ParentNode == null ? nodes : node.ParentNode.Nodes, node.ParentNode == null ? view.Nodes : node.ParentNode.ViewNode.Nodes);
		}

		/// <summary>
		/// Puts the TreeView nodes of the visible nodes (and of their visible children) in the tree,
		/// in order, and takes those of the hidden ones out.
		/// </summary>
		private void ShowVisibleNodes(TreeListNodes treeListNodes, TreeNodeCollection viewNodes)
		{
			TreeNode[] shown = treeListNodes.Where(node => node.Visible).Select(node => node.ViewNode).ToArray();
			if (!shown.SequenceEqual(viewNodes.Cast<TreeNode>()))
			{
				TreeNode selected = view.SelectedNode;
				viewNodes.Clear();
				viewNodes.AddRange(shown);
				if (selected != null && selected.TreeView == view)
					view.SelectedNode = selected;
			}
			foreach (TreeListNode node in treeListNodes)
				if (node.Visible)
					ShowVisibleNodes(node.Nodes, node.ViewNode.Nodes);
		}

		/// <summary>
		/// Filters the nodes anew.
		/// </summary>
		public void UpdateFilter()
		{
			FilterNodes(nodes);
		}

		/// <summary>
		/// Shows the nodes DoFilterNode lets through, with their children filtered the same way.
		/// </summary>
		public virtual void FilterNodes(TreeListNodes nodes)
		{
			if (!AllowFilterNodes)
				return;
			BeginUpdate();
			try
			{
				FilterNodesCore(nodes);
			}
			finally
			{
				EndUpdate();
				CheckIncreaseVisibleRows();
			}
		}

		private void FilterNodesCore(TreeListNodes nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				node.Visible = !DoFilterNode(node);
				if (node.Visible)
					FilterNodesCore(node.Nodes);
			}
		}

		/// <summary>
		/// Whether the filter hides the node: none of its values contains ActiveFilterString (case
		/// ignored), unless a FilterNode handler says otherwise for a node it lets through.
		/// </summary>
		protected virtual bool DoFilterNode(TreeListNode node)
		{
			bool passes = activeFilterString.Length == 0 || node.Values.Any(value => Convert.ToString(value).IndexOf(activeFilterString, StringComparison.CurrentCultureIgnoreCase) >= 0);
			if (!passes)
				return true;
			node.Visible = true;
			FilterNodeEventArgs e = new FilterNodeEventArgs(node);
			RaiseFilterNodeEvent(e);
			return e.Handled && !node.Visible;
		}

		protected void RaiseFilterNodeEvent(FilterNodeEventArgs e)
		{
			FilterNode?.Invoke(this, e);
		}

		/// <summary>
		/// The way the nodes are filtered: always Standard here.
		/// </summary>
		protected FilterMode GetActualTreeListFilterMode()
		{
			return FilterMode.Standard;
		}

		/// <summary>
		/// Keeps the selected node in view after nodes were hidden.
		/// </summary>
		protected void CheckIncreaseVisibleRows()
		{
			if (view.SelectedNode != null && view.SelectedNode.TreeView == view)
				view.SelectedNode.EnsureVisible();
		}

		/// <summary>
		/// The auto filter row's text changed: it becomes the ActiveFilterString.
		/// </summary>
		protected virtual void OnActiveEditor_ValueChanged(object sender, EventArgs e)
		{
			ActiveFilterString = ((Control)sender).Text;
		}

		/// <summary>
		/// What is at the point (in the tree list's coordinates).
		/// </summary>
		public TreeListHitInfo CalcHitInfo(Point point)
		{
			if (filterEditor != null && filterEditor.Visible && filterEditor.Bounds.Contains(point))
				return new TreeListHitInfo(HitInfoType.Cell, autoFilterNode);
			TreeViewHitTestInfo hit = view.HitTest(point.X - view.Left, point.Y - view.Top);
			TreeListNode node = hit.Node?.Tag as TreeListNode;
			if (node == null)
				return new TreeListHitInfo(HitInfoType.None, null);
			switch (hit.Location)
			{
				case TreeViewHitTestLocations.PlusMinus:
					return new TreeListHitInfo(HitInfoType.Button, node);
				case TreeViewHitTestLocations.Image:
					return new TreeListHitInfo(HitInfoType.SelectImage, node);
				case TreeViewHitTestLocations.StateImage:
					return new TreeListHitInfo(view.CheckBoxes ? HitInfoType.NodeCheckBox : HitInfoType.StateImage, node);
				case TreeViewHitTestLocations.Label:
					return new TreeListHitInfo(HitInfoType.Cell, node);
				default:
					return new TreeListHitInfo(HitInfoType.Row, node);
			}
		}

		/// <summary>
		/// Raises BeforeCheckNode for a change of the node's check state; the arguments say whether
		/// (and to what) it may be made.
		/// </summary>
		protected CheckNodeEventArgs RaiseBeforeCheckNode(TreeListNode node, CheckState prevState, CheckState state)
		{
			CheckNodeEventArgs e = new CheckNodeEventArgs(node, prevState, state);
			BeforeCheckNode?.Invoke(this, e);
			return e;
		}

		protected void RaiseAfterCheckNode(TreeListNode node)
		{
			AfterCheckNode?.Invoke(this, new NodeEventArgs());
		}

		/// <summary>
		/// Sets the node's check state; recursive: its children's too, and its parents' to checked,
		/// unchecked or indeterminate as their children are.
		/// </summary>
		public void SetNodeCheckState(TreeListNode node, CheckState state, bool recursive)
		{
			node.CheckState = state;
			if (!recursive)
				return;
			Stack<TreeListNode> children = new Stack<TreeListNode>(node.Nodes);
			while (children.Count > 0)
			{
				TreeListNode child = children.Pop();
				child.CheckState = state;
				foreach (TreeListNode grandChild in child.Nodes)
					children.Push(grandChild);
			}
			for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
			{
				bool anyChecked = parent.Nodes.Any(child => child.CheckState != CheckState.Unchecked);
				bool allChecked = parent.Nodes.All(child => child.CheckState == CheckState.Checked);
				parent.CheckState = allChecked ? CheckState.Checked : anyChecked ? CheckState.Indeterminate : CheckState.Unchecked;
			}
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
			TreeListNode node = new TreeListNode(this, nodesById.Count, values, parent);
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

		private void View_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			if (settingCheck)
				return;
			TreeListNode node = (TreeListNode)e.Node.Tag;
			CheckNodeEventArgs args = RaiseBeforeCheckNode(node, node.CheckState, e.Node.Checked ? CheckState.Unchecked : CheckState.Checked);
			e.Cancel = !args.CanCheck;
			checkingState = args.CanCheck ? args.State : (CheckState?)null;
		}

		private void View_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (settingCheck)
				return;
			TreeListNode node = (TreeListNode)e.Node.Tag;
			CheckState state = checkingState ?? (e.Node.Checked ? CheckState.Checked : CheckState.Unchecked);
			checkingState = null;
			if (optionsBehavior.AllowRecursiveNodeChecking)
				SetNodeCheckState(node, state, true);
			else
				node.SetCheckStateCore(state);
			if ((state == CheckState.Checked) != e.Node.Checked)
				SetViewChecked(node);
			if (!view.Focused)
				view.Focus();
			RaiseAfterCheckNode(node);
		}
	}
}
