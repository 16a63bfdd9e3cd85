using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.DbForge.Controls;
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
			return studio.Invoke(() => ServiceManager.CommandBars.GetPopupProvider(node).CreateMenu(node));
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
