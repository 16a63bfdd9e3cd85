using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Devart.Shell.Common;
using Devart.Shell.Controls;
using Devart.Shell.Integration;
using Devart.Shell.Integration.Interfaces;
using Devart.Shell.Studio;

namespace Devart.Shell
{
	/// <summary>
	/// The application: it starts the services, the modules, the commands and the main window, in
	/// that order, and unloads them when the main window closes.
	/// </summary>
	public abstract class ShellApplicationBase : IShell, IDisposable
	{
		private readonly StudioInitParameters parameters;
		private readonly CommandTargetHelper commandTarget = new CommandTargetHelper();
		private MainWindow mainWindow;
		private OptionService options;
		private List<Type> types;

		protected ShellApplicationBase(StudioInitParameters parameters)
		{
			this.parameters = parameters;
		}

		public IProductInfo ProductInfo
		{
			get { return parameters.ProductInfo; }
		}

		public virtual IdeType IdeType
		{
			get { return IdeType.Standalone; }
		}

		public CultureInfo LocaleInfo
		{
			get { return CultureInfo.CurrentUICulture; }
		}

		/// <summary>
		/// The folder of the user's settings; made when first asked for.
		/// </summary>
		public string ConfigFolder
		{
			get { return Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductInfo.GetString(ProductInfoString.ProductName))).FullName; }
		}

		/// <summary>
		/// The shell's own command handlers.
		/// </summary>
		public ICommandTarget CommandTarget
		{
			get { return commandTarget; }
		}

		/// <summary>
		/// Starts the shell and runs it until the main window closes.
		/// </summary>
		public void Run()
		{
			if (parameters.Arguments.Length > 0)
			{
				RunCommandLine();
				return;
			}
			Initialize();
			// What an event handler throws reaches the user as a message; a cancelled operation is quiet.
			ThreadExceptionEventHandler report = (sender, e) =>
			{
				if (!(e.Exception is OperationCanceledException))
					ServiceManager.HandleException(sender, e.Exception);
			};
			Application.ThreadException += report;
			try
			{
				Application.Run(mainWindow);
			}
			finally
			{
				Application.ThreadException -= report;
			}
		}

		/// <summary>
		/// Runs, without the main window, the command-line tool the first option names (as in
		/// "/schemaexport /connection:Sales"), with the whole command line. Its messages go to the
		/// console; an unknown tool or a usage error is printed, and the exit code is 1.
		/// </summary>
		private void RunCommandLine()
		{
			CommandLine commandLine = new CommandLine('/', ':');
			commandLine.Parse(CommandLine.AddQuotes(Application.ExecutablePath) + " " + string.Join(" ", parameters.Arguments.Select(CommandLine.AddQuotes)));
			InitializeServices();
			((MessageService)ServiceManager.Messages).ToConsole = true;
			try
			{
				string tool = commandLine.Options.Count > 0 ? commandLine.Options[0].Name : string.Empty;
				ICommandLineProvider provider = tool.Length > 0 ? GetCommandLineProvider(tool) : null;
				if (provider == null)
					throw new CommandLineUsageException(string.Format("Unknown command-line tool: '{0}'.", string.Join(" ", parameters.Arguments)));
				provider.Execute(commandLine);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex.Message);
				Environment.ExitCode = 1;
			}
			finally
			{
				options.Save();
				foreach (IModule module in ServiceManager.Modules.Modules)
					Try(module.GetType(), module.Detach);
				ServiceManager.Reset();
			}
		}

		/// <summary>
		/// The command-line tool of that name (the option that starts the command line); none in the
		/// shell.
		/// </summary>
		protected virtual ICommandLineProvider GetCommandLineProvider(string argument)
		{
			return null;
		}

		/// <summary>
		/// Starts everything and shows the main window.
		/// </summary>
		private void Initialize()
		{
			InitializeServices();
			RegisterCommands(new CommandsIntegration());
			CreateMainWindow();
		}

		/// <summary>
		/// The services, the option groups and the modules.
		/// </summary>
		private void InitializeServices()
		{
			ServiceManager.Reset();
			ServiceManager.AddService<IShell>(this);

			FeatureService features = new FeatureService();
			ServiceManager.AddService<IFeatureService>(features);
			InitializeFeatures(features);

			options = new OptionService(Path.Combine(ConfigFolder, "Options.xml"));
			ServiceManager.AddService<IOptionService>(options);
			// Of the classes that carry the same group name, the most derived one.
			List<Type> groups = FindTypes(t => typeof(OptionGroup).IsAssignableFrom(t) && Attribute.IsDefined(t, typeof(OptionGroupAttribute), true)).ToList();
			foreach (Type type in MostDerived(groups))
				Try(type, () => options.AddGroup((OptionGroup)Activator.CreateInstance(type, true)));
			options.Load();

			InitializeBaseServices();

			ModuleService modules = new ModuleService();
			ServiceManager.AddService<IModuleService>(modules);
			foreach (Type type in FindTypes(t => typeof(IModule).IsAssignableFrom(t)))
			{
				Try(type, () =>
				{
					IModule module = (IModule)Activator.CreateInstance(type, true);
					modules.Add(module is IModuleIdentity ? ((IModuleIdentity)module).ModuleId : type.GUID, module);
					module.Attach();
				});
			}
		}

		private void CreateMainWindow()
		{
			RegisterCommandHandlers();

			mainWindow = new MainWindow(this);
			ServiceManager.AddService<Form>(mainWindow);
			ServiceManager.AddService<ISynchronizeInvoke>(mainWindow);
			mainWindow.BuildCommandBars(ServiceManager.CommandBars, ServiceManager.Commands);
			IOptionGroup shellOptions = options.GetOptionGroup("Shell");
			if (shellOptions != null)
				mainWindow.StatusBarVisible = (bool)shellOptions.GetValue("ShowStatusBar");
			mainWindow.FormClosed += OnMainWindowClosed;
			mainWindow.Show();
			ShowToolWindows();
			Application.Idle += OnFirstIdle;
		}

		/// <summary>
		/// Shows the tool windows the main window starts with.
		/// </summary>
		protected virtual void ShowToolWindows()
		{
			mainWindow.ShowToolWindow(ShellToolWindows.Output, false);
			mainWindow.ShowToolWindow(ShellToolWindows.ErrorList, false);
		}

		private void OnMainWindowClosed(object sender, FormClosedEventArgs e)
		{
			OnUnload();
		}

		private void OnFirstIdle(object sender, EventArgs e)
		{
			Application.Idle -= OnFirstIdle;
			try
			{
				OnAfterFirstIdle();
			}
			catch (Exception ex)
			{
				ServiceManager.HandleException(this, ex);
			}
		}

		private static void Try(Type type, Action action)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				ServiceManager.TraceException(type, ex is TargetInvocationException ? ex.InnerException : ex);
			}
		}

		#region Program types

		/// <summary>
		/// The classes of the program's assemblies: those in the program's folder that use the shell.
		/// </summary>
		private IEnumerable<Type> ProgramTypes
		{
			get
			{
				if (types == null)
				{
					types = new List<Type>();
					string shellName = typeof(ShellApplicationBase).Assembly.GetName().Name;
					string folder = AppDomain.CurrentDomain.BaseDirectory;
					foreach (string file in Directory.GetFiles(folder, "*.dll").Concat(Directory.GetFiles(folder, "*.exe")).OrderBy(f => f, StringComparer.Ordinal))
					{
						Assembly assembly;
						try
						{
							assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
						}
						catch (Exception)
						{
							continue;
						}
						if (assembly.GetName().Name != shellName && !assembly.GetReferencedAssemblies().Any(r => r.Name == shellName))
							continue;
						try
						{
							types.AddRange(assembly.GetTypes());
						}
						catch (ReflectionTypeLoadException ex)
						{
							types.AddRange(ex.Types.Where(t => t != null));
						}
					}
				}
				return types;
			}
		}

		protected IEnumerable<Type> FindTypes(Func<Type, bool> match)
		{
			foreach (Type type in ProgramTypes)
			{
				bool found;
				try
				{
					found = type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && match(type);
				}
				catch (Exception)
				{
					found = false;
				}
				if (found)
					yield return type;
			}
		}

		/// <summary>
		/// The types that no other of them derives from.
		/// </summary>
		private static IEnumerable<Type> MostDerived(ICollection<Type> types)
		{
			return types.Where(t => !types.Any(other => other != t && t.IsAssignableFrom(other)));
		}

		#endregion

		#region Start

		protected virtual void InitializeFeatures(IFeaturesContainer container)
		{
		}

		protected virtual void InitializeBaseServices()
		{
			ServiceManager.AddService<IImageService>(new ImageService());
			ServiceManager.AddService<IMessageService>(new MessageService());
			ServiceManager.AddService<IErrorReportService>(new ErrorReportService());
			ServiceManager.AddService<IWaitService>(new WaitService());
			ServiceManager.AddService<IVisualStyleService>(new VisualStyleService());
			ServiceManager.AddService<ICommandService>(new CommandService(CommandTargets));
			CommandBarService commandBars = new CommandBarService();
			ServiceManager.AddService<ICommandBarService>(commandBars);
			ServiceManager.AddService<Core.Interfaces.Services.Command.IUIContextsService>(commandBars);
			ServiceManager.AddService<IDocumentService>(new DocumentService());
			ServiceManager.AddService<IUIShell>(new UIShell());
			ServiceManager.AddService<IWindowService>(new WindowService(() => mainWindow));
			ServiceManager.AddService<IErrorListService>(new ErrorListControl());
			ServiceManager.AddService<IOutputService>(new OutputControl());
			ServiceManager.AddService<IHelpService>(new HelpService());
			foreach (Type type in FindTypes(t => typeof(IIocModuleRegistration).IsAssignableFrom(t)))
				Try(type, () => ((IIocModuleRegistration)Activator.CreateInstance(type, true)).Register(GetRegistrationContainer()));
		}

		/// <summary>
		/// The container that the parts' IoC registrations go into.
		/// </summary>
		protected virtual IIocContainerBuilder GetRegistrationContainer()
		{
			return (IIocContainerBuilder)ServiceManager.Container;
		}

		/// <summary>
		/// The active document first, then the active tool window, the modules and the shell.
		/// </summary>
		private IEnumerable<ICommandTarget> CommandTargets()
		{
			ICommandTarget document = ServiceManager.Documents.ActiveDocument as ICommandTarget;
			if (document != null)
				yield return document;
			IToolWindow toolWindow = ServiceManager.Windows.ActiveWindow as IToolWindow;
			if (toolWindow != null && toolWindow.Control is ICommandTarget)
				yield return (ICommandTarget)toolWindow.Control;
			foreach (IModule module in ServiceManager.Modules.Modules.ToArray())
				if (module is ICommandTarget)
					yield return (ICommandTarget)module;
			yield return commandTarget;
		}

		/// <summary>
		/// Adds the main menu, its standard menus and the shell's commands, then lets each module add
		/// its own.
		/// </summary>
		public virtual void RegisterCommands(ICommandsIntegration registrator)
		{
			ICommandService commands = ServiceManager.Commands;
			ICommandBarService bars = ServiceManager.CommandBars;
			bars.AddCommandBar(CommandBarType.Menu, "CRMainMenu", "Main Menu", null, 0, true);
			bars.AddCommandBar(CommandBarType.Menu, "CRFileMenu", "&File", "CRMainMenu", 100, true);
			bars.AddCommandBar(CommandBarType.PopupMenu, "CRFileNew", "&New", "CRFileMenu", 100, true);
			bars.AddCommandBar(CommandBarType.Menu, "CRViewMenu", "&View", "CRMainMenu", 300, true);
			bars.AddCommandBar(CommandBarType.PopupMenu, "CRViewOtherWindowsMenu", "Other &Windows", "CRViewMenu", 2000, true);
			bars.AddCommandBar(CommandBarType.Menu, "CRToolsMenu", "&Tools", "CRMainMenu", 800, true);
			bars.AddCommandBar(CommandBarType.Menu, "CRHelpMenu", "&Help", "CRMainMenu", 1000, true);

			commands.AddCommand("ShowErrorList", "Standard", null, "&Error List", "Shows the Error List", -1, CommandBehaviour.None);
			commands.AddCommand("ShowOutput", "Standard", null, "&Output", "Shows the Output window", -1, CommandBehaviour.None);
			commands.AddCommand("Options", "Standard", null, "&Options...", "Changes the settings of the program", -1, CommandBehaviour.None);
			bars.AddBarControl(CommandBarControlType.Button, "ShowErrorList", "Standard", "CRViewMenu", 1510);
			bars.AddBarControl(CommandBarControlType.Button, "ShowOutput", "Standard", "CRViewMenu", 1520);
			bars.AddBarControl(CommandBarControlType.Button, "Options", "Standard", "CRToolsMenu", 9000, CommandBarItemFlags.BeginAGroup);

			foreach (IModule module in ServiceManager.Modules.Modules)
			{
				IModule current = module;
				Try(module.GetType(), current.SetupUI);
			}
		}

		protected virtual void RegisterCommandHandlers()
		{
			commandTarget.RegisterCommandHandlers("ShowErrorList", "Standard", (ICommand c, ref CommandStatus s, object p) => ShowToolWindow(ShellToolWindows.ErrorList), null);
			commandTarget.RegisterCommandHandlers("ShowOutput", "Standard", (ICommand c, ref CommandStatus s, object p) => ShowToolWindow(ShellToolWindows.Output), null);
			commandTarget.RegisterCommandHandlers("Options", "Standard", (ICommand c, ref CommandStatus s, object p) => ShowOptions(), null);
		}

		/// <summary>
		/// Registers a handler with the shell's own command target.
		/// </summary>
		protected void RegisterCommandHandlers(string name, string category, CommandHandler handler, CommandHandler updateHandler)
		{
			commandTarget.RegisterCommandHandlers(name, category, handler, updateHandler);
		}

		protected virtual void OnAfterFirstIdle()
		{
		}

		#endregion

		#region Tool windows

		public IToolWindow ShowToolWindow(Guid id)
		{
			return mainWindow.ShowToolWindow(id, true);
		}

		/// <summary>
		/// The control of a tool window: the modules are asked first, then the application.
		/// </summary>
		internal IToolWindowControl CreateToolWindowControlForShell(Guid id)
		{
			foreach (IModule module in ServiceManager.Modules.Modules)
			{
				IToolWindowControl control = null;
				try
				{
					control = module.CreateToolWindowControl(id);
				}
				catch (NotSupportedException)
				{
				}
				if (control != null)
					return control;
			}
			return CreateToolWindowControl(id);
		}

		/// <summary>
		/// The Error List, the Output window, or the class whose ToolWindow attribute has this id.
		/// </summary>
		public virtual IToolWindowControl CreateToolWindowControl(Guid id)
		{
			if (id == ShellToolWindows.ErrorList)
				return (IToolWindowControl)ServiceManager.ErrorList;
			if (id == ShellToolWindows.Output)
				return (IToolWindowControl)ServiceManager.Output;
			Type type = FindTypes(t => typeof(IToolWindowControl).IsAssignableFrom(t)
				&& ((ToolWindowAttribute)Attribute.GetCustomAttribute(t, typeof(ToolWindowAttribute)))?.Id is string windowId
				&& new Guid(windowId) == id).FirstOrDefault();
			return type != null ? (IToolWindowControl)Activator.CreateInstance(type, true) : null;
		}

		/// <summary>
		/// A tool window's caption: the property named in the attribute, of its resource class.
		/// </summary>
		internal static string GetCaption(ToolWindowAttribute attribute)
		{
			if (attribute == null)
				return string.Empty;
			if (attribute.Resource != null)
			{
				try
				{
					string caption = StringResourceAttribute.GetValue(attribute.Resource, attribute.Name);
					if (caption != null)
						return caption;
				}
				catch (TargetInvocationException ex) when (ex.InnerException is MissingManifestResourceException)
				{
				}
			}
			return attribute.Name;
		}

		#endregion

		#region Options

		/// <summary>
		/// The Options dialog's pages: the tree path of each and the page name to create it by.
		/// </summary>
		protected virtual IEnumerable<KeyValuePair<string, string>> OptionPages
		{
			get { yield return new KeyValuePair<string, string>("Environment\\General", "EnvGeneral"); }
		}

		/// <summary>
		/// The page control of a name: the most derived options control of the class named after
		/// the page, e.g. "EnvGeneral" gives EnvGeneralOptions or a class derived from it.
		/// </summary>
		public virtual IOptionPage CreateOptionPage(string pageName)
		{
			Type page = FindTypes(t => typeof(BaseOptionsControl).IsAssignableFrom(t) && t.Name == pageName + "Options").FirstOrDefault();
			if (page == null)
				return null;
			Type type = MostDerived(FindTypes(t => page.IsAssignableFrom(t)).ToList()).First();
			return (IOptionPage)Activator.CreateInstance(type, true);
		}

		private void ShowOptions()
		{
			List<KeyValuePair<string, IOptionPage>> pages = new List<KeyValuePair<string, IOptionPage>>();
			foreach (KeyValuePair<string, string> entry in OptionPages)
			{
				IOptionPage page = CreateOptionPage(entry.Value);
				if (page != null)
					pages.Add(new KeyValuePair<string, IOptionPage>(entry.Key, page));
			}
			using (OptionsForm form = new OptionsForm(pages))
				form.ShowDialog(mainWindow);
		}

		#endregion

		#region Unload

		/// <summary>
		/// Stores the options, detaches the modules and forgets the services.
		/// </summary>
		protected virtual void OnUnload()
		{
			if (mainWindow == null)
				return;
			mainWindow.FormClosed -= OnMainWindowClosed;
			options.Save();
			foreach (IModule module in ServiceManager.Modules.Modules)
			{
				IModule current = module;
				Try(module.GetType(), current.Detach);
			}
			ServiceManager.Reset();
		}

		public virtual void Dispose()
		{
			Application.Idle -= OnFirstIdle;
			if (mainWindow != null && !mainWindow.IsDisposed)
			{
				mainWindow.FormClosed -= OnMainWindowClosed;
				mainWindow.Dispose();
			}
		}

		#endregion
	}
}
