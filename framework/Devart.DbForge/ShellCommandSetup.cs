using Devart.DbForge;
using Devart.Shell;
using Devart.Shell.Core.Interfaces.Services.Command;
using Devart.Shell.Integration.Interfaces;

namespace df
{
	/// <summary>
	/// Registers the commands of the studio's tools. A tool that is not part of this program
	/// registers nothing.
	/// </summary>
	public static class ShellCommandSetup
	{
		/// <summary>
		/// Database › Security Manager: the users, roles and profiles of the Database Explorer's
		/// current connection.
		/// </summary>
		public static void RegisterSecurityManagerCommands()
		{
			ServiceManager.Commands.AddCommand("SecurityManager", "SecurityManager", null, "Securit&y Manager", "Shows the users, roles and profiles of the server and edits them", 1600, CommandBehaviour.None);
			ServiceManager.CommandBars.AddBarControl(CommandBarControlType.MenuItem, "SecurityManager", "SecurityManager", "CRDatabaseMenu", 410);
			((ShellApplicationBase)ServiceManager.Shell).CommandTarget.RegisterCommandHandlers("SecurityManager", "SecurityManager", (ICommand c, ref CommandStatus s, object p) => ServiceManager.Windows.ShowToolWindow(Constants.OracleSecurityManagerToolWindowId), null);
		}

		/// <summary>
		/// Database › Session Manager: the sessions of the Database Explorer's current connection.
		/// </summary>
		public static void RegisterSessionManagerCommands()
		{
			ServiceManager.Commands.AddCommand("SessionManager", "SessionManager", null, "Session &Manager", "Shows the sessions of the server and manages them", 1700, CommandBehaviour.None);
			ServiceManager.CommandBars.AddBarControl(CommandBarControlType.MenuItem, "SessionManager", "SessionManager", "CRDatabaseMenu", 420);
			((ShellApplicationBase)ServiceManager.Shell).CommandTarget.RegisterCommandHandlers("SessionManager", "SessionManager", (ICommand c, ref CommandStatus s, object p) => ServiceManager.Windows.ShowToolWindow(Constants.OracleSessionManagerToolWindowId), null);
		}

		/// <summary>
		/// The Schema Export module's commands (when it is there): in Database › Export/Import, and in
		/// the context menu of the Database Explorer's connections and schemas.
		/// </summary>
		public static void RegisterSchemaExportImportCommands()
		{
			ICommandBarService bars = ServiceManager.CommandBars;
			bars.AddBarControl(CommandBarControlType.Button, "SchemaExportMenu", "SchemaExport", "ExportImportMenu", 100);
			bars.AddBarControl(CommandBarControlType.Button, "SchemaImportMenu", "SchemaExport", "ExportImportMenu", 200);
			bars.AddBarControl(CommandBarControlType.Button, "SchemaExport", "SchemaExport", DatabaseExplorerControl.PopupBar, 100);
			bars.AddBarControl(CommandBarControlType.Button, "SchemaImport", "SchemaExport", DatabaseExplorerControl.PopupBar, 200);
		}

		/// <summary>
		/// Database › Find Invalid Objects: the Invalid Object Manager, for the connection, schema or
		/// folder selected in the Database Explorer, else for the current connection.
		/// </summary>
		public static void RegisterFindInvalidObjectsCommands()
		{
			if (!ServiceManager.Features.IsAvailable("FindInvalidObjects"))
				return;
			ServiceManager.Commands.AddCommand("FindInvalidObjects", "FindInvalidObjects", null, "Find &Invalid Objects...", "Finds the invalid objects of a database and compiles them", 1356, CommandBehaviour.None);
			ServiceManager.CommandBars.AddBarControl(CommandBarControlType.MenuItem, "FindInvalidObjects", "FindInvalidObjects", "CRDatabaseMenu", 410);
			((ShellApplicationBase)ServiceManager.Shell).CommandTarget.RegisterCommandHandlers("FindInvalidObjects", "FindInvalidObjects", FindInvalidObjects, null);
		}

		private static void FindInvalidObjects(ICommand command, ref CommandStatus status, object parameter)
		{
			ICommand manager = ServiceManager.Commands.FindCommand("ShowCompileManager", "CompileManager");
			if (manager == null)
			{
				DbForgeUtils.ShowNotSupportedMessage(ErrorsRes.FeatureNotSupported);
				return;
			}
			INode selected = ((ExplorerService)ServiceManager.Container.Resolve<IExplorerService>()).SelectedNode;
			object context = selected != null && (selected is IDataConnection || selected.NodeObject is IDatabase || selected.NodeObject is IDbObjectCollection) ? selected : null;
			ServiceManager.Commands.InvokeCommand(manager, context);
		}

		public static void RegisterDiagramCommands() { }
		public static void RegisterDataReportLocalCommands() { }
		public static void RegisterDataReportReportDesignerLocalCommands() { }
		public static void RegisterDataReportShowLocalCommands() { }
		public static void RegisterVersionedSnapshotCommands() { }
		public static void RegisterSchemaDocumentEditorCommands() { }
		public static void RegisterSchemaSnapshotEditorCommands() { }
		public static void RegisterSchemaComparerDocumentEditorCommands() { }
		public static void RegisterSchemaSynchronizationEditorCommands() { }
		public static void RegisterDataSynchronizationEditorCommands() { }
		public static void RegisterDataComparerDocumentsLocalCommands() { }
		public static void RegisterTextCompareLocalCommands() { }
		public static void RegisterDataGeneratorCommands() { }
		public static void RegisterQueryProfilerCommands() { }
		public static void RegisterDataEditorCommands() { }
		public static void RegisterDocumenterCommands() { }
		public static void RegisterEventsMonitorCommands() { }
		public static void RegisterDataCommands() { }
		public static void RegisterExportImportUtilityCommands() { }
		public static void CreateCustomCommands(ICommandsIntegration registrator) { }
		public static void RegisterDiffSchemaCommands(ICommandHandlerRegistrator registrator) { }
	}

	/// <summary>
	/// The names of the database diagram's toolbar, command group and UI context.
	/// </summary>
	public sealed class DbDiagramUIConsts
	{
		public string ToolbarDbDiagram
		{
			get { return "ToolbarDbDiagram"; }
		}

		public string ToolbarDisplayNameDbDiagram
		{
			get { return "Database Diagram"; }
		}

		public string UIContextDbDiagram
		{
			get { return "DbDiagram"; }
		}

		public string GroupDbDiagram
		{
			get { return "GroupDbDiagram"; }
		}
	}
}
