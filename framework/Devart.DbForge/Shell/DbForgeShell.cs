using System;
using System.Collections.Generic;
using System.Linq;
using Devart.DbForge.Core.Trial;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;
using Devart.Shell.Studio;
using df;

namespace Devart.DbForge.Shell
{
	/// <summary>
	/// The database studio: the shell with its SQL documents, its Oracle container and the product's
	/// activation commands.
	/// </summary>
	public abstract class DbForgeShell : ShellApplicationBase
	{
		protected DbForgeShell(StudioInitParameters parameters)
			: base(parameters)
		{
		}

		protected override void InitializeBaseServices()
		{
			base.InitializeBaseServices();
			ServiceManager.Documents.RegisterDocumentKind("Code", moniker => new SqlDocument(moniker));
			ServiceManager.Documents.RegisterDocumentKind("Design", moniker => new DesignDocument(moniker));
			GetRegistrationContainer().RegisterInstance(new DbDiagramUIConsts());
			GetRegistrationContainer().RegisterInstance<ISchemaObjectNameConverter>(new OracleNameConverter());
			GetRegistrationContainer().RegisterInstance<Compare.IComparisonService>(new Compare.ComparisonService());
			GetRegistrationContainer().Register(typeof(SqlExecutor), typeof(ISqlExecutor), null, false);
			GetRegistrationContainer().RegisterInstance<IDbObjectCompiler>(new DbObjectCompiler());
			GetRegistrationContainer().RegisterInstance<LanguageService.ISyntaxSchema>(new LanguageService.OracleSyntaxSchema());
			GetRegistrationContainer().RegisterInstance<IDbLanguageService>(new OracleLanguageService());
			GetRegistrationContainer().Register(typeof(DbObjectDescriber), typeof(IDbObjectDescriber), null, false);
			GetRegistrationContainer().RegisterInstance<IDbObjectScriptGenerationHelper>(new OracleScriptGenerationHelper());
			ServiceManager.AddService<ITextEditorService>(new TextEditorService());
			Projects.ProjectService projects = new Projects.ProjectService();
			ServiceManager.AddService<IProjectService>(projects);
			ServiceManager.AddService<Projects.IProjectUpdateManager>(projects);
			ServiceManager.AddService<IDatabaseProviderService>(new DatabaseProviderService());
			ServiceManager.UIShell.RegisterEditorFactory(DocumentFactories.OracleCommonDocumentIdGuid, DocumentUtils.OpenObjectEditor);
			DataConnectionService connections = new DataConnectionService();
			ServiceManager.AddService<IDataConnectionService>(connections);
			ServiceManager.AddService<DeclarationRepository.IDeclarationRepository>(new DeclarationRepository.DeclarationRepositoryService(FindTypes(t => typeof(Repository.ScopeProviderFactory).IsAssignableFrom(t)).Select(t => (Repository.ScopeProviderFactory)Activator.CreateInstance(t)).ToList()));
			IIocContainerBuilder shell = (IIocContainerBuilder)ServiceManager.Container;
			shell.RegisterInstance<IExplorerService>(new ExplorerService());
			shell.RegisterInstance<IOpenSqlDocumentProvider>(new OpenSqlDocumentProvider());
		}

		/// <summary>
		/// The command-line tool that a Schema Export module gives for the name.
		/// </summary>
		protected override ICommandLineProvider GetCommandLineProvider(string argument)
		{
			return ServiceManager.Modules.Modules.OfType<SchemaExport.SchemaExportModule>().Select(m => m.GetCommandLineProvider(argument)).FirstOrDefault(p => p != null);
		}

		/// <summary>
		/// The Database Explorer too.
		/// </summary>
		protected override void ShowToolWindows()
		{
			base.ShowToolWindows();
			ShowToolWindow(CommonModules.ObjectExplorerGuid);
		}

		/// <summary>
		/// Acts on the "At startup" option: CreateSql opens a new SQL document as File › New › SQL does.
		/// </summary>
		protected override void OnAfterFirstIdle()
		{
			base.OnAfterFirstIdle();
			HostServices();
			if (Equals(ServiceManager.Options.GetValue("Shell", "StartupAction"), StartupAction.CreateSql))
				ServiceManager.Commands.InvokeCommand(ServiceManager.Commands.FindCommand("NewSql", "Standard"), null);
		}

