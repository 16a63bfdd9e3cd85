using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Devart.DbForge.DbObjects;
using Devart.DbForge.Security;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;

namespace Devart.DbForge.DbObjects
{
	/// <summary>
	/// A page of an object editor: its key, title and image, the help of the page, and the class of
	/// the page's control.
	/// </summary>
	public class EditorPageInfo
	{
		public EditorPageInfo(string key, string title, object reserved, int imageId, Type editorPageType)
		{
			Key = key;
			Title = title;
			ImageId = imageId;
			EditorPageType = editorPageType;
		}

		public string Key { get; private set; }
		public string Title { get; private set; }
		public int ImageId { get; set; }
		public Type EditorPageType { get; set; }
		public string HelpKeyword { get; set; }
	}

	/// <summary>
	/// Edits a copy of an object (LocalObject) in its pages, by key; the object itself
	/// (GetDbObject) stays as the server has it until the changes are applied.
	/// </summary>
	public abstract class DbObjectEditor
	{
		protected readonly OrderedDictionary editorPages = new OrderedDictionary();
		protected DbObject localObject;
		private DbObject dbObject;

		public DbObject LocalObject
		{
			get { return localObject; }
		}

		public IEnumerable<EditorPageInfo> EditorPages
		{
			get { return editorPages.Values.Cast<EditorPageInfo>(); }
		}

		/// <summary>
		/// The page of the tab shown.
		/// </summary>
		public SecurityEditorPage ActiveEditorPage { get; set; }

		public DbObject GetDbObject()
		{
			return dbObject;
		}

		/// <summary>
		/// Edits a copy of the object, read anew from the server first.
		/// </summary>
		public void Edit(DbObject edited)
		{
			edited.Describe(true, null);
			dbObject = edited;
			localObject = edited.Clone();
		}

		/// <summary>
		/// Takes the applied copy as the object, and edits a new copy of it.
		/// </summary>
		public void AcceptChanges()
		{
			localObject.IsNotCreated = false;
			DbPrincipal principal = localObject as DbPrincipal;
			if (principal != null)
				principal.Password = null;
			dbObject = localObject;
			localObject = dbObject.Clone();
		}
	}
}

namespace Devart.DbForge.Security
{
	/// <summary>
	/// A page of a security object's editor. It shows LocalObject, and writes the changes made in it
	/// back into it (WasChanged); while Loading, changes of its controls are not the user's.
	/// </summary>
	public class SecurityEditorPage : UserControl
	{
		protected bool wasChanged;
		private int loading;

		public event EventHandler Changed;

		public virtual string Id
		{
			get { return "General"; }
		}

		public DbObject LocalObject { get; private set; }
		public SecurityHierarchy Hierarchy { get; set; }

		public bool Loading
		{
			get { return loading > 0; }
		}

		public ISchemaObjectNameConverter NameConverter
		{
			get { return ServiceManager.GetContainer(Constants.OracleProviderId).Resolve<ISchemaObjectNameConverter>(); }
		}

		protected virtual bool WasChanged
		{
			get { return wasChanged; }
			set
			{
				wasChanged = value;
				if (value)
					Changed?.Invoke(this, EventArgs.Empty);
			}
		}

		public void BeginLoading()
		{
			loading++;
		}

		public void EndLoading()
		{
			loading--;
		}

		public void LoadToControls(DbObject dbObject)
		{
			BeginLoading();
			try
			{
				LoadToControlsInternal(dbObject);
			}
			finally
			{
				EndLoading();
			}
			wasChanged = false;
		}

		protected virtual void LoadToControlsInternal(DbObject dbObject)
		{
			LocalObject = dbObject;
		}

		/// <summary>
		/// Called when the changes have been applied, before the page shows the object again.
		/// </summary>
		public virtual void AfterApplyChanges()
		{
			wasChanged = false;
		}
	}

