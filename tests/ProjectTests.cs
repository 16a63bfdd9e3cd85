using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.DbForge.Controls;
using Devart.DbForge.Oracle;
using Devart.DbForge.Projects;
using Devart.Shell;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Oracle database projects: File › New › Project and Blank Project, the Project Explorer, its
	/// context menus (Compile, Build, Properties).
	/// </summary>
	public class ProjectTests
	{
		private static T Find<T>(Control owner, string name) where T : Control
		{
			return (T)owner.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// Goes through File › New › Project (Blank Project when blank) to a project of the name in
		/// the folder, importing the schema of the connection when one is named; the project made.
		/// </summary>
		private static ProjectHierarchy NewProject(Studio studio, string folder, string name, string connection = null, bool blank = false)
		{
			studio.WithDialog<Form>(() => studio.Item("CRFileNew", blank ? "BlankProject" : "NewProject").PerformClick(), wizard =>
			{
				Find<TextBox>(wizard, "name").Text = name;
				Find<TextBox>(wizard, "location").Text = folder;
				if (connection != null)
				{
					Find<Button>(wizard, "next").PerformClick();
					ConnectionComboBox connections = Find<ConnectionComboBox>(wizard, "cbConnection");
					connections.EditValue = connections.Properties.Items.Cast<IDataConnection>().Single(c => c.Name == connection);
				}
				Find<Button>(wizard, "finish").PerformClick();
			});
			return studio.Invoke(() => ((ProjectService)ServiceManager.Projects).Project);
		}

		/// <summary>
		/// The context menu of the Project Explorer's node of the object (the project, or a file's
		/// node), as a right click shows it.
		/// </summary>
		private static ContextMenuStrip ContextMenu(Studio studio, object node)
		{
			// The project type registers its menus in its static constructor, once a process; the
			// tests start a studio each, so it runs again for this one.
			studio.Invoke(() => { if (ServiceManager.CommandBars.GetPopupProvider(node) == null) node.GetType().Assembly.GetType("CompileProject.OracleBuildProject").TypeInitializer.Invoke(null, null); });
			return studio.Invoke(() => ServiceManager.CommandBars.GetPopupProvider(node).CreateMenu(node));
		}

		/// <summary>
		/// Writes a project of the Sales connection, targeting SCOTT, whose build order is EMP_MGMT
		/// (the package and its body), GET_DEPT_NAME and a procedure the server lacks; its file.
		/// </summary>
		private static string WriteProject(string folder)
		{
			Directory.CreateDirectory(Path.Combine(folder, "Packages"));
			Directory.CreateDirectory(Path.Combine(folder, "Functions"));
			File.WriteAllText(Path.Combine(folder, "Packages", "EMP_MGMT.sql"), "CREATE OR REPLACE PACKAGE SCOTT.EMP_MGMT AS\n  PROCEDURE HIRE;\nEND;\n/\nCREATE OR REPLACE PACKAGE BODY SCOTT.EMP_MGMT AS\n  PROCEDURE HIRE IS BEGIN NULL; END;\nEND;\n/\n");
			File.WriteAllText(Path.Combine(folder, "Functions", "GET_DEPT_NAME.sql"), "CREATE OR REPLACE FUNCTION SCOTT.GET_DEPT_NAME RETURN VARCHAR2 IS BEGIN RETURN NULL; END;\n/\n");
			File.WriteAllText(Path.Combine(folder, "Functions", "FIRE_EMP.sql"), "CREATE OR REPLACE PROCEDURE SCOTT.FIRE_EMP IS BEGIN NULL; END;\n/\n");
			string[] files = { "Packages\\EMP_MGMT.sql", "Functions\\GET_DEPT_NAME.sql", "Functions\\FIRE_EMP.sql" };
			string moniker = Path.Combine(folder, "Sales.oradev");
			File.WriteAllText(moniker, "<Project Connection=\"Sales\"><Folder>Packages</Folder><Folder>Functions</Folder>" + string.Concat(files.Select(f => "<File>" + f + "</File>"))
				+ "<Configuration Name=\"Debug\" Active=\"True\" ServerVersion=\"11.2.0.4.0\" TargetDatabase=\"SCOTT\">" + string.Concat(files.Select(f => "<Build>" + f + "</Build>")) + "</Configuration></Project>");
			return moniker;
		}

		/// <summary>
		/// Opens the project file through File › Open; the project shown.
		/// </summary>
		private static ProjectHierarchy OpenProject(Studio studio, string moniker)
		{
			studio.WithDialog<Form>(() => studio.Item("CRFileMenu", "Open").PerformClick(), dialog =>
			{
				FileDialog owner = Studio.Field<FileDialog>(dialog, "owner");
				Studio.Field<ComboBox>(owner, "fileNameComboBox").Text = moniker;
				Studio.Field<Button>(owner, "openSaveButton").PerformClick();
			});
			return studio.Invoke(() => ((ProjectService)ServiceManager.Projects).Project);
		}

		private static ToolStripItem MenuItem(Studio studio, object node, string command)
		{
			return ContextMenu(studio, node).Items.Cast<ToolStripItem>().Single(i => i.Name == command);
		}

		[Fact]
		public void FileOpenShowsTheProjectAndItsBuildPageHasTheErrorControlsDisabled()
		{
			string server = OracleServer.Create();
			string moniker = WriteProject(Programs.NewFolder());
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				ProjectHierarchy project = OpenProject(studio, moniker);
				TreeView tree = studio.Invoke(() => Find<TreeView>((Control)ServiceManager.Windows.FindToolWindow(ProjectsModule.ProjectExplorerId).Control, "tree"));
				Assert.Equal(new[] { "Sales", "Packages", "EMP_MGMT.sql", "Functions", "GET_DEPT_NAME.sql", "FIRE_EMP.sql" }, studio.Invoke(() => Walk(tree.Nodes).ToArray()));
				Assert.Equal("Sales", project.Connection.Name);

				studio.WithDialog<ProjectDocument>(() => MenuItem(studio, project, "ProjectProperties").PerformClick(), document =>
				{
					Assert.Equal(new[] { "Build" }, document.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(t => t.Text));
					Assert.Equal("11.2.0.4.0", Find<TextBox>(document, "edServerVersion").Text);
					Assert.False(Find<Label>(document, "lbErrors").Enabled);
					Assert.False(Find<CheckBox>(document, "chkIgnoreErrors").Enabled);
					Find<TextBox>(document, "edTarget").Text = "HR";
					Find<Button>(document, "ok").PerformClick();
				});
				Assert.Contains("TargetDatabase=\"HR\"", File.ReadAllText(moniker));
			}
		}

		private static System.Collections.Generic.IEnumerable<string> Walk(TreeNodeCollection nodes)
		{
			return nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(Walk(n.Nodes)));
		}

		[Fact]
		public void CompileAltersTheBuildOrdersObjectsOnTheProjectsConnectionAndListsTheErrors()
		{
			string server = OracleServer.Create();
			string moniker = WriteProject(Programs.NewFolder());
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				ProjectHierarchy project = OpenProject(studio, moniker);
				ProjectNode node = project.Nodes.First();
				Assert.Equal(new[] { true, true, false }, new[] { "CompileObject", "CompileObjectDebug", "ProjectCancelCompile" }.Select(c => studio.Invoke(() => MenuItem(studio, node, c).Available)));
				foreach (string command in new[] { "CompileObject", "CompileObjectDebug" })
				{
					studio.Invoke(() => MenuItem(studio, node, command).PerformClick());
					for (int i = 0; i < 200 && studio.Invoke(() => MenuItem(studio, node, "ProjectCancelCompile").Available); i++)
						Thread.Sleep(50);
				}
				string debug = " COMPILE DEBUG";
				Assert.Equal(string.Join("|", new[] { " COMPILE", debug }.SelectMany(compile => new[] { "ALTER PACKAGE SCOTT.EMP_MGMT" + compile + " SPECIFICATION", "ALTER PACKAGE SCOTT.EMP_MGMT" + compile + " BODY", "ALTER FUNCTION SCOTT.GET_DEPT_NAME" + compile, "ALTER PROCEDURE SCOTT.FIRE_EMP" + compile })),
					OracleServer.Executed(server));
				string output = studio.Invoke(() => ((Control)ServiceManager.Output).Controls[0].Text);
				Assert.Contains(string.Format(OracleSR.CompileStartedOutput, "Sales"), output);
				Assert.Contains(string.Format(OracleSR.CompileDebugStartedOutput, "Sales"), output);
				Assert.Contains(string.Format(OracleSR.CompileReportOutput, "Sales", 4), output);
				string[] errors = studio.Invoke(() => ServiceManager.ErrorList.Errors.Select(e => e.Text).ToArray());
				Assert.Equal(3, errors.Length);
				Assert.StartsWith("PACKAGE BODY SCOTT.EMP_MGMT (5:12): ", errors[0]);
				Assert.Equal("ORA-04043: object FIRE_EMP does not exist", errors[2]);
			}
		}

		[Fact]
		public void BuildWritesTheDeployScriptAfterTheHeader()
		{
			string server = OracleServer.Create();
			string moniker = WriteProject(Programs.NewFolder());
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				ProjectHierarchy project = OpenProject(studio, moniker);
				studio.Invoke(() => MenuItem(studio, project, "ProjectBuild").PerformClick());
				string script = File.ReadAllText(Path.Combine(Path.GetDirectoryName(moniker), "bin", "Debug", "Sales.sql"));
				IProductInfo info = studio.Invoke(() => ServiceManager.Shell.ProductInfo);
				Assert.StartsWith("-- " + info.GetString(ProductInfoString.Title) + ", " + GlossaryRes.Version + " " + info.Version + "\n-- " + info.GetString(ProductInfoString.Copyright) + "\n-- Built ", script);
				Assert.Contains("-- Server version 11.2.0.4.0\n\nCREATE OR REPLACE PACKAGE SCOTT.EMP_MGMT", script);
				Assert.EndsWith("CREATE OR REPLACE PROCEDURE SCOTT.FIRE_EMP IS BEGIN NULL; END;\n/\n", script);
			}
		}

		[Fact]
		public void TheWizardMakesTheProjectsFoldersAndAScriptAnImportedObjectAndRefusesAnEmptyName()
		{
			string server = OracleServer.Create();
			string folder = Programs.NewFolder();
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				studio.WithDialog<Form>(() => studio.Item("CRFileNew", "NewProject").PerformClick(), wizard =>
				{
					Find<Button>(wizard, "finish").PerformClick();
					Assert.True(wizard.Visible);
					wizard.Close();
				});
				Assert.Equal(new[] { "Type the name of the project." }, studio.Messages.Shown);

				ProjectHierarchy project = NewProject(studio, folder, "Sales", "Sales");
				string path = Path.Combine(folder, "Sales");
				Assert.Equal(Path.Combine(path, "Sales.oradev"), project.Moniker);
				Assert.True(Directory.Exists(Path.Combine(path, "User Types", "Object Types")));
				Assert.True(Directory.Exists(Path.Combine(path, "Materialized View Logs")));
				Assert.Equal(new[] { "Functions/GET_DEPT_NAME.sql" }, Directory.GetFiles(Path.Combine(path, "Functions")).Select(f => f.Substring(path.Length + 1)).ToArray());
				Assert.StartsWith("CREATE OR REPLACE PACKAGE SCOTT.EMP_MGMT", File.ReadAllText(Path.Combine(path, "Packages", "EMP_MGMT.sql")));
				Assert.Contains("PACKAGE BODY", File.ReadAllText(Path.Combine(path, "Packages", "EMP_MGMT.sql")));
				string file = File.ReadAllText(project.Moniker);
				Assert.Contains("ServerVersion=\"11.2.0.4.0\" TargetDatabase=\"SCOTT\"", file);
				Assert.Contains("<File>Functions/GET_DEPT_NAME.sql</File>", file);

				ProjectHierarchy blank = NewProject(studio, folder, "Empty", blank: true);
				Assert.Equal(new[] { Path.Combine(folder, "Empty", "Empty.oradev") }, Directory.GetFileSystemEntries(Path.Combine(folder, "Empty")));
				Assert.Empty(blank.Nodes);
				Assert.Single(studio.Messages.Shown);
			}
		}
	}
}
