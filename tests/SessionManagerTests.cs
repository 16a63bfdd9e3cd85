using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.DbForge.Oracle;
using Devart.DbForge.SessionManager.Oracle;
using Devart.Shell;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Xunit;
using static Tests.Studio;

namespace Tests
{
	/// <summary>
	/// Database › Session Manager on the connection selected in the Database Explorer.
	/// </summary>
	public class SessionManagerTests
	{
		private static OracleSessionManager Open(Studio studio, string connection)
		{
			studio.Invoke(() => ((IHierarchy)ServiceManager.GetService<IDataConnectionService>()).ExpandPath(connection, true, false, false));
			studio.Click("CRDatabaseMenu", "SessionManager");
			return studio.Invoke(() => (OracleSessionManager)ServiceManager.Windows.FindToolWindow(Constants.OracleSessionManagerToolWindowId).Control);
		}

		/// <summary>
		/// Clicks a button of the window's tool bar.
		/// </summary>
		private static void Click(Studio studio, OracleSessionManager manager, string button)
		{
			studio.Invoke(() => manager.Controls.OfType<ToolStrip>().Single().Items[button].PerformClick());
		}

		/// <summary>
		/// The grid's rows, each as its shown columns' values joined by '|'.
		/// </summary>
		private static string[] Rows(Studio studio, GridView view, params string[] fields)
		{
			return studio.Invoke(() => Enumerable.Range(0, view.RowCount).Select(handle => string.Join("|", fields.Select(field => Convert.ToString(view.GetRowCellValue(handle, field))))).ToArray());
		}

		/// <summary>
		/// Focuses the session and waits until its details are read.
		/// </summary>
		private static void Focus(Studio studio, OracleSessionManager manager, int sid)
		{
			GridView sessions = Field<GridView>(manager, "dgSessionsView");
			studio.Invoke(() => sessions.FocusedRowHandle = Enumerable.Range(0, sessions.RowCount).First(handle => Convert.ToInt32(sessions.GetRowCellValue(handle, "SID")) == sid));
			Thread.Sleep(400);
			studio.Invoke(() => 0);
		}

		[Fact]
		public void RefreshListsTheSessionsOfOneInstanceOrOfEveryInstanceOfACluster()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/system/manager"))
			{
				OracleSessionManager manager = Open(studio, "Sales");
				GridView sessions = Field<GridView>(manager, "dgSessionsView");
				Assert.Equal(new[] { "SCOTT|21|WORKSTATION7", "SCOTT|35|WORKSTATION7", "HR|48|LAPTOP-BOB", "SYSTEM|52|dbserver01" }, Rows(studio, sessions, "USERNAME", "SID", "MACHINE"));
				Assert.Equal(new[] { "User Name", "SID", "Serial#", "Status", "OS User", "Machine", "Program", "Schema", "SQL Address", "SQL Hash Value", "Logon Time" },
					studio.Invoke(() => sessions.VisibleColumns.Select(c => c.Caption).ToArray()));
				Click(studio, manager, "btFullSessions");
				Assert.Empty(studio.Messages.Shown);
				Assert.Equal(6, studio.Invoke(() => sessions.RowCount));
			}

			string cluster = OracleServer.Create();
			OracleServer.Execute(cluster, @"INSERT INTO ""GV$INSTANCE"" VALUES (2, 2, 'orcl2', 'dbserver02', '11.2.0.4.0', '2025-01-06 08:01:40', 'OPEN', 'YES', 'ACTIVE');
INSERT INTO ""GV$SESSION"" VALUES (2, 21, 77, 'HR', 'ACTIVE', 'bob', 'LAPTOP-BOB', 'sqlplus.exe', 'USER', 'HR', X'00', 0, 0, '2025-01-08 12:00:00');");
			using (Studio studio = Studio.WithConnections(cluster, "Sales/system/manager"))
			{
				studio.Messages.Answer = true;
				OracleSessionManager manager = Open(studio, "Sales");
				GridView sessions = Field<GridView>(manager, "dgSessionsView");
				Assert.Contains("orcl2|21|HR", Rows(studio, sessions, "INSTANCE_NAME", "SID", "USERNAME"));
				Assert.Equal("Instance", studio.Invoke(() => sessions.VisibleColumns[0].Caption));
				Assert.DoesNotContain("INST_ID", studio.Invoke(() => sessions.VisibleColumns.Select(c => c.FieldName).ToArray()));
				studio.Invoke(() => sessions.FocusedRowHandle = Enumerable.Range(0, sessions.RowCount).First(handle => "orcl2".Equals(sessions.GetRowCellValue(handle, "INSTANCE_NAME"))));
				Click(studio, manager, "btKillSession");
				Assert.Equal("ALTER SYSTEM KILL SESSION '21, 77, @2'", OracleServer.Executed(cluster));
			}
		}

