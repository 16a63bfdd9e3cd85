using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DatabaseSearch.ObjectTypes;
using DatabaseSearch.Selection;

namespace DatabaseSearch
{
	/// <summary>
	/// A button showing what is chosen that drops down the control to choose it with.
	/// </summary>
	internal abstract class DropDownChoiceView : UserControl
	{
		protected readonly Button button;
		private readonly ToolStripDropDown dropDown = new ToolStripDropDown();
		protected bool updating;

		protected DropDownChoiceView(string name, Control choice)
		{
			button = new Button { Name = name, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
			Controls.Add(button);
			dropDown.Items.Add(new ToolStripControlHost(choice) { AutoSize = false, Size = choice.Size });
			button.Click += (sender, e) => dropDown.Show(button, new Point(0, button.Height));
		}
	}
}

namespace DatabaseSearch.DatabaseViews
{
	/// <summary>
	/// The schemas searched: a button showing the selection that drops down their checked list.
	/// </summary>
	internal class DatabaseListView : DropDownChoiceView
	{
		private readonly CheckedListBox list;
		private DatabaseSelector selector;

		public DatabaseListView()
			: this(new CheckedListBox { Name = "databaseList", CheckOnClick = true, Height = 160, Width = 220 })
		{
		}

		private DatabaseListView(CheckedListBox list)
			: base("databases", list)
		{
			this.list = list;
			list.ItemCheck += (sender, e) =>
			{
				if (!updating)
					BeginInvoke((Action)ApplyChecks);
			};
		}

		public void Bind(DatabaseSelector databaseSelector)
		{
			selector = databaseSelector;
			selector.SelectionChanged += (sender, e) => ShowSelection();
		}

		private void ApplyChecks()
		{
			selector.SetSelectedDatabases(list.CheckedItems.Cast<string>().ToList());
		}

		private void ShowSelection()
		{
			updating = true;
			try
			{
				list.Items.Clear();
				foreach (string database in selector.GetAllDatabases() ?? new string[0])
					list.Items.Add(database, selector.GetSelectedDatabases().Contains(database));
			}
			finally
			{
				updating = false;
			}
			button.Text = selector.GetSelectionText();
		}
	}
}

namespace DatabaseSearch.TypeViews
{
	/// <summary>
	/// The object types searched: a button showing the selection that drops down the tree of types by group.
	/// </summary>
	internal class ObjectTypesView : DropDownChoiceView
	{
		private readonly TreeView tree;
		private ObjectTypeFilter filter;

		public ObjectTypesView()
			: this(new TreeView { Name = "typeTree", CheckBoxes = true, Height = 240, Width = 220 })
		{
		}

		private ObjectTypesView(TreeView tree)
			: base("types", tree)
		{
			this.tree = tree;
			tree.AfterCheck += Tree_AfterCheck;
		}

		public void Bind(ObjectTypeFilter typeFilter)
		{
			filter = typeFilter;
			filter.PropertyChanged += (sender, e) => button.Text = filter.GetSelectedTypesText();
		}

		/// <summary>
		/// Shows the filter's groups and types as they are now.
		/// </summary>
		public void ShowGroups()
		{
			updating = true;
			try
			{
				tree.Nodes.Clear();
				foreach (DbElement group in filter.GetGroups())
				{
					TreeNode groupNode = tree.Nodes.Add(group.GetKey(), group.GetCaption());
					groupNode.Tag = group;
					groupNode.Checked = group.GetCheckState() != CheckState.Unchecked;
					foreach (DbElement type in group.GetChildren())
						groupNode.Nodes.Add(new TreeNode(type.GetCaption()) { Name = type.GetKey(), Tag = type, Checked = type.GetCheckState() == CheckState.Checked });
				}
				tree.ExpandAll();
			}
			finally
			{
				updating = false;
			}
			button.Text = filter.GetSelectedTypesText();
		}

		/// <summary>
		/// A group checks or unchecks its types; the filter takes the checked types.
		/// </summary>
		private void Tree_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (updating)
				return;
			updating = true;
			try
			{
				((DbElement)e.Node.Tag).SetCheckState(e.Node.Checked ? CheckState.Checked : CheckState.Unchecked);
				foreach (TreeNode child in e.Node.Nodes)
				{
					child.Checked = e.Node.Checked;
					((DbElement)child.Tag).SetCheckState(e.Node.Checked ? CheckState.Checked : CheckState.Unchecked);
				}
			}
			finally
			{
				updating = false;
			}
			filter.UpdateTreeState();
			button.Text = filter.GetSelectedTypesText();
		}
	}
}
