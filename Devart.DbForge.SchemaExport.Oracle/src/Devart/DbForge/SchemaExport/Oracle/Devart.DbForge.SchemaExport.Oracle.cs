/*
 * Plugs Oracle schema export and import into the shell's command system. Attach binds four command
 * names to handler methods, and SetupUI registers commands under those same names in the
 * "SchemaExport" group; both sides must keep the names in step. The plain commands hand the
 * clicked object to a new wizard. The "Menu" variants have no object, so GetDefaultConnection
 * picks a connection: the explorer's current connection if it is Oracle, otherwise the default
 * Oracle connection. CreateOptionGroup and GetCommandLineProvider supply the Oracle option group
 * and command-line provider for their matching keys and defer to the base class otherwise.
 */
using System;
using System.Runtime.InteropServices;
using Devart.DbForge.Oracle;
using Devart.DbForge;
using Devart.Shell;
using Devart.DbForge.SchemaExport;
using SchemaExportWizards;
using OracleCommandLine;

namespace Devart.DbForge.SchemaExport.Oracle
{
	[Guid("19BB7595-D64F-4B54-A493-A77BD1C4EC1B")]
	internal class OracleSchemaExportModule: SchemaExportModule
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Attach()
		{
			base.Attach();
			// Each name and group here must match an AddCommand call in SetupUI, or the menu item
			// has no handler.
			base.RegisterCommandHandlers("SchemaExport", "SchemaExport", new CommandHandler(this.SchemaExport_Invoke), null);
			base.RegisterCommandHandlers("SchemaExportMenu", "SchemaExport", new CommandHandler(this.SchemaExportMenu_Invoke), null);
			base.RegisterCommandHandlers("SchemaImport", "SchemaExport", new CommandHandler(this.SchemaImport_Invoke), null);
			base.RegisterCommandHandlers("SchemaImportMenu", "SchemaExport", new CommandHandler(this.SchemaImportMenu_Invoke), null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override ICommandLineProvider GetCommandLineProvider(string argument)
		{
			// Lower-casing makes the match case-insensitive, so "SchemaExport" and "SCHEMAEXPORT"
			// both select the Oracle provider. A null argument throws here before the base class
			// is asked.
			if (argument.ToLowerInvariant() == "schemaexport")
				return new OracleCommandLineProvider();
			return base.GetCommandLineProvider(argument);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void SetupUI()
		{
			base.SetupUI();
			ICommandService commands = ServiceManager.Commands;
			ICommandBarService commandbars = ServiceManager.CommandBars;
			commands.RegisterCommandGroup("SchemaExport", typeof(OracleSchemaExportModule).GUID);
			// Each pair of context and menu commands shares text, tooltip and image value and
			// differs only in its handler.
			commands.AddCommand("SchemaExport", "SchemaExport", "Database", DbStringsRes.SchemaExportMenuText, DbStringsRes.SchemaExportMenuTooltip, 1507, CommandBehaviour.None);
			commands.AddCommand("SchemaExportMenu", "SchemaExport", "Database", DbStringsRes.SchemaExportMenuText, DbStringsRes.SchemaExportMenuTooltip, 1507, CommandBehaviour.None);
			commands.AddCommand("SchemaImport", "SchemaExport", "Database", DbStringsRes.SchemaImportMenuText, DbStringsRes.SchemaImportMenuTooltip, 1506, CommandBehaviour.None);
			commands.AddCommand("SchemaImportMenu", "SchemaExport", "Database", DbStringsRes.SchemaImportMenuText, DbStringsRes.SchemaImportMenuTooltip, 1506, CommandBehaviour.None);

			// The Export/Import popup on the Database menu is added only when no "ExportUtility"
			// command exists in the Database group.
			if (Devart.Shell.ServiceManager.Commands.FindCommand("ExportUtility", "Database") == null)
			{
				commands.AddCommand("ExportImportMenu", "Database", "Database", DbStringsRes.ExpImpText, DbStringsRes.ExpImpText, -1, CommandBehaviour.None);
				commandbars.AddCommandBar(CommandBarType.PopupMenu, "ExportImportMenu", DbStringsRes.ExpImpText, "CRDatabaseMenu", 2510, true, null, null, Guid.Empty); //SchemaExportImport commands of an export/import product should be located in such Menu on the DataBase menu
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IOptionGroup CreateOptionGroup(string id)
		{
			// Only this id yields the Oracle data option group. The same string is checked in
			// OracleDataOptionGroup.SetDefaults.
			if (id == "OracleSchemaExportWizard")
				return new OracleDataOptionGroup("OracleSchemaExportWizard", SR.SchemaExportWizardCaption);
			return base.CreateOptionGroup(id);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		IDataConnection GetDefaultConnection()
		{
			// The explorer service is optional. Its current connection is kept only when its
			// provider is Oracle; otherwise the default Oracle connection is asked for, which may
			// still be null.
			var container = ServiceManager.GetContainer((Constants.OracleProviderId));
			var explorerService = container.IsRegistered<IExplorerService>() ? container.Resolve<IExplorerService>() : null;
			IDataConnection connection = explorerService != null ? explorerService.CurrentConnection : null;
			if (connection == null || connection.Provider != Constants.OracleProviderId)
				connection = ServiceManager.GetService<IDataConnectionService>().GetDefaultConnection(Constants.OracleProviderId);
			return connection;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void SchemaExport_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			// Both casts use "as", so an instance that is not an IDbObject or not an
			// IDataConnectionSupport passes null for that argument.
			ExportSchema(new OracleSchemaExportWizard(), instance as IDbObject, instance as IDataConnectionSupport);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void SchemaExportMenu_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			IDataConnection connection = GetDefaultConnection();
			// With no selected object, the wizard gets a null object and the connection support of
			// the default connection, or null if none was found.
			ExportSchema(new OracleSchemaExportWizard(), null, connection != null ? connection.ConnectionSupport : null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void SchemaImport_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			// Import receives the raw instance, unlike export, which splits it into object and
			// connection.
			ImportSchema(new OracleSchemaImportWizard(), instance);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void SchemaImportMenu_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			IDataConnection connection = GetDefaultConnection();
			ImportSchema(new OracleSchemaImportWizard(), connection != null ? connection.ConnectionSupport : null);
		}
	}
}
