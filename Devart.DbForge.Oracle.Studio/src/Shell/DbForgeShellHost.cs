/*
 * Hosts the Oracle studio on the dbForge shell base class, plugging in its commands, edition
 * features, project file type, activation commands and option pages through overrides. Most
 * overrides call the base first and then add their part. OnAfterFirstIdle imports older
 * connections before the base runs. Dispose may run OnUnload before the base dispose.
 */
using System;
using System.Runtime.InteropServices;
using Activation;
using CommandSetup;
using df;
using Devart.DbForge.Core.Trial;
using Devart.DbForge.Shell;
using Devart.Shell;
using Devart.Shell.Integration;
using Devart.Shell.Integration.Interfaces;
using Devart.Shell.Studio;
using Features;
using OracleImport;
using StudioCommands;

namespace Shell
{
	[Module("011FC400-086D-48E2-A9C1-C015EA7FD660", true), Guid("011FC400-086D-48E2-A9C1-C015EA7FD660")]
	internal sealed class DbForgeShellHost : DbForgeShell
	{
		/// <summary>
		/// OnUnload sets this flag, so that Dispose skips calling OnUnload again.
		/// </summary>
		private bool _skipDispose;

		public DbForgeShellHost(StudioInitParameters parameters)
			: base(parameters)
		{
		}

		/// <summary>
		/// If unload has not happened yet, Dispose triggers it first, which sets _skipDispose. An
		/// earlier OnUnload is therefore not repeated here.
		/// </summary>
		public override void Dispose()
		{
			if (!_skipDispose)
			{
				OnUnload();
			}
			base.Dispose();
		}

		public override void RegisterCommands(ICommandsIntegration registrator)
		{
			// Base commands are registered first, then the studio's own, and the diagram toolbar
			// is built last, after all the command registrations above it.
			base.RegisterCommands(registrator);
			CommandInitializer.RegisterCommands();

			// Security manager and session manager commands are registered only when their Oracle
			// modules are registered.
			if (ServiceManager.Modules.IsModuleRegistered(Devart.DbForge.Constants.OracleSecurityManagerModuleId))
			{
				ShellCommandSetup.RegisterSecurityManagerCommands();
			}

			if (ServiceManager.Modules.IsModuleRegistered(Devart.DbForge.Constants.OracleSessionManagerModuleId))
			{
				ShellCommandSetup.RegisterSessionManagerCommands();
			}

			ShellCommandSetup.RegisterDiagramCommands();
			ShellCommandSetup.RegisterDataReportLocalCommands();
			ShellCommandSetup.RegisterDataReportReportDesignerLocalCommands();
			ShellCommandSetup.RegisterDataReportShowLocalCommands();
			ShellCommandSetup.RegisterVersionedSnapshotCommands();
			ShellCommandSetup.RegisterSchemaDocumentEditorCommands();
			ShellCommandSetup.RegisterSchemaSnapshotEditorCommands();
			ShellCommandSetup.RegisterSchemaComparerDocumentEditorCommands();
			ShellCommandSetup.RegisterSchemaSynchronizationEditorCommands();
			ShellCommandSetup.RegisterDataSynchronizationEditorCommands();
			ShellCommandSetup.RegisterDataComparerDocumentsLocalCommands();
			ShellCommandSetup.RegisterTextCompareLocalCommands();
			ShellCommandSetup.RegisterDataGeneratorCommands();
			ShellCommandSetup.RegisterQueryProfilerCommands();
			ShellCommandSetup.RegisterSchemaExportImportCommands();
			ShellCommandSetup.RegisterDataEditorCommands();
			ShellCommandSetup.RegisterFindInvalidObjectsCommands();
			ShellCommandSetup.RegisterDocumenterCommands();
			ShellCommandSetup.RegisterEventsMonitorCommands();
			ShellCommandSetup.RegisterDataCommands();
			ShellCommandSetup.RegisterExportImportUtilityCommands();

			ShellCommandSetup.CreateCustomCommands(registrator);

			var commandBars = ServiceManager.CommandBars;

			// The project menu entries depend on the Projects module being registered, not on the
			// Projects feature name.
			if (ServiceManager.Modules.IsModuleRegistered(Devart.DbForge.CommonModules.ProjectsGuid))
			{
				commandBars.AddBarControl(CommandBarControlType.MenuItem, "NewProject", "Database", "CRFileNew", 2010, null);
				commandBars.AddBarControl(CommandBarControlType.MenuItem, "BlankProject", "Database", "CRFileNew", 2020);
			}

			// The snapshot menu entry follows the SchemaComparerSnapshot feature, which all four
			// FeatureSetup lists add.
			if (ServiceManager.Features.IsAvailable("SchemaComparerSnapshot"))
			{
				commandBars.AddBarControl(CommandBarControlType.MenuItem, "NewSchemaSnapshotMenu", "Database", "TasksMenu", 400);
			}

			commandBars.AddBarControl(CommandBarControlType.MenuItem, "ExecuteScript", "ScriptExecution", "CRDatabaseMenu", 3020);

			CommandRegistrar.RegisterDiagramToolbar();
		}

		protected override void InitializeFeatures(IFeaturesContainer container)
		{
			base.InitializeFeatures(container);
			// Edition features are added after the base's. An unsupported edition code makes this
			// call throw from FeatureSetup.
			FeatureSetup.ApplyEditionFeatures(ProductInfo, container);
		}

		protected override void InitializeBaseServices()
		{
			base.InitializeBaseServices();

			// The .oradev project file type is registered only when a project service exists.
			if (ServiceManager.Projects != null)
			{
				Devart.Shell.ProjectFileInfo file = new Devart.Shell.ProjectFileInfo(Devart.DbForge.Oracle.OracleSR.ProjectFileName, ".oradev", Devart.DbForge.Constants.OracleProviderId);
				ServiceManager.Projects.RegisterProjectInfo(file);
			}
		}

		protected override void RegisterCommandHandlers()
		{
			base.RegisterCommandHandlers();
			// CommandTarget serves as the registrator for both the general handlers and the
			// documenter handlers.
			CommandInitializer.RegisterHandlers(this.CommandTarget);

			CommandRegistrar.RegisterDocumenterHandlers(this.CommandTarget);
		}
		protected override void OnUnload()
		{
			// The flag is set before the base unload, so a later Dispose does not call OnUnload
			// again.
			this._skipDispose = true;
			base.OnUnload();
		}
		protected override IActivationCommands CreateActivationCommands()
		{
			return new ActivationCommands();
		}

		protected override void OnAfterFirstIdle()
		{
			OracleConnectionImporter.ImportOldConnections();
			base.OnAfterFirstIdle();
		}

		public override IOptionPage CreateOptionPage(string pageName)
		{
			// The Oracle document categories page name is served by the generic
			// EnvDocumentCategories page; all other names pass through unchanged.
			if (pageName == "EnvDocumentCategoriesOracle")
				return base.CreateOptionPage("EnvDocumentCategories");
			return base.CreateOptionPage(pageName);
		}
	}
}
