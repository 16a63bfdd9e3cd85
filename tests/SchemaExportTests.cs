using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.DbForge.SchemaExport;
using Devart.Shell;
using Devart.Shell.Controls;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Schema Export and Import: Database › Export/Import, the Database Explorer's context menu and the
	/// command line.
	/// </summary>
	public class SchemaExportTests
	{
		private static T Find<T>(Control owner, string name) where T : Control
		{
			return (T)owner.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// Runs a command of the context menu of the explorer's node at the path.
		/// </summary>
		private static void ContextMenu(string path, string command)
		{
			INode node = ((IHierarchy)ServiceManager.GetService<IDataConnectionService>()).ExpandPath(path, true, false, false);
			ContextMenuStrip menu = new CommandBarPopupProvider(DatabaseExplorerControl.PopupBar).CreateMenu(DatabaseExplorerControl.PopupInstance(node));
			menu.Items[command].PerformClick();
		}

		/// <summary>
		/// Exports the schema with Database › Export/Import › Schema Export, on the connection chosen in
		/// the explorer.
		/// </summary>
		private static void Export(Studio studio, string connection, string file, Action<SchemaExportWizard> setup = null)
		{
			studio.Invoke(() => ((IHierarchy)ServiceManager.GetService<IDataConnectionService>()).ExpandPath(connection, true, false, false));
			studio.WithDialog<SchemaExportWizard>(() => studio.Item("ExportImportMenu", "SchemaExportMenu").PerformClick(), wizard =>
			{
				setup?.Invoke(wizard);
				wizard.FileName = file;
				wizard.Export();
			});
		}

		[Fact]
		public void TheExplorersSchemaMenuExportsTheSchemasObjectsThenItsRows()
		{
			string server = OracleServer.Create();
			// A table exported before EMP with text in its fifth column, where EMP has its date.
			OracleServer.Execute(server, "ALTER TABLE \"SCOTT.BONUS\" ADD NOTE VARCHAR2(20); INSERT INTO \"SCOTT.BONUS\" VALUES ('SMITH', 'CLERK', 800, 100, 'paid');"
				+ "INSERT INTO ALL_TAB_COLUMNS VALUES ('SCOTT', 'BONUS', 'NOTE', 'VARCHAR2', NULL, 20, NULL, NULL, 'Y', 5, NULL, 20, 'B');");
			string file = Path.Combine(Programs.NewFolder(), "scott.sql");
			using (Studio studio = Studio.WithConnections(server, "Sales/hr/hr"))
			{
				studio.WithDialog<SchemaExportWizard>(() => ContextMenu("Sales\\SCOTT", "SchemaExport"), wizard =>
				{
					Assert.Equal("SCOTT", Find<ComboBox>(wizard, "schema").SelectedItem);
					wizard.FileName = file;
					wizard.Export();
				});
				Assert.Equal(new[] { "The schema SCOTT is exported to " + file + "." }, studio.Messages.Shown);
			}
			string script = File.ReadAllText(file);
			string[] order = { "CREATE SEQUENCE SCOTT.EMP_SEQ", "CREATE TABLE SCOTT.DEPT", "CREATE TABLE SCOTT.EMP", "CREATE OR REPLACE VIEW SCOTT.EMP_DETAILS_VIEW",
				"CREATE OR REPLACE PACKAGE BODY SCOTT.EMP_MGMT", "INSERT INTO SCOTT.DEPT VALUES (30, 'SALES', 'CHICAGO');",
				"ALTER TABLE SCOTT.EMP DISABLE CONSTRAINT FK_DEPTNO;", "INSERT INTO SCOTT.EMP VALUES (7839, 'KING', 'PRESIDENT', NULL, TO_DATE('1981-11-17 00:00:00', 'YYYY-MM-DD HH24:MI:SS'), 5000, NULL, 10);",
				"ALTER TABLE SCOTT.EMP ENABLE CONSTRAINT FK_DEPTNO;", "INSERT INTO SCOTT.SALGRADE VALUES (2, 1201, 1400);" };
			Assert.Equal(order, order.OrderBy(text => script.IndexOf(text, StringComparison.Ordinal)).Where(text => script.Contains(text)));
			Assert.DoesNotContain("HR.", script.Replace("FOR HR.EMPLOYEES", string.Empty));
		}

		[Fact]
		public void TheImportRunsAScriptStatementByStatementAndListsWhatFails()
		{
			string source = OracleServer.Create(), target = OracleServer.Create();
			OracleServer.Execute(target, "DROP VIEW \"SCOTT.EMP_DETAILS_VIEW\"; DROP TABLE \"SCOTT.EMP\"; DROP TABLE \"SCOTT.DEPT\"; DROP TABLE \"SCOTT.BONUS\"; DROP TABLE \"SCOTT.SALGRADE\";");
			string file = Path.Combine(Programs.NewFolder(), "scott.sql");
			using (Studio studio = Studio.WithConnections(source, "Sales/scott/tiger"))
				Export(studio, "Sales", file);
			File.AppendAllText(file, "\nINSERT INTO SCOTT.NO_SUCH_TABLE VALUES (1);\nINSERT INTO SCOTT.BONUS VALUES ('SMITH', 'CLERK', 800, 100);\nCOMMIT;\n");
			using (Studio studio = Studio.WithConnections(target, "Copy/scott/tiger"))
			{
				studio.Invoke(() => ((IHierarchy)ServiceManager.GetService<IDataConnectionService>()).ExpandPath("Copy", true, false, false));
				studio.WithDialog<SchemaImportWizard>(() => studio.Item("ExportImportMenu", "SchemaImportMenu").PerformClick(), wizard =>
				{
					Assert.Equal("Copy", ((IDataConnection)Find<ComboBox>(wizard, "connection").SelectedItem).Name);
					wizard.FileName = file;
					wizard.Import();
					Assert.Equal(new[] { "ORA-00942: table or view does not exist (INSERT INTO SCOTT.NO_SUCH_TABLE VALUES (1))" }, Find<ListBox>(wizard, "errors").Items.Cast<string>());
					wizard.Close();
				});
				Assert.Empty(studio.Messages.Shown);
			}
			Assert.Equal("7|1981-11-17 00:00:00", OracleServer.Scalar(target, "SELECT COUNT(*) || '|' || MAX(HIREDATE) FROM \"SCOTT.EMP\""));
			Assert.Equal(1L, OracleServer.Scalar(target, "SELECT COUNT(*) FROM \"SCOTT.BONUS\""));
			string executed = OracleServer.Executed(target);
			Assert.Contains("END raise_salary;", executed);
			Assert.EndsWith("|ALTER TABLE SCOTT.EMP ENABLE CONSTRAINT FK_DEPTNO|ALTER TABLE SCOTT.EMP ENABLE CONSTRAINT FK_MGR", executed);
		}

		[Fact]
		public void TheWizardsOptionsAreEditedOnItsPageKeptAndWritten()
		{
			string server = OracleServer.Create();
			string home = Studio.NewConfigHome();
			string file = Path.Combine(Programs.NewFolder(), "dept.sql");
			OracleServer.ClearConnections();
			using (Studio studio = new Studio(home))
			{
				studio.Invoke(() => ((DataConnectionService)ServiceManager.GetService<IDataConnectionService>()).Add("Sales", server, "scott", "tiger"));
				Export(studio, "Sales", file, wizard =>
				{
					OptionGroupView options = Find<OptionGroupView>(wizard, "options");
					Assert.DoesNotContain("InsertCommitAfter", options.Items.Cast<ListViewItem>().Select(i => i.Name));
					options.Items["InsertCommit"].Selected = true;
					Timer answer = new Timer { Interval = 50, Enabled = true };
					answer.Tick += (sender, e) =>
					{
						CustomValueEditor editor = Application.OpenForms.OfType<CustomValueEditor>().SingleOrDefault();
						if (editor == null)
							return;
						answer.Dispose();
						Find<NumericUpDown>(editor, "value").Value = 3;
						Find<Button>(editor, "ok").PerformClick();
					};
					options.EditSelected();
					Assert.Equal("Commit after every 3 rows", options.Items["InsertCommit"].Text);
					foreach (string option in new[] { "IncludeColumnNames", "IncludeUseDatabase", "IncludeUserInfo", "UseSchemaNamePrefix" })
					{
						options.Items[option].Selected = true;
						options.EditSelected();
					}
					CheckedListBox objects = Find<CheckedListBox>(wizard, "objects");
					for (int i = 0; i < objects.Items.Count; i++)
						objects.SetItemChecked(i, ((IDbObject)objects.Items[i]).Name == "EMP");
				});
			}
			string script = File.ReadAllText(file);
			Assert.Contains("INSERT INTO EMP (EMPNO, ENAME, JOB, MGR, HIREDATE, SAL, COMM, DEPTNO) VALUES (7566,", script);
			Assert.Equal(3, script.Split(new[] { "COMMIT;" }, StringSplitOptions.None).Length - 1);
			Assert.DoesNotContain("CREATE TABLE DEPT", script);
			// The schema's user, and the objects without their schema.
			Assert.Contains("CREATE USER SCOTT\n", script);
			Assert.Contains("CREATE TABLE EMP (", script);
			Assert.DoesNotContain("TABLE SCOTT.", script);
			// The script makes the schema the current one first, and the user's own at its end.
			Assert.Contains("--\nALTER SESSION SET CURRENT_SCHEMA = SCOTT;\n", script);
			Assert.EndsWith("  EXECUTE IMMEDIATE 'ALTER SESSION SET CURRENT_SCHEMA = ' || p;\r\nEND;\r\n/", script);
			using (Studio studio = new Studio(home))
				Export(studio, "Sales", file, wizard => Assert.Equal("Commit after every 3 rows", Find<OptionGroupView>(wizard, "options").Items["InsertCommit"].Text));
		}

		/// <summary>
		/// The exit code and the line of the output that starts as the text given (Mono may add
		/// warnings of its own).
		/// </summary>
		private static (int, string) Result((int ExitCode, string Output) run, string start)
		{
			return (run.ExitCode, run.Output.Split('\n').FirstOrDefault(line => line.StartsWith(start, StringComparison.Ordinal)));
		}

		[Fact]
		public void TheStudioExportsASchemaFromTheCommandLineItsLauncherToo()
		{
			string server = OracleServer.Create();
			string file = Path.Combine(Programs.NewFolder(), "scott.sql");
			Studio.WithConnections(server, "Sales/scott/tiger").Dispose();
			File.Copy(Path.Combine(Programs.Folder, "ConsoleLauncher.exe"), Path.Combine(Programs.Folder, "dbforgeoracle.com"), true);
			var run = Programs.Run(info => info.EnvironmentVariables["XDG_CONFIG_HOME"] = Studio.NewConfigHome(), "dbforgeoracle.com", "/schemaexport", "/connection:Sales", "/schema:scott", "/outputfile:" + file);
			Assert.Equal((0, "The schema SCOTT is exported to " + file + "."), Result(run, "The schema"));
			Assert.Contains("INSERT INTO SCOTT.DEPT VALUES (10, 'ACCOUNTING', 'NEW YORK');", File.ReadAllText(file));

			run = Programs.Run("dbforgeoracle.exe", "/schemaexport", "/connection:Sales", "/outputfile:" + file);
			Assert.Equal((1, "The option /schema is missing. Usage: /schemaexport /connection:<name> /schema:<schema> /outputfile:<file>"), Result(run, "The option"));
			run = Programs.Run("dbforgeoracle.exe", "/schemaexport", "/connection:Sales", "/schema:scott", "/outputfile:" + file, "/format");
			Assert.Equal((1, "Unknown option 'format'. Usage: /schemaexport /connection:<name> /schema:<schema> /outputfile:<file>"), Result(run, "Unknown"));
		}
	}
}
