using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.DbForge.DbObjects;
using Devart.DbForge.Security;
using Devart.DbForge.Security.Oracle;
using Devart.Shell;
using Devart.Shell.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using App.PasswordEditors;
using OraclePrivilegeDefinitions;
using OracleProfileEditors;
using OracleRoleEditors;
using OracleRoleSecurity;
using OracleSecurityManagement;
using OracleUserEditors;
using Xunit;
using static Tests.Studio;

namespace Tests
{
	/// <summary>
	/// Database › Security Manager on the connection selected in the Database Explorer.
	/// </summary>
	public class SecurityManagerTests
	{
		private static OracleSecurityManager Open(Studio studio)
		{
			studio.Invoke(() => ((IHierarchy)ServiceManager.GetService<IDataConnectionService>()).ExpandPath("Sales", true, false, false));
			studio.Click("CRDatabaseMenu", "SecurityManager");
			Assert.Empty(studio.Messages.Shown);
			return studio.Invoke(() => (OracleSecurityManager)ServiceManager.Windows.FindToolWindow(Constants.OracleSecurityManagerToolWindowId).Control);
		}

		/// <summary>
		/// Selects the tree's node of the path, as a click on it does.
		/// </summary>
		private static void Select(Studio studio, OracleSecurityManager manager, string path)
		{
			studio.Invoke(() => Field<HierarchyTreeView>(manager, "hierarchyControl").Select(Field<SecurityHierarchy>(manager, "hierarchy").ExpandPath(path, false, false, true)));
		}

		private static string[] Rows(Studio studio, GridView view, params string[] fields)
		{
			return studio.Invoke(() => Enumerable.Range(0, view.RowCount).Select(handle => string.Join("|", fields.Select(field => Convert.ToString(view.GetRowCellValue(handle, field))))).ToArray());
		}

