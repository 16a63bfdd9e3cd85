using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Devart.DbForge;
using Devart.DbForge.SqlSearch;
using Devart.Shell;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using static Tests.Studio;

namespace Tests
{
	/// <summary>
	/// View › SQL Search on the connection selected in the Database Explorer.
	/// </summary>
	public class SqlSearchTests
	{
		private static void Call(object target, string method, params object[] args)
		{
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);
		}

		private static T Find<T>(Studio studio, Control window, string name) where T : Control
		{
			return studio.Invoke(() => (T)window.Controls.Find(name, true).Single());
		}

		private static SqlSearchToolWindow Open(Studio studio, string connection)
		{
			studio.Invoke(() => ((IHierarchy)ServiceManager.GetService<IDataConnectionService>()).ExpandPath(connection, true, false, false));
			studio.Click("CRViewMenu", "ShowSqlSearch");
			return studio.Invoke(() => (SqlSearchToolWindow)ServiceManager.Windows.FindToolWindow(ToolWindows.SqlSearch).Control);
		}

		/// <summary>
		/// Types the text (if any) into the search box and presses Enter, then waits for the search's
		/// end.
		/// </summary>
		private static void Search(Studio studio, SqlSearchToolWindow window, string text)
		{
			LookUpEdit box = Find<LookUpEdit>(studio, window, "sugSearch");
			if (text != null)
				studio.Invoke(() =>
				{
					box.Text = text;
					Call(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
					Call(box, "OnKeyPress", new KeyPressEventArgs('\r'));
				});
			global::SearchModel model = Field<global::SearchModel>(window, "model");
			for (int i = 0; i < 600 && studio.Invoke(() => model.SearchProcessing); i++)
				Thread.Sleep(100);
		}

		private static GridView Hits(Studio studio, SqlSearchToolWindow window)
		{
			return (GridView)Find<GridControl>(studio, window, "gridControl").MainView;
		}

		/// <summary>
		/// The hits in the result grid, each as its shown columns' values joined by '|'.
		/// </summary>
		private static string[] Rows(Studio studio, GridView view)
		{
			return studio.Invoke(() => Enumerable.Range(0, view.RowCount).Where(view.IsValidRowHandle).Select(handle => string.Join("|", view.VisibleColumns.Select(c => Convert.ToString(view.GetRowCellValue(handle, c))))).ToArray());
		}

		/// <summary>
		/// Focuses the hit, as a click on it does.
		/// </summary>
		private static void Select(Studio studio, SqlSearchToolWindow window, string hit)
		{
			GridView view = Hits(studio, window);
			int row = Array.IndexOf(Rows(studio, view), hit);
			Assert.True(row >= 0, hit);
			studio.Invoke(() => view.FocusedRowHandle = row);
		}

		private static void Click(Studio studio, SqlSearchToolWindow window, string item)
		{
			studio.Invoke(() => window.Controls.Find("barDockControlTop", true).OfType<StandaloneBarDockControl>().Single().Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Name == item).PerformClick());
		}

		[Fact]
		public void ObjectSearchListsTheNameHitsThenTheDdlHitsOfTheChosenSchemas()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				SqlSearchToolWindow window = Open(studio, "Sales");
				Search(studio, window, "emp");
				Assert.Empty(studio.Messages.Shown);
				string[] hits = Rows(studio, Hits(studio, window));
				Assert.Equal(new[] { "EMP|SCOTT|Table|Name", "PK_EMP|SCOTT|Index|Name", "EMPNO|SCOTT|Column|Name", "RAISE_SALARY|SCOTT|Procedure|Body", "STAFF|SCOTT|Synonym|Body" },
					hits.Intersect(new[] { "EMP|SCOTT|Table|Name", "PK_EMP|SCOTT|Index|Name", "EMPNO|SCOTT|Column|Name", "RAISE_SALARY|SCOTT|Procedure|Body", "STAFF|SCOTT|Synonym|Body" }));
				Assert.DoesNotContain(hits, hit => hit.Contains("|HR|") || hit.StartsWith("GET_DEPT_NAME|"));
				Assert.Equal(string.Format(CommonServicesSR.SqlSearchFoundMatchesPattern, hits.Length), studio.Invoke(() => Find<LabelControl>(studio, window, "lbTotalObjects").Text));

				CheckBox groupByType = Find<CheckBox>(studio, window, "groupByType");
				studio.Invoke(() => groupByType.Checked = true);
				GridView view = Hits(studio, window);
				Assert.True(studio.Invoke(() => view.RowCount > hits.Length && view.IsGroupRow(-1)));

