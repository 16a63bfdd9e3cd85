using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Devart.DbForge.Projects;
using Devart.Shell;
using Devart.Shell.Common;

namespace Devart.DbForge
{
	/// <summary>
	/// A database project, as a provider makes it (its container resolves IProject with the
	/// container, the project file's path and whether the file exists).
	/// </summary>
	public interface IProject
	{
		ProjectConfigurations Configurations { get; }
	}

	/// <summary>
	/// The database providers' factories, by provider id.
	/// </summary>
	public interface IDatabaseProviderService
	{
		object this[Guid providerId] { get; }
	}

	/// <summary>
	/// Every provider's factory makes the program's product info ("ProductInfo").
	/// </summary>
	internal sealed class DatabaseProviderService : IDatabaseProviderService, IFactory
	{
		public object this[Guid providerId]
		{
			get { return this; }
		}

		public object CreateObject(string name)
		{
			return name == "ProductInfo" ? ServiceManager.Shell.ProductInfo : null;
		}
	}
}

namespace Devart.DbForge.Projects
{
	/// <summary>
	/// A file of a project.
	/// </summary>
	public class ProjectFile
	{
		public ProjectFile(string path)
		{
			Path = path;
		}

		public string Path { get; private set; }

		public bool Exists
		{
			get { return File.Exists(Path); }
		}
	}

	/// <summary>
	/// The files a build runs, in their order.
	/// </summary>
	public class BuildOrder
	{
		private readonly List<ProjectFile> items = new List<ProjectFile>();

		public IList<ProjectFile> Items
		{
			get { return items; }
		}

		public int Count
		{
			get { return items.Count; }
		}
	}

	public interface IProjectConfiguration
	{
		string Name { get; }
		bool IsParserSupported { get; }
		BuildOrder BuildOrder { get; }
	}

	public enum ProjectUpdateOperation
	{
		Build,
		Refactoring
	}

	/// <summary>
	/// How a deployment is scripted; a build writes its files as they are, whatever is set.
	/// </summary>
	[Flags]
	public enum ProjectUpdateSettings
	{
		None = 0,
		CommentOutDataLoss = 1,
		AddRecompileToStatements = 2,
		UseForceOptionForInvalidReferences = 4
	}

	/// <summary>
	/// What a build wrote: the deploy script.
	/// </summary>
	public class ProjectUpdateResult
	{
		public ProjectUpdateResult(string scriptFile)
		{
			ScriptFile = scriptFile;
		}

		public string ScriptFile { get; private set; }
	}

	/// <summary>
	/// Whether a project is being built.
	/// </summary>
	public interface IProjectUpdateManager
	{
		bool IsBusy { get; }
	}

	/// <summary>
	/// A project's configuration: the server version and target database its scripts are for, and
	/// the build order. A build writes the deploy script: the header, then the build order's files.
	/// </summary>
	public class ProjectConfiguration : IProjectConfiguration
	{
		protected readonly ProjectHierarchy project;
		protected string scriptHeader;

		public ProjectConfiguration(string name, ProjectHierarchy project)
		{
			Name = name;
			this.project = project;
			BuildOrder = new BuildOrder();
			ServerInformation = new ServerInformation(string.Empty);
		}

		public ProjectConfiguration(string name, ProjectConfiguration sample)
			: this(name, sample.project)
		{
			ServerInformation = sample.ServerInformation;
			ServerVersion = sample.ServerVersion;
			TargetDatabaseName = sample.TargetDatabaseName;
			foreach (ProjectFile file in sample.BuildOrder.Items)
				BuildOrder.Items.Add(file);
		}

		public string Name { get; private set; }
		public BuildOrder BuildOrder { get; private set; }
		public IServerInformation ServerInformation { get; set; }
		public string ServerVersion { get; set; }
		public string TargetDatabaseName { get; set; }

		public virtual int ServerVersionNumber
		{
			get { return ServerInformation.GetServerVersionNumber(ServerVersion); }
		}

		/// <summary>
		/// Whether the project's scripts can be parsed, so that a build can go on over their errors.
		/// </summary>
		public virtual bool IsParserSupported
		{
			get { return true; }
		}

		protected virtual bool IsEmptyTargetDatabaseAllowed
		{
			get { return false; }
		}

		/// <summary>
		/// The deploy script a build writes: bin\&lt;configuration&gt;\&lt;project&gt;.sql in the
		/// project's folder.
		/// </summary>
		public string OutputFile
		{
			get { return Path.Combine(project.ProjectPath, "bin", Name, project.Name + ".sql"); }
		}

		public virtual bool SupportsOperation(ProjectUpdateOperation operation, ref bool useSchemaFilter)
		{
			return true;
		}