	/// <summary>
	/// The General page of a user or role: its name (while it is new) and its password, typed twice.
	/// </summary>
	public class DbUserEditorPage : SecurityEditorPage
	{
		protected readonly LabelControl lbName = new LabelControl { AutoSizeMode = LabelAutoSizeMode.Horizontal, Location = new Point(16, 12), Text = "Name:" };
		protected readonly TextEdit edPrivilegeGroupName = new TextEdit { Location = new Point(136, 8), Size = new Size(256, 20), TabIndex = 1 };
		protected readonly LabelControl lbPassword = new LabelControl { AutoSizeMode = LabelAutoSizeMode.Horizontal, Location = new Point(16, 76), Text = "Password:" };
		protected readonly TextEdit edPassword = new TextEdit { Location = new Point(136, 72), Size = new Size(256, 20), PasswordChar = '*' };
		protected readonly LabelControl lbConfirmPassword = new LabelControl { AutoSizeMode = LabelAutoSizeMode.Horizontal, Location = new Point(16, 108), Text = "Confirm password:" };
		protected readonly TextEdit edConfirmPassword = new TextEdit { Location = new Point(136, 104), Size = new Size(256, 20), PasswordChar = '*' };
		protected ISchemaObjectNameConverter nameConverter;

		public DbUserEditorPage()
		{
			nameConverter = NameConverter;
			Controls.AddRange(new Control[] { lbName, edPrivilegeGroupName, lbPassword, edPassword, lbConfirmPassword, edConfirmPassword });
			edPrivilegeGroupName.TextChanged += (s, e) =>
			{
				if (Loading)
					return;
				string name = edPrivilegeGroupName.Text.Trim();
				LocalObject.Name = nameConverter.IsQuoted(name) ? nameConverter.ClearQuotes(name) : name.ToUpperInvariant();
				WasChanged = true;
			};
			EventHandler passwordChanged = (s, e) =>
			{
				if (Loading)
					return;
				((DbPrincipal)LocalObject).Password = edPassword.Text == edConfirmPassword.Text ? edPassword.Text : null;
				WasChanged = true;
			};
			edPassword.TextChanged += passwordChanged;
			edConfirmPassword.TextChanged += passwordChanged;
		}

		protected override void LoadToControlsInternal(DbObject dbObject)
		{
			base.LoadToControlsInternal(dbObject);
			edPrivilegeGroupName.Text = dbObject.Name;
			edPassword.Text = edConfirmPassword.Text = string.Empty;
		}
	}

	/// <summary>
	/// A page of privileges (allPrivileges) that a user or role may be granted, one row each: the
	/// privilege, whether it is granted, and whether with the admin option. The rows' check cells show
	/// the privilege views that GetPrivilegeRow gives; a change of a cell is made to its view, which
	/// grants or revokes the privilege in the collection edited (privileges).
	/// </summary>
	public class DbPrivilegeEditorPage : SecurityEditorPage
	{
		protected List<string> allPrivileges;
		protected PrivilegeCollection privileges;
		protected readonly GridControl dgPrivileges = new GridControl { Dock = DockStyle.Fill };
		protected readonly CheckColumnGridView dgPrivilegesView = new CheckColumnGridView();
		protected readonly DataTable dtPrivileges = new DataTable("Privileges");
		protected readonly RepositoryItemCheckEdit chkSelectOption = new RepositoryItemCheckEdit();
		private readonly Dictionary<DataRow, object[]> views = new Dictionary<DataRow, object[]>();
		private bool gridReady, updating, bulk;

		public DbPrivilegeEditorPage()
		{
			dtPrivileges.Columns.Add("Privilege", typeof(string));
			dtPrivileges.Columns.Add("Grant", typeof(bool));
			dtPrivileges.Columns.Add("Admin", typeof(bool)).Caption = "With Admin Option";
			dtPrivileges.ColumnChanged += (s, e) => CellChanged(e.Row, e.Column);
			dgPrivileges.MainView = dgPrivilegesView;
			dgPrivilegesView.OptionsView.ShowGroupPanel = false;
			dgPrivilegesView.BeforeHeaderCheckToggle += (s, e) => bulk = true;
			dgPrivilegesView.HeaderCheckToggled += (s, e) => bulk = false;
			Controls.Add(dgPrivileges);
		}

		public virtual bool CanSelectObjects
		{
			get { return false; }
		}

		/// <summary>
		/// The object of the focused row, where a row stands for one.
		/// </summary>
		public virtual object SelectedObject
		{
			get { return null; }
		}

		protected override void LoadToControlsInternal(DbObject dbObject)
		{
			base.LoadToControlsInternal(dbObject);
			if (!gridReady)
			{
				InitGrid();
				gridReady = true;
			}
			OnPrivilegeGroupChanged();
			FillRows();
		}