		[Fact]
		public void BrowseListsTheUsersRolesAndProfilesAndEditsTheObjectSelected()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/system/manager"))
			{
				OracleSecurityManager manager = Open(studio);
				HierarchyTreeView tree = Field<HierarchyTreeView>(manager, "hierarchyControl");
				Assert.Equal(new[] { "Users", "Roles", "Profiles" }, studio.Invoke(() => tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
				Assert.Equal("SYSTEM", studio.Invoke(() => tree.SelectedNode.Text));

				Assert.Equal("User Details:SYSTEM", studio.Invoke(() => Field<LabelControl>(manager, "lbEditor").Text + Field<LabelControl>(manager, "lbTarget").Text));

				Select(studio, manager, "Users");
				GridView users = studio.Invoke(() => Field<GridView>(FindViewer(manager), "view"));
				Assert.Equal(new[] { "HR|EXPIRED & LOCKED|APP_USERS|True|True", "SCOTT|OPEN|DEFAULT|False|False", "SYS|OPEN|DEFAULT|False|False", "SYSTEM|OPEN|DEFAULT|False|False" },
					Rows(studio, users, "Name", "AccountStatus", "Profile", "PasswordExpired", "AccountLocked"));
			}
		}

		[Fact]
		public void CreateMakesANewObjectOfTheKindChosenAndTheButtonRepeatsTheLastChoiceKeptInTheOptions()
		{
			string server = OracleServer.Create();
			string config;
			using (Studio studio = Studio.WithConnections(server, "Sales/system/manager"))
			{
				config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
				OracleSecurityManager manager = Open(studio);
				DropDownButton create = Control<DropDownButton>(studio, manager, "btnCreate");
				Assert.Equal("New User", studio.Invoke(() => create.Text));
				studio.Invoke(() => Field<BarButtonItem>(manager, "biNewProfile").PerformClick());
				Assert.IsType<PasswordSecurityEditor>(Editor(studio, manager));
				Assert.True(studio.Invoke(() => Editor(studio, manager).DbObjectEditor.LocalObject.IsNotCreated));
				studio.Invoke(() => Field<BarButtonItem>(manager, "biNewRole").PerformClick());
				DbObject role = studio.Invoke(() => Editor(studio, manager).DbObjectEditor.LocalObject);
				Assert.Equal("New Role", studio.Invoke(() => create.Text));
				studio.Invoke(() => create.PerformClick());
				Assert.IsType<RoleSecurityEditorControl>(Editor(studio, manager));
				Assert.NotSame(role, studio.Invoke(() => Editor(studio, manager).DbObjectEditor.LocalObject));
				Assert.Equal("DatabaseRole", studio.Invoke(() => ServiceManager.Options.GetValue("OracleOptions", "DefaultCreateSecurityObject")));
			}
			using (Studio studio = new Studio(config))
			{
				OracleSecurityManager manager = Open(studio);
				Assert.Equal("New Role", studio.Invoke(() => Field<DropDownButton>(manager, "btnCreate").Text));
			}
		}

		[Fact]
		public void TheUserEditorRunsCreateUserAndItsGrantsThenAlterUserWithOnlyTheChangedClauses()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/system/manager"))
			{
				OracleSecurityManager manager = Open(studio);
				DbSecurityEditorControl editor = New(studio, manager, "biNewUser");
				OracleUserEditorPage general = Page<OracleUserEditorPage>(studio, editor, "General");
				studio.Invoke(() => Field<TextEdit>(general, "edPrivilegeGroupName").Text = "app1");
				Apply(studio, editor);
				Assert.Equal(new[] { "Type the password of the user." }, studio.Messages.Shown);
				Assert.Equal(string.Empty, OracleServer.Executed(server));

				studio.Invoke(() => Field<TextEdit>(general, "edPassword").Text = Field<TextEdit>(general, "edConfirmPassword").Text = "Secret1");
				studio.Invoke(() => Field<CheckEdit>(general, "chkExpired").Checked = true);
				SecurityEditorPage roles = Page<SecurityEditorPage>(studio, editor, "Roles");
				Check(studio, roles, "CONNECT", 3, true);
				Assert.Equal("CONNECT|True|False|True", Cells(studio, roles, "CONNECT"));
				Check(studio, roles, "HR_READER", 1, true);
				Check(studio, roles, "HR_READER", 3, false);
				SecurityEditorPage system = Page<SecurityEditorPage>(studio, editor, "SystemPrivileges");
				Check(studio, system, "CREATE SESSION", 2, true);
				Assert.Equal("CREATE SESSION|True|True", Cells(studio, system, "CREATE SESSION"));
				SecurityEditorPage quotas = Page<SecurityEditorPage>(studio, editor, "PageTablespaceQuota");
				ShowTab(studio, editor, "PageTablespaceQuota");
				studio.Invoke(() =>
				{
					Field<GridView>(quotas, "dgQuotasView").FocusedRowHandle = 3;
					Field<ComboBoxEdit>(quotas, "cbQuota").SelectedIndex = 2;
					Field<ComboBoxEdit>(quotas, "cbUnit").SelectedIndex = 1;
					Field<TextEdit>(quotas, "edValue").Text = "20";
				});
				string script = Apply(studio, editor);
				Assert.Equal("CREATE USER APP1\n  IDENTIFIED BY \"Secret1\"\n  DEFAULT TABLESPACE USERS\n  TEMPORARY TABLESPACE TEMP\n  PROFILE \"DEFAULT\"\n  QUOTA 24576 ON USERS\n  PASSWORD EXPIRE;\n"
					+ "GRANT \"CONNECT\" TO APP1;\nGRANT HR_READER TO APP1;\nGRANT CREATE SESSION TO APP1 WITH ADMIN OPTION;\nALTER USER APP1 DEFAULT ROLE \"CONNECT\";\n", script);
				Assert.Equal(script.TrimEnd('\n', ';').Replace(";\n", "|"), OracleServer.Executed(server));
				Assert.Equal("APP1", studio.Invoke(() => Field<HierarchyTreeView>(manager, "hierarchyControl").SelectedNode.Text));

				OracleServer.Execute(server, "DELETE FROM EXECUTED_STATEMENTS");
				Select(studio, manager, "Users\\SCOTT");
				Assert.Equal("USERS|DEFAULT", studio.Invoke(() => Field<ComboBoxEdit>(general, "cbTablespacesDefault").Text + "|" + Field<ComboBoxEdit>(general, "cbProfile").Text));
				studio.Invoke(() => Field<CheckEdit>(general, "chkLocked").Checked = true);
				studio.Invoke(() => Field<ComboBoxEdit>(general, "cbAuthentication").SelectedIndex = 1);
				studio.Invoke(() => Field<TextEdit>(general, "edExternal").Text = "ops$scott");
				Check(studio, roles, "RESOURCE", 1, false);
				Check(studio, roles, "CONNECT", 2, true);
				Check(studio, system, "UNLIMITED TABLESPACE", 1, false);
				Apply(studio, editor);
				Assert.Equal("ALTER USER SCOTT\n  IDENTIFIED EXTERNALLY AS 'ops$scott'\n  ACCOUNT LOCK|REVOKE \"RESOURCE\" FROM SCOTT|GRANT \"CONNECT\" TO SCOTT WITH ADMIN OPTION|REVOKE UNLIMITED TABLESPACE FROM SCOTT", OracleServer.Executed(server));
				Assert.Equal(string.Empty, studio.Invoke(() => Field<TextBox>(editor, "edScript").Text));
				Assert.Single(studio.Messages.Shown);
			}
		}