		public virtual ProjectUpdateResult Build(ProjectUpdateSettings settings)
		{
			if (string.IsNullOrEmpty(TargetDatabaseName) && !IsEmptyTargetDatabaseAllowed)
				throw new MessageException("Choose the target database of the project.");
			StringBuilder script = new StringBuilder(scriptHeader);
			foreach (ProjectFile file in BuildOrder.Items.Where(f => f.Exists))
				script.AppendLine().Append(File.ReadAllText(file.Path).TrimEnd()).AppendLine();
			Directory.CreateDirectory(Path.GetDirectoryName(OutputFile));
			File.WriteAllText(OutputFile, script.ToString());
			return new ProjectUpdateResult(OutputFile);
		}
	}

	/// <summary>
	/// A project's configurations, one of them active.
	/// </summary>
	public class ProjectConfigurations
	{
		private readonly List<IProjectConfiguration> items = new List<IProjectConfiguration>();

		public IList<IProjectConfiguration> Items
		{
			get { return items; }
		}

		public IProjectConfiguration ActiveConfiguration { get; set; }
	}

	/// <summary>
	/// Makes the configurations of a provider's project.
	/// </summary>
	public abstract class ProjectConfigurationProvider
	{
		protected ProjectConfigurationProvider(ProjectHierarchy project)
		{
			Project = project;
		}

		public ProjectHierarchy Project { get; private set; }

		/// <summary>
		/// A configuration of the name: a copy of the sample, or, with none, the project's defaults.
		/// </summary>
		public IProjectConfiguration Create(string name, IProjectConfiguration sample)
		{
			return CreateConfiguration(name, sample);
		}

		protected abstract IProjectConfiguration CreateConfiguration(string name, IProjectConfiguration sample);
		protected abstract ProjectConfigurationProvider CreateInstance(ProjectHierarchy project);
	}

	/// <summary>
	/// A file of a project as the Project Explorer shows it.
	/// </summary>
	public class ProjectNode
	{
		public ProjectNode(string fileName)
		{
			FileName = fileName;
		}

		public string FileName { get; private set; }
		public ProjectHierarchy Project { get; internal set; }

		public override string ToString()
		{
			return Path.GetFileName(FileName);
		}
	}

	/// <summary>
	/// A database project: its file (the moniker), the folders and script files below its folder,
	/// its configurations and the connection it works on. The project file keeps them as XML; paths
	/// are relative to the project's folder.
	/// </summary>
	public abstract class ProjectHierarchy : IProject, IErrorProvider
	{
		private readonly List<ProjectNode> nodes = new List<ProjectNode>();
		private readonly List<string> folders = new List<string>();
		private readonly ProjectConfigurationProvider configurationProvider;

		protected ProjectHierarchy(IIocContainer container, string moniker, bool existingDocument)
		{
			Moniker = moniker;
			Name = Path.GetFileNameWithoutExtension(moniker);
			ProjectPath = Path.GetDirectoryName(moniker);
			ProviderId = ((ProjectService)ServiceManager.Projects).GetProviderId(moniker);
			Configurations = new ProjectConfigurations();
			configurationProvider = CreateConfigurationProvider();
			if (existingDocument)
				Load();
			else
				Configurations.Items.Add(Configurations.ActiveConfiguration = configurationProvider.Create("Debug", null));
		}

		public string Moniker { get; private set; }
		public string Name { get; private set; }
		public string ProjectPath { get; private set; }
		public Guid ProviderId { get; private set; }
		public ProjectConfigurations Configurations { get; private set; }
		public IDataConnection Connection { get; set; }

		public IEnumerable<string> Folders
		{
			get { return folders; }
		}

		public IEnumerable<ProjectNode> Nodes
		{
			get { return nodes; }
		}

		/// <summary>
		/// Called when the project's property pages are made, for the project to register its pages.
		/// </summary>
		public virtual void OnDocumentLoad(ProjectDocument document)
		{
		}

		protected abstract ProjectConfigurationProvider CreateConfigurationProvider();

		protected virtual ProjectNode CreateProjectNode(string fileName)
		{
			return new ProjectNode(fileName);
		}

		/// <summary>
		/// Adds a folder (relative to the project's folder), made on disk.
		/// </summary>
		public void AddFolder(string folder)
		{
			Directory.CreateDirectory(Path.Combine(ProjectPath, folder.Replace('\\', Path.DirectorySeparatorChar)));
			if (!folders.Contains(folder))
				folders.Add(folder);
		}