		protected virtual void InitGrid()
		{
			dgPrivileges.DataSource = dtPrivileges;
			dgPrivilegesView.PopulateColumns(dtPrivileges);
			dgPrivilegesView.Columns[0].OptionsColumn.AllowEdit = false;
			dgPrivilegesView.AddCheckColumn(dgPrivilegesView.Columns[1]);
			dgPrivilegesView.AddCheckColumn(dgPrivilegesView.Columns[2]);
		}

		/// <summary>
		/// Takes the privileges of the object edited.
		/// </summary>
		protected virtual void OnPrivilegeGroupChanged()
		{
			DbPrincipal principal = LocalObject as DbPrincipal;
			privileges = principal != null ? principal.SystemPrivileges : null;
		}

		protected virtual bool PrivilegeExists(string privilege)
		{
			return true;
		}

		protected virtual PrivilegeView CreatePrivilege(string privilege)
		{
			int index = privileges.IndexOf(privilege);
			return new PrivilegeView(index < 0 ? new Privilege(privilege, string.Empty, false) : privileges[index], privileges);
		}

		/// <summary>
		/// The cells of a privilege's row: its name, then the views of its check cells.
		/// </summary>
		protected virtual object[] GetPrivilegeRow(PrivilegeView privilege, bool newRows)
		{
			return new object[] { privilege.Privilege.Name, privilege, new PrivilegeAdminView(privilege.Privilege, privileges) };
		}

		/// <summary>
		/// Keeps a row's cells together after one was changed: the admin option needs the grant.
		/// Whether the row is granted.
		/// </summary>
		protected virtual bool UpdateRowColumns(DataRow currentRow, string columnName)
		{
			if (columnName == dtPrivileges.Columns[2].ColumnName && IsChecked(currentRow[2]))
				currentRow[1] = true;
			else if (columnName == dtPrivileges.Columns[1].ColumnName && !IsChecked(currentRow[1]))
				currentRow[2] = false;
			return IsChecked(currentRow[1]);
		}

		/// <summary>
		/// Grants or revokes a row's privilege, as the header's check box does to all rows.
		/// </summary>
		protected virtual void UpdateColumnValue(DataRow currentRow, bool value)
		{
			currentRow[1] = value;
			if (!value)
				currentRow[2] = false;
		}

		private static bool IsChecked(object cell)
		{
			return cell is bool && (bool)cell;
		}

		private static object CellOf(object view)
		{
			ICheckable checkable = view as ICheckable;
			if (checkable == null)
				return view;
			return checkable.CheckState == CheckState.Indeterminate ? (object)DBNull.Value : checkable.CheckState == CheckState.Checked;
		}

		/// <summary>
		/// One row a privilege of allPrivileges that exists for the object.
		/// </summary>
		protected void FillRows()
		{
			updating = true;
			try
			{
				dtPrivileges.Rows.Clear();
				views.Clear();
				if (privileges == null || allPrivileges == null)
					return;
				foreach (string privilege in allPrivileges.Where(PrivilegeExists))
				{
					object[] cells = GetPrivilegeRow(CreatePrivilege(privilege), false);
					DataRow row = dtPrivileges.Rows.Add(cells.Select(CellOf).ToArray());
					views[row] = cells;
				}
			}
			finally
			{
				updating = false;
			}
		}

		private void CellChanged(DataRow row, DataColumn column)
		{
			object[] cells;
			if (updating || Loading || !views.TryGetValue(row, out cells))
				return;
			updating = true;
			try
			{
				if (bulk)
					UpdateColumnValue(row, IsChecked(row[column]));
				else
					UpdateRowColumns(row, column.ColumnName);
				for (int i = 0; i < cells.Length; i++)
					if (cells[i] is ICheckable && row[i] is bool)
						((ICheckable)cells[i]).CheckState = (bool)row[i] ? CheckState.Checked : CheckState.Unchecked;
				for (int i = 0; i < cells.Length; i++)
					row[i] = CellOf(cells[i]);
			}
			finally
			{
				updating = false;
			}
			WasChanged = true;
		}
	}

	/// <summary>
	/// The privileges on objects: the tree of the connection's schemas and their objects (hierarchy),
	/// and for the object chosen, the privileges its type may be granted, with the grant option.
	/// </summary>
	public class DbObjectPrivilegeEditorPage : DbPrivilegeEditorPage
	{
		protected IHierarchy hierarchy;
		protected int columnGrantOptionIndex = 2;
		protected readonly LabelControl lbUsers = new LabelControl { Dock = DockStyle.Top, Height = 20, Text = "Objects" };
		private readonly HierarchyTreeView tvObjects = new HierarchyTreeView { Dock = DockStyle.Fill };
		private IDbObject selectedObject;

