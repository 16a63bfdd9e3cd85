using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Devart.DbForge.SessionManager
{
	/// <summary>
	/// The module of a provider's Session Manager: it makes the tool window of its id.
	/// </summary>
	public abstract class SessionManagerModule : ToolWindowModule
	{
	}

	/// <summary>
	/// The Session Manager tool window, on the Database Explorer's current connection: the server's sessions
	/// (Refresh reads them anew; Show All switches to every column), the details of the focused session below
	/// them, and the actions on sessions. A provider fills the tables and runs the actions.
	/// </summary>
	public class SessionManager : UserControl, IToolWindowControl, IHelpKeywordProvider
	{
		private const string SessionsTableName = "Sessions";

		/// <summary>
		/// The columns of the sessions grid shown while not every column is asked for.
		/// </summary>
		protected static readonly List<string> allowedSessionColumns = new List<string>();

		private readonly IIocContainer container;
		private readonly Guid providerId;
		private readonly IContainer managerComponents = new Container();
		private readonly GridControl dgSessions = new GridControl();
		private readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
		private readonly BarButtonItem btRefresh = new BarButtonItem();
		private readonly BarButtonItem btKillSession = new BarButtonItem();
		private readonly BarButtonItem btFullSessions = new BarButtonItem();
		private readonly BarButtonItem miRefresh = new BarButtonItem();
		private readonly BarButtonItem miKillSession = new BarButtonItem();
		private IToolWindow window;

		protected readonly DataSet dataSet = new DataSet();
		protected readonly GridView dgSessionsView = new GridView();
		protected readonly BarManager barManager;
		protected readonly Bar toolBar = new Bar();
		protected readonly PopupMenu popupMenu;
		protected readonly BarButtonItem btKillUser = new BarButtonItem();
		protected readonly BarButtonItem miKillUser = new BarButtonItem();
		protected readonly Panel pnAreaAdditional = new Panel();
		protected readonly TextBox edSqlText = new TextBox();
		protected readonly Timer timerNavigation;

		/// <summary>
		/// The column that tells sessions apart, by which the focused one is kept across a refresh.
		/// </summary>
		protected string idColumnName;

		/// <summary>
		/// Set while an action on sessions runs.
		/// </summary>
		protected bool inAction;

		/// <summary>
		/// Whether the sessions grid shows every column of the sessions.
		/// </summary>
		protected bool fullSessions;

		public SessionManager(IIocContainer container, Guid providerId)
		{
			this.container = container;
			this.providerId = providerId;
			barManager = new BarManager(managerComponents);
			popupMenu = new PopupMenu(managerComponents) { Manager = barManager };
			timerNavigation = new Timer(managerComponents);

			btRefresh.Caption = miRefresh.Caption = "Refresh";
			btKillSession.Caption = miKillSession.Caption = "Kill Session";
			btKillUser.Caption = miKillUser.Caption = "Kill User";
			btFullSessions.Caption = "Show All Columns";
			btRefresh.Name = "btRefresh";
			btKillSession.Name = "btKillSession";
			btKillUser.Name = "btKillUser";
			btFullSessions.Name = "btFullSessions";
			btRefresh.ItemClick += (sender, e) => UpdateManager();
			miRefresh.ItemClick += (sender, e) => UpdateManager();
			btKillSession.ItemClick += (sender, e) => RunAction(ActionKillSession);
			miKillSession.ItemClick += (sender, e) => RunAction(ActionKillSession);
			btKillUser.ItemClick += (sender, e) => RunAction(ActionKillUser);
			miKillUser.ItemClick += (sender, e) => RunAction(ActionKillUser);
			btFullSessions.ItemClick += (sender, e) =>
			{
				fullSessions = !fullSessions;
				UpdateManager();
			};
			barManager.Items.AddRange(new BarItem[] { btRefresh, btKillSession, btKillUser, btFullSessions, miRefresh, miKillSession, miKillUser });
			toolBar.BarName = "toolBar";
			toolBar.DockStyle = BarDockStyle.Top;
			toolBar.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(btRefresh), new LinkPersistInfo(btKillSession), new LinkPersistInfo(btKillUser), new LinkPersistInfo(btFullSessions, true) });
			popupMenu.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(miKillSession), new LinkPersistInfo(miKillUser), new LinkPersistInfo(miRefresh, true) });
			barManager.Bars.Add(toolBar);

			dgSessions.Name = "dgSessions";
			dgSessions.Dock = DockStyle.Fill;
			dgSessions.MainView = dgSessionsView;
			dgSessionsView.OptionsBehavior.Editable = false;
			dgSessionsView.OptionsView.ColumnAutoWidth = false;
			dgSessionsView.FocusedRowChanged += SessionsView_FocusedRowChanged;
			foreach (Control surface in dgSessions.Controls)
				surface.MouseUp += Sessions_MouseUp;
			edSqlText.Name = "edSqlText";
			edSqlText.Dock = DockStyle.Fill;
			edSqlText.Multiline = true;
			edSqlText.ReadOnly = true;
			edSqlText.ScrollBars = ScrollBars.Both;
			edSqlText.Font = new Font(FontFamily.GenericMonospace, 9f);
			pnAreaAdditional.Name = "pnAreaAdditional";
			pnAreaAdditional.Dock = DockStyle.Fill;
			timerNavigation.Tick += TimerNavigation_Tick;
			split.Panel1.Controls.Add(dgSessions);
			split.Panel2.Controls.Add(pnAreaAdditional);
			Controls.Add(split);
			barManager.Form = this;
		}

		public event EventHandler Activated;

		protected IIocContainer Container
		{
			get { return container; }
		}

		/// <summary>
		/// The session of the connection whose sessions are shown; null while there is none.
		/// </summary>
		protected IDataConnectionSupport ConnectionSupport { get; private set; }

		/// <summary>
		/// Whether Show All Columns is offered.
		/// </summary>
		protected bool AllowFullSessionInformation { get; set; }

		public string HelpKeyword { get; set; }

		public Size FloatingSize
		{
			get { return new Size(700, 450); }
		}

		public string UIContext
		{
			get { return "SessionManager"; }
		}

		public IToolWindow Window
		{
			get { return window; }
			set
			{
				window = value;
				if (window != null)
					window.Caption = SR.SessionManager;
			}
		}

		/// <summary>
		/// Shows the sessions of the current connection when it is not the one shown.
		/// </summary>
		public void OnToolWindowActivated()
		{
			Activated?.Invoke(this, EventArgs.Empty);
			if (CurrentConnectionSupport() != ConnectionSupport)
				UpdateManager();
		}

		public void OnToolWindowClosed()
		{
		}

		public bool OnToolWindowClosing()
		{
			return true;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			InitializeToolbar();
			UpdateButtons();
		}

		private IDataConnectionSupport CurrentConnectionSupport()
		{
			IDataConnection connection = DataConnectionUtils.GetCurrentConnection();
			return connection != null && connection.Provider == providerId ? connection.ConnectionSupport : null;
		}

		protected void OpenConnection()
		{
			if (ConnectionSupport != null && !ConnectionSupport.IsOpen)
				ConnectionSupport.Open();
		}

		#region Overridables

		protected virtual void InitializeToolbar()
		{
			barManager.Images = ServiceManager.Images.ImageList;
			btRefresh.ImageIndex = miRefresh.ImageIndex = ServiceManager.Images.GetImageIndex(1001);
			btKillSession.ImageIndex = miKillSession.ImageIndex = ServiceManager.Images.GetImageIndex(1700);
			btKillUser.ImageIndex = miKillUser.ImageIndex = ServiceManager.Images.GetImageIndex(1701);
		}

		protected virtual void UpdateButtons()
		{
			bool connected = ConnectionSupport != null && !inAction;
			bool session = connected && ConnectionSupport.IsOpen && dgSessionsView.FocusedRowHandle != GridControl.InvalidRowHandle;
			btRefresh.Enabled = miRefresh.Enabled = connected;
			btFullSessions.Enabled = connected && AllowFullSessionInformation;
			btKillSession.Enabled = miKillSession.Enabled = session;
			btKillUser.Enabled = miKillUser.Enabled = session;
		}

		protected virtual void DoUpdateSessions()
		{
			OpenConnection();
		}

		protected virtual void DoUpdateAdditional()
		{
		}

		protected virtual void AfterUpdateAdditional()
		{
		}

		protected virtual void DoClearAdditional()
		{
			SetSqlText(string.Empty);
		}

		/// <summary>
		/// The caption of a column.
		/// </summary>
		protected virtual string GetColumnName(string fieldName)
		{
			return fieldName;
		}

		protected virtual void CustomizeColumns(string tableName)
		{
		}

		protected virtual void ActionKillSession()
		{
		}

		protected virtual void ActionKillUser()
		{
		}

		/// <summary>
		/// The error to show for one that reading or changing the sessions raised.
		/// </summary>
		protected virtual Exception ProcessError(Exception exception)
		{
			return exception;
		}

		#endregion

		/// <summary>
		/// Reads the sessions of the current connection anew, keeping the focused session, and its details.
		/// </summary>
		public void UpdateManager()
		{
			timerNavigation.Stop();
			IDataConnectionSupport current = CurrentConnectionSupport();
			object focused = current == ConnectionSupport && dgSessionsView.FocusedRowHandle != GridControl.InvalidRowHandle ? dgSessionsView.GetRowCellValue(dgSessionsView.FocusedRowHandle, idColumnName) : null;
			ConnectionSupport = current;
			try
			{
				ClearTable(SessionsTableName);
				if (ConnectionSupport != null)
					DoUpdateSessions();
				DataTable sessions = dataSet.Tables[SessionsTableName];
				dgSessions.DataSource = sessions;
				dgSessionsView.PopulateColumns();
				foreach (GridColumn column in dgSessionsView.Columns)
					column.Visible = fullSessions || allowedSessionColumns.Contains(column.FieldName);
				CustomizeColumns(SessionsTableName);
				int index = sessions != null && focused != null ? GetRowIndex(sessions, idColumnName, focused) : -1;
				dgSessionsView.FocusedRowHandle = dgSessionsView.GetRowHandle(Math.Max(index, 0));
				timerNavigation.Stop();
				UpdateAdditional();
			}
			catch (Exception ex)
			{
				dgSessions.DataSource = null;
				DoClearAdditional();
				ServiceManager.HandleException(this, ex);
			}
			finally
			{
				UpdateButtons();
			}
		}

		/// <summary>
		/// Reads the details of the focused session.
		/// </summary>
		private void UpdateAdditional()
		{
			try
			{
				if (ConnectionSupport == null || dgSessionsView.FocusedRowHandle == GridControl.InvalidRowHandle)
					DoClearAdditional();
				else
				{
					DoUpdateAdditional();
					AfterUpdateAdditional();
				}
			}
			catch (Exception ex)
			{
				DoClearAdditional();
				ServiceManager.HandleException(this, ex);
			}
		}

		private void RunAction(Action action)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				ServiceManager.HandleException(this, ex);
			}
			finally
			{
				UpdateButtons();
			}
		}

		/// <summary>
		/// Reads the query's rows into the table of that name, made anew.
		/// </summary>
		protected void FillTable(string tableName, string sql)
		{
			OpenConnection();
			DataTable table = new DataTable(tableName);
			try
			{
				QueryHelper.ExecuteReader(ConnectionSupport, sql, reader =>
				{
					for (int i = 0; i < reader.FieldCount; i++)
						table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
					object[] values = new object[reader.FieldCount];
					while (reader.Read())
					{
						reader.GetValues(values);
						table.Rows.Add(values);
					}
				});
			}
			catch (Exception ex)
			{
				throw ProcessError(ex);
			}
			table.AcceptChanges();
			ClearTable(tableName);
			dataSet.Tables.Add(table);
		}

		protected void ClearTable(string tableName)
		{
			if (dataSet.Tables.Contains(tableName))
				dataSet.Tables.Remove(tableName);
		}

		protected void ExecuteNonQuery(string sql)
		{
			OpenConnection();
			try
			{
				using (IDbCommand command = ConnectionSupport.CreateCommand(sql))
					command.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				throw ProcessError(ex);
			}
		}

		protected void SetSqlText(string text)
		{
			edSqlText.Text = (text ?? string.Empty).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
		}

		/// <summary>
		/// The index of the first row whose column holds the value; -1 when none does.
		/// </summary>
		protected static int GetRowIndex(DataTable table, string column, object value)
		{
			for (int i = 0; i < table.Rows.Count; i++)
				if (Equals(table.Rows[i][column], value))
					return i;
			return -1;
		}

		private void SessionsView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			timerNavigation.Stop();
			timerNavigation.Start();
			UpdateButtons();
		}

		private void TimerNavigation_Tick(object sender, EventArgs e)
		{
			timerNavigation.Stop();
			UpdateAdditional();
			UpdateButtons();
		}

		private void Sessions_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				popupMenu.ShowPopup(MousePosition);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				managerComponents.Dispose();
				dataSet.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