		/// <summary>
		/// Adds a file of the project's folder, at the end of the build order of each configuration.
		/// </summary>
		public void AddFile(string path)
		{
			ProjectNode node = CreateProjectNode(path);
			node.Project = this;
			nodes.Add(node);
			foreach (IProjectConfiguration configuration in Configurations.Items)
				configuration.BuildOrder.Items.Add(new ProjectFile(path));
		}

		private string Relative(string path)
		{
			return path.Substring(ProjectPath.Length).TrimStart(Path.DirectorySeparatorChar);
		}

		private string Absolute(string path)
		{
			return Path.Combine(ProjectPath, path.Replace('\\', Path.DirectorySeparatorChar));
		}

		public void Save()
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = (XmlElement)document.AppendChild(document.CreateElement("Project"));
			root.SetAttribute("Connection", Connection != null ? Connection.Name : string.Empty);
			foreach (string folder in folders)
				root.AppendChild(document.CreateElement("Folder")).InnerText = folder;
			foreach (ProjectNode node in nodes)
				root.AppendChild(document.CreateElement("File")).InnerText = Relative(node.FileName);
			foreach (ProjectConfiguration configuration in Configurations.Items.Cast<ProjectConfiguration>())
			{
				XmlElement element = (XmlElement)root.AppendChild(document.CreateElement("Configuration"));
				element.SetAttribute("Name", configuration.Name);
				element.SetAttribute("Active", (configuration == Configurations.ActiveConfiguration).ToString());
				element.SetAttribute("ServerVersion", configuration.ServerVersion ?? string.Empty);
				element.SetAttribute("TargetDatabase", configuration.TargetDatabaseName ?? string.Empty);
				foreach (ProjectFile file in configuration.BuildOrder.Items)
					element.AppendChild(document.CreateElement("Build")).InnerText = Relative(file.Path);
			}
			document.Save(Moniker);
		}

		private void Load()
		{
			XmlDocument document = new XmlDocument();
			document.Load(Moniker);
			XmlElement root = document.DocumentElement;
			string connection = root.GetAttribute("Connection");
			IDataConnectionService connections = ServiceManager.GetService<IDataConnectionService>();
			for (int i = 0; i < connections.Count && Connection == null; i++)
				if (connections[i].Name == connection)
					Connection = connections[i];
			folders.AddRange(root.SelectNodes("Folder").Cast<XmlElement>().Select(e => e.InnerText));
			foreach (XmlElement element in root.SelectNodes("Configuration"))
			{
				ProjectConfiguration configuration = (ProjectConfiguration)configurationProvider.Create(element.GetAttribute("Name"), null);
				configuration.ServerVersion = element.GetAttribute("ServerVersion");
				configuration.TargetDatabaseName = element.GetAttribute("TargetDatabase");
				foreach (XmlElement file in element.SelectNodes("Build"))
					configuration.BuildOrder.Items.Add(new ProjectFile(Absolute(file.InnerText)));
				Configurations.Items.Add(configuration);
				if (element.GetAttribute("Active") == bool.TrueString)
					Configurations.ActiveConfiguration = configuration;
			}
			foreach (XmlElement file in root.SelectNodes("File"))
			{
				ProjectNode node = CreateProjectNode(Absolute(file.InnerText));
				node.Project = this;
				nodes.Add(node);
			}
		}

		public virtual IError AddError(ErrorCategory category, string id, string moniker, object context)
		{
			Error error = CreateError(category, id, moniker, TextSpan.Empty);
			ServiceManager.ErrorList.Add(error);
			return error;
		}

		protected virtual Error CreateError(ErrorCategory category, string id, string moniker, TextSpan range)
		{
			return new Error(this, category, id, moniker, range);
		}

		/// <summary>
		/// Opens the file of the error.
		/// </summary>
		public virtual void NavigateToError(IError error)
		{
			if (CanNavigate(error))
				ProjectExplorerControl.OpenFile(this, error.Moniker);
		}

		public void OnRemoveError(IError error)
		{
		}