		public DbObjectPrivilegeEditorPage()
		{
			dtPrivileges.Columns[2].Caption = "With Grant Option";
			Panel objects = new Panel { Dock = DockStyle.Left, Width = 220 };
			objects.Controls.Add(tvObjects);
			objects.Controls.Add(lbUsers);
			Controls.Add(objects);
			dgPrivileges.BringToFront();
			tvObjects.AfterSelect += (s, e) => ShowObject(((INode)e.Node.Tag).NodeObject as IDbObject);
		}

		public override string Id
		{
			get { return "ObjectPrivileges"; }
		}

		protected override void LoadToControlsInternal(DbObject dbObject)
		{
			if (hierarchy != dbObject.ConnectionSupport.Hierarchy)
				tvObjects.Hierarchy = hierarchy = dbObject.ConnectionSupport.Hierarchy;
			allPrivileges = Available(selectedObject);
			base.LoadToControlsInternal(dbObject);
		}

		protected override void OnPrivilegeGroupChanged()
		{
			DbPrincipal principal = LocalObject as DbPrincipal;
			privileges = principal != null ? principal.ObjectPrivileges : null;
		}

		private List<string> Available(IDbObject dbObject)
		{
			ICollection<string> available = dbObject != null ? GetAvailablePrivileges(dbObject.ObjectType, dbObject.OwnerObject != null ? dbObject.OwnerObject.ObjectType : null) : null;
			return available != null ? available.ToList() : new List<string>();
		}

		private void ShowObject(IDbObject dbObject)
		{
			selectedObject = dbObject;
			allPrivileges = Available(dbObject);
			FillRows();
		}

		/// <summary>
		/// Shows the privileges on the object.
		/// </summary>
		public void ShowPrivileges(IDbObject dbObject)
		{
			tvObjects.Select(hierarchy.ExpandPath(dbObject.GetPath(), false, false, true));
		}

		protected override PrivilegeView CreatePrivilege(string privilege)
		{
			return new PrivilegeView(CreatePrivilege(privilege, LocalObject.ConnectionSupport.Database, selectedObject, false), privileges);
		}

		/// <summary>
		/// The privilege on the object as the object edited holds it, else a new one granted by the
		/// group (grantor) given.
		/// </summary>
		protected virtual Privilege CreatePrivilege(string privilegeName, string group, IDbObject dbObject, bool groupPrivilege)
		{
			Privilege privilege = new Privilege(privilegeName, group, false) { ObjectOwner = dbObject.Owner, ObjectName = dbObject.Name, ObjectType = dbObject.ObjectType };
			int index = privileges.IndexOf(privilege.Key);
			return index < 0 ? privilege : privileges[index];
		}

		/// <summary>
		/// The privileges an object of the type (a column: of its owner's type) may be granted; null
		/// for none.
		/// </summary>
		protected virtual ICollection<string> GetAvailablePrivileges(string objectType, string ownerObjectType)
		{
			return null;
		}
	}

	/// <summary>
	/// The list of a collection's objects: their names (dtDbObjects' first column) and what
	/// GetDbObjectRow adds; double-clicking one activates it.
	/// </summary>
	public class DbObjectCollectionViewer : UserControl, IDbObjectCollectionViewer
	{
		protected string helpKeyword;
		protected readonly DataTable dtDbObjects = new DataTable("Objects");
		private readonly GridControl grid = new GridControl { Dock = DockStyle.Fill };
		private readonly DevExpress.XtraGrid.Views.Grid.GridView view = new DevExpress.XtraGrid.Views.Grid.GridView();
		private bool bound;

		public event EventHandler<EventArgs<DbObject>> ObjectActivated;

		public DbObjectCollectionViewer()
		{
			dtDbObjects.Columns.Add("Name", typeof(string));
			dtDbObjects.Columns.Add("Object", typeof(object));
			grid.MainView = view;
			view.OptionsBehavior.Editable = false;
			view.OptionsView.ShowGroupPanel = false;
			view.DoubleClick += (s, e) =>
			{
				DataRow row = view.GetDataRow(view.FocusedRowHandle);
				if (row != null)
					ObjectActivated?.Invoke(this, new EventArgs<DbObject>((DbObject)row[1]));
			};
			Controls.Add(grid);
		}