				Search(studio, window, "NO_SUCH_NAME");
				Assert.Empty(Rows(studio, view));
				Assert.Equal(CommonServicesSR.SqlSearchNoMatchesFound, studio.Invoke(() => ((Devart.DbForge.SqlSearch.View.SearchResultView)view.GridControl.Parent).ForegroundText));

				// The search box's button stops a running search: the DDL is not searched then.
				LookUpEdit box = Find<LookUpEdit>(studio, window, "sugSearch");
				Assert.True(studio.Invoke(() =>
				{
					box.Text = "emp";
					Call(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
					Call(box, "OnKeyPress", new KeyPressEventArgs('\r'));
					bool started = Field<global::SearchModel>(window, "model").SearchProcessing;
					box.PerformClick(box.Properties.Buttons[0]);
					return started;
				}));
				Search(studio, window, null);
				Assert.DoesNotContain(Rows(studio, view), hit => hit.EndsWith("|Body"));
				Assert.Empty(studio.Messages.Shown);
			}
		}

		[Fact]
		public void ADdlHitShowsItsScriptWithTheHitsMarked()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				SqlSearchToolWindow window = Open(studio, "Sales");
				Search(studio, window, "p_amount");
				Select(studio, window, "RAISE_SALARY|SCOTT|Procedure|Body");
				Control viewer = Find<Control>(studio, window, "sqlViewer");
				ICodeEditor editor = studio.Invoke(() => Field<ICodeEditor>(viewer, "editor"));
				for (int i = 0; i < 100 && studio.Invoke(() => editor.Markers.Count) == 0; i++)
					Thread.Sleep(100);
				string[] lines = studio.Invoke(() => editor.Text).Split('\n');
				Assert.StartsWith("CREATE OR REPLACE PROCEDURE", lines[0]);
				Assert.Equal(Enumerable.Range(0, lines.Length).Where(line => lines[line].Contains("p_amount")),
					studio.Invoke(() => editor.Markers.Select(marker => marker.Span.StartLine).Distinct().ToArray()));
				Assert.Equal(new Point(lines[0].IndexOf("p_amount"), 0), studio.Invoke(() => editor.CaretPosition));

				TextBoxBase text = Find<TextBoxBase>(studio, viewer, "editor");
				Click(studio, window, "barButtonItemWrap");
				Assert.True(studio.Invoke(() => text.WordWrap));
				Panel gutter = studio.Invoke(() => Field<Panel>(editor, "gutter"));
				int markersOnly = studio.Invoke(() => gutter.Width);
				Click(studio, window, "barButtonItemShowNumbers");
				Assert.True(studio.Invoke(() => gutter.Width) > markersOnly);

				studio.Invoke(() => Call(text, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.A)));
				Assert.Equal(studio.Invoke(() => editor.Text), studio.Invoke(() => editor.SelectedText));
				studio.Invoke(() => Call(text, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C)));
				Assert.Equal(studio.Invoke(() => editor.Text), studio.Invoke(() => Clipboard.GetText()));

				// A table's index shows the table's script with its line marked; Navigate selects the table.
				Search(studio, window, "pk_emp");
				Select(studio, window, "PK_EMP|SCOTT|Index|Name");
				for (int i = 0; i < 100 && !studio.Invoke(() => editor.Text).StartsWith("CREATE TABLE SCOTT.EMP"); i++)
					Thread.Sleep(100);
				lines = studio.Invoke(() => editor.Text).Split('\n');
				Assert.Contains("PK_EMP", lines[studio.Invoke(() => editor.Markers.Single().Span.StartLine)]);
				Click(studio, window, "btnNavigate");
				Assert.Empty(studio.Messages.Shown);
				Assert.Equal("SCOTT.EMP", studio.Invoke(() => ((IDbObject)((ExplorerService)ServiceManager.Container.Resolve<IExplorerService>()).SelectedNode.NodeObject).FullName));
			}
		}

		[Fact]
		public void DataSearchListsTheTablesAndViewsWithMatchingRowsAndShowsTheRows()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				SqlSearchToolWindow window = Open(studio, "Sales");
				// The grid still shows the object hits while it turns to the data hits.
				Search(studio, window, "staff");
				Assert.NotEmpty(Rows(studio, Hits(studio, window)));
				Control byData = Find<Control>(studio, window, "btnSearchByData");
				studio.Invoke(() => Call(byData, "OnClick", EventArgs.Empty));
				Search(studio, window, "sales");
				Assert.Empty(studio.Messages.Shown);
				Assert.Equal(new[] { "DEPT|SCOTT|Table|1", "EMP|SCOTT|Table|2", "EMP_DETAILS_VIEW|SCOTT|View|3" }, Rows(studio, Hits(studio, window)));
				Select(studio, window, "EMP|SCOTT|Table|2");
				GridView rows = (GridView)Find<GridControl>(studio, Find<Control>(studio, window, "dataViewer"), "grid").MainView;
				Assert.Equal(new[] { "7654|MARTIN|SALESMAN", "7499|ALLEN|SALESMAN" }, studio.Invoke(() => Enumerable.Range(0, rows.RowCount).Select(row => rows.GetRowCellValue(row, "EMPNO") + "|" + rows.GetRowCellValue(row, "ENAME") + "|" + rows.GetRowCellValue(row, "JOB")).ToArray()));

				// Edit opens the found rows at the focused one.
				studio.Invoke(() => rows.FocusedRowHandle = 1);
				Click(studio, window, "btnEditObject");
				IDocument found = studio.Invoke(() => ServiceManager.Documents.FindDocument("SCOTT.EMP(found data)"));
				DataGridView data = Find<DataGridView>(studio, (Control)studio.Invoke(() => found.Views["Data"].Control), "data");
				Assert.Equal(new[] { "MARTIN", "ALLEN" }, studio.Invoke(() => data.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["ENAME"].Value).ToArray()));
				Assert.Equal(1, studio.Invoke(() => data.CurrentCell.RowIndex));
			}
		}

		[Fact]
		public void AHitNavigatesToItsObjectOpensItsSourceAtTheHitAndDrops()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				SqlSearchToolWindow window = Open(studio, "Sales");
				Search(studio, window, "emp");
				// A double-click on the hit.
				Select(studio, window, "EMP|SCOTT|Table|Name");
				studio.Invoke(() =>
				{
					DataGridView rows = Find<GridControl>(studio, window, "gridControl").Controls.OfType<DataGridView>().Single();
					Rectangle cell = rows.GetCellDisplayRectangle(rows.CurrentCell.ColumnIndex, rows.CurrentCell.RowIndex, false);
					Cursor.Position = rows.PointToScreen(new Point(cell.X + 2, cell.Y + cell.Height / 2));
					Call(rows, "OnDoubleClick", EventArgs.Empty);
				});
				Assert.Equal("SCOTT.EMP", studio.Invoke(() => ((IDbObject)((ExplorerService)ServiceManager.Container.Resolve<IExplorerService>()).SelectedNode.NodeObject).FullName));

				Select(studio, window, "RAISE_SALARY|SCOTT|Procedure|Body");
				Click(studio, window, "btnEditObject");
				ITextEditor source = studio.Invoke(() => (ITextEditor)ServiceManager.Documents.ActiveDocument.Views["Code"].Control);
				string[] lines = studio.Invoke(() => source.Text).Split('\n');
				int first = Array.FindIndex(lines, line => line.IndexOf("emp", StringComparison.OrdinalIgnoreCase) >= 0);
				Assert.Equal(new Point(lines[first].IndexOf("emp", StringComparison.OrdinalIgnoreCase), first), studio.Invoke(() => source.CaretPosition));
				// The gutter draws the hit's mark beside its line.
				Panel gutter = studio.Invoke(() => Field<Panel>(source, "gutter"));
				int markTop = studio.Invoke(() =>
				{
					using (Bitmap image = new Bitmap(gutter.Width, gutter.Height))
					{
						gutter.DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
						return gutter.Top + Enumerable.Range(0, image.Height).First(y => image.GetPixel(4, y).ToArgb() == Color.SteelBlue.ToArgb());
					}
				});
				Assert.InRange(markTop - studio.Invoke(() => source.PosToClient(0, first).Y), 0, 4);

				// The grid's popup drops the hit's object once the user agrees.
				Select(studio, window, "EMP_SEQ|SCOTT|Sequence|Name");
				studio.Messages.Answer = true;
				object results = Field<object>(window, "resultModel");
				studio.Invoke(() =>
				{
					IDbObject sequence = studio.Invoke(() => ((Devart.DbForge.SqlSearch.Interfaces.ISearchResultItem)results.GetType().GetProperty("SelectedItem").GetValue(results)).GetDbObject());
					ContextMenuStrip menu = Field<PopupProvider>(results, "popupProvider").CreateMenu(new System.Collections.Generic.List<IDbObject> { sequence });
					menu.Items["SqlSearchDrop"].PerformClick();
				});
				Assert.Equal(new[] { DbStringsRes.ConfirmDeleteObjects }, studio.Messages.Shown);
				Assert.Contains("DROP SEQUENCE", OracleServer.Executed(server));
				Assert.DoesNotContain("EMP_SEQ|SCOTT|Sequence|Name", Rows(studio, Hits(studio, window)));
			}
		}

		/// <summary>
		/// The texts the search box offers, in order.
		/// </summary>
		private static string[] History(Studio studio, SqlSearchToolWindow window)
		{
			LookUpEdit box = Find<LookUpEdit>(studio, window, "sugSearch");
			return studio.Invoke(() => ((IEnumerable<SuggestInfo>)box.Properties.DataSource).Select(item => item.Value).ToArray());
		}

		[Fact]
		public void SearchedTextsAreOfferedAgainMostUsedFirstFromAFileInTheConfigFolder()
		{
			string server = OracleServer.Create();
			string home = Studio.NewConfigHome();
			OracleServer.ClearConnections();
			using (Studio studio = new Studio(home))
			{
				studio.Invoke(() => ((DataConnectionService)ServiceManager.GetService<IDataConnectionService>()).Add("Sales", server, "scott", "tiger"));
				SqlSearchToolWindow window = Open(studio, "Sales");
				foreach (string text in new[] { "dept", "emp", "emp" })
					Search(studio, window, text);
				Assert.Equal(new[] { "emp", "dept" }, History(studio, window));
			}
			string file = Directory.GetFiles(home, "ObjectSearchHistory.xml", SearchOption.AllDirectories).Single();
			using (Studio studio = new Studio(home))
				Assert.Equal(new[] { "emp", "dept" }, History(studio, Open(studio, "Sales")));

			// At most 100 texts are kept: the least used go.
			XmlSerializer serializer = new XmlSerializer(typeof(List<SuggestInfo>));
			using (FileStream stream = File.Create(file))
				serializer.Serialize(stream, Enumerable.Range(0, 120).Select(i => new SuggestInfo { Value = "t" + i, Count = 120 - i, TimeStamp = DateTime.Now }).ToList());
			using (Studio studio = new Studio(home))
				Search(studio, Open(studio, "Sales"), "emp");
			using (FileStream stream = File.OpenRead(file))
				Assert.Equal(Enumerable.Range(0, 100).Select(i => "t" + i), ((List<SuggestInfo>)serializer.Deserialize(stream)).Select(item => item.Value));

			// A file that holds no history is deleted.
			File.WriteAllText(file, "not a history");
			using (Studio studio = new Studio(home))
			{
				Assert.Empty(History(studio, Open(studio, "Sales")));
				Assert.Empty(studio.Messages.Shown);
			}
			Assert.False(File.Exists(file));
		}

		[Fact]
		public void ADbaSearchesTheSchemasAndTypesChosenThroughTheDbaViews()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/system/manager"))
			{
				SqlSearchToolWindow window = Open(studio, "Sales");
				CheckedListBox schemas = studio.Invoke(() => Field<CheckedListBox>(Find<Control>(studio, window, "databases").Parent, "list"));
				Assert.Equal(new[] { "SYSTEM" }, studio.Invoke(() => schemas.CheckedItems.Cast<string>().ToArray()));
				studio.Invoke(() =>
				{
					schemas.SetItemChecked(schemas.Items.IndexOf("SYSTEM"), false);
					schemas.SetItemChecked(schemas.Items.IndexOf("HR"), true);
					schemas.SetItemChecked(schemas.Items.IndexOf("SCOTT"), true);
				});
				TreeView types = studio.Invoke(() => Field<TreeView>(Find<Control>(studio, window, "types").Parent, "tree"));
				studio.Invoke(() =>
				{
					types.Nodes[0].Checked = false;
					types.Nodes[0].Nodes["Function"].Checked = true;
					types.Nodes[0].Nodes["Package"].Checked = true;
				});
				Search(studio, window, "get*");
				Assert.Empty(studio.Messages.Shown);
				Assert.Equal(new[] { "GET_SALARY|HR|Function|Name", "GET_DEPT_NAME|SCOTT|Function|Name", "GET_FULL_NAME|HR|Function|Name", "GET_SALARY|SCOTT|Function|Name",
					"GET_SALARY|HR|Function|Body", "GET_DEPT_NAME|SCOTT|Function|Body", "HR_UTILS|HR|Package|Body", "EMP_MGMT|SCOTT|Package|Body" }, Rows(studio, Hits(studio, window)));
			}
		}
	}
}
