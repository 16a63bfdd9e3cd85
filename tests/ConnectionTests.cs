using System.Linq;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.Shell;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
	public class ConnectionTests
	{
		private static void AddConnection(Studio studio, string name, string server, string user, string password)
		{
			studio.WithDialog<NewConnectionForm>(() => studio.Item("CRDatabaseMenu", "NewConnectionNew").PerformClick(), dialog =>
			{
				dialog.Controls["name"].Text = name;
				dialog.Controls["server"].Text = server;
				dialog.Controls["user"].Text = user;
				dialog.Controls["password"].Text = password;
				((Button)dialog.Controls["ok"]).PerformClick();
			});
		}

		private static string[] Children(Studio studio, string path)
		{
			return studio.Invoke(() =>
			{
				IHierarchy explorer = (IHierarchy)ServiceManager.GetService<IDataConnectionService>();
				return explorer.GetChildren(explorer.ExpandPath(path, true, true, true)).Select(n => n.Text).ToArray();
			});
		}

		[Fact]
		public void NewConnectionsShowTheirServersSchemasAndObjectsAndAreKept()
		{
			OracleServer.ClearConnections();
			string first = OracleServer.Create(), second = OracleServer.Create();
			OracleServer.Execute(second, "DELETE FROM DBA_OBJECTS WHERE OWNER = 'SCOTT' AND OBJECT_NAME = 'BONUS'");
			string home = Studio.NewConfigHome();
			using (Studio studio = new Studio(home))
			{
				AddConnection(studio, "Sales", first, "scott", "tiger");
				AddConnection(studio, "Staff", second, "hr", "hr");
				Assert.Empty(studio.Messages.Shown);
				Assert.Contains("SCOTT", Children(studio, "Sales"));
				Assert.Contains("HR", Children(studio, "Sales"));
				Assert.Contains("Packages", Children(studio, "Sales\\SCOTT"));
				Assert.Equal(new[] { "BONUS", "DEPT", "EMP", "SALGRADE" }, Children(studio, "Sales\\SCOTT\\Tables"));
				Assert.Equal(new[] { "DEPT", "EMP", "SALGRADE" }, Children(studio, "Staff\\SCOTT\\Tables"));
				Assert.Equal("Staff", studio.Invoke(() => ServiceManager.Container.Resolve<IExplorerService>().CurrentConnection.Name));
				TreeView tree = studio.Invoke(() => (TreeView)((Control)ServiceManager.Windows.FindToolWindow(CommonModules.ObjectExplorerGuid).Control).Controls[0]);
				Assert.Equal("Tables", studio.Invoke(() => tree.SelectedNode.Text));
				Assert.Equal(new[] { "Sales", "Staff" }, studio.Invoke(() => tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
			}
			using (Studio studio = new Studio(home))
				Assert.Equal(new[] { "Sales", "Staff" }, studio.Invoke(() => Enumerable.Range(0, ServiceManager.GetService<IDataConnectionService>().Count).Select(i => ServiceManager.GetService<IDataConnectionService>()[i].Name).ToArray()));
		}

		[Fact]
		public void ExplorerNodesAreReloadedAndDroppedOnTheServer()
		{
			OracleServer.ClearConnections();
			string server = OracleServer.Create();
			using (Studio studio = new Studio())
			{
				AddConnection(studio, "Sales", server, "scott", "tiger");
				IHierarchy hierarchy = studio.Invoke(() => ServiceManager.GetService<IDataConnectionService>()[0].ConnectionSupport.Hierarchy);
				int changed = 0, removed = 0;
				hierarchy.NodeChanged += (s, e) => changed++;
				hierarchy.NodeRemoved += (s, e) => removed++;
				INode tables = studio.Invoke(() => hierarchy.ExpandPath("SCOTT\\Tables", false, true, true));
				OracleServer.Execute(server, "INSERT INTO DBA_OBJECTS (OWNER, OBJECT_NAME, OBJECT_ID, OBJECT_TYPE, CREATED, LAST_DDL_TIME, STATUS) VALUES ('SCOTT', 'AUDIT_LOG', 9001, 'TABLE', '2024-01-02 03:04:05', '2024-01-02 03:04:05', 'VALID')");
				Assert.DoesNotContain("AUDIT_LOG", Children(studio, "Sales\\SCOTT\\Tables"));
				studio.Invoke(() => hierarchy.StartRefresh(tables));
				Assert.Contains("AUDIT_LOG", Children(studio, "Sales\\SCOTT\\Tables"));
				Assert.Equal(1, changed);

				object emp = studio.Invoke(() => hierarchy.ExpandPath("SCOTT\\Tables\\EMP", false, false, true).NodeObject);
				Assert.Equal("SCOTT\\Tables\\EMP", ((IDbObject)emp).GetPath());
				Assert.False(studio.Invoke(() => hierarchy.DeleteObject(emp, true)));
				studio.Messages.Answer = true;
				Assert.True(studio.Invoke(() => hierarchy.DeleteObject(emp, true)));
				Assert.DoesNotContain("EMP", Children(studio, "Sales\\SCOTT\\Tables"));
				Assert.Equal(1, removed);
				Assert.Equal(0L, OracleServer.Scalar(server, "SELECT COUNT(*) FROM DBA_OBJECTS WHERE OWNER = 'SCOTT' AND OBJECT_NAME = 'EMP'"));
			}
		}

		[Fact]
		public void AConnectionWithoutNameOrServerIsRefused()
		{
			OracleServer.ClearConnections();
			string server = OracleServer.Create();
			using (Studio studio = new Studio())
			{
				studio.WithDialog<NewConnectionForm>(() => studio.Item("CRDatabaseMenu", "NewConnectionNew").PerformClick(), dialog =>
				{
					dialog.Controls["server"].Text = server;
					dialog.Controls["user"].Text = "scott";
					dialog.Controls["password"].Text = "tiger";
					((Button)dialog.Controls["ok"]).PerformClick();
					dialog.Controls["name"].Text = "Sales";
					dialog.Controls["password"].Text = "lion";
					((Button)dialog.Controls["ok"]).PerformClick();
					dialog.Controls["password"].Text = "tiger";
					dialog.Controls["server"].Text = server + ".missing";
					((Button)dialog.Controls["ok"]).PerformClick();
					Assert.True(dialog.Visible);
				});
				Assert.Equal(3, studio.Messages.Shown.Count);
				Assert.Contains("ORA-01017", studio.Messages.Shown[1]);
				Assert.Contains("ORA-12154", studio.Messages.Shown[2]);
				Assert.Equal(0, studio.Invoke(() => ServiceManager.GetService<IDataConnectionService>().Count));
			}
		}

		private static void AddOldConnection(string name, string server)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\JallaRel\OraDeveloper\Connections\" + name))
			{
				key.SetValue("Name", name);
				key.SetValue("Server", server);
				key.SetValue("UserId", "scott");
				key.SetValue("Password", "tiger");
				key.SetValue("Database", "ORCL");
			}
		}

		[Fact]
		public void OldConnectionsAreImportedWhenTheUserAgrees()
		{
			OracleServer.ClearConnections();
			string server = OracleServer.Create();
			AddOldConnection("Billing", server);
			AddOldConnection("Audit", server);
			using (Studio studio = new Studio(answer: false))
			{
				Assert.Equal(new[] { Devart.DbForge.Oracle.OracleSR.AskImportOldConnections }, studio.Messages.Shown);
				Assert.Equal(0, studio.Invoke(() => ServiceManager.GetService<IDataConnectionService>().Count));
			}
			using (Studio studio = new Studio(answer: true))
			{
				Assert.Equal(new[] { "Audit", "Billing" }, studio.Invoke(() => Enumerable.Range(0, 2).Select(i => ServiceManager.GetService<IDataConnectionService>()[i].Name).ToArray()));
				Assert.Contains("EMP", Children(studio, "Billing\\SCOTT\\Tables"));
			}
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(DataConnectionService.ConnectionsKey + @"\Billing"))
			{
				Assert.Equal(Constants.OracleProviderId.ToString("B"), key.GetValue("Database"));
				Assert.NotNull(key.GetValue("ModifyDate"));
				Assert.NotNull(key.GetValue("Id"));
			}
			using (Studio studio = new Studio(answer: true))
				Assert.Empty(studio.Messages.Shown);
		}

		[Fact]
		public void NewSqlFromAConnectedDocumentOpensOnTheSameConnection()
		{
			OracleServer.ClearConnections();
			string server = OracleServer.Create();
			using (Studio studio = new Studio())
			{
				AddConnection(studio, "Sales", server, "scott", "tiger");
				IDataConnectionSupport connection = studio.Invoke(() => ServiceManager.GetService<IDataConnectionService>()[0].ConnectionSupport);
				studio.Invoke(() => ServiceManager.Container.Resolve<IOpenSqlDocumentProvider>().OpenSqlDocument("SELECT * FROM DUAL", connection, null));
				studio.Click("ToolbarStandard", "NewSql");
				ISqlDocument document = studio.Invoke(() => (ISqlDocument)ServiceManager.Documents.ActiveDocument);
				Assert.Same(connection, document.ConnectionSupport);
				Assert.Equal("Connection: Sales", studio.Invoke(() => document.GetViewControl().Controls["connection"].Text));
				// From a tool window, the new document has no connection.
				studio.Invoke(() => ServiceManager.Windows.ShowToolWindow(ShellToolWindows.Output));
				studio.Click("ToolbarStandard", "NewSql");
				Assert.Null(studio.Invoke(() => ((ISqlDocument)ServiceManager.Documents.ActiveDocument).ConnectionSupport));
			}
		}

		[Fact]
		public void ServerInformationIsReadFromTheServer()
		{
			OracleServer.ClearConnections();
			string server = OracleServer.Create();
			using (Studio studio = new Studio())
			{
				AddConnection(studio, "Admin", server, "system", "manager");
				AddConnection(studio, "Sales", server, "scott", "tiger");
				IServerInformation admin = studio.Invoke(() => ServiceManager.GetService<IDataConnectionService>()[0].ConnectionSupport.ServerInformation);
				IServerInformation sales = studio.Invoke(() => ServiceManager.GetService<IDataConnectionService>()[1].ConnectionSupport.ServerInformation);
				Assert.Equal(true, studio.Invoke(() => admin.GetProperty("HasDbaPrivileges")));
				Assert.Equal(false, studio.Invoke(() => sales.GetProperty("HasDbaPrivileges")));
				Assert.Equal(1, studio.Invoke(() => sales.GetProperty("InstanceCount")));
				Assert.Equal(112004, sales.ServerVersionNumber);
				Assert.True(studio.Invoke(() => sales.IsPropertySupported("SupportsDisconnectSession")));
				Assert.True(studio.Invoke(() => sales.IsPropertySupported("MaterializedView")));
				OracleServer.Execute(server, "UPDATE \"GV$INSTANCE\" SET VERSION = '8.1.7.0.0'; DROP TABLE ALL_MVIEWS");
				studio.Invoke(() => { ServiceManager.GetService<IDataConnectionService>()[1].ConnectionSupport.Close(); return 0; });
				IServerInformation older = studio.Invoke(() => ServiceManager.GetService<IDataConnectionService>()[1].ConnectionSupport.ServerInformation);
				Assert.Equal(81700, older.ServerVersionNumber);
				Assert.False(studio.Invoke(() => older.IsPropertySupported("SupportsDisconnectSession")));
				Assert.False(studio.Invoke(() => older.IsPropertySupported("MaterializedView")));
			}
		}
	}
}
