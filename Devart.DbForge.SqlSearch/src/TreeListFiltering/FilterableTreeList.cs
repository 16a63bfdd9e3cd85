/*
 * A tree list that filters by the upper-cased text typed in its auto filter row, matching it
 * against each non-root node's first value and showing a root only while it has a visible child.
 * Typing stores the new filter text before the base handler reruns filtering, which goes through
 * FilterNodes, FilterNodesRecursive and DoFilterNode. Clicks on a node's image, state image or
 * expand button toggle its check state through the BeforeCheckNode and AfterCheckNode events.
 * GetRootCheckState sums up the top-level check states.
 */
namespace TreeListFiltering
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;

    internal class FilterableTreeList : TreeList
    {
        /// <summary>
        /// Already upper-cased; compared with upper-cased node text in DoFilterNode.
        /// </summary>
        private string filterText;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FilterableTreeList()
        {
            SetFilterText(string.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private string GetFilterText()
        {
            return filterText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetFilterText(string text)
        {
            filterText = text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyFilter()
        {
            UpdateFilter();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetFilter()
        {
            // Cleared before ActiveFilterString so that the refilter its setter triggers runs with
            // empty text, under which every non-root node matches.
            SetFilterText(string.Empty);
            ActiveFilterString = string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Windows.Forms.CheckState GetRootCheckState()
        {
            // Only top-level nodes are examined. Checked and Unchecked roots together give
            // Indeterminate, and only Checked roots give Checked. No roots also give
            // Indeterminate, and any Indeterminate root ends the loop with Indeterminate.
            bool anyChecked = false;
            bool anyUnchecked = false;
            foreach (TreeListNode node in Nodes)
            {
                if (node.CheckState == CheckState.Checked)
                {
                    anyChecked = true;
                }
                else if (node.CheckState == CheckState.Unchecked)
                {
                    anyUnchecked = true;
                }
                else if (node.CheckState == CheckState.Indeterminate)
                {
                    anyChecked = true;
                    anyUnchecked = true;
                    break;
                }
            }
            if (anyUnchecked && !anyChecked)
            {
                return CheckState.Unchecked;
            }
            if (!anyUnchecked && anyChecked)
            {
                return CheckState.Checked;
            }
            return CheckState.Indeterminate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FilterNodes(TreeListNodes nodes)
        {
            // Filtering runs only while the auto filter row is shown.
            if (!AllowFilterNodes)
            {
                return;
            }
            // Batches the visibility changes. EndUpdate sits in finally so the update count stays
            // balanced even when filtering throws.
            BeginUpdate();
            try
            {
                FilterNodesRecursive(nodes);
                ViewInfo.SummaryFooterInfo.NeedsRecalcAll = true;
            }
            finally
            {
                EndUpdate();
                CheckIncreaseVisibleRows();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool DoFilterNode(TreeListNode node)
        {
            if (!AllowFilterNodes)
            {
                return true;
            }
            // Returning false lets FilterNodesRecursive descend into the root and then replace
            // this Visible value with whether any child stayed visible; a childless root stays
            // hidden.
            if (node.ParentNode == null)
            {
                node.Visible = node.HasChildren;
                return false;
            }
            // Upper-casing both sides makes the match case-insensitive, so filter text ORD matches
            // dbo.Orders. An empty filter matches every node, because IndexOf of an empty string
            // is 0.
            string text = node.GetDisplayText(0).ToUpper();
            node.Visible = text.IndexOf(GetFilterText()) >= 0;
            if (node.Visible)
            {
                // Raised only for matching nodes; a handler may change Visible, and the return
                // value reads it afterwards.
                FilterNodeEventArgs args = new FilterNodeEventArgs(node);
                RaiseFilterNodeEvent(args);
            }
            return !node.Visible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            TreeListHitInfo info = CalcHitInfo(e.Location);
            switch (info.HitInfoType)
            {
                case HitInfoType.SelectImage:
                case HitInfoType.StateImage:
                case HitInfoType.Button:
                    TreeListNode node = info.Node;
                    // The auto filter row's node is never toggled. The target state is Unchecked
                    // for a checked node and Checked for an unchecked or indeterminate one, and a
                    // handler may cancel or change it.
                    if (node != null && !AutoFilterNode.Equals(node))
                    {
                        CheckNodeEventArgs args = RaiseBeforeCheckNode(node, node.CheckState, node.Checked ? CheckState.Unchecked : CheckState.Checked);
                        if (!args.CanCheck)
                        {
                            return;
                        }
                        // Children and parents follow only when recursive checking is enabled in
                        // OptionsBehavior.
                        SetNodeCheckState(node, args.State, OptionsBehavior.AllowRecursiveNodeChecking);
                        RaiseAfterCheckNode(node);
                    }
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActiveEditor_ValueChanged(object sender, EventArgs args)
        {
            // Upper-cased and stored before the base handler runs, because its refilter must see
            // the new text.
            SetFilterText(((Control) ActiveEditor).Text.ToUpper());
            base.OnActiveEditor_ValueChanged(sender, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FilterNodesRecursive(TreeListNodes nodes)
        {
            bool anyVisible = false;
            foreach (TreeListNode node in nodes)
            {
                bool filteredOut = DoFilterNode(node);
                // In Standard mode a filtered-out node is skipped: its children are not visited
                // and keep their previous Visible values.
                if (!filteredOut || GetActualTreeListFilterMode() != FilterMode.Standard)
                {
                    if (node.HasChildren)
                    {
                        // A parent with children stays visible only when at least one descendant
                        // stays visible.
                        node.Visible = FilterNodesRecursive(node.Nodes);
                    }
                    // Example: root Sales holding dbo.Orders and dbo.Items, under filter ORD,
                    // keeps Orders, hides Items and stays visible. The returned flag tells the
                    // caller whether any node at this level is visible.
                    anyVisible |= node.Visible;
                }
            }
            return anyVisible;
        }
    }
}
