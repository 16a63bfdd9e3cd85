/*
 * Shows a checklist of compile object types with a select-all box and OK/Cancel buttons. The
 * constructor builds one root node per name in CompileObjectsPresenter.ObjectTypeNames, with the
 * type name in the Tag and the display name in the cell. The box and the list keep each other in
 * step: checks the user makes in the list recount the box, and toggling the box checks or unchecks
 * every node. A committed selection is kept apart from the checkboxes: SetSelectedTypes stores it,
 * RefreshCheckStates copies it onto the nodes, and GetCheckedTags and GetCheckedDisplayNames read
 * the current checks. Clicks on OK and Cancel are reported through OkRequested and
 * CancelRequested.
 */
namespace CompileObjectTypes
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using Devart.Shell;
    using CompileObjectsView;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Checklist with one node per name in CompileObjectsPresenter.ObjectTypeNames, a tri-state
    /// select-all box and OK/Cancel buttons that only raise events.
    /// </summary>
    internal class ObjectTypesPopupControl : UserControl
    {
        /// <summary>
        /// The committed selection, separate from the current checkbox states until the owner calls
        /// SetSelectedTypes.
        /// </summary>
        private string[] selectedTypes;
        /// <summary>
        /// Column created in the constructor that holds each node's display name;
        /// GetNodeDisplayText reads cell text through it.
        /// </summary>
        private TreeListColumn nameColumn;
        private IContainer components;
        private TableLayoutPanel tlpMain;
        private CheckEdit chkAllObjects;
        private SimpleButton btOk;
        private SimpleButton btCancel;
        private TreeList tlObjectTypes;
        /// <summary>
        /// Backing delegates for the two events; each is null while nobody is subscribed, which the
        /// click handlers check for before invoking.
        /// </summary>
        private EventHandler okRequested;
        private EventHandler cancelRequested;

        public event EventHandler OkRequested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler handler;
                // Lock-free subscribe: the compare-exchange loop retries whenever another thread
                // swapped the delegate.
                EventHandler current = this.okRequested;
                do
                {
                    handler = current;
                    EventHandler handler3 = (EventHandler) Delegate.Combine(handler, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.okRequested, handler3, handler);
                }
                while (current != handler);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler handler;
                EventHandler current = this.okRequested;
                // Same retry loop as add, using Delegate.Remove; removing a handler that was never
                // added leaves the delegate unchanged, and removing the last one sets the field
                // back to null.
                do
                {
                    handler = current;
                    EventHandler handler3 = (EventHandler) Delegate.Remove(handler, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.okRequested, handler3, handler);
                }
                while (current != handler);
            }
        }

        public event EventHandler CancelRequested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler handler;
                EventHandler current = this.cancelRequested;
                do
                {
                    handler = current;
                    EventHandler handler3 = (EventHandler) Delegate.Combine(handler, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.cancelRequested, handler3, handler);
                }
                while (current != handler);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler handler;
                EventHandler current = this.cancelRequested;
                do
                {
                    handler = current;
                    EventHandler handler3 = (EventHandler) Delegate.Remove(handler, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.cancelRequested, handler3, handler);
                }
                while (current != handler);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectTypesPopupControl()
        {
            this.InitializeComponent();
            this.InitializeLocalization();
            // Images are used only while a shell is available; otherwise nodes get image index -1.
            this.tlObjectTypes.SelectImageList = (ServiceManager.Shell == null) ? null : ServiceManager.Images.ImageList;
            // The column is created here and stored so GetNodeDisplayText can read cells from it;
            // VisibleIndex 0 places it first so its cells are shown even though headers are
            // hidden.
            this.SetNameColumn(this.tlObjectTypes.Columns.Add());
            this.GetNameColumn().VisibleIndex = 0;
            // Each node's Tag keeps the type name and the cell shows its display name;
            // GetCheckedTags and GetCheckedDisplayNames depend on this split.
            foreach (string str in CompileObjectsPresenter.ObjectTypeNames)
            {
                // With no image list the index is -1, meaning no image; the same index is passed
                // for every image argument of the node.
                int imageIndex = (this.tlObjectTypes.SelectImageList == null) ? -1 : CompileObjectsPresenter.GetObjectTypeImageIndex(str, false);
                // Parent id -1 appends the node at the root, so the list stays flat, and every
                // node starts unchecked until RefreshCheckStates or the user changes it.
                TreeListNode node = this.tlObjectTypes.AppendNode(new object[] { CompileObjectsPresenter.GetObjectTypeDisplayName(str) }, -1, imageIndex, imageIndex, imageIndex, CheckState.Unchecked);
                node.Tag = str;
            }
            // Button captions come from the shared glossary resources and replace any text set in
            // InitializeComponent.
            this.btCancel.Text = GlossaryRes.CancelButton;
            this.btOk.Text = GlossaryRes.OkButton;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSelectAllState()
        {
            // Grayed is allowed only for this moment so code can set Indeterminate while a click
            // still cycles between Checked and Unchecked.
            this.chkAllObjects.Properties.AllowGrayed = true;
            // Counts the checked nodes against the full type list: 0 gives Unchecked, all gives
            // Checked, any other count gives Indeterminate.
            int checkedCount = this.tlObjectTypes.GetAllCheckedNodes().Count;
            if (checkedCount == 0)
            {
                this.chkAllObjects.CheckState = CheckState.Unchecked;
            }
            else
            {
                // For example, with 8 type names, 8 checked nodes give Checked and 3 give
                // Indeterminate. Setting Checked or Unchecked here can raise CheckStateChanged,
                // which then reapplies CheckAll or UncheckAll to nodes already in that state.
                this.chkAllObjects.CheckState = (checkedCount == CompileObjectsPresenter.ObjectTypeNames.Length) ? CheckState.Checked : CheckState.Indeterminate;
            }
            this.chkAllObjects.Properties.AllowGrayed = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tlObjectTypes_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // Runs only for checks the user makes in the list, so the loops of CheckAll and
            // UncheckAll do not recount per node.
            if (this.tlObjectTypes.ContainsFocus)
            {
                this.UpdateSelectAllState();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btOk_Click(object sender, EventArgs e)
        {
            // The delegate is copied to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot leave it null.
            EventHandler handler = this.okRequested;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.tlpMain = new TableLayoutPanel();
            this.chkAllObjects = new CheckEdit();
            this.tlObjectTypes = new TreeList();
            this.btCancel = new SimpleButton();
            this.btOk = new SimpleButton();
            this.tlpMain.SuspendLayout();
            ((ISupportInitialize) this.chkAllObjects).BeginInit();
            ((ISupportInitialize) this.chkAllObjects.Properties).BeginInit();
            ((ISupportInitialize) this.tlObjectTypes).BeginInit();
            base.SuspendLayout();
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle());
            this.tlpMain.ColumnStyles.Add(new ColumnStyle());
            this.tlpMain.Controls.Add(this.chkAllObjects, 0, 0);
            this.tlpMain.Controls.Add(this.tlObjectTypes, 0, 1);
            this.tlpMain.Controls.Add(this.btCancel, 2, 2);
            this.tlpMain.Controls.Add(this.btOk, 1, 2);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.Size = new Size(0x12a, 0xde);
            this.tlpMain.TabIndex = 0;
            this.tlpMain.SetColumnSpan(this.chkAllObjects, 3);
            this.chkAllObjects.Dock = DockStyle.Fill;
            this.chkAllObjects.Location = new Point(0, 0);
            this.chkAllObjects.Margin = new Padding(0);
            this.chkAllObjects.Name = "chkAllObjects";
            this.chkAllObjects.Properties.AllowGrayed = true;
            this.chkAllObjects.Properties.Caption = "Select &all";
            this.chkAllObjects.Size = new Size(0x12a, 0x13);
            this.chkAllObjects.TabIndex = 1;
            this.chkAllObjects.CheckStateChanged += new EventHandler(this.chkAllObjects_CheckStateChanged);
            this.tlpMain.SetColumnSpan(this.tlObjectTypes, 3);
            this.tlObjectTypes.Dock = DockStyle.Fill;
            this.tlObjectTypes.Location = new Point(0, 0x1b);
            this.tlObjectTypes.Margin = new Padding(0, 8, 0, 0);
            this.tlObjectTypes.Name = "tlObjectTypes";
            this.tlObjectTypes.OptionsBehavior.Editable = false;
            this.tlObjectTypes.OptionsView.ShowCheckBoxes = true;
            this.tlObjectTypes.OptionsView.ShowColumns = false;
            this.tlObjectTypes.OptionsView.ShowHorzLines = false;
            this.tlObjectTypes.OptionsView.ShowIndicator = false;
            this.tlObjectTypes.OptionsView.ShowRoot = false;
            this.tlObjectTypes.OptionsView.ShowVertLines = false;
            this.tlObjectTypes.Size = new Size(0x12a, 0xa4);
            this.tlObjectTypes.TabIndex = 2;
            this.tlObjectTypes.AfterCheckNode += new NodeEventHandler(this.tlObjectTypes_AfterCheckNode);
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(0xdf, 0xc7);
            this.btCancel.Margin = new Padding(4, 8, 0, 0);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(0x4b, 0x17);
            this.btCancel.TabIndex = 4;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            this.btOk.DialogResult = DialogResult.OK;
            this.btOk.Location = new Point(0x90, 0xc7);
            this.btOk.Margin = new Padding(0, 8, 0, 0);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(0x4b, 0x17);
            this.btOk.TabIndex = 3;
            this.btOk.Click += new EventHandler(this.btOk_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.tlpMain);
            base.Name = "CompileObjectTypesPopupControl";
            base.Size = new Size(0x12a, 0xde);
            this.tlpMain.ResumeLayout(false);
            ((ISupportInitialize) this.chkAllObjects.Properties).EndInit();
            ((ISupportInitialize) this.chkAllObjects).EndInit();
            ((ISupportInitialize) this.tlObjectTypes).EndInit();
            base.ResumeLayout(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btCancel_Click(object sender, EventArgs e)
        {
            // Same local-copy pattern as btOk_Click, so a concurrent unsubscribe cannot null the
            // delegate between check and call.
            EventHandler handler = this.cancelRequested;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetNodeDisplayText(TreeListNode node)
        {
            // Returns the cell text of the name column, which is the display name set in the
            // constructor, not the Tag.
            return node.GetDisplayText(this.GetNameColumn());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeLocalization()
        {
            // Runs after InitializeComponent, so this resource string replaces the caption set
            // there.
            this.chkAllObjects.Properties.Caption = Devart.DbForge.Oracle.OracleCompileManagerRes.CompileObjectTypesPopupControl_chkAllObjects_Properties_Caption;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chkAllObjects_CheckStateChanged(object sender, EventArgs e)
        {
            // Indeterminate, set by UpdateSelectAllState, is ignored so the mixed checks are kept.
            switch (this.chkAllObjects.CheckState)
            {
                // UncheckAll and CheckAll change every node while focus is on the box, so
                // AfterCheckNode skips the recount and the box keeps the state the user chose.
                case CheckState.Unchecked:
                    this.tlObjectTypes.UncheckAll();
                    break;

                case CheckState.Checked:
                    this.tlObjectTypes.CheckAll();
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetSelectedTypes()
        {
            // Returns the stored reference, possibly null, not a copy.
            return this.selectedTypes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSelectedTypes(string[] types)
        {
            // Only stores the reference; the checkboxes change only when RefreshCheckStates runs,
            // and until then GetCheckedTags may differ from this selection.
            this.selectedTypes = types;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshCheckStates()
        {
            // Null and empty both clear every check.
            if ((this.GetSelectedTypes() == null) || (this.GetSelectedTypes().Count<string>() == 0))
            {
                this.tlObjectTypes.UncheckAll();
            }
            else
            {
                // For example, a selection of two tags that match nodes checks those two and
                // unchecks the rest, and UpdateSelectAllState then shows Indeterminate unless the
                // list has exactly two nodes.
                foreach (TreeListNode node in this.tlObjectTypes.Nodes)
                {
                    // Tags are compared by exact, case-sensitive string match; names unknown to
                    // the list are ignored.
                    node.CheckState = this.GetSelectedTypes().Contains<string>(Convert.ToString(node.Tag)) ? CheckState.Checked : CheckState.Unchecked;
                }
            }
            // Programmatic check changes skip the AfterCheckNode update, so the select-all box is
            // synced here.
            this.UpdateSelectAllState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetCheckedDisplayNames()
        {
            // Names follow the order of the checked nodes, which is the order of ObjectTypeNames.
            return this.tlObjectTypes.GetAllCheckedNodes().Select<TreeListNode, string>(new Func<TreeListNode, string>(this.GetNodeDisplayText)).ToArray<string>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetCheckedTags()
        {
            // Tags come out in the same node order as GetCheckedDisplayNames, so index i of both
            // arrays names the same node as long as no check changes between the two calls.
            return (from node in this.tlObjectTypes.GetAllCheckedNodes() select Convert.ToString(node.Tag)).ToArray<string>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TreeListColumn GetNameColumn()
        {
            return this.nameColumn;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetNameColumn(TreeListColumn column)
        {
            this.nameColumn = column;
        }
    }
}