		public void LoadCollection(IEnumerable<DbObject> dbObjects)
		{
			if (!bound)
			{
				grid.DataSource = dtDbObjects;
				view.PopulateColumns(dtDbObjects);
				view.Columns[1].Visible = false;
				bound = true;
			}
			dtDbObjects.Rows.Clear();
			foreach (DbObject dbObject in dbObjects)
			{
				dbObject.Describe();
				object[] row = GetDbObjectRow(dbObject);
				if (row != null)
					dtDbObjects.Rows.Add(row);
			}
		}

		protected virtual object[] GetDbObjectRow(DbObject dbObject)
		{
			return new object[] { dbObject.Name, dbObject };
		}
	}

	/// <summary>
	/// Edits the security object of one kind (a user, role or profile) in the Security Manager: its
	/// changes are applied by running the script that makes (or alters) it; its messages say so.
	/// </summary>
	public abstract class DbSecurityEditor : DbObjectEditor, IErrorProvider
	{
		private readonly IIocContainer container;
		protected string objectCreated = "{0} has been created.";
		protected string objectAltered = "{0} has been altered.";
		private int errors;

		protected DbSecurityEditor(IIocContainer container)
		{
			this.container = container;
			editorPages.Add("General", new EditorPageInfo("General", "General", null, 0, typeof(SecurityEditorPage)));
		}

		public ISecurityManager SecurityManager { get; set; }
		public DbSecurityEditorControl EditorControl { get; set; }

		protected string GetDbObjectCurrentDdlText(bool flags)
		{
			return localObject.GetDdlText(null);
		}

		public virtual string GetCurrentDdlText(bool flags)
		{
			return GetDbObjectCurrentDdlText(flags);
		}

		public virtual string GetCurrentAlterText(bool flags)
		{
			return localObject.GetAlterText(GetDbObject());
		}

		public virtual bool ConfirmApplyChanges()
		{
			return true;
		}

		/// <summary>
		/// What applying runs: the DDL of a new object, else the changes' script.
		/// </summary>
		public string Script
		{
			get { return localObject == null ? string.Empty : localObject.IsNotCreated ? GetCurrentDdlText(false) : GetCurrentAlterText(false); }
		}

		/// <summary>
		/// Runs the script; false when it was not confirmed or a statement failed.
		/// </summary>
		public bool ApplyChanges()
		{
			if (!ConfirmApplyChanges())
				return false;
			string script = Script;
			if (script.Length == 0)
				return true;
			errors = 0;
			ISqlExecutor executor = container.Resolve<ISqlExecutor>();
			executor.ConnectionSupport = localObject.ConnectionSupport;
			executor.Sql = script;
			executor.ErrorProvider = this;
			executor.Start(true);
			if (errors > 0)
				return false;
			ServiceManager.Output?.OutputString("General", string.Format(localObject.IsNotCreated ? objectCreated : objectAltered, localObject.Name) + Environment.NewLine, false);
			return true;
		}

		public IError AddError(ErrorCategory category, string text, string moniker, object obj)
		{
			errors++;
			return new Error(this, category, text, moniker, TextSpan.Empty);
		}

		public void NavigateToError(IError error)
		{
		}

		public void OnRemoveError(IError error)
		{
		}

		public bool CanNavigate(IError error)
		{
			return false;
		}
	}

