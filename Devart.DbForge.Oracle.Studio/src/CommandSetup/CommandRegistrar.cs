/*
 * Sets up the database diagram toolbar and its menu entries, and the command handlers for the
 * documenter tool. RegisterDiagramToolbar adds the toolbar, binds it and two other command bars to
 * the diagram UI context, and fills it with tool commands. RegisterDocumenterHandlers wires
 * Execute and Status to DocumenterTool only when the Documenter feature is available. Execute
 * forwards to a separate Documenter command, and Status bases the enabled state on the current
 * connection.
 */
using System;
using df;
using Devart.DbForge;
using Devart.Shell;
using Devart.Shell.Core.Interfaces.Services.Command;

namespace CommandSetup
{
	internal static class CommandRegistrar
	{
		public static void RegisterDiagramToolbar()
		{
			// The diagram constants are resolved from the container registered for the Oracle
			// provider id, not from a global container.
			var dbDiagramUIConsts = Devart.Shell.IocContainerExtentions.Resolve<DbDiagramUIConsts>(ServiceManager.GetContainer(Devart.DbForge.Constants.OracleProviderId));
			var context = ServiceManager.GetService<IUIContextsService>();
			var commandBars = ServiceManager.CommandBars;
			commandBars.AddCommandBar(CommandBarType.ToolBar, dbDiagramUIConsts.ToolbarDbDiagram, dbDiagramUIConsts.ToolbarDisplayNameDbDiagram, null, 65540, false);
			context.BindCommandBar(dbDiagramUIConsts.ToolbarDbDiagram, dbDiagramUIConsts.UIContextDbDiagram);

			// Only the standalone IDE gets the NewDatabaseDiagram entry, and it gets it twice:
			// once in the File New menu and once in the Database menu.
			if (ServiceManager.Shell.IdeType == IdeType.Standalone)
			{
				commandBars.AddBarControl(CommandBarControlType.MenuItem, "NewDatabaseDiagram", dbDiagramUIConsts.GroupDbDiagram, "CRFileNew", 1030);
				commandBars.AddBarControl(CommandBarControlType.MenuItem, "NewDatabaseDiagram", dbDiagramUIConsts.GroupDbDiagram, "CRDatabaseMenu", 210);
			}

			// Each tool command goes into the diagram toolbar under GroupDbDiagram. The last
			// argument differs per entry and rises from 510 to 920 down the list.
			commandBars.AddBarControl(CommandBarControlType.MenuItem, "SelectTool", dbDiagramUIConsts.GroupDbDiagram, dbDiagramUIConsts.ToolbarDbDiagram, 510);
			commandBars.AddBarControl(CommandBarControlType.MenuItem, "TableTool", dbDiagramUIConsts.GroupDbDiagram, dbDiagramUIConsts.ToolbarDbDiagram, 610);
			commandBars.AddBarControl(CommandBarControlType.MenuItem, "ViewTool", dbDiagramUIConsts.GroupDbDiagram, dbDiagramUIConsts.ToolbarDbDiagram, 620);
			commandBars.AddBarControl(CommandBarControlType.MenuItem, "ProcedureTool", dbDiagramUIConsts.GroupDbDiagram, dbDiagramUIConsts.ToolbarDbDiagram, 630);
			commandBars.AddBarControl(CommandBarControlType.MenuItem, "FunctionTool", dbDiagramUIConsts.GroupDbDiagram, dbDiagramUIConsts.ToolbarDbDiagram, 640);
			commandBars.AddBarControl(CommandBarControlType.MenuItem, "RelationTool", dbDiagramUIConsts.GroupDbDiagram, dbDiagramUIConsts.ToolbarDbDiagram, 650);
			commandBars.AddBarControl(CommandBarControlType.MenuItem, "VirtualRelationTool", dbDiagramUIConsts.GroupDbDiagram, dbDiagramUIConsts.ToolbarDbDiagram, 655);
			commandBars.AddBarControl(CommandBarControlType.MenuItem, "ContainerTool", dbDiagramUIConsts.GroupDbDiagram, dbDiagramUIConsts.ToolbarDbDiagram, 660);
			commandBars.AddBarControl(CommandBarControlType.MenuItem, "NoteTool", dbDiagramUIConsts.GroupDbDiagram, dbDiagramUIConsts.ToolbarDbDiagram, 670);
			commandBars.AddBarControl(CommandBarControlType.MenuItem, "StampTool", dbDiagramUIConsts.GroupDbDiagram, dbDiagramUIConsts.ToolbarDbDiagram, 680);
			commandBars.AddBarControl(CommandBarControlType.MenuItem, "ImageTool", dbDiagramUIConsts.GroupDbDiagram, dbDiagramUIConsts.ToolbarDbDiagram, 690);
			commandBars.AddBarControl(CommandBarControlType.MenuItem, "ShowComments", dbDiagramUIConsts.GroupDbDiagram, dbDiagramUIConsts.ToolbarDbDiagram, 750);
			// ViewVRManager is the one entry whose group is the literal "Diagram" rather than
			// GroupDbDiagram.
			commandBars.AddBarControl(CommandBarControlType.MenuItem, "ViewVRManager", "Diagram", dbDiagramUIConsts.ToolbarDbDiagram, 850);
			commandBars.AddBarControl(CommandBarControlType.MenuItem, "Refresh", dbDiagramUIConsts.GroupDbDiagram, dbDiagramUIConsts.ToolbarDbDiagram, 910);
			commandBars.AddBarControl(CommandBarControlType.MenuItem, "StopRefresh", dbDiagramUIConsts.GroupDbDiagram, dbDiagramUIConsts.ToolbarDbDiagram, 920);

			// The layout menu and the Diagram command bar are bound to the same diagram UI context
			// as the toolbar.
			context.BindCommandBar("CRLayoutMenu", dbDiagramUIConsts.UIContextDbDiagram);

			context.BindCommandBar("Diagram", dbDiagramUIConsts.UIContextDbDiagram);
		}