		public bool CanNavigate(IError error)
		{
			return File.Exists(error.Moniker);
		}
	}

	/// <summary>
	/// A page of a project's properties, showing the active configuration.
	/// </summary>
	public class ProjectPropertyPage : UserControl
	{
		public IProjectConfiguration Configuration { get; private set; }

		public virtual void LoadControls(IProjectConfiguration config, bool configIsDefault)
		{
			Configuration = config;
		}

		/// <summary>
		/// Writes the controls' values into the configuration.
		/// </summary>
		public virtual void ApplyControls()
		{
		}
	}

	/// <summary>
	/// The Build page: the target database and server version of the scripts, and whether a build
	/// goes on over the errors of the scripts (only where they can be parsed).
	/// </summary>
	public class ProjectBuildPropertyPage : ProjectPropertyPage
	{
		private readonly TextBox edTarget = new TextBox { Name = "edTarget", Location = new Point(150, 12), Width = 250 };
		private readonly TextBox edServerVersion = new TextBox { Name = "edServerVersion", Location = new Point(150, 44), Width = 250, ReadOnly = true };
		protected readonly Label lbErrors = new Label { Name = "lbErrors", Text = "Errors:", Location = new Point(12, 79), AutoSize = true };
		protected readonly CheckBox chkIgnoreErrors = new CheckBox { Name = "chkIgnoreErrors", Text = "Build over errors in the scripts", Location = new Point(150, 76), AutoSize = true };

		public ProjectBuildPropertyPage()
		{
			Controls.Add(new Label { Text = "Target schema:", Location = new Point(12, 15), AutoSize = true });
			Controls.Add(new Label { Text = "Server version:", Location = new Point(12, 47), AutoSize = true });
			Controls.AddRange(new Control[] { edTarget, edServerVersion, lbErrors, chkIgnoreErrors });
		}

		public override void LoadControls(IProjectConfiguration config, bool configIsDefault)
		{
			base.LoadControls(config, configIsDefault);
			edTarget.Text = ((ProjectConfiguration)config).TargetDatabaseName;
			edServerVersion.Text = ((ProjectConfiguration)config).ServerVersion;
		}

		public override void ApplyControls()
		{
			((ProjectConfiguration)Configuration).TargetDatabaseName = edTarget.Text;
		}
	}

	/// <summary>
	/// A project's properties: a tab a page the project registers; OK applies them and saves the
	/// project.
	/// </summary>
	public class ProjectDocument : Form
	{
		private readonly ProjectHierarchy project;
		private readonly TabControl pages = new TabControl { Dock = DockStyle.Fill };

		public ProjectDocument(ProjectHierarchy project)
		{
			this.project = project;
			Text = project.Name + " Properties";
			ClientSize = new Size(460, 260);
			StartPosition = FormStartPosition.CenterParent;
			Button ok = new Button { Name = "ok", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
			Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30, Padding = new Padding(4) };
			buttons.Controls.Add(ok);
			Controls.Add(pages);
			Controls.Add(buttons);
			AcceptButton = ok;
			project.OnDocumentLoad(this);
		}

		public void RegisterPropertyPage(int index, string name, string caption, ProjectPropertyPage page)
		{
			TabPage tab = new TabPage(caption) { Name = name };
			page.Dock = DockStyle.Fill;
			tab.Controls.Add(page);
			pages.TabPages.Insert(Math.Min(index, pages.TabPages.Count), tab);
		}

		public void OnPropertyPagesLoad()
		{
			foreach (ProjectPropertyPage page in Pages)
				page.LoadControls(project.Configurations.ActiveConfiguration, true);
		}

		private IEnumerable<ProjectPropertyPage> Pages
		{
			get { return pages.TabPages.Cast<TabPage>().Select(t => (ProjectPropertyPage)t.Controls[0]); }
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			if (DialogResult != DialogResult.OK)
				return;
			foreach (ProjectPropertyPage page in Pages)
				page.ApplyControls();
			project.Save();
		}
	}

	/// <summary>
	/// The context menu of a project: Build and Properties.
	/// </summary>
	public class ProjectHierarchyPopupProvider : PopupProvider
	{
		protected override void Initialize(string commandGroup, string commandPrefix)
		{
			RegisterCommandInfo("ProjectBuild", "Database", 100, CommandBarControlType.Button);
			RegisterCommandHandlers("ProjectBuild", "Database", (ICommand c, ref CommandStatus s, object p) => ((ProjectService)ServiceManager.Projects).Build((ProjectHierarchy)p), null);
			RegisterCommandInfo("ProjectProperties", "Database", 900, CommandBarControlType.Button);
			RegisterCommandHandlers("ProjectProperties", "Database", (ICommand c, ref CommandStatus s, object p) =>
			{
				using (ProjectDocument document = new ProjectDocument((ProjectHierarchy)p))
					document.ShowDialog(ServiceManager.Windows.DialogOwner);
			}, null);
		}
	}

	/// <summary>
	/// The context menu of a project's file: Open.
	/// </summary>
	public class ProjectNodePopupProvider : PopupProvider
	{
		protected override void Initialize(string commandGroup, string commandPrefix)
		{
			RegisterCommandInfo("ProjectOpenFile", "Database", 100, CommandBarControlType.Button);
			RegisterCommandHandlers("ProjectOpenFile", "Database", (ICommand c, ref CommandStatus s, object p) => ProjectExplorerControl.OpenFile(((ProjectNode)p).Project, ((ProjectNode)p).FileName), null);
		}
	}
}