		/// <summary>
		/// Hosts each part's service for outside programs at the address that the part's client names.
		/// </summary>
		private void HostServices()
		{
			foreach (Type service in FindTypes(t => typeof(Wcf.DbForgeWcfService).IsAssignableFrom(t)))
			{
				foreach (Type client in FindTypes(t => typeof(Wcf.DbForgeService).IsAssignableFrom(t) && t.Assembly == service.Assembly))
				{
					try
					{
						Wcf.DbForgeWcfService.Host(service, ((Wcf.DbForgeService)Activator.CreateInstance(client)).Url);
					}
					catch (Exception ex)
					{
						ServiceManager.TraceException(service, ex);
					}
				}
			}
		}

		/// <summary>
		/// The parts' registrations serve the Oracle provider.
		/// </summary>
		protected override IIocContainerBuilder GetRegistrationContainer()
		{
			return (IIocContainerBuilder)ServiceManager.GetContainer(Constants.OracleProviderId);
		}

		protected override IEnumerable<KeyValuePair<string, string>> OptionPages
		{
			get
			{
				foreach (KeyValuePair<string, string> page in base.OptionPages)
					yield return page;
				yield return new KeyValuePair<string, string>("Environment\\Document Categories", "EnvDocumentCategoriesOracle");
			}
		}

		public override void RegisterCommands(ICommandsIntegration registrator)
		{
			base.RegisterCommands(registrator);
			ICommandService commands = ServiceManager.Commands;
			commands.AddCommand("Activate", "Standard", null, "&Activate Product...", "Activates the product with the licence server", -1, CommandBehaviour.None);
			commands.AddCommand("Deactivate", "Standard", null, "&Deactivate Product", "Releases the product's licence", -1, CommandBehaviour.None);
			ServiceManager.CommandBars.AddBarControl(CommandBarControlType.Button, "Activate", "Standard", "CRHelpMenu", 4010, CommandBarItemFlags.BeginAGroup);
			ServiceManager.CommandBars.AddBarControl(CommandBarControlType.Button, "Deactivate", "Standard", "CRHelpMenu", 4020);
			commands.AddCommand("Copy", "Standard", "Ctrl+C", "&Copy", "Copies the selection to the clipboard", 3010, CommandBehaviour.None);
			commands.AddCommand("SelectAll", "Standard", "Ctrl+A", "Select &All", "Selects the whole text", 3011, CommandBehaviour.None);
			if (ServiceManager.Features.IsAvailable("Search"))
			{
				commands.AddCommand("ShowSqlSearch", "SqlSearch", null, "SQL &Search", "Shows the search of objects, their DDL and their data", 3500, CommandBehaviour.None);
				ServiceManager.CommandBars.AddBarControl(CommandBarControlType.Button, "ShowSqlSearch", "SqlSearch", "CRViewMenu", 1200);
			}
		}

		protected override void RegisterCommandHandlers()
		{
			base.RegisterCommandHandlers();
			RegisterCommandHandlers("Activate", "Standard", (ICommand c, ref CommandStatus s, object p) => CreateActivationCommands().Activate(ProductInfo), UpdateActivation);
			RegisterCommandHandlers("Deactivate", "Standard", (ICommand c, ref CommandStatus s, object p) => CreateActivationCommands().Deactivate(ProductInfo), UpdateActivation);
			RegisterCommandHandlers("ShowSqlSearch", "SqlSearch", (ICommand c, ref CommandStatus s, object p) => ShowToolWindow(ToolWindows.SqlSearch), null);
		}

		private void UpdateActivation(ICommand command, ref CommandStatus status, object parameter)
		{
			command.Enabled = CreateActivationCommands() != null;
		}

		/// <summary>
		/// The product's Activate and Deactivate; none by default.
		/// </summary>
		protected virtual IActivationCommands CreateActivationCommands()
		{
			return null;
		}
	}
}