		[Fact]
		public void TheRoleEditorRunsCreateRoleWithTheGrantsOfRolesSystemAndObjectPrivilegesThenAlterRole()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/system/manager"))
			{
				OracleSecurityManager manager = Open(studio);
				DbSecurityEditorControl editor = New(studio, manager, "biNewRole");
				RoleGeneralPage general = Page<RoleGeneralPage>(studio, editor, "General");
				studio.Invoke(() => Field<TextEdit>(general, "edPrivilegeGroupName").Text = "auditor");
				studio.Invoke(() => Field<ComboBoxEdit>(general, "cbAuthentication").SelectedIndex = 1);
				studio.Invoke(() => Field<TextEdit>(general, "edPassword").Text = Field<TextEdit>(general, "edConfirmPassword").Text = "pw");
				SecurityEditorPage roles = Page<SecurityEditorPage>(studio, editor, "Roles");
				Assert.False(studio.Invoke(() => Field<CheckColumnGridView>(roles, "dgPrivilegesView").Columns["Default"].Visible));
				Check(studio, roles, "CONNECT", 1, true);
				SecurityEditorPage system = Page<SecurityEditorPage>(studio, editor, "SystemPrivileges");
				Assert.Equal(new[] { "CREATE PROCEDURE", "CREATE SEQUENCE", "CREATE SESSION", "CREATE TABLE", "CREATE VIEW", "SELECT ANY DICTIONARY", "SELECT ANY TABLE" },
					studio.Invoke(() => Field<DataTable>(system, "dtPrivileges").Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray()));
				Check(studio, system, "CREATE SESSION", 1, true);
				OracleObjectPrivilegeEditorPage objects = Page<OracleObjectPrivilegeEditorPage>(studio, editor, "ObjectPrivileges");
				ShowTab(studio, editor, "ObjectPrivileges");
				studio.Invoke(() => Field<HierarchyTreeView>(objects, "tvObjects").Select(Field<IHierarchy>(objects, "hierarchy").ExpandPath("HR\\Tables\\REGIONS", false, false, true)));
				Assert.Equal(OracleObjectPrivileges.TablePrivileges, studio.Invoke(() => Field<DataTable>(objects, "dtPrivileges").Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray()));
				Assert.False(studio.Invoke(() => Field<CheckColumnGridView>(objects, "dgPrivilegesView").Columns[2].Visible));
				Check(studio, objects, "SELECT", 1, true);
				Apply(studio, editor);
				Assert.Equal("CREATE ROLE AUDITOR IDENTIFIED BY \"pw\"|GRANT \"CONNECT\" TO AUDITOR|GRANT CREATE SESSION TO AUDITOR|GRANT SELECT ON HR.REGIONS TO AUDITOR", OracleServer.Executed(server));

				OracleServer.Execute(server, "DELETE FROM EXECUTED_STATEMENTS");
				studio.Invoke(() => Field<ComboBoxEdit>(general, "cbAuthentication").SelectedIndex = 0);
				Check(studio, objects, "SELECT", 1, false);
				Apply(studio, editor);
				Assert.Equal("ALTER ROLE AUDITOR NOT IDENTIFIED|REVOKE SELECT ON HR.REGIONS FROM AUDITOR", OracleServer.Executed(server));
				Assert.Empty(studio.Messages.Shown);
			}
		}

