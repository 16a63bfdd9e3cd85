using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Compile.Items;
using App.Operations;
using CompileManager;
using CompileObjectsView;
using Devart.DbForge;
using Devart.Shell;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Tests
{
	public class CompileManagerTests
	{
		private static T Field<T>(object owner, string name, Type type = null)
		{
			return (T)(type ?? owner.GetType()).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		/// <summary>
		/// Selects the explorer node, runs Database › Find Invalid Objects and waits for the list.
		/// </summary>
		private static CompileManagerView Open(Studio studio, string path)
		{
			studio.Invoke(() => ((IHierarchy)ServiceManager.GetService<IDataConnectionService>()).ExpandPath(path, true, true, true));
			studio.Click("CRDatabaseMenu", "FindInvalidObjects");
			CompileManagerView view = studio.Invoke(() => ((CompileManagerControl)ServiceManager.Documents.ActiveDocument.GetViewControl()).CompileManagerView);
			Wait(studio, view);
			return view;
		}

		private static void Wait(Studio studio, CompileManagerView view)
		{
			// The last continuation of a task forgets its cancellation source.
			for (int i = 0; i < 200 && studio.Invoke(() => Field<object>(view.GetModel(), "cancellationSource") != null); i++)
				Thread.Sleep(50);
		}

		/// <summary>
		/// The rows a grid shows, as "OWNER.NAME TYPE STATUS".
		/// </summary>
		private static string[] Rows(Studio studio, CompileManagerView view, string grid)
		{
			return studio.Invoke(() =>
			{
				GridView rows = Field<GridView>(view, grid);
				return Enumerable.Range(0, rows.RowCount).Select(rows.GetDataRow)
					.Select(r => r["Owner"] + "." + r["Name"] + " " + r["Type"] + " " + r["IndexType"]).ToArray();
			});
		}

		private static void ClickButton(Studio studio, CompileManagerView view, string button)
		{
			studio.Invoke(() => Field<Control>(view, button).GetType().GetMethod("PerformClick").Invoke(Field<Control>(view, button), null));
			Wait(studio, view);
		}

		private static IList<CompileItem> CheckAll(Studio studio, CompileManagerView view)
		{
			return studio.Invoke(() =>
			{
				Field<DevExpress.XtraEditors.CheckEdit>(view, "chkIncludeAllAction").Checked = true;
				return (IList<CompileItem>)typeof(CompileObjectsPresenter).GetMethod("GetCheckedItems", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view.GetModel(), null);
			});
		}

		private static void CheckSchemas(Studio studio, CompileManagerView view, params string[] names)
		{
			studio.Invoke(() =>
			{
				DevExpress.XtraEditors.PopupContainerEdit schemas = Field<DevExpress.XtraEditors.PopupContainerEdit>(view, "cbDatabases");
				schemas.ShowPopup();
				CheckedListBox list = (CheckedListBox)schemas.Properties.PopupControl.Controls[0];
				for (int i = 0; i < list.Items.Count; i++)
					list.SetItemChecked(i, names.Contains(list.Items[i]));
				schemas.ClosePopup();
			});
			Wait(studio, view);
		}

		private static string[] Executed(string server)
		{
			List<string> statements = new List<string>();
			using (Mono.Data.Sqlite.SqliteConnection connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + server))
			{
				connection.Open();
				using (IDbCommand command = new Mono.Data.Sqlite.SqliteCommand("SELECT STATEMENT_TEXT FROM EXECUTED_STATEMENTS ORDER BY ID", connection))
				using (IDataReader reader = command.ExecuteReader())
					while (reader.Read())
						statements.Add(reader.GetString(0));
			}
			return statements.ToArray();
		}

		[Fact]
		public void TheManagerOpensForTheSelectedSchemaAndListsWhatNeedsAction()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				CompileManagerView view = Open(studio, "Sales\\SCOTT");
				Assert.Equal("Invalid Object Manager (Sales)", studio.Invoke(() => ServiceManager.Documents.ActiveDocument.Name));
				Assert.Equal(new[] { "SCOTT.EMP_MGMT PACKAGE BODY INVALID", "SCOTT.RAISE_SALARY PROCEDURE INVALID", "SCOTT.ADDRESS_T TYPE BODY INVALID" }, Rows(studio, view, "gvAction"));
				Assert.Equal(new[] { "SCOTT.GET_DEPT_NAME FUNCTION VALID", "SCOTT.EMP_MGMT PACKAGE VALID", "SCOTT.EMP_AUDIT_TRG TRIGGER VALID", "SCOTT.ADDRESS_T TYPE VALID" }, Rows(studio, view, "gvNoAction"));
				Assert.Equal("No action required (4 of 4)", studio.Invoke(() => Field<Control>(view, "lbNoActionRequired").Text));

				// Refresh reads the server again.
				OracleServer.Execute(server, "UPDATE DBA_OBJECTS SET STATUS = 'INVALID' WHERE OBJECT_NAME = 'GET_DEPT_NAME'");
				ClickButton(studio, view, "btRefresh");
				Assert.Equal(4, Rows(studio, view, "gvAction").Length);

				// Opening it again for the same connection activates the open document.
				studio.Invoke(() => ServiceManager.Documents.ActiveDocument.Window.Close());
				view = Open(studio, "Sales");
				// A connection's own schema is listed.
				Assert.Equal(4, Rows(studio, view, "gvAction").Length);
				studio.Invoke(() => ServiceManager.Windows.CreateDocumentWindow(new Devart.Shell.Common.Document.Document(null, null, new Devart.Shell.Common.Document.DocumentView[0]) { Name = "Other" }));
				Assert.Same(view, Open(studio, "Sales\\HR\\Triggers"));
				Assert.Equal(1, studio.Invoke(() => ServiceManager.Documents.Documents.OfType<CompileDocument>().Count()));
			}
		}

		[Fact]
		public void TheSelectorsAndTheSearchChooseTheRows()
		{
			string server = OracleServer.Create();
			// Without DBA privileges the list comes from ALL_OBJECTS, which shows here no object of HR.
			OracleServer.Execute(server, "DROP VIEW ALL_OBJECTS; CREATE VIEW ALL_OBJECTS AS SELECT * FROM DBA_OBJECTS WHERE OWNER <> 'HR'");
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger", "Admin/system/manager"))
			{
				CompileManagerView view = Open(studio, "Sales\\HR\\Triggers");
				Assert.Empty(Rows(studio, view, "gvAction"));
				Assert.Empty(Rows(studio, view, "gvNoAction"));

				// Another connection asks for its schemas; its name goes to the document, and
				// DBA_OBJECTS lists HR.
				studio.Invoke(() => Field<ComboBox>(view, "cbConnection").SelectedIndex = Field<ComboBox>(view, "cbConnection").Items.Cast<IDataConnection>().ToList().FindIndex(c => c.Name == "Admin"));
				Assert.Empty(Rows(studio, view, "gvAction"));
				CheckSchemas(studio, view, "HR");
				Assert.Equal("Invalid Object Manager (Admin)", studio.Invoke(() => ServiceManager.Documents.ActiveDocument.Name));
				Assert.Equal(new[] { "HR.SECURE_EMPLOYEES TRIGGER INVALID" }, Rows(studio, view, "gvAction"));

				// All object types.
				studio.Invoke(() =>
				{
					DevExpress.XtraEditors.PopupContainerEdit types = Field<DevExpress.XtraEditors.PopupContainerEdit>(view, "cbObjectTypes");
					types.ShowPopup();
					Control popup = types.Properties.PopupControl.Controls[0];
					Field<DevExpress.XtraEditors.CheckEdit>(popup, "chkAllObjects").CheckState = CheckState.Checked;
					Field<Button>(popup, "btOk").PerformClick();
				});
				Wait(studio, view);
				Assert.Equal(new[] { "HR.GET_SALARY FUNCTION INVALID", "HR.HR_UTILS PACKAGE INVALID", "HR.SECURE_EMPLOYEES TRIGGER INVALID", "HR.PHONE_LIST_T TYPE INVALID" }, Rows(studio, view, "gvAction"));

				// SCOTT's objects too.
				CheckSchemas(studio, view, "HR", "SCOTT");
				Assert.Equal(7, Rows(studio, view, "gvAction").Length);

				// The search box filters both grids.
				studio.Invoke(() => Field<Control>(view, "fcSearch").Controls[0].Text = "EMP");
				Assert.Equal(new[] { "HR.SECURE_EMPLOYEES TRIGGER INVALID", "SCOTT.EMP_MGMT PACKAGE BODY INVALID" }, Rows(studio, view, "gvAction"));
				Assert.Equal(new[] { "HR.EMP_ID_TAB_T TYPE VALID", "SCOTT.EMP_MGMT PACKAGE VALID", "SCOTT.EMP_AUDIT_TRG TRIGGER VALID" }, Rows(studio, view, "gvNoAction"));
				// The counter shows the rows found of all that need no action.
				ClickButton(studio, view, "btRefresh");
				Assert.Equal("No action required (3 of 8)", studio.Invoke(() => Field<Control>(view, "lbNoActionRequired").Text));
			}
		}

		[Fact]
		public void CompileScriptAndExportAskForTheLicence()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				CompileManagerView view = Open(studio, "Sales\\SCOTT");
				CheckAll(studio, view);
				ClickButton(studio, view, "btFix");
				ClickButton(studio, view, "btScriptChanges");
				Assert.Equal(2, studio.Messages.Shown.Count);
				Assert.All(studio.Messages.Shown, m => Assert.StartsWith("This operation needs a licence", m));
				Assert.Empty(Executed(server));
				Assert.Equal(1, studio.Invoke(() => ServiceManager.Documents.Documents.Count()));

				// The export asks for a file first; a cancelled dialog does nothing.
				string file = Path.Combine(Programs.NewFolder(), "objects.csv");
				foreach (bool save in new[] { false, true })
					studio.WithDialog<Form>(() => Field<Button>(view, "btExportToCsv").PerformClick(), dialog =>
					{
						FileDialog owner = Field<FileDialog>(dialog, "owner", typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic));
						Assert.Matches(@"^Compile \d{8} \d{4}\.csv$", Field<ComboBox>(owner, "fileNameComboBox", typeof(FileDialog)).Text);
						Field<ComboBox>(owner, "fileNameComboBox", typeof(FileDialog)).Text = file;
						Field<Button>(owner, save ? "openSaveButton" : "cancelButton", typeof(FileDialog)).PerformClick();
					});
				Wait(studio, view);
				Assert.Equal(3, studio.Messages.Shown.Count);
				Assert.Equal(studio.Messages.Shown[0], studio.Messages.Shown[2]);
				Assert.False(File.Exists(file));
			}
		}

		/// <summary>
		/// Stops the run once the first object is compiled, as Stop does.
		/// </summary>
		private sealed class StopAfterFirst : Visiting.IObjectVisitor
		{
			public Visiting.IObjectVisitor Presenter;
			public CancellationTokenSource Stop = new CancellationTokenSource();

			public void Visit(CompileTaskInfo taskInfo)
			{
				Presenter.Visit(taskInfo);
				if (taskInfo.GetCompileItem() != null && taskInfo.GetResultCode() != CompileResultCode.None)
					Stop.Cancel();
			}
		}

		[Fact]
		public void CompilingRunsAlterCompileAndShowsEachResult()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				CompileManagerView view = Open(studio, "Sales\\SCOTT");
				IList<CompileItem> items = CheckAll(studio, view);
				// Behind the licence check, as the presenter runs the compile.
				DatabaseTaskRunner runner = Field<DatabaseTaskRunner>(view.GetModel(), "manager");
				runner.RunListOperation(items, CancellationToken.None);
				Wait(studio, view);
				Assert.Equal(new[] { "ALTER PACKAGE SCOTT.EMP_MGMT COMPILE BODY", "ALTER PROCEDURE SCOTT.RAISE_SALARY COMPILE", "ALTER TYPE SCOTT.ADDRESS_T COMPILE BODY" }, Executed(server));
				Assert.Equal("VALID INVALID VALID", OracleServer.Scalar(server, "SELECT GROUP_CONCAT(STATUS, ' ') FROM (SELECT STATUS FROM DBA_OBJECTS WHERE OBJECT_ID IN (73194, 73196, 73198) ORDER BY OBJECT_ID)"));
				GridView grid = Field<GridView>(view, "gvAction");
				Assert.Equal(new[] { OperationStatus.Warning, OperationStatus.Success, OperationStatus.Success }, studio.Invoke(() => Enumerable.Range(0, 3).Select(r => (OperationStatus)grid.GetDataRow(r)["Result"]).ToArray()));
				// What compiled is unchecked; the errors of the package body are in the Error List.
				Assert.Equal(new[] { true, false, false }, studio.Invoke(() => Enumerable.Range(0, 3).Select(r => (bool)grid.GetDataRow(r)["Checked"]).ToArray()));
				IError[] errors = studio.Invoke(() => ServiceManager.ErrorList.Errors.ToArray());
				Assert.Equal(new[] { "PACKAGE BODY SCOTT.EMP_MGMT (5:12): PL/SQL: ORA-02289: sequence does not exist", "PACKAGE BODY SCOTT.EMP_MGMT (5:5): PL/SQL: SQL Statement ignored" }, errors.Select(e => e.Text).ToArray());
				Assert.All(errors, e => Assert.Same(items[0], ((ObjectError)e).GetSourceObject()));
				// An error selects its object's row, wherever the sorted grid shows it.
				studio.Invoke(() => typeof(GridView).GetMethod("OnColumnHeaderClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { grid.Columns["Name"] }));
				studio.Invoke(() => errors[0].Provider.NavigateToError(errors[0]));
				Assert.Equal(new[] { 1 }, studio.Invoke(() => grid.GetSelectedRows()));
				Assert.Equal("EMP_MGMT", studio.Invoke(() => grid.GetDataRow(1)["Name"]));

				// Stop ends the run between objects.
				OracleServer.Execute(server, "DELETE FROM EXECUTED_STATEMENTS");
				StopAfterFirst stop = new StopAfterFirst { Presenter = view.GetModel() };
				runner.Listener = stop;
				Assert.ThrowsAny<OperationCanceledException>(() => runner.RunListOperation(items, stop.Stop.Token));
				Assert.Equal(new[] { "ALTER PACKAGE SCOTT.EMP_MGMT COMPILE BODY" }, Executed(server));
			}
		}

		[Fact]
		public void TheCheckedObjectsAreScriptedAndAllAreExported()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				CompileManagerView view = Open(studio, "Sales\\SCOTT");
				IList<CompileItem> items = CheckAll(studio, view).Skip(1).ToList();
				DatabaseTaskRunner runner = Field<DatabaseTaskRunner>(view.GetModel(), "manager");
				string script = runner.RunQueryOperation(items, CancellationToken.None);
				Assert.Matches("^--\r?\n-- Script generated by Oracle Studio .*\r?\n-- Date: .*\r?\n-- Connection: Sales, schema SCOTT\r?\n--\r?\n\r?\nALTER PROCEDURE SCOTT.RAISE_SALARY COMPILE;\r?\nALTER TYPE SCOTT.ADDRESS_T COMPILE BODY;\r?\n$", script);
				// The script opens in a new SQL document on the same connection.
				ISqlDocument document = studio.Invoke(() => ServiceManager.Container[runner.Provider.GetContainerKey()].Resolve<IOpenSqlDocumentProvider>().OpenSqlDocument(script, runner.Provider.DataConnection(), null));
				Assert.Equal(script, studio.Invoke(() => document.Text));
				Assert.Same(runner.Provider.DataConnection(), studio.Invoke(() => document.ConnectionSupport));

				string file = Path.Combine(Programs.NewFolder(), "objects.csv");
				runner.RunNamedOperation(file, CancellationToken.None);
				Assert.Equal(new[] { "Schema,Name,Type,Status", "SCOTT,EMP_MGMT,PACKAGE BODY,INVALID", "SCOTT,RAISE_SALARY,PROCEDURE,INVALID", "SCOTT,ADDRESS_T,TYPE BODY,INVALID", "SCOTT,GET_DEPT_NAME,FUNCTION,VALID" },
					File.ReadAllLines(file).Take(5).ToArray());
				Assert.Equal(8, File.ReadAllLines(file).Length);
			}
		}
	}
}