		public static void RegisterDocumenterHandlers(ICommandHandlerRegistrator registrator)
		{
			ShellCommandSetup.RegisterDiffSchemaCommands(registrator);

			// Without the Documenter feature, DocumenterTool gets no handlers here. Among the
			// FeatureSetup lists, only the Enterprise one adds Documenter.
			if (ServiceManager.Features.IsAvailable("Documenter"))
			{
				registrator.RegisterCommandHandlers(
					"DocumenterTool",
					"Standard",
					Execute,
					Status);
			}
		}

		/// <summary>
		/// Looks up the Documenter command in the Documenter group at call time and invokes it with
		/// null arguments. The sender, status and args parameters go unused.
		/// </summary>
		private static void Execute(ICommand sender, ref CommandStatus status, object args)
		{
			ICommand documenter = ServiceManager.Commands.FindCommand("Documenter", "Documenter");
			// A missing command raises InvalidOperationException naming Documenter, so null is
			// never passed to InvokeCommand.
			if (documenter == null)
				throw new InvalidOperationException(String.Format("The command '{0}' was not found.", "Documenter"));
			ServiceManager.Commands.InvokeCommand(documenter, null);
		}

		private static void Status(ICommand sender, ref CommandStatus status, object args)
		{
			sender.Visible = true;
			var cons = DataConnectionUtils.GetCurrentConnection();
			var supp = cons?.ConnectionSupport;
			// With no current connection, no connection support, or a closed connection, the
			// command is enabled. With an open connection, Enabled is left as it was.
			if (supp == null || !supp.IsOpen)
			{
				sender.Enabled = true;
			}
			// Status always makes the command visible and reports it as supported, whatever the
			// connection state.
			status = CommandStatus.SetSupported;
		}
	}
}
