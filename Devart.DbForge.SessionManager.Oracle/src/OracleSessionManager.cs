/*
 * Shows Oracle sessions in the inherited sessions grid. It reads V$SESSION, or GV$SESSION joined
 * to GV$INSTANCE when the server reports more than one instance. A second grid, dgAdditional,
 * moves between the Cursors and Statistics tabs and is bound to a DataTable for the focused
 * session; that table is loaded only when its tab is selected and the table is not already in
 * dataSet. On servers whose version number is below 100000, the full statement text is rebuilt
 * from V$SQLTEXT_WITH_NEWLINES pieces. The kill, disconnect, kill-user and trace actions set
 * inAction, ask for confirmation, run one or more statements for the focused row and then call
 * UpdateManager. The focused cursor hash, the focused statistic name and the statistics column
 * layouts are kept across rebinding, so a refresh keeps the user's place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Devart.Data.Oracle;
using Devart.DbForge.Utils;
using Devart.Shell;
using Devart.Shell.Controls;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace Devart.DbForge.SessionManager.Oracle
{
	/// <summary>
	/// Represents the SessionManager tool window for Oracle.
	/// </summary>
	public class OracleSessionManager : SessionManager
	{
		/// <summary>
		/// Chooses the statement that GetKillSessionQuery builds: Kill gives ALTER SYSTEM KILL
		/// SESSION, and Disconnect gives ALTER SYSTEM DISCONNECT SESSION ... POST_TRANSACTION.
		/// </summary>
		private enum eSessionState
		{
			Kill,
			Disconnect
		}

		/// <summary>
		/// DataTable names in the inherited dataSet. FillTable, ClearTable and the
		/// dataSet.Tables.Contains checks in LoadAdditional all key on these, and the Contains
		/// checks are what make the additional tabs load lazily.
		/// </summary>
		private const string SessionsTableName = "Sessions";
		private const string CursorsTableName = "Cursors";
		private const string StatisticsTableName = "Statistics";
		/// <summary>
		/// Column names read back from grid rows. They must match the column names returned by the
		/// queries in DoUpdateSessions and LoadAdditional, or GetRowCellValue finds nothing.
		/// </summary>
		private const string SessionsColSid = "SID";
		private const string SessionsColSerial = "SERIAL#";
		private const string SessionsColInstId = "INST_ID";
		private const string SessionsColUsername = "USERNAME";
		private const string CursorsColHashValue = "HASH_VALUE";
		private const string StatisticsColStatName = "STAT_NAME";
		private const string ColSqlFulltext = "SQL_FULLTEXT";

		/// <summary>
		/// STAT_NAME of the last focused statistics row. It is set in
		/// dgAdditionalView_FocusedRowChanged and used by RestoreColumnsOptions to focus the same
		/// statistic again after the grid is rebound.
		/// </summary>
		private object focusedStatisticsRow;
		/// <summary>
		/// ColumnInfo snapshot of the statistics grid columns. ColumnsItemInfo takes it before a
		/// rebind, and RestoreColumnsOptions applies it and then empties it.
		/// </summary>
		private ArrayList cStatisticsTableColumns;
		private IContainer components;
		private BarButtonItem btDisconnectSession;
		private BarButtonItem miDisconnectSession;
		private BarButtonItem btTraceEnable;
		private BarButtonItem miTraceEnable;
		private BarButtonItem btTraceDisable;
		private BarButtonItem miTraceDisable;
		private XtraTabControl tcAdditional;
		private XtraTabPage tpCursors;
		private XtraTabPage tpStatistics;
		private Panel pnAreaCursors;
		private Splitter splitterCursors;
		private GridControl dgAdditional;
		private GridView dgAdditionalView;

		/// <summary>
		/// Adds the session column names to the inherited allowedSessionColumns collection. A
		/// static constructor runs once for the type, before any instance exists.
		/// </summary>
		static OracleSessionManager()
		{
			allowedSessionColumns.Add("INSTANCE_NAME");
			allowedSessionColumns.Add("USERNAME");
			allowedSessionColumns.Add("SID");
			allowedSessionColumns.Add("SERIAL#");
			allowedSessionColumns.Add("OSUSER");
			allowedSessionColumns.Add("STATUS");
			allowedSessionColumns.Add("MACHINE");
			allowedSessionColumns.Add("PROGRAM");
			allowedSessionColumns.Add("SCHEMANAME");
			allowedSessionColumns.Add("SQL_ADDRESS");
			allowedSessionColumns.Add("SQL_HASH_VALUE");
			allowedSessionColumns.Add("LOGON_TIME");
		}

		/// <summary>
		/// HASH_VALUE of the last focused cursor row. It starts as a boxed 0 rather than null, so
		/// the first cursor bind still enters the lookup in RestoreColumnsOptions. If no row
		/// matches, that lookup sets this field to null and focuses the first row.
		/// </summary>
		private object focusedCursor = 0;

		/// <summary>
		/// Initializes a new instance of the <see cref="OracleSessionManager"/> class.
		/// </summary>
		public OracleSessionManager(IIocContainer container)
			: base(container, Constants.OracleProviderId)
		{
			// InitializeComponent creates the controls with fixed captions. InitializeComponent2
			// must run after it, because it overwrites those captions and hints with resource
			// strings.
			InitializeComponent();
			InitializeComponent2();
			tcAdditional.Font = VisualStyleConstants.FontUI;
			AllowFullSessionInformation = true;
			// SID is the key column returned by every sessions query in DoUpdateSessions.
			idColumnName = "SID";
			HelpKeyword = HelpKeywords.SessionManager;
			// dgAdditional has no parent after InitializeComponent. This call places it on the
			// page of the tab that is selected at start.
			btnAdditional_SelectedIndexChanged();
		}

		/// <summary>
		/// Opens the connection on every read and asks the server information for InstanceCount. It
		/// returns 0 when ConnectionSupport is null. A value above 1 switches every query to the
		/// GV$ views and to INST_ID filters; exactly 1 is required to enable the trace, disconnect
		/// and kill-user buttons.
		/// </summary>
		private int InstanceCount
		{
			get
			{
				OpenConnection();
				if (ConnectionSupport != null)
					return (int)ConnectionSupport.ServerInformation.GetProperty("InstanceCount");
				return 0;
			}
		}

		/// <summary>
		/// Calls the base first so the inherited toolbar is set up. Each Oracle button and its
		/// matching menu item then share one image index from the shared image list.
		/// </summary>
		protected override void InitializeToolbar()
		{
			base.InitializeToolbar();

			btDisconnectSession.ImageIndex = miDisconnectSession.ImageIndex = ServiceManager.Images.GetImageIndex(1702);
			btTraceEnable.ImageIndex = miTraceEnable.ImageIndex = ServiceManager.Images.GetImageIndex(5003);
			btTraceDisable.ImageIndex = miTraceDisable.ImageIndex = ServiceManager.Images.GetImageIndex(5004);
		}

		/// <summary>
		/// The buttons stay null until InitializeComponent runs, so the null check skips the
		/// Oracle-specific buttons if this override is called earlier.
		/// </summary>
		protected override void UpdateButtons()
		{
			base.UpdateButtons();
			if (btDisconnectSession != null)
			{
				// Trace needs an open connection, a single instance, no action in progress, at
				// least one selected row and no grouping. Each InstanceCount read here opens the
				// connection again and queries the server information.
				btTraceEnable.Enabled = btTraceDisable.Enabled = miTraceEnable.Enabled = miTraceDisable.Enabled = ConnectionSupport != null &&
					ConnectionSupport.IsOpen && InstanceCount == 1 && !inAction && dgSessionsView.RowCount > 0 && dgSessionsView.SelectedRowsCount > 0 &&
					dgSessionsView.GroupCount == 0;
				miTraceEnable.Enabled = miTraceDisable.Enabled = btTraceEnable.Enabled;
				// Disconnect also needs a focused row and a server that reports the
				// SupportsDisconnectSession property, on top of the open single-instance
				// connection.
				btDisconnectSession.Enabled = miDisconnectSession.Enabled = dgSessionsView.RowCount > 0 && dgSessionsView.SelectedRowsCount > 0 &&
					dgSessionsView.FocusedRowHandle != -1 && ConnectionSupport != null &&
					ConnectionSupport.IsOpen && InstanceCount == 1 &&
					ConnectionSupport.ServerInformation.IsPropertySupported("SupportsDisconnectSession");
				miDisconnectSession.Enabled = btDisconnectSession.Enabled;
				// Keeps the enabled state the base decided for kill-user, and allows it only on an
				// open single-instance connection.
				btKillUser.Enabled = miKillUser.Enabled = btKillUser.Enabled && ConnectionSupport != null &&
					ConnectionSupport.IsOpen && InstanceCount == 1;
			}
		}

		protected override void DoUpdateSessions()
		{
			base.DoUpdateSessions();
			// Chooses one of four queries: multi-instance or single-instance, full or reduced
			// columns. The reduced queries drop sessions with a null USERNAME and trim trailing
			// spaces from MACHINE. The multi-instance queries add INSTANCE_NAME and carry INST_ID,
			// which ChangeSessionState and LoadAdditional read back.
			FillTable(SessionsTableName, InstanceCount > 1 ?
				(fullSessions ? @"SELECT i.INSTANCE_NAME, s.* FROM GV$SESSION s, GV$INSTANCE i WHERE i.INST_ID = s.INST_ID" : "SELECT i.INST_ID, i.INSTANCE_NAME, s.USERNAME, s.SID, s.SERIAL#, s.STATUS, s.OSUSER, RTRIM(s.MACHINE, ' ') AS MACHINE, s.PROGRAM, s.SCHEMANAME, s.SQL_ADDRESS, s.SQL_HASH_VALUE, s.LOGON_TIME\r\nFROM GV$SESSION s, GV$INSTANCE i\r\nWHERE i.INST_ID = s.INST_ID AND s.USERNAME IS NOT NULL") :
				(fullSessions ? @"SELECT * FROM V$SESSION" : "SELECT USERNAME, SID, SERIAL#, STATUS, OSUSER, RTRIM(MACHINE, ' ') AS MACHINE, PROGRAM, SCHEMANAME, SQL_ADDRESS, SQL_HASH_VALUE, LOGON_TIME\r\nFROM V$SESSION\r\nWHERE USERNAME IS NOT NULL"));
			// Tags the sessions table with the column set it was filled with.
			dataSet.Tables[SessionsTableName].ExtendedProperties["FullSessionsData"] = fullSessions;
			dgAdditionalView.ClearSelection();
		}

		/// <summary>
		/// Drops both tables so the Contains checks in LoadAdditional fail and the selected tab is
		/// queried again. The other tab is reloaded only when the user selects it.
		/// </summary>
		protected override void DoUpdateAdditional()
		{
			ClearTable(CursorsTableName);
			ClearTable(StatisticsTableName);
			LoadAdditional();
		}

		/// <summary>
		/// Opens the connection and streams the query result to readDelegate. Any exception goes
		/// through ProcessError, so ORA-00942 becomes the no-privileges message.
		/// </summary>
		private void RecreateConnection(string commandText, ReaderReadDelegate readDelegate)
		{
			OpenConnection();
			try
			{
				QueryHelper.ExecuteReader(ConnectionSupport, commandText, readDelegate);
			}
			catch (Exception exception)
			{
				throw ProcessError(exception);
			}
		}

		private void LoadAdditional()
		{
			// Nothing is loaded when no session row is focused or a group row is focused, because
			// those rows have no SID.
			if (dgSessionsView.FocusedRowHandle == GridControl.InvalidRowHandle || dgSessionsView.IsGroupRow(dgSessionsView.FocusedRowHandle))
				return;
			string sid = dgSessionsView.GetRowCellValue(dgSessionsView.FocusedRowHandle, SessionsColSid).ToString();
			// instId is null on a single instance; the single-instance query texts have no {1}, so
			// the null is never formatted in.
			string instId = InstanceCount > 1 ? dgSessionsView.GetRowCellValue(dgSessionsView.FocusedRowHandle, SessionsColInstId).ToString() : null;
			// Only the selected tab's table is loaded, and only if dataSet does not already hold
			// it.
			if (tcAdditional.SelectedTabPageIndex == 0 && !dataSet.Tables.Contains(CursorsTableName))
			{
				// Three query variants by server version number. At 112000 and above, CURSOR_TYPE
				// comes from V$OPEN_CURSOR and the sort puts OPEN PL/SQL cursors first, then OPEN
				// cursors, then the rest. From 100000 up to 112000, CURSOR_TYPE is NULL for open
				// cursors. Below 100000, SQL_FULLTEXT is added afterwards by FillSqlFullText.
				if (ConnectionSupport.ServerInformation.ServerVersionNumber >= 112000)
				{
					// Each variant unions the current statement (STATEMENT_TYPE 0), the previous
					// statement (1) and the distinct open cursors (2), then inner-joins the
					// child-0 row of V$SQL for a 60-character preview. Rows whose hash has no
					// child-0 row drop out. For example, current hash 123, previous hash 456 and
					// open cursors 123 and 789 give four rows, in that order.
					FillTable(CursorsTableName, string.Format(CultureInfo.InvariantCulture, InstanceCount > 1 ?
					// select sql queries
					"SELECT i.INSTANCE_NAME, s.*, vsql.SQL_TEXT, vsql.SQL_FULLTEXT FROM (\r\n" +
					"  SELECT INST_ID, SQL_HASH_VALUE AS HASH_VALUE, 0 AS STATEMENT_TYPE, 'CURRENT QUERY' AS CURSOR_TYPE FROM GV$SESSION WHERE SQL_HASH_VALUE != 0 AND SID = {0} AND INST_ID = {1}\r\n" +
					"  UNION ALL\r\n" +
					"  SELECT INST_ID, PREV_HASH_VALUE AS HASH_VALUE, 1 AS STATEMENT_TYPE, 'LAST QUERY' AS CURSOR_TYPE FROM GV$SESSION WHERE PREV_HASH_VALUE != 0 AND SID = {0} AND INST_ID = {1}\r\n" +
					"  UNION ALL\r\n" +
					"  (SELECT INST_ID, HASH_VALUE, 2 AS STATEMENT_TYPE, CURSOR_TYPE FROM GV$OPEN_CURSOR WHERE SID = {0} AND INST_ID = {1} GROUP BY INST_ID, HASH_VALUE, CURSOR_TYPE)\r\n" +
					") s\r\n" +
					"JOIN (SELECT INST_ID, HASH_VALUE, SUBSTR(SQL_TEXT, 1, 60) AS SQL_TEXT, SQL_FULLTEXT FROM GV$SQL WHERE CHILD_NUMBER = 0) vsql\r\n" +
					"  ON vsql.HASH_VALUE = s.HASH_VALUE AND vsql.INST_ID = s.INST_ID\r\n" +
					"JOIN GV$INSTANCE i\r\n" +
					"  ON i.INST_ID = s.INST_ID\r\n" +
					"ORDER BY\r\n" +
					"  s.STATEMENT_TYPE, DECODE(s.CURSOR_TYPE, 'OPEN PL/SQL', 1, 'OPEN', 2, 3)"
					: "SELECT s.*, vsql.SQL_TEXT, vsql.SQL_FULLTEXT FROM (\r\n" +
					"  SELECT SQL_HASH_VALUE AS HASH_VALUE, 0 AS STATEMENT_TYPE, 'CURRENT QUERY' AS CURSOR_TYPE FROM V$SESSION WHERE SQL_HASH_VALUE != 0 AND SID = {0}\r\n" +
					"  UNION ALL\r\n" +
					"  SELECT PREV_HASH_VALUE AS HASH_VALUE, 1 AS STATEMENT_TYPE, 'LAST QUERY' AS CURSOR_TYPE FROM V$SESSION WHERE PREV_HASH_VALUE != 0 AND SID = {0}\r\n" +
					"  UNION ALL\r\n" +
					"  (SELECT HASH_VALUE, 2 AS STATEMENT_TYPE, CURSOR_TYPE FROM V$OPEN_CURSOR WHERE SID = {0} GROUP BY HASH_VALUE, CURSOR_TYPE)\r\n" +
					") s\r\n" +
					"JOIN (SELECT HASH_VALUE, SUBSTR(SQL_TEXT, 1, 60) AS SQL_TEXT, SQL_FULLTEXT FROM V$SQL WHERE CHILD_NUMBER = 0) vsql\r\n" +
					"  ON vsql.HASH_VALUE = s.HASH_VALUE\r\n" +
					"ORDER BY\r\n" +
					"  s.STATEMENT_TYPE, DECODE(s.CURSOR_TYPE, 'OPEN PL/SQL', 1, 'OPEN', 2, 3)"
					, sid, instId));
				}
				else if (ConnectionSupport.ServerInformation.ServerVersionNumber >= 100000)
				{
					FillTable(CursorsTableName, string.Format(CultureInfo.InvariantCulture, InstanceCount > 1 ?
					// select sql queries
					"SELECT i.INSTANCE_NAME, s.*, vsql.SQL_TEXT, vsql.SQL_FULLTEXT FROM (\r\n" +
					"  SELECT INST_ID, SQL_HASH_VALUE AS HASH_VALUE, 0 AS STATEMENT_TYPE, 'CURRENT QUERY' AS CURSOR_TYPE FROM GV$SESSION WHERE SQL_HASH_VALUE != 0 AND SID = {0} AND INST_ID = {1}\r\n" +
					"  UNION ALL\r\n" +
					"  SELECT INST_ID, PREV_HASH_VALUE AS HASH_VALUE, 1 AS STATEMENT_TYPE, 'LAST QUERY' AS CURSOR_TYPE FROM GV$SESSION WHERE PREV_HASH_VALUE != 0 AND SID = {0} AND INST_ID = {1}\r\n" +
					"  UNION ALL\r\n" +
					"  (SELECT INST_ID, HASH_VALUE, 2 AS STATEMENT_TYPE, NULL AS CURSOR_TYPE FROM GV$OPEN_CURSOR WHERE SID = {0} AND INST_ID = {1} GROUP BY INST_ID, HASH_VALUE)\r\n" +
					") s\r\n" +
					"JOIN (SELECT INST_ID, HASH_VALUE, SUBSTR(SQL_TEXT, 1, 60) AS SQL_TEXT, SQL_FULLTEXT FROM GV$SQL WHERE CHILD_NUMBER = 0) vsql\r\n" +
					"  ON vsql.HASH_VALUE = s.HASH_VALUE AND vsql.INST_ID = s.INST_ID\r\n" +
					"JOIN GV$INSTANCE i\r\n" +
					"  ON i.INST_ID = s.INST_ID\r\n" +
					"ORDER BY\r\n" +
					"  s.STATEMENT_TYPE"
					: "SELECT s.*, vsql.SQL_TEXT, vsql.SQL_FULLTEXT FROM (\r\n" +
					"  SELECT SQL_HASH_VALUE AS HASH_VALUE, 0 AS STATEMENT_TYPE, 'CURRENT QUERY' AS CURSOR_TYPE FROM V$SESSION WHERE SQL_HASH_VALUE != 0 AND SID = {0}\r\n" +
					"  UNION ALL\r\n" +
					"  SELECT PREV_HASH_VALUE AS HASH_VALUE, 1 AS STATEMENT_TYPE, 'LAST QUERY' AS CURSOR_TYPE FROM V$SESSION WHERE PREV_HASH_VALUE != 0 AND SID = {0}\r\n" +
					"  UNION ALL\r\n" +
					"  (SELECT HASH_VALUE, 2 AS STATEMENT_TYPE, NULL AS CURSOR_TYPE FROM V$OPEN_CURSOR WHERE SID = {0} GROUP BY HASH_VALUE)\r\n" +
					") s\r\n" +
					"JOIN (SELECT HASH_VALUE, SUBSTR(SQL_TEXT, 1, 60) AS SQL_TEXT, SQL_FULLTEXT FROM V$SQL WHERE CHILD_NUMBER = 0) vsql\r\n" +
					"  ON vsql.HASH_VALUE = s.HASH_VALUE\r\n" +
					"ORDER BY\r\n" +
					"  s.STATEMENT_TYPE"
					, sid, instId));
				}
				else
				{
					FillTable(CursorsTableName, string.Format(CultureInfo.InvariantCulture, InstanceCount > 1 ?
					// select sql queries
					"SELECT i.INSTANCE_NAME, s.*, vsql.SQL_TEXT FROM (\r\n" +
					"  SELECT INST_ID, SQL_HASH_VALUE AS HASH_VALUE, 0 AS STATEMENT_TYPE, 'CURRENT QUERY' AS CURSOR_TYPE FROM GV$SESSION WHERE SQL_HASH_VALUE != 0 AND SID = {0} AND INST_ID = {1}\r\n" +
					"  UNION ALL\r\n" +
					"  SELECT INST_ID, PREV_HASH_VALUE AS HASH_VALUE, 1 AS STATEMENT_TYPE, 'LAST QUERY' AS CURSOR_TYPE FROM GV$SESSION WHERE PREV_HASH_VALUE != 0 AND SID = {0} AND INST_ID = {1}\r\n" +
					"  UNION ALL\r\n" +
					"  (SELECT INST_ID, HASH_VALUE, 2 AS STATEMENT_TYPE, NULL AS CURSOR_TYPE FROM GV$OPEN_CURSOR WHERE SID = {0} AND INST_ID = {1} GROUP BY INST_ID, HASH_VALUE)\r\n" +
					") s, (SELECT HASH_VALUE, SUBSTR(SQL_TEXT, 1, 60) AS SQL_TEXT FROM GV$SQL WHERE CHILD_NUMBER = 0) vsql, GV$INSTANCE i\r\n" +
					"WHERE vsql.HASH_VALUE = s.HASH_VALUE AND i.INST_ID = s.INST_ID\r\n" +
					"ORDER BY\r\n" +
					"  s.STATEMENT_TYPE"
					: "SELECT s.*, vsql.SQL_TEXT FROM (\r\n" +
					"  SELECT SQL_HASH_VALUE AS HASH_VALUE, 0 AS STATEMENT_TYPE, 'CURRENT QUERY' AS CURSOR_TYPE FROM V$SESSION WHERE SQL_HASH_VALUE != 0 AND SID = {0}\r\n" +
					"  UNION ALL\r\n" +
					"  SELECT PREV_HASH_VALUE AS HASH_VALUE, 1 AS STATEMENT_TYPE, 'LAST QUERY' AS CURSOR_TYPE FROM V$SESSION WHERE PREV_HASH_VALUE != 0 AND SID = {0}\r\n" +
					"  UNION ALL\r\n" +
					"  (SELECT HASH_VALUE, 2 AS STATEMENT_TYPE, NULL AS CURSOR_TYPE FROM V$OPEN_CURSOR WHERE SID = {0} GROUP BY HASH_VALUE)\r\n" +
					") s, (SELECT HASH_VALUE, SUBSTR(SQL_TEXT, 1, 60) AS SQL_TEXT FROM V$SQL WHERE CHILD_NUMBER = 0) vsql\r\n" +
					"WHERE vsql.HASH_VALUE = s.HASH_VALUE\r\n" +
					"ORDER BY\r\n" +
					"  s.STATEMENT_TYPE"
					, sid, instId));
					// SQL_FULLTEXT is not read from V$SQL in this branch, so it is rebuilt from
					// text pieces and added as a string column.
					FillSqlFullText(dataSet.Tables[CursorsTableName], instId);
				}
			}
			else if (tcAdditional.SelectedTabPageIndex == 1 && !dataSet.Tables.Contains(StatisticsTableName))
			{
				// class_name tests each of the eight CLASS bits and concatenates a label for each
				// bit that is set. RTRIM then strips the trailing comma and space. For example,
				// CLASS 9 has bits 1 and 8 set, which gives "User, Cache". The multi-instance
				// variant also matches INST_ID between GV$SESSTAT and GV$STATNAME. Rows are
				// ordered by STATISTIC#.
				FillTable(StatisticsTableName, string.Format(CultureInfo.InvariantCulture, InstanceCount > 1 ?
				// select stats
					"SELECT\r\n" +
					"  i.INSTANCE_NAME,\r\n" +
					"  RTRIM(\r\n" +
					"    CONCAT(DECODE(BITAND(names.CLASS, 1), 1, 'User, ', ''),\r\n" +
					"    CONCAT(DECODE(BITAND(names.CLASS, 2), 2, 'Redo, ', ''),\r\n" +
					"    CONCAT(DECODE(BITAND(names.CLASS, 4), 4, 'Enqueue, ', ''),\r\n" +
					"    CONCAT(DECODE(BITAND(names.CLASS, 8), 8, 'Cache, ', ''),\r\n" +
					"    CONCAT(DECODE(BITAND(names.CLASS, 16), 16, 'OS, ', ''),\r\n" +
					"    CONCAT(DECODE(BITAND(names.CLASS, 32), 32, 'Real Application Clusters, ', ''),\r\n" +
					"    CONCAT(DECODE(BITAND(names.CLASS, 64), 64, 'SQL, ', ''),\r\n" +
					"  DECODE(BITAND(names.CLASS, 128), 128, 'Debug, ', '')))))))), ', ') AS class_name,\r\n" +
					"  names.NAME AS stat_name,\r\n" +
					"  stats.VALUE\r\n" +
					"FROM GV$SESSTAT stats, GV$STATNAME names, GV$INSTANCE i\r\n" +
					"WHERE stats.SID = {0} AND stats.INST_ID = {1} AND names.INST_ID = stats.INST_ID AND names.STATISTIC# = stats.STATISTIC# AND stats.INST_ID = i.INST_ID\r\n" +
					"ORDER BY stats.STATISTIC#"
					: "SELECT\r\n" +
					"  RTRIM(\r\n" +
					"    CONCAT(DECODE(BITAND(names.CLASS, 1), 1, 'User, ', ''),\r\n" +
					"    CONCAT(DECODE(BITAND(names.CLASS, 2), 2, 'Redo, ', ''),\r\n" +
					"    CONCAT(DECODE(BITAND(names.CLASS, 4), 4, 'Enqueue, ', ''),\r\n" +
					"    CONCAT(DECODE(BITAND(names.CLASS, 8), 8, 'Cache, ', ''),\r\n" +
					"    CONCAT(DECODE(BITAND(names.CLASS, 16), 16, 'OS, ', ''),\r\n" +
					"    CONCAT(DECODE(BITAND(names.CLASS, 32), 32, 'Real Application Clusters, ', ''),\r\n" +
					"    CONCAT(DECODE(BITAND(names.CLASS, 64), 64, 'SQL, ', ''),\r\n" +
					"  DECODE(BITAND(names.CLASS, 128), 128, 'Debug, ', '')))))))), ', ') AS class_name,\r\n" +
					"  names.NAME AS stat_name,\r\n" +
					"  stats.VALUE\r\n" +
					"FROM V$SESSTAT stats, V$STATNAME names\r\n" +
					"WHERE stats.SID = {0} AND names.STATISTIC# = stats.STATISTIC#\r\n" +
					"ORDER BY stats.STATISTIC#"
					, sid, instId));
			}
		}

		protected override void AfterUpdateAdditional()
		{
			base.AfterUpdateAdditional();
			string tableName = tcAdditional.SelectedTabPageIndex == 0 ? CursorsTableName : StatisticsTableName;
			// Filtering, sorting and grouping are allowed only on the Statistics tab (index 1).
			dgAdditionalView.OptionsCustomization.AllowFilter = dgAdditionalView.OptionsCustomization.AllowSort =
				dgAdditionalView.OptionsCustomization.AllowGroup = tcAdditional.SelectedTabPageIndex == 1;
			// This must run before the rebind, because it reads the previous DataSource to
			// snapshot the old statistics layout.
			ColumnsItemInfo();
			dgAdditionalView.ActiveFilter.Clear();
			dgAdditionalView.BeginUpdate();
			// Detaching the handler keeps the focus changes caused by rebinding from overwriting
			// focusedCursor or focusedStatisticsRow.
			dgAdditionalView.FocusedRowChanged -= new FocusedRowChangedEventHandler(dgAdditionalView_FocusedRowChanged);
			try
			{
				dgAdditional.DataSource = dataSet.Tables[tableName];
				dgAdditionalView.PopulateColumns();
			}
			finally
			{
				dgAdditionalView.EndUpdate();
				dgAdditionalView.FocusedRowChanged += new FocusedRowChangedEventHandler(dgAdditionalView_FocusedRowChanged);
				// Runs after the handler is attached again. Setting FocusedRowHandle inside
				// RestoreColumnsOptions therefore fires dgAdditionalView_FocusedRowChanged and
				// records the row it restores.
				RestoreColumnsOptions();
			}
			CustomizeColumns(tableName);
			if (tcAdditional.SelectedTabPageIndex == 0)
			{
				// Refreshes the SQL text pane for the cursor now focused, because the handler was
				// detached while the grid was rebound.
				UpdateSqlText();
			}
		}

		protected override void DoClearAdditional()
		{
			base.DoClearAdditional();
			// The grid is unbound before its tables are removed, so it never shows a table that
			// has left dataSet.
			dgAdditional.DataSource = null;
			ClearTable(CursorsTableName);
			ClearTable(StatisticsTableName);
		}

		/// <summary>
		/// Compares names case-insensitively and returns any name it does not know unchanged.
		/// ADDRESS and SQL_ADDRESS share one caption, and so do NAME and STAT_NAME.
		/// </summary>
		protected override string GetColumnName(string fieldName)
		{
			// sessions

			if (string.Compare(fieldName, "INSTANCE_NAME", true) == 0)
				return Devart.DbForge.Oracle.OracleSR.InstanceName;
			if (string.Compare(fieldName, "USERNAME", true) == 0)
				return Devart.DbForge.Oracle.OracleSR.UserName;
			if (string.Compare(fieldName, "SID", true) == 0)
				return Devart.DbForge.Oracle.OracleSR.Sid;
			if (string.Compare(fieldName, "SERIAL#", true) == 0)
				return Devart.DbForge.Oracle.OracleSR.Serial;
			if (string.Compare(fieldName, "OSUSER", true) == 0)
				return Devart.DbForge.Oracle.OracleSR.OSUser;
			if (string.Compare(fieldName, "STATUS", true) == 0)
				return Devart.Shell.GlossaryRes.Status;
			if (string.Compare(fieldName, "MACHINE", true) == 0)
				return Devart.DbForge.Oracle.OracleSR.Machine;
			if (string.Compare(fieldName, "PROGRAM", true) == 0)
				return Devart.Shell.GlossaryRes.Program;
			if (string.Compare(fieldName, "SCHEMANAME", true) == 0)
				return Devart.DbForge.Oracle.OracleSR.SchemaName;
			if (string.Compare(fieldName, "SQL_ADDRESS", true) == 0)
				return Devart.DbForge.Oracle.OracleSR.SqlAddress;
			if (string.Compare(fieldName, "SQL_HASH_VALUE", true) == 0)
				return Devart.DbForge.Oracle.OracleSR.SqlHashValue;
			if (string.Compare(fieldName, "LOGON_TIME", true) == 0)
				return Devart.DbForge.Oracle.OracleSR.LogonTime;

			// cursors
			if (string.Compare(fieldName, "ADDRESS", true) == 0)
				return Devart.DbForge.Oracle.OracleSR.SqlAddress;
			if (string.Compare(fieldName, "NAME", true) == 0 || string.Compare(fieldName, "STAT_NAME", true) == 0)
				return Devart.DbForge.Oracle.OracleSR.Name;
			if (string.Compare(fieldName, "VALUE", true) == 0)
				return Devart.Shell.GlossaryRes.Value;
			if (string.Compare(fieldName, "SQL_TEXT", true) == 0)
				return Devart.Shell.GlossaryRes.Query;
			if (string.Compare(fieldName, "CURSOR_TYPE", true) == 0)
				return Devart.Shell.GlossaryRes.Type;
			if (string.Compare(fieldName, "CLASS_NAME", true) == 0)
				return Devart.DbForge.Oracle.OracleSR.ClassName;

			return fieldName;
		}

		/// <summary>
		/// The comparisons below are case-sensitive. They still match the lowercase aliases in the
		/// statistics query, because Oracle returns unquoted identifiers such as class_name in
		/// uppercase.
		/// </summary>
		protected override void CustomizeColumns(string tableName)
		{
			if (tableName.Equals(SessionsTableName))
			{
				foreach (GridColumn column in dgSessionsView.Columns)
				{
					if (column != null)
					{
						column.Caption = GetColumnName(column.FieldName);
						// OracleDate columns get an editor from the provider container and a
						// Custom sort mode. They are fitted to their content only in reduced mode,
						// where the column set is small.
						if (column.ColumnType == typeof(OracleDate))
						{
							column.ColumnEdit = ServiceManager.GetContainer(ConnectionSupport.Provider).Resolve<IRepositoryItemFactory>().CreateRepositoryEditor(RepositoryEditorType.Grid, column.ColumnType);
							column.SortMode = ColumnSortMode.Custom;
							if (!fullSessions)
								column.BestFit();
						}
					}
				}
			}
			else if (tableName.Equals(CursorsTableName))
			{
				foreach (GridColumn column in dgAdditionalView.Columns)
				{
					if (column != null)
					{
						// Only the preview, type and instance columns are shown. HASH_VALUE,
						// STATEMENT_TYPE and SQL_FULLTEXT stay hidden but remain bound, because
						// focus tracking and UpdateSqlText read them.
						if (column.FieldName == "SQL_TEXT" || column.FieldName == "CURSOR_TYPE" || column.FieldName == "INSTANCE_NAME")
						{
							column.Caption = GetColumnName(column.FieldName);
							column.BestFit();
						}
						else
						{
							column.Visible = false;
						}
					}
				}
			}
			else if (tableName.Equals(StatisticsTableName))
			{
				foreach (GridColumn column in dgAdditionalView.Columns)
				{
					if (column != null)
					{
						if (column.FieldName == "CLASS_NAME" || column.FieldName == "STAT_NAME" || column.FieldName == "VALUE" || column.FieldName == "INSTANCE_NAME")
						{
							column.Caption = GetColumnName(column.FieldName);
							column.OptionsColumn.AllowSort = DefaultBoolean.True;
							column.OptionsColumn.AllowGroup = DefaultBoolean.True;
						}
						else
						{
							column.Visible = false;
						}
					}
				}
			}
		}

		protected override void ActionKillSession()
		{
			ChangeSessionState(eSessionState.Kill);
		}

		protected override void ActionKillUser()
		{
			KillUser();
		}

		protected override System.Exception ProcessError(System.Exception exception)
		{
			// 942 is Oracle's "table or view does not exist" code, which these V$ queries raise
			// when access is missing. It is shown as a privileges message; every other error goes
			// to the base handling.
			if (exception is OracleException && ((OracleException)exception).Code == 942)
				return new MessageException(Devart.DbForge.Oracle.OracleSR.NoPrivilegesToManageSesessions, exception);
			return base.ProcessError(exception);
		}

		/// <summary>
		/// Retrieves sql_text with newline characters from V$SQLTEXT_WITH_NEWLINES
		/// and stores it in the SQL_FULLTEXT column of the cursors table.
		/// </summary>
		/// <param name="dataTable">The cursors table.</param>
		/// <param name="instId">The instance id, or null for a single instance.</param>
		private void FillSqlFullText(DataTable dataTable, string instId)
		{
			dataTable = dataSet.Tables[CursorsTableName];
			// The column is added last, so the update loop below can write to Columns.Count - 1.
			dataTable.Columns.Add("SQL_FULLTEXT", typeof(string));

			// gather all hash_values to request it by
			List<string> hashes = new List<string>();
			// Collects distinct non-null hash values as strings. Repeated hashes, such as a
			// current query that is also an open cursor, are requested only once.
			foreach (DataRow row in dataTable.Rows)
			{
				// hash_value may be null for OPEN PL/SQL Cursors
				object oHashValue = row["hash_value"];
				if (oHashValue != DBNull.Value)
				{
					string hash = oHashValue.ToString();

					if (!hashes.Contains(hash))
						hashes.Add(hash);
				}
			}

			// create structure for holding sql_fulltext
			Dictionary<string, string> pieces = new Dictionary<string, string>();
			// for each hash value take all sql_text lines.

			// max number of hash_values selected at one query
			const int chunkSize = 500;
			int rem;
			// chunkCount is the number of whole 500-hash chunks, or 1 when there are fewer than
			// 500 hashes. The last query takes every hash left after the earlier full chunks. For
			// example, 300 hashes give one query of 300, 1000 give two queries of 500, and 0 give
			// no query.
			int chunkCount = Math.DivRem(hashes.Count, chunkSize, out rem);
			if (chunkCount == 0 && rem > 0)
				chunkCount++;
			for (int j = 0; j < chunkCount; j++)
			{
				// query text
				int length = j + 1 < chunkCount ? chunkSize : hashes.Count - chunkSize * j;

				StringBuilder builder = new StringBuilder();
				for (int i = 0; i < length; i++)
				{
					builder.Append(hashes[j * chunkSize + i]);
					if (i < length - 1)
						builder.Append(",");
				}
				//create query
				string sql = string.Format(CultureInfo.InvariantCulture, InstanceCount > 1 ?
				// request sql_text
					"SELECT\r\n" +
					"  HASH_VALUE, SQL_TEXT AS PIECE_SQL_TEXT\r\n" +
					"FROM GV$SQLTEXT_WITH_NEWLINES\r\n" +
					"WHERE HASH_VALUE IN ({0}) AND INST_ID = {1}\r\n" +
					"ORDER BY HASH_VALUE, PIECE"
					: "SELECT\r\n" +
					"  HASH_VALUE, SQL_TEXT AS PIECE_SQL_TEXT\r\n" +
					"FROM V$SQLTEXT_WITH_NEWLINES\r\n" +
					"WHERE HASH_VALUE IN ({0})\r\n" +
					"ORDER BY HASH_VALUE, PIECE"
					, builder.ToString(), instId);

				// get sql_text, first hash and next sql_text by hash concat
				RecreateConnection(sql, delegate(IDataReader reader)
				{
					// Rows arrive ordered by HASH_VALUE and PIECE. Pieces are appended in order
					// until the hash changes, and then the text collected so far is stored under
					// the previous hash.
					StringBuilder sb = new StringBuilder();
					string lastHash = null;

					while (reader.Read())
					{
						string hash = reader.GetString(0);

						// if hash changed then concat the text ot full sql
						if ((lastHash != null) && (sb.Length > 0) && (hash != lastHash))
						{
							// Trailing NUL characters and spaces are trimmed from the joined text.
							pieces[lastHash] = sb.ToString().TrimEnd('\0', ' ');
							sb.Length = 0;
						}

						sb.Append(reader.GetString(1));
						lastHash = hash;
					}

					// cath the rest
					if (lastHash != null && sb.Length > 0)
					{
						// Stores the last group, which no hash change follows.
						pieces[lastHash] = sb.ToString().TrimEnd('\0', ' ');
					}
				});
			}

			// update cursors table
			foreach (DataRow row in dataTable.Rows)
			{
				// hash_value may be null for OPEN PL/SQL Cursors
				object oHashValue = row["hash_value"];
				if (oHashValue != DBNull.Value)
				{
					string hash = oHashValue.ToString();
					// A hash that returned no pieces gets an empty string. Rows with a null hash
					// keep DBNull.
					row[dataTable.Columns.Count - 1] = pieces.ContainsKey(hash) ? pieces[hash] : string.Empty;
				}
			}

			// mark data as unchanged
			dataTable.AcceptChanges();
		}

		private string GetKillSessionQuery(eSessionState state, string sid, string serial, string instId = null)
		{
			string standardQuery = state == eSessionState.Kill ?
					instId == null ? "ALTER SYSTEM KILL SESSION '{0}, {1}'" : "ALTER SYSTEM KILL SESSION '{0}, {1}, @{2}'"
					: "ALTER SYSTEM DISCONNECT SESSION '{0}, {1}' POST_TRANSACTION";
			return string.Format(CultureInfo.InvariantCulture, standardQuery, sid, serial, instId);
		}

		/// <summary>
		/// inAction is reset in finally even when ExecuteNonQuery throws; in that case the
		/// exception propagates and no refresh happens. UpdateManager runs only after the user has
		/// confirmed, and it runs outside the try block, after the flag is cleared.
		/// </summary>
		private void ChangeSessionState(eSessionState state)
		{
			bool needUpdate = false;
			inAction = true;
			try
			{
				if (dgSessionsView.FocusedRowHandle != GridControl.InvalidRowHandle)
				{
					// prepare confirmation message
					string messageFormat = state == eSessionState.Kill ?
						DbForge.SR.SessionManagerKillSession :
						DbForge.Oracle.OracleSR.SessionManagerDisconnectSession;

					// confirm
					if (ServiceManager.Messages.AskQuestion(this, messageFormat, DbForge.SR.SessionManager))
					{
						needUpdate = true;
						// get parameters
						string sid = dgSessionsView.GetRowCellValue(dgSessionsView.FocusedRowHandle, SessionsColSid).ToString();
						string serial = dgSessionsView.GetRowCellValue(dgSessionsView.FocusedRowHandle, SessionsColSerial).ToString();
						// INST_ID exists only in tables filled by the multi-instance queries, so
						// its presence selects the three-part kill form.
						string instId = dataSet.Tables[SessionsTableName].Columns[SessionsColInstId] != null ?
							dgSessionsView.GetRowCellValue(dgSessionsView.FocusedRowHandle, SessionsColInstId).ToString() : null;

						// create and execute sql
						string sql = GetKillSessionQuery(state, sid, serial, instId);
						ExecuteNonQuery(sql);
					}
				}
			}
			finally
			{
				inAction = false;
			}
			if (needUpdate)
				UpdateManager();
		}

		/// <summary>
		/// Kills every loaded session whose USERNAME equals the focused row's user name exactly.
		/// Each session gets its own statement, run in table order, and a failing statement stops
		/// the remaining ones.
		/// </summary>
		private void KillUser()
		{
			bool needUpdate = false;
			inAction = true;
			try
			{
				if (dgSessionsView.FocusedRowHandle != GridControl.InvalidRowHandle)
				{
					// get parameters
					string username = dgSessionsView.GetRowCellValue(dgSessionsView.FocusedRowHandle, SessionsColUsername).ToString();
					// prepare confirmation message
					string message = DbForge.SR.SessionManagerKillUser;

					// confirm
					if (ServiceManager.Messages.AskQuestion(this, string.Format(CultureInfo.CurrentCulture, message, username), DbForge.SR.SessionManager))
					{
						needUpdate = true;

						// This walks the rows of the DataTable, not the grid, so sessions hidden
						// by a grid filter are matched as well.
						foreach (DataRow row in dataSet.Tables[SessionsTableName].Rows)
						{
							object oUserName = row[SessionsColUsername];
							// A session without a user name (DBNull) belongs to no user.
							if (oUserName != null && oUserName != DBNull.Value && oUserName.ToString() == username)
							{
								// instId is passed as null, so the two-part kill form is used for
								// every row.
								string sql = GetKillSessionQuery(eSessionState.Kill, row[SessionsColSid].ToString(), row[SessionsColSerial].ToString(), null);

								// create and execute sql
								ExecuteNonQuery(sql);
							}
						}
					}
				}
			}
			finally
			{
				inAction = false;
			}
			if (needUpdate)
				UpdateManager();
		}

		/// <summary>
		/// For example, sid 25, serial 1031 and enable give the block "BEGIN
		/// SYS.DBMS_SYSTEM.SET_SQL_TRACE_IN_SESSION(25, 1031, true); END;". Confirmation, the
		/// inAction handling and the refresh follow the same pattern as ChangeSessionState.
		/// </summary>
		private void SetSqlTrace(bool enable)
		{
			bool needUpdate = false;
			inAction = true;
			try
			{
				if (dgSessionsView.FocusedRowHandle != GridControl.InvalidRowHandle)
				{
					// prepare confirmation message
					string message = enable ? Devart.DbForge.Oracle.OracleSR.SessionManagerTraceEnable :
						Devart.DbForge.Oracle.OracleSR.SessionManagerTraceDisable;

					// confirm
					if (ServiceManager.Messages.AskQuestion(this, message, Devart.DbForge.SR.SessionManager))
					{
						needUpdate = true;
						// get parameters
						string sid = dgSessionsView.GetRowCellValue(dgSessionsView.FocusedRowHandle, SessionsColSid).ToString();
						string serial = dgSessionsView.GetRowCellValue(dgSessionsView.FocusedRowHandle, SessionsColSerial).ToString();

						// create and execute sql
						string sql = string.Format("BEGIN SYS.DBMS_SYSTEM.SET_SQL_TRACE_IN_SESSION({0}, {1}, {2}); END;", sid, serial,
						enable ? "true" : "false");
						ExecuteNonQuery(sql);
					}
				}
			}
			finally
			{
				inAction = false;
			}
			if (needUpdate)
				UpdateManager();
		}

		private void UpdateSqlText()
		{
			if (dgAdditionalView.FocusedRowHandle != GridControl.InvalidRowHandle && !dgAdditionalView.IsGroupRow(dgSessionsView.FocusedRowHandle))
			{
				try
				{
					// From version number 100000, SQL_FULLTEXT comes straight from V$SQL and is
					// cast to OracleLob. Below that, FillSqlFullText stored it as a string. Any
					// exception while reading the cell clears the pane instead of propagating.
					if (ConnectionSupport.ServerInformation.ServerVersionNumber >= 100000)
					{
						OracleLob lob = (OracleLob)dgAdditionalView.GetRowCellValue(dgAdditionalView.FocusedRowHandle, ColSqlFulltext);
						SetSqlText(lob.IsNull ? null : lob.ToString());
					}
					else
					{
						SetSqlText(dgAdditionalView.GetRowCellValue(dgAdditionalView.FocusedRowHandle, ColSqlFulltext) as string);
					}
				}
				catch
				{
					SetSqlText(string.Empty);
				}
			}
			else
			{
				SetSqlText(string.Empty);
			}
		}

		#region ColumnOptions

		/// <summary>
		/// Takes a snapshot only when the grid is still bound to the statistics table. Entries are
		/// appended; RestoreColumnsOptions empties the list.
		/// </summary>
		private void ColumnsItemInfo()
		{
			if (dgAdditional.DataSource == null)
				return;
			if (((DataTable)dgAdditional.DataSource).TableName == StatisticsTableName)
			{
				if (cStatisticsTableColumns == null)
					cStatisticsTableColumns = new ArrayList();
				foreach (GridColumn c in dgAdditionalView.Columns)
				{
					cStatisticsTableColumns.Add(new Devart.Shell.Controls.ColumnInfo(c));
				}
			}
		}

		private void RestoreColumnsOptions()
		{
			if (dgAdditional.DataSource == null)
				return;
			if (((DataTable)dgAdditional.DataSource).TableName == CursorsTableName)
			{
				if (focusedCursor != null)
				{
					DataTable table = dataSet.Tables[CursorsTableName];
					// GetRowIndex returns a DataTable row index, or -1 when there is no match.
					// GetRowHandle converts that index to a grid handle. When the remembered key
					// is gone, the first row is focused and the key is forgotten.
					int index = SessionManager.GetRowIndex(table, CursorsColHashValue, focusedCursor);
					focusedCursor = index == -1 ? null : table.Rows[index][CursorsColHashValue];
					index = dgAdditionalView.GetRowHandle(index == -1 ? 0 : index);
					dgAdditionalView.FocusedRowHandle = index;
				}
			}
			else if (cStatisticsTableColumns != null && ((DataTable)dgAdditional.DataSource).TableName == StatisticsTableName)
			{
				// The saved settings are applied only when the column count is unchanged. Applying
				// stops at the first ColumnInfo whose Update returns false.
				if (dgAdditionalView.Columns.Count == cStatisticsTableColumns.Count)
				{
					for (int i = 0; i < dgAdditionalView.Columns.Count; i++)
					{
						if (!((Devart.Shell.Controls.ColumnInfo)cStatisticsTableColumns[i]).Update(dgAdditionalView.Columns[i]))
							break;
					}
				}

				// The list is emptied whether or not the settings were applied, so the next
				// ColumnsItemInfo starts fresh.
				cStatisticsTableColumns.Clear();

				if (focusedStatisticsRow != null)
				{
					DataTable table = dataSet.Tables[StatisticsTableName];
					int index = SessionManager.GetRowIndex(table, StatisticsColStatName, focusedStatisticsRow);
					focusedStatisticsRow = index == -1 ? null : table.Rows[index][StatisticsColStatName];
					index = dgAdditionalView.GetRowHandle(index == -1 ? 0 : index);
					dgAdditionalView.FocusedRowHandle = index;
				}
			}
		}

		private void DataSourceChanged(object sender, EventArgs e)
		{
			// Column headers are hidden when nothing is bound, so an empty grid shows no header
			// row.
			dgAdditionalView.OptionsView.ShowColumnHeaders = dgAdditional.DataSource != null;
		}

		private void btnDisconnectSession_ItemClick(object sender, ItemClickEventArgs e)
		{
			ChangeSessionState(eSessionState.Disconnect);
		}

		private void miTraceEnable_Click(object sender, ItemClickEventArgs e)
		{
			SetSqlTrace(true);
		}

		private void miTraceDisable_Click(object sender, ItemClickEventArgs e)
		{
			SetSqlTrace(false);
		}

		private void btAdditional_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// Cells holding byte arrays in the sessions grid are shown as hex text instead of the
			// default display.
			byte[] value = e.CellValue as byte[];
			if (value != null)
			{
				e.DisplayText = Devart.Shell.Common.Utils.MiscUtils.ToHex(value, false);
			}
		}

		private void tcAdditional_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			// The grid is moved to the new tab with the focus handler detached, so the move does
			// not record a focused row. The newly selected tab is then loaded if needed and
			// rebound.
			dgAdditionalView.FocusedRowChanged -= new FocusedRowChangedEventHandler(this.dgAdditionalView_FocusedRowChanged);
			try
			{
				btnAdditional_SelectedIndexChanged();
			}
			finally
			{
				dgAdditionalView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.dgAdditionalView_FocusedRowChanged);
			}
			LoadAdditional();
			AfterUpdateAdditional();
		}

		private void btnAdditional_SelectedIndexChanged()
		{
			// Adding dgAdditional to a new control collection removes it from its previous parent.
			// On the Cursors tab it sits in pnAreaCursors, beside the splitter and edSqlText.
			switch (tcAdditional.SelectedTabPageIndex)
			{
				case 0:
					pnAreaCursors.Controls.Add(dgAdditional);
					break;
				case 1:
					tpStatistics.Controls.Add(dgAdditional);
					break;
			}
		}

		private void splitterCursors_Paint(object sender, PaintEventArgs e)
		{
			// Width - 1 and Height - 1 keep the one-pixel border inside the splitter's bounds.
			e.Graphics.FillRectangle(SystemBrushes.Control, 0, 0, splitterCursors.Width - 1, splitterCursors.Height - 1);
			Pen pen = new Pen(SystemColors.ControlDark, 1);
			e.Graphics.DrawRectangle(pen, 0, 0, splitterCursors.Width - 1, splitterCursors.Height - 1);
		}

		private void dgAdditionalView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// On the Cursors tab, a focus change also refreshes the SQL text pane and records
			// HASH_VALUE. On the Statistics tab it only records STAT_NAME.
			if (tcAdditional.SelectedTabPageIndex == 0)
			{
				UpdateSqlText();
				if (dgAdditionalView.FocusedRowHandle != GridControl.InvalidRowHandle)
					focusedCursor = dgAdditionalView.GetRowCellValue(dgAdditionalView.FocusedRowHandle, CursorsColHashValue);
			}
			else if (tcAdditional.SelectedTabPageIndex == 1)
			{
				if (dgAdditionalView.FocusedRowHandle != GridControl.InvalidRowHandle)
					focusedStatisticsRow = dgAdditionalView.GetRowCellValue(dgAdditionalView.FocusedRowHandle, StatisticsColStatName);
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the Oracle-specific buttons, tabs and grid and wires them into the inherited
		/// barManager, toolBar, popupMenu, pnAreaAdditional and dgSessionsView. The buttons start
		/// disabled until UpdateButtons enables them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.btDisconnectSession = new BarButtonItem();
			this.miDisconnectSession = new BarButtonItem();
			this.btTraceEnable = new BarButtonItem();
			this.miTraceEnable = new BarButtonItem();
			this.btTraceDisable = new BarButtonItem();
			this.miTraceDisable = new BarButtonItem();
			this.tcAdditional = new XtraTabControl();
			this.tpCursors = new XtraTabPage();
			this.tpStatistics = new XtraTabPage();
			this.pnAreaCursors = new Panel();
			this.splitterCursors = new Splitter();
			this.dgAdditional = new GridControl();
			this.dgAdditionalView = new GridView();
			((ISupportInitialize)(this.barManager)).BeginInit();
			((ISupportInitialize)(this.popupMenu)).BeginInit();
			((ISupportInitialize)(this.dgAdditional)).BeginInit();
			((ISupportInitialize)(this.dgAdditionalView)).BeginInit();
			this.tcAdditional.SuspendLayout();
			this.tpCursors.SuspendLayout();
			this.tpStatistics.SuspendLayout();
			this.pnAreaCursors.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgSessionsView
			// 
			this.dgSessionsView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.btAdditional_CustomDrawCell);
			// 
			// pnAreaAdditional
			// 
			this.pnAreaAdditional.Controls.Add(this.tcAdditional);
			// 
			// barManager
			// 
			this.barManager.Items.AddRange(new BarItem[] {
				this.miDisconnectSession,
				this.btDisconnectSession,
				this.miTraceEnable,
				this.btTraceEnable,
				this.miTraceDisable,
				this.btTraceDisable});
			// 
			// toolBar
			// 
			this.toolBar.LinksPersistInfo.Insert(2, new LinkPersistInfo(this.btDisconnectSession));
			this.toolBar.LinksPersistInfo.Insert(4, new LinkPersistInfo(this.btTraceEnable, true));
			this.toolBar.LinksPersistInfo.Insert(5, new LinkPersistInfo(this.btTraceDisable));
			// 
			// btDisconnectSession
			// 
			this.btDisconnectSession.Caption = "Disconnect Session";
			this.btDisconnectSession.Enabled = false;
			this.btDisconnectSession.Hint = "Disconnect Session";
			this.btDisconnectSession.Id = 17;
			this.btDisconnectSession.Name = "btDisconnectSession";
			this.btDisconnectSession.ItemClick += new ItemClickEventHandler(this.btnDisconnectSession_ItemClick);
			// 
			// miDisconnectSession
			// 
			this.miDisconnectSession.Caption = "Disconnect Session";
			this.miDisconnectSession.Hint = "Disconnect Session";
			this.miDisconnectSession.Enabled = false;
			this.miDisconnectSession.ItemClick += new ItemClickEventHandler(this.btnDisconnectSession_ItemClick);
			// 
			// btTraceEnable
			// 
			this.btTraceEnable.Enabled = false;
			this.btTraceEnable.Caption = "Enable SQL Trace";
			this.btTraceEnable.Hint = "Enable SQL Trace";
			this.btTraceEnable.Id = 18;
			this.btTraceEnable.Name = "btTraceEnable";
			this.btTraceEnable.ItemClick += new ItemClickEventHandler(this.miTraceEnable_Click);
			// 
			// miTraceEnable
			// 
			this.miTraceEnable.Caption = "Enable SQL Trace";
			this.miTraceEnable.Hint = "Enable SQL Trace";
			this.miTraceEnable.Enabled = false;
			this.miTraceEnable.ItemClick += new ItemClickEventHandler(this.miTraceEnable_Click);
			// 
			// btTraceDisable
			// 
			this.btTraceDisable.Caption = "Disable SQL Trace";
			this.btTraceDisable.Hint = "Disable SQL Trace";
			this.btTraceDisable.Enabled = false;
			this.btTraceDisable.Id = 19;
			this.btTraceDisable.Name = "btTraceDisable";
			this.btTraceDisable.ItemClick += new ItemClickEventHandler(this.miTraceDisable_Click);
			// 
			// miTraceDisable
			// 
			this.miTraceDisable.Caption = "Disable SQL Trace";
			this.miTraceDisable.Hint = "Disable SQL Trace";
			this.miTraceDisable.Enabled = false;
			this.miTraceDisable.ItemClick += new ItemClickEventHandler(this.miTraceDisable_Click);
			// 
			// popupMenu
			// 
			this.popupMenu.LinksPersistInfo.Insert(2, new LinkPersistInfo(this.btDisconnectSession));
			this.popupMenu.LinksPersistInfo.Insert(4, new LinkPersistInfo(this.btTraceEnable, true));
			this.popupMenu.LinksPersistInfo.Insert(5, new LinkPersistInfo(this.btTraceDisable));
			// 
			// tcAdditional
			// 
			this.tcAdditional.Dock = DockStyle.Fill;
			this.tcAdditional.Name = "tcAdditional";
			this.tcAdditional.Location = new Point(4, 4);
			this.tcAdditional.Size = new Size(568, 144);
			this.tcAdditional.TabIndex = 1;
			this.tcAdditional.TabPages.AddRange(new XtraTabPage[] {
				this.tpCursors,
				this.tpStatistics});
			this.tcAdditional.SelectedPageChanged += new TabPageChangedEventHandler(this.tcAdditional_SelectedPageChanged);
			// 
			// tpCursors
			// 
			this.tpCursors.Controls.Add(this.edSqlText);
			this.tpCursors.Controls.Add(this.splitterCursors);
			this.tpCursors.Controls.Add(this.pnAreaCursors);
			this.tpCursors.Location = new Point(0, 25);
			this.tpCursors.Name = "tpCursors";
			this.tpCursors.Size = new Size(562, 118);
			this.tpCursors.Text = "Cursors";
			this.tpCursors.Visible = false;
			// 
			// tpStatistics
			// 
			this.tpStatistics.AutoScroll = true;
			this.tpStatistics.Location = new Point(0, 25);
			this.tpStatistics.Name = "tpStatistics";
			this.tpStatistics.Size = new Size(288, 315);
			this.tpStatistics.Text = "Statistics";
			this.tpStatistics.Visible = false;
			// 
			// pnAreaCursors
			// 
			this.pnAreaCursors.AutoScroll = true;
			this.pnAreaCursors.BorderStyle = BorderStyle.None;
			this.pnAreaCursors.Dock = DockStyle.Left;
			this.pnAreaCursors.Location = new Point(0, 0);
			this.pnAreaCursors.Name = "pnAreaCursors";
			this.pnAreaCursors.Size = new Size(600, 118);
			// 
			// splitterCursors
			// 
			this.splitterCursors.Dock = DockStyle.Left;
			this.splitterCursors.Location = new Point(600, 0);
			this.splitterCursors.MinSize = 40;
			this.splitterCursors.Name = "splitterCursors";
			this.splitterCursors.Size = new Size(4, 118);
			this.splitterCursors.Paint += new PaintEventHandler(this.splitterCursors_Paint);
			// 
			// dgAdditional
			// 
			this.dgAdditional.Dock = DockStyle.Fill;
			this.dgAdditional.DataSource = null;
			this.dgAdditional.EmbeddedNavigator.Name = "";
			this.dgAdditional.Location = new Point(0, 0);
			this.dgAdditional.MainView = this.dgAdditionalView;
			this.dgAdditional.Name = "dgAdditional";
			this.dgAdditional.Size = new Size(600, 118);
			this.dgAdditional.TabIndex = 2;
			this.dgAdditional.ViewCollection.AddRange(new BaseView[] {
				this.dgAdditionalView});
			this.dgAdditional.DataSourceChanged += new EventHandler(this.DataSourceChanged);
			// 
			// dgAdditionalView
			// 
			this.dgAdditionalView.FocusRectStyle = DrawFocusRectStyle.None;
			this.dgAdditionalView.GridControl = this.dgAdditional;
			this.dgAdditionalView.Name = "dgAdditionalView";
			this.dgAdditionalView.OptionsBehavior.Editable = false;
			this.dgAdditionalView.OptionsCustomization.AllowColumnMoving = false;
			this.dgAdditionalView.OptionsCustomization.AllowFilter = false;
			this.dgAdditionalView.OptionsCustomization.AllowSort = false;
			this.dgAdditionalView.OptionsNavigation.UseTabKey = false;
			this.dgAdditionalView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.dgAdditionalView.OptionsMenu.EnableColumnMenu = false;
			this.dgAdditionalView.OptionsView.ShowGroupPanel = false;
			this.dgAdditionalView.OptionsView.ShowColumnHeaders = false;
			this.dgAdditionalView.OptionsView.ShowIndicator = false;
			this.dgAdditionalView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.dgAdditionalView_FocusedRowChanged);
			// 
			// timerNavigation
			// 
			this.timerNavigation.Interval = 100;
			this.tcAdditional.ResumeLayout(false);
			this.tpCursors.ResumeLayout(false);
			this.tpStatistics.ResumeLayout(false);
			this.pnAreaCursors.ResumeLayout(false);
			((ISupportInitialize)(this.barManager)).EndInit();
			((ISupportInitialize)(this.popupMenu)).EndInit();
			((ISupportInitialize)(this.dgAdditional)).EndInit();
			((ISupportInitialize)(this.dgAdditionalView)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Overwrites the fixed captions and hints from InitializeComponent with resource strings,
		/// so it must run after InitializeComponent.
		/// </summary>
		private void InitializeComponent2()
		{
			btDisconnectSession.Caption = Devart.DbForge.Oracle.OracleSessionManagerRes.OracleSessionManager_btDisconnectSession_Caption;
			btDisconnectSession.Hint = Devart.DbForge.Oracle.OracleSessionManagerRes.OracleSessionManager_btDisconnectSession_Hint;
			miDisconnectSession.Caption = Devart.DbForge.Oracle.OracleSessionManagerRes.OracleSessionManager_miDisconnectSession_Caption;
			miDisconnectSession.Hint = Devart.DbForge.Oracle.OracleSessionManagerRes.OracleSessionManager_miDisconnectSession_Hint;
			btTraceEnable.Caption = Devart.DbForge.Oracle.OracleSessionManagerRes.OracleSessionManager_btTraceEnable_Caption;
			btTraceEnable.Hint = Devart.DbForge.Oracle.OracleSessionManagerRes.OracleSessionManager_btTraceEnable_Hint;
			miTraceEnable.Caption = Devart.DbForge.Oracle.OracleSessionManagerRes.OracleSessionManager_miTraceEnable_Caption;
			miTraceEnable.Hint = Devart.DbForge.Oracle.OracleSessionManagerRes.OracleSessionManager_miTraceEnable_Hint;
			btTraceDisable.Caption = Devart.DbForge.Oracle.OracleSessionManagerRes.OracleSessionManager_btTraceDisable_Caption;
			btTraceDisable.Hint = Devart.DbForge.Oracle.OracleSessionManagerRes.OracleSessionManager_btTraceDisable_Hint;
			miTraceDisable.Caption = Devart.DbForge.Oracle.OracleSessionManagerRes.OracleSessionManager_miTraceDisable_Caption;
			miTraceDisable.Hint = Devart.DbForge.Oracle.OracleSessionManagerRes.OracleSessionManager_miTraceDisable_Hint;
			tpCursors.Text = Devart.DbForge.Oracle.OracleSessionManagerRes.OracleSessionManager_tpCursors_Text;
			tpStatistics.Text = Devart.DbForge.Oracle.OracleSessionManagerRes.OracleSessionManager_tpStatistics_Text;
		}
	}
}
