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
		private static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		private static Studio Start(string server, params string[] connections)
		{
			OracleServer.ClearConnections();
			Studio studio = new Studio();
			foreach (string connection in connections)
			{
				string[] parts = connection.Split('/');
				studio.Invoke(() => ((DataConnectionService)ServiceManager.GetService<IDataConnectionService>()).Add(parts[0], server, parts[1], parts[2]));
			}
			return studio;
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
				Field<CheckBox>(view, "chkIncludeAllAction").Checked = true;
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
			using (Studio studio = Start(server, "Sales/scott/tiger"))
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
			using (Studio studio = Start(server, "Sales/scott/tiger", "Admin/system/manager"))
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
			}
		}
	}
}