		[Fact]
		public void TheProfileEditorRunsCreateProfileWithEveryLimitThenAlterProfileWithTheChangedOnes()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/system/manager"))
			{
				OracleSecurityManager manager = Open(studio);
				DbSecurityEditorControl editor = New(studio, manager, "biNewProfile");
				OracleProfileGeneralPage general = Page<OracleProfileGeneralPage>(studio, editor, "General");
				OracleProfilePasswordPage password = Page<OracleProfilePasswordPage>(studio, editor, "PageOptions");
				studio.Invoke(() => Field<TextEdit>(general, "edName").Text = "limited");
				studio.Invoke(() => Field<ComboBoxEdit>(general, "cbSessionsPerUser").Text = "3");
				studio.Invoke(() => Field<ComboBoxEdit>(password, "cbFailedLoginAttempts").Text = "5");
				Apply(studio, editor);
				Assert.Equal("CREATE PROFILE LIMITED LIMIT\n  COMPOSITE_LIMIT DEFAULT\n  SESSIONS_PER_USER 3\n  CPU_PER_SESSION DEFAULT\n  CPU_PER_CALL DEFAULT\n"
					+ "  LOGICAL_READS_PER_SESSION DEFAULT\n  LOGICAL_READS_PER_CALL DEFAULT\n  IDLE_TIME DEFAULT\n  CONNECT_TIME DEFAULT\n  PRIVATE_SGA DEFAULT\n"
					+ "  FAILED_LOGIN_ATTEMPTS 5\n  PASSWORD_LIFE_TIME DEFAULT\n  PASSWORD_REUSE_TIME DEFAULT\n  PASSWORD_REUSE_MAX DEFAULT\n  PASSWORD_VERIFY_FUNCTION DEFAULT\n"
					+ "  PASSWORD_LOCK_TIME DEFAULT\n  PASSWORD_GRACE_TIME DEFAULT", OracleServer.Executed(server));

				OracleServer.Execute(server, "DELETE FROM EXECUTED_STATEMENTS");
				Select(studio, manager, "Profiles\\APP_USERS");
				Assert.Equal("30", studio.Invoke(() => Field<ComboBoxEdit>(general, "cbIdleTime").Text));
				studio.Invoke(() => Field<ComboBoxEdit>(general, "cbIdleTime").Text = "UNLIMITED");
				studio.Invoke(() => Field<ComboBoxEdit>(password, "cbLockTime").Text = "2");
				Apply(studio, editor);
				Assert.Equal("ALTER PROFILE APP_USERS LIMIT\n  IDLE_TIME UNLIMITED\n  PASSWORD_LOCK_TIME 2", OracleServer.Executed(server));
				Assert.Empty(studio.Messages.Shown);
			}
		}

		[Fact]
		public void DeleteDropsTheObjectSelectedWhenConfirmedAndTakesAUserOutOfTheObjectPrivilegesPage()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/system/manager"))
			{
				OracleSecurityManager manager = Open(studio);
				Select(studio, manager, "Users\\SCOTT");
				DbSecurityEditorControl editor = Editor(studio, manager);
				ShowTab(studio, editor, "ObjectPrivileges");
				OracleObjectPrivilegeEditorPage objects = Page<OracleObjectPrivilegeEditorPage>(studio, editor, "ObjectPrivileges");
				Assert.Same(objects, studio.Invoke(() => editor.DbObjectEditor.ActiveEditorPage));
				HierarchyTreeView schemas = Field<HierarchyTreeView>(objects, "tvObjects");
				Select(studio, manager, "Users\\HR");
				SimpleButton delete = Field<SimpleButton>(manager, "btnDelete");
				studio.Invoke(() => delete.PerformClick());
				Assert.Equal(new[] { "Drop user HR?" }, studio.Messages.Shown);
				Assert.Equal(string.Empty, OracleServer.Executed(server));
				Assert.Equal(new[] { "HR", "SCOTT", "SYS", "SYSTEM" }, studio.Invoke(() => schemas.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));

				studio.Messages.Answer = true;
				studio.Invoke(() => delete.PerformClick());
				Assert.Equal("DROP USER HR", OracleServer.Executed(server));
				Assert.Equal(new[] { "SCOTT", "SYS", "SYSTEM" }, studio.Invoke(() => schemas.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
				Assert.Equal(new[] { "SCOTT", "SYS", "SYSTEM" }, studio.Invoke(() => Field<HierarchyTreeView>(manager, "hierarchyControl").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
			}
		}

		private static DbSecurityEditorControl Editor(Studio studio, OracleSecurityManager manager)
		{
			return studio.Invoke(() => (DbSecurityEditorControl)manager.CurrentEditorControl);
		}

		/// <summary>
		/// Chooses the item of the Create drop-down; the editor of the new object.
		/// </summary>
		private static DbSecurityEditorControl New(Studio studio, OracleSecurityManager manager, string item)
		{
			studio.Invoke(() => Field<BarButtonItem>(manager, item).PerformClick());
			return Editor(studio, manager);
		}

		private static T Page<T>(Studio studio, DbSecurityEditorControl editor, string id) where T : SecurityEditorPage
		{
			return studio.Invoke(() => (T)Field<Dictionary<string, SecurityEditorPage>>(editor, "pages")[id]);
		}

		private static T Control<T>(Studio studio, object page, string name)
		{
			return studio.Invoke(() => Field<T>(page, name));
		}

		/// <summary>
		/// Ticks or clears a check cell of a privilege's row, as a click on it does.
		/// </summary>
		private static void Check(Studio studio, SecurityEditorPage page, string privilege, int column, bool value)
		{
			studio.Invoke(() =>
			{
				CheckColumnGridView view = Field<CheckColumnGridView>(page, "dgPrivilegesView");
				int handle = Enumerable.Range(0, view.RowCount).First(h => (string)view.GetRowCellValue(h, view.Columns[0]) == privilege);
				view.SetCellCheckState(view.Columns[column], handle, value ? CheckState.Checked : CheckState.Unchecked);
			});
		}

		/// <summary>
		/// Shows the tab of the page, as a click on it does.
		/// </summary>
		private static void ShowTab(Studio studio, DbSecurityEditorControl editor, string id)
		{
			studio.Invoke(() => Field<XtraTabControl>(editor, "tabControl").SelectedTabPage = Field<XtraTabControl>(editor, "tabControl").TabPages.Cast<XtraTabPage>().Single(t => (string)t.Tag == id));
		}

		private static string Cells(Studio studio, SecurityEditorPage page, string privilege)
		{
			return studio.Invoke(() => string.Join("|", Field<DataTable>(page, "dtPrivileges").Rows.Cast<DataRow>().Single(r => (string)r[0] == privilege).ItemArray));
		}

		/// <summary>
		/// The script the editor shows, after which Apply is clicked.
		/// </summary>
		private static string Apply(Studio studio, DbSecurityEditorControl editor)
		{
			string script = studio.Invoke(() => Field<TextBox>(editor, "edScript").Text);
			studio.Invoke(() => Field<SimpleButton>(editor, "btnApply").PerformClick());
			return script;
		}

		private static Control FindViewer(OracleSecurityManager manager)
		{
			return Field<Panel>(manager, "editorArea").Controls.Cast<Control>().Single();
		}
	}
}