	/// <summary>
	/// The editor area of one kind of security object: a tab a page of its editor (each tab
	/// registered under its page's Id; General is given), the script that Apply runs, and Apply.
	/// </summary>
	public abstract class DbSecurityEditorControl : UserControl, IDbSecurityEditor
	{
		protected CommandTargetHelper commandHelper;
		protected readonly ISecurityManager securityManager;
		protected readonly XtraTabControl tabControl = new XtraTabControl { Dock = DockStyle.Fill };
		protected readonly XtraTabPage tpGeneral = new XtraTabPage { Name = "tpGeneral", AutoScroll = true };
		private readonly Dictionary<string, XtraTabPage> tabs = new Dictionary<string, XtraTabPage>();
		private readonly Dictionary<string, SecurityEditorPage> pages = new Dictionary<string, SecurityEditorPage>();
		private readonly TextBox edScript = new TextBox { Name = "edScript", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
		private readonly SimpleButton btnApply = new SimpleButton { Name = "btnApply", Text = "Apply", Dock = DockStyle.Right };
		private DbSecurityEditor editor;

		/// <summary>
		/// Raised when the changes have been applied.
		/// </summary>
		public event EventHandler Applied;

		protected DbSecurityEditorControl(IIocContainer container, ISecurityManager securityManager)
		{
			this.securityManager = securityManager;
			tabControl.TabPages.Add(tpGeneral);
			RegisterTabPage("General", 0, tpGeneral);
			tabControl.SelectedPageChanged += (s, e) =>
			{
				DbObjectEditor.ActiveEditorPage = PageOf(e.Page);
				if (e.PrevPage != null && IsClearSelectionNeeded(e.PrevPage))
					ServiceManager.Events.GetEvent<SecurityManagerSelectedDbObjectChanged>().Publish(null);
			};
			btnApply.Click += (s, e) => Apply();
			Panel script = new Panel { Dock = DockStyle.Bottom, Height = 100, Padding = new Padding(4) };
			script.Controls.Add(edScript);
			script.Controls.Add(btnApply);
			Controls.Add(tabControl);
			Controls.Add(script);
		}

		public DbObjectEditor DbObjectEditor
		{
			get { return editor ?? (editor = (DbSecurityEditor)CreateObjectEditor()); }
		}

		protected abstract DbObjectEditor CreateObjectEditor();

		protected void RegisterTabPage(string key, int imageId, XtraTabPage page)
		{
			page.Tag = key;
			page.ImageIndex = ServiceManager.Images.GetImageIndex(imageId);
			tabs[key] = page;
		}

		/// <summary>
		/// Shows the tabs that the object has.
		/// </summary>
		public virtual void UpdateTabPages(DbObject dbObject)
		{
		}

		/// <summary>
		/// Whether leaving the page clears the object it pointed at.
		/// </summary>
		protected virtual bool IsClearSelectionNeeded(XtraTabPage page)
		{
			return false;
		}

		public virtual void ShowPrivileges(IDbObject dbObject)
		{
			DbObjectPrivilegeEditorPage page = DbObjectEditor.ActiveEditorPage as DbObjectPrivilegeEditorPage;
			if (page != null)
				page.ShowPrivileges(dbObject);
		}

		/// <summary>
		/// Edits the object in the pages.
		/// </summary>
		public void LoadObject(DbObject dbObject, SecurityHierarchy hierarchy)
		{
			UpdateTabPages(dbObject);
			DbObjectEditor.Edit(dbObject);
			if (pages.Count == 0)
			{
				foreach (EditorPageInfo info in DbObjectEditor.EditorPages)
				{
					SecurityEditorPage page = (SecurityEditorPage)Activator.CreateInstance(info.EditorPageType);
					pages.Add(page.Id, page);
					XtraTabPage tab = tabs[page.Id];
					tab.Text = info.Title;
					page.Dock = DockStyle.Fill;
					page.Changed += (s, e) => ShowScript();
					tab.Controls.Add(page);
				}
				DbObjectEditor.ActiveEditorPage = PageOf(tabControl.SelectedTabPage);
			}
			foreach (SecurityEditorPage page in pages.Values)
			{
				page.Hierarchy = hierarchy;
				page.LoadToControls(DbObjectEditor.LocalObject);
			}
			ShowScript();
		}

		private SecurityEditorPage PageOf(XtraTabPage tab)
		{
			SecurityEditorPage page = null;
			if (tab != null)
				pages.TryGetValue((string)tab.Tag, out page);
			return page;
		}

		private void ShowScript()
		{
			try
			{
				edScript.Text = editor.Script.Replace("\n", Environment.NewLine);
			}
			catch (Exception ex)
			{
				edScript.Text = ex.Message;
			}
		}

		/// <summary>
		/// Applies the changes; the pages then show the object as it is.
		/// </summary>
		public bool Apply()
		{
			if (!editor.ApplyChanges())
				return false;
			foreach (SecurityEditorPage page in pages.Values)
				page.AfterApplyChanges();
			editor.AcceptChanges();
			foreach (SecurityEditorPage page in pages.Values)
				page.LoadToControls(editor.LocalObject);
			ShowScript();
			Applied?.Invoke(this, EventArgs.Empty);
			return true;
		}
	}
}
