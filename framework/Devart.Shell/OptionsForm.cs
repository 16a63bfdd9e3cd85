using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Devart.Shell
{
	/// <summary>
	/// Tools › Options: a tree of the option pages; OK checks and applies every page, Cancel drops
	/// the changes.
	/// </summary>
	internal sealed class OptionsForm : Form
	{
		private readonly TreeView tree = new TreeView { Dock = DockStyle.Left, Width = 200, HideSelection = false };
		private readonly Panel pagePanel = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };
		private readonly List<IOptionPage> pages;

		public OptionsForm(IList<KeyValuePair<string, IOptionPage>> pages)
		{
			this.pages = pages.Select(p => p.Value).ToList();
			Text = "Options";
			ClientSize = new Size(680, 420);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;

			Button ok = new Button { Text = "OK", Name = "ok", Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
			Button cancel = new Button { Text = "Cancel", Name = "cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
			Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
			ok.Location = new Point(buttons.Width - 170, 8);
			cancel.Location = new Point(buttons.Width - 85, 8);
			buttons.Controls.Add(ok);
			buttons.Controls.Add(cancel);
			Controls.Add(pagePanel);
			Controls.Add(tree);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;

			foreach (KeyValuePair<string, IOptionPage> page in pages)
			{
				TreeNodeCollection nodes = tree.Nodes;
				TreeNode node = null;
				foreach (string part in page.Key.Split('\\'))
				{
					node = nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == part) ?? nodes.Add(part);
					nodes = node.Nodes;
				}
				node.Tag = page.Value;
				page.Value.LoadToControls();
			}
			tree.ExpandAll();
			tree.AfterSelect += (s, e) => ShowPage(e.Node.Tag as IOptionPage);
			ok.Click += (s, e) => Apply();
			if (pages.Count > 0)
				tree.SelectedNode = FindNode(tree.Nodes, pages[0].Value);
		}

		private static TreeNode FindNode(TreeNodeCollection nodes, IOptionPage page)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Tag == page)
					return node;
				TreeNode found = FindNode(node.Nodes, page);
				if (found != null)
					return found;
			}
			return null;
		}

		private void ShowPage(IOptionPage page)
		{
			pagePanel.Controls.Clear();
			if (page != null)
				pagePanel.Controls.Add(page.Control);
		}

		private void Apply()
		{
			foreach (IOptionPage page in pages)
			{
				try
				{
					page.ValidateControls();
				}
				catch (Exception ex)
				{
					tree.SelectedNode = FindNode(tree.Nodes, page);
					ServiceManager.Messages.ShowError(this, ex.Message);
					return;
				}
			}
			foreach (IOptionPage page in pages)
				page.ApplyChanges();
			DialogResult = DialogResult.OK;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (DialogResult != DialogResult.OK)
				foreach (IOptionPage page in pages)
					page.DiscardChanges();
			base.OnFormClosed(e);
		}
	}
}
