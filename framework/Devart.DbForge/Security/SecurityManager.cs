using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Devart.DbForge.DbObjects;
using Devart.DbForge.DbObjects.Oracle;
using Devart.Shell;
using Devart.Shell.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace Devart.DbForge.Security
{
	/// <summary>
	/// The Security Manager's tree: the Users, Roles and Profiles of a connection's server, each
	/// listed when opened.
	/// </summary>
	public class SecurityHierarchy : ExplorerHierarchy
	{
		private static readonly string[] itemTypes = { "User", "DatabaseRole", "Profile" };
		private static readonly int[] images = { 1600, 1603, 1608 };
		private readonly IDataConnectionSupport connectionSupport;
		private readonly List<Node> roots;

		public SecurityHierarchy(IDataConnectionSupport connectionSupport)
		{
			this.connectionSupport = connectionSupport;
			string[] texts = { "Users", GlossaryRes.Roles, GlossaryRes.Profiles };
			roots = Enumerable.Range(0, 3).Select(i => new Node(this, null, texts[i], new SecurityCollection(connectionSupport, itemTypes[i]), images[i], LoadObjects)).ToList();
		}

		protected override IList<Node> Roots
		{
			get { return roots; }
		}

		private OracleSecurity Security
		{
			get { return (OracleSecurity)GetProperty("SecurityObject"); }
		}

		public object GetProperty(string name)
		{
			return connectionSupport.GetProperty(name);
		}

		/// <summary>
		/// Holds the tree as it is while its nodes are read; this tree reads them at once, so there
		/// is nothing to hold.
		/// </summary>
		public void Synchronize()
		{
		}

		public void RestoreSyncState()
		{
		}

		private IEnumerable<Node> LoadObjects(Node folder)
		{
			string itemType = ((IDbObjectCollection)folder.NodeObject).ItemType;
			return Security.GetObjects(itemType).Select(o => new Node(this, folder, o.Name, o, folder.ImageIndex, null));
		}

		/// <summary>
		/// Shows a new object under its collection.
		/// </summary>
		public Node AddObject(DbObject dbObject)
		{
			Node folder = roots[Array.IndexOf(itemTypes, dbObject.ObjectType)];
			Node node = new Node(this, folder, dbObject.Name, dbObject, folder.ImageIndex, null);
			folder.Children.Add(node);
			OnNodeAdded(node);
			return node;
		}

		private sealed class SecurityCollection : IDbObjectCollection
		{
			public SecurityCollection(IDataConnectionSupport connectionSupport, string itemType)
			{
				ConnectionSupport = connectionSupport;
				ItemType = itemType;
			}

			public IDataConnectionSupport ConnectionSupport { get; private set; }

			public IDbObject OwnerObject
			{
				get { return null; }
			}

			public string ItemType { get; private set; }
		}
	}

	/// <summary>
	/// The Security Manager tool window, on the Database Explorer's current connection: the tree of
	/// the server's users, roles and profiles; beside it the editor of the object selected, or the
	/// list of the collection selected. Create makes a new object in its editor; Delete drops the
	/// object selected.
	/// </summary>
	[ToolWindow(Name = "SecurityManager", Resource = typeof(SR))]
	public abstract class DbSecurityManager : ToolWindowControl, ISecurityManager, IHelpKeywordProvider
	{
		private readonly Guid providerId;
		private readonly Dictionary<string, IDbSecurityEditor> editors = new Dictionary<string, IDbSecurityEditor>();
		private readonly Dictionary<string, IDbObjectCollectionViewer> viewers = new Dictionary<string, IDbObjectCollectionViewer>();
		private readonly Panel editorArea = new Panel { Dock = DockStyle.Fill };
		private SecurityHierarchy hierarchy;
		private bool keepEditor;

		protected readonly BarManager barManager = new BarManager();
		protected readonly PopupMenu pmNewObject = new PopupMenu();
		protected readonly DropDownButton btnCreate = new DropDownButton { Name = "btnCreate", Location = new Point(4, 4), Size = new Size(125, 23) };
		protected readonly SimpleButton btnDelete = new SimpleButton { Name = "btnDelete", Text = "Delete", Location = new Point(133, 4), Size = new Size(75, 23) };
		protected readonly SplitContainerControl splitterSecurity = new SplitContainerControl { Dock = DockStyle.Fill, SplitterPosition = 220 };
		protected readonly HierarchyTreeView hierarchyControl = new HierarchyTreeView { Name = "hierarchyControl", Dock = DockStyle.Fill };
		protected readonly LabelControl lbEditor = new LabelControl { AutoSizeMode = LabelAutoSizeMode.Horizontal, Location = new Point(4, 6), Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
		protected readonly LabelControl lbTarget = new LabelControl { AutoSizeMode = LabelAutoSizeMode.Horizontal, Location = new Point(120, 6) };

		protected DbSecurityManager(IIocContainer container, Guid providerId)
		{
			IocContainer = container;
			this.providerId = providerId;
			pmNewObject.Manager = barManager;
			btnCreate.DropDownControl = pmNewObject;
			btnCreate.Click += (s, e) => CreateClicked();
			btnDelete.Click += (s, e) => Delete();
			hierarchyControl.AfterSelect += (s, e) => ShowSelected();
			splitterSecurity.Panel1.MinSize = 150;
			splitterSecurity.Panel1.Controls.Add(hierarchyControl);
			Panel details = new Panel { Dock = DockStyle.Top, Height = 26 };
			details.Controls.AddRange(new Control[] { lbEditor, lbTarget });
			splitterSecurity.Panel2.Controls.Add(editorArea);
			splitterSecurity.Panel2.Controls.Add(details);
			Panel buttons = new Panel { Dock = DockStyle.Top, Height = 31 };
			buttons.Controls.AddRange(new Control[] { btnCreate, btnDelete });
			Controls.Add(splitterSecurity);
			Controls.Add(buttons);
		}

		public string HelpKeyword { get; set; }
		public IIocContainer IocContainer { get; private set; }
		public IDataConnectionSupport ConnectionSupport { get; private set; }
		public DbSecurityManagerModes Mode { get; private set; }
		public IDbSecurityEditor CurrentEditorControl { get; private set; }

		public override Size FloatingSize
		{
			get { return new Size(800, 550); }
		}

		/// <summary>
		/// The user of the connection, selected when the window opens.
		/// </summary>
		protected virtual DbPrincipal ConnectionCurrentUser
		{
			get { return null; }
		}

		/// <summary>
		/// Whether a collection selected shows the list of its objects.
		/// </summary>
		protected virtual bool ShowViewerForCollection
		{
			get { return false; }
		}

		protected virtual void CreateClicked()
		{
		}

		protected abstract IDbSecurityEditor CreateSecurityEditor(string objectType);

		protected virtual IDbObjectCollectionViewer CreateCollectionViewer(string objectType)
		{
			return null;
		}

		/// <summary>
		/// Shows what is selected in the details' labels: the name after the caption.
		/// </summary>
		protected virtual void UpdateDetailLabelTextInternal(bool update)
		{
			lbTarget.Left = lbEditor.Right;
		}

		/// <summary>
		/// Called when an object's node has been deleted, before the tree shows it.
		/// </summary>
		protected virtual void OnNodeDeleted(INode node)
		{
		}

		public override void OnToolWindowActivated()
		{
			base.OnToolWindowActivated();
			IDataConnection connection = DataConnectionUtils.GetCurrentConnection();
			if (connection != null && connection.Provider == providerId && connection.ConnectionSupport != ConnectionSupport)
				SetConnection(connection.ConnectionSupport);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			OnToolWindowActivated();
		}

		private void SetConnection(IDataConnectionSupport connectionSupport)
		{
			try
			{
				connectionSupport.Open();
			}
			catch (Exception ex)
			{
				ServiceManager.HandleException(this, ex);
				return;
			}
			ConnectionSupport = connectionSupport;
			editors.Clear();
			ShowInEditorArea(null);
			hierarchy = new SecurityHierarchy(connectionSupport);
			hierarchy.NodeRemoved += (s, e) => OnNodeDeleted((INode)e.Node);
			hierarchyControl.Hierarchy = hierarchy;
			DbPrincipal user = ConnectionCurrentUser;
			if (user != null)
				hierarchyControl.Select(hierarchy.ExpandPath("Users\\" + user.Name, false, false, true));
		}

		private void ShowInEditorArea(Control control)
		{
			editorArea.Controls.Clear();
			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				editorArea.Controls.Add(control);
			}
		}

		private void ShowSelected()
		{
			INode node = hierarchyControl.SelectedNodes.FirstOrDefault();
			IDbObjectCollection collection = node != null ? node.NodeObject as IDbObjectCollection : null;
			if (collection != null)
			{
				Mode = DbSecurityManagerModes.View;
				IDbObjectCollectionViewer viewer = null;
				if (ShowViewerForCollection && !viewers.TryGetValue(collection.ItemType, out viewer))
				{
					viewers[collection.ItemType] = viewer = CreateCollectionViewer(collection.ItemType);
					viewer.ObjectActivated += (s, e) => hierarchyControl.Select(hierarchy.GetChildren(node).FirstOrDefault(n => ((DbObject)n.NodeObject).Name == e.Value.Name));
				}
				if (viewer != null)
					Run(() => viewer.LoadCollection(hierarchy.GetChildren(node).Select(n => (DbObject)n.NodeObject).ToList()));
				ShowInEditorArea(viewer as Control);
			}
			else if (node != null && node.NodeObject is DbObject && !keepEditor)
				Edit((DbObject)node.NodeObject);
			UpdateDetailLabelTextInternal(true);
		}

		private void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				ServiceManager.HandleException(this, ex);
			}
		}

		private void Edit(DbObject dbObject)
		{
			Mode = DbSecurityManagerModes.Edit;
			IDbSecurityEditor editor;
			if (!editors.TryGetValue(dbObject.ObjectType, out editor))
			{
				editors[dbObject.ObjectType] = editor = CreateSecurityEditor(dbObject.ObjectType);
				((DbSecurityEditorControl)editor).Applied += (s, e) => OnApplied((DbSecurityEditorControl)s);
			}
			CurrentEditorControl = editor;
			Run(() => ((DbSecurityEditorControl)editor).LoadObject(dbObject, hierarchy));
			ShowInEditorArea((Control)editor);
		}

		/// <summary>
		/// A new object applied gets its node, which is selected with the editor as it is.
		/// </summary>
		private void OnApplied(DbSecurityEditorControl editor)
		{
			if (hierarchyControl.SelectedNode == null)
			{
				keepEditor = true;
				try
				{
					hierarchyControl.Select(hierarchy.AddObject(editor.DbObjectEditor.GetDbObject()));
				}
				finally
				{
					keepEditor = false;
				}
			}
			UpdateDetailLabelTextInternal(true);
		}

		/// <summary>
		/// Edits a new object of the type, not created until it is applied.
		/// </summary>
		protected void AddNewObject(string objectType)
		{
			if (ConnectionSupport == null)
				return;
			hierarchyControl.SelectedNode = null;
			Edit(((OracleSecurity)ConnectionSupport.GetProperty("SecurityObject")).NewObject(objectType));
			UpdateDetailLabelTextInternal(true);
		}

		/// <summary>
		/// Drops the object selected, when the user says so.
		/// </summary>
		private void Delete()
		{
			INode node = hierarchyControl.SelectedNodes.FirstOrDefault();
			if (node == null || !(node.NodeObject is DbObject))
				return;
			Run(() => hierarchy.DeleteObject(node.NodeObject, true));
			if (CurrentEditorControl != null && CurrentEditorControl.DbObjectEditor.GetDbObject() == node.NodeObject && !hierarchy.GetChildren(node.Parent).Contains(node))
				ShowInEditorArea(null);
		}
	}
}

namespace Devart.DbForge.Oracle
{
	/// <summary>
	/// The Oracle tools' options: the kind of object ("User", "DatabaseRole" or "Profile") that the
	/// Security Manager's Create button makes.
	/// </summary>
	[OptionGroup(Name = "OracleOptions")]
	public class OracleOptionGroup : OptionGroup
	{
		[Devart.Shell.Common.OptionGroup.Persistent]
		public string DefaultCreateSecurityObject = "User";
	}
}