		[Fact]
		public void TheSqlTabListsTheFocusedSessionsStatementsAsTheServerVersionAllows()
		{
			string[] servers = { OracleServer.Create(), OracleServer.Create(), OracleServer.Create() };
			OracleServer.Execute(servers[1], @"UPDATE ""GV$INSTANCE"" SET VERSION = '10.2.0.4.0'");
			OracleServer.Execute(servers[2], @"UPDATE ""GV$INSTANCE"" SET VERSION = '9.2.0.8.0'");
			using (Studio studio = Studio.WithConnections(servers[0], "V11/system/manager"))
			{
				studio.Invoke(() => ((DataConnectionService)ServiceManager.GetService<IDataConnectionService>()).Add("V10", servers[1], "system", "manager"));
				studio.Invoke(() => ((DataConnectionService)ServiceManager.GetService<IDataConnectionService>()).Add("V9", servers[2], "system", "manager"));
				string fullText = "SELECT e.ename, d.dname" + Environment.NewLine + "FROM emp e JOIN dept d ON d.deptno = e.deptno" + Environment.NewLine + "WHERE e.sal > :min_sal" + Environment.NewLine + "ORDER BY e.ename";
				foreach (string connection in new[] { "V11", "V10", "V9" })
				{
					OracleSessionManager manager = Open(studio, connection);
					Focus(studio, manager, 21);
					GridView cursors = Field<GridView>(manager, "dgAdditionalView");
					string[] rows = Rows(studio, cursors, "HASH_VALUE", "CURSOR_TYPE");
					// Only 11.2 tells the open cursors' types, and orders PL/SQL cursors first.
					Assert.Equal(connection == "V11"
						? new[] { "3254118501|CURRENT QUERY", "1811532410|LAST QUERY", "993344556|OPEN PL/SQL", "2915647083|OPEN" }
						: new[] { "3254118501|CURRENT QUERY", "1811532410|LAST QUERY", "2915647083|", "993344556|" }, connection == "V11" ? rows : rows.Take(2).Concat(rows.Skip(2).OrderBy(r => r)).ToArray());
					studio.Invoke(() => cursors.FocusedRowHandle = 0);
					Assert.Equal(fullText, studio.Invoke(() => Field<TextBox>(manager, "edSqlText").Text));
					studio.Invoke(() => cursors.FocusedRowHandle = 1);
					Assert.Equal("BEGIN emp_mgmt.fire(7369); END;", studio.Invoke(() => Field<TextBox>(manager, "edSqlText").Text));
				}
			}
		}

		[Fact]
		public void TheStatisticsTabListsTheSessionsStatisticsWithTheirClasses()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/system/manager"))
			{
				OracleSessionManager manager = Open(studio, "Sales");
				studio.Invoke(() => Field<XtraTabControl>(manager, "tcAdditional").SelectedTabPageIndex = 1);
				Focus(studio, manager, 21);
				GridView statistics = Field<GridView>(manager, "dgAdditionalView");
				Assert.Equal(new[] { "User|logons cumulative|1", "User|user calls|118", "User, Cache|session logical reads|20544", "Redo|redo size|7316", "SQL|parse count (total)|42" },
					Rows(studio, statistics, "CLASS_NAME", "STAT_NAME", "VALUE"));
				Assert.Equal(new[] { "Class", "Name", "Value" }, studio.Invoke(() => statistics.VisibleColumns.Select(c => c.Caption).ToArray()));
			}
		}

		[Fact]
		public void KillDisconnectAndTraceSendTheirStatementsAfterTheQuestion()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/system/manager"))
			{
				OracleSessionManager manager = Open(studio, "Sales");
				Focus(studio, manager, 21);
				Click(studio, manager, "btKillSession");
				Assert.Equal(new[] { SR.SessionManagerKillSession }, studio.Messages.Shown);
				Assert.Equal(string.Empty, OracleServer.Executed(server));

				studio.Messages.Answer = true;
				Click(studio, manager, "btKillSession");
				Click(studio, manager, "btKillUser");
				Click(studio, manager, "btDisconnectSession");
				Click(studio, manager, "btTraceEnable");
				Click(studio, manager, "btTraceDisable");
				Assert.Equal(string.Join("|", "ALTER SYSTEM KILL SESSION '21, 1043'", "ALTER SYSTEM KILL SESSION '21, 1043'", "ALTER SYSTEM KILL SESSION '35, 211'",
					"ALTER SYSTEM DISCONNECT SESSION '21, 1043' POST_TRANSACTION", "BEGIN SYS.DBMS_SYSTEM.SET_SQL_TRACE_IN_SESSION(21, 1043, true); END;",
					"BEGIN SYS.DBMS_SYSTEM.SET_SQL_TRACE_IN_SESSION(21, 1043, false); END;"), OracleServer.Executed(server));
				Assert.Contains(string.Format(SR.SessionManagerKillUser, "SCOTT"), studio.Messages.Shown);

				// A background session has no user, so Kill User kills no other session.
				Click(studio, manager, "btFullSessions");
				Focus(studio, manager, 1);
				OracleServer.Execute(server, "DELETE FROM EXECUTED_STATEMENTS");
				Click(studio, manager, "btKillUser");
				Assert.Equal(string.Empty, OracleServer.Executed(server));
			}
		}

		[Fact]
		public void AServerWithoutTheSessionViewsSaysThereAreNoPrivileges()
		{
			string server = OracleServer.Create();
			OracleServer.Execute(server, @"DROP VIEW ""V$SESSION""");
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				Open(studio, "Sales");
				Assert.Equal(new[] { OracleSR.NoPrivilegesToManageSesessions }, studio.Messages.Shown);
			}
		}
	}
}
