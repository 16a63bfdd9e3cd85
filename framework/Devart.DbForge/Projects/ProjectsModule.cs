using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Devart.DbForge.Wizards;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.DbForge.Projects
{
	/// <summary>
	/// The project file types (registered by the program) and the project open in the Project
	/// Explorer; a build makes the project busy.
	/// </summary>
	internal sealed class ProjectService : IProjectService, IProjectUpdateManager
	{
		private readonly List<ProjectFileInfo> infos = new List<ProjectFileInfo>();

		public event EventHandler ProjectChanged;

		public bool IsBusy { get; private set; }
		public ProjectHierarchy Project { get; private set; }

		public void RegisterProjectInfo(ProjectFileInfo info)
		{
			infos.Add(info);
		}

		/// <summary>
		/// The project files of the registered types, for a file dialog.
		/// </summary>
		public string Filter
		{
			get { return string.Join("|", infos.Select(i => i.Name + " (*" + i.Extension + ")|*" + i.Extension)); }
		}

		public string GetExtension(Guid providerId)
		{
			return infos.First(i => i.ProviderId == providerId).Extension;
		}

		public Guid GetProviderId(string moniker)
		{
			return infos.First(i => string.Equals(i.Extension, Path.GetExtension(moniker), StringComparison.OrdinalIgnoreCase)).ProviderId;
		}

		/// <summary>
		/// The project of the file, made by its provider: read from the file when it exists, else new.
		/// </summary>
		public ProjectHierarchy Load(string moniker, bool existing)
		{
			IIocContainer container = ServiceManager.GetContainer(GetProviderId(moniker));
			return (ProjectHierarchy)container.Resolve<IProject>(new object[] { container, moniker, existing });
		}

		/// <summary>
		/// Shows the project in the Project Explorer.
		/// </summary>
		public void Show(ProjectHierarchy project)
		{
			Project = project;
			ServiceManager.Windows.ShowToolWindow(ProjectsModule.ProjectExplorerId);
			ProjectChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Builds the active configuration; the Output window tells where the script went.
		/// </summary>
		public void Build(ProjectHierarchy project)
		{
			IsBusy = true;
			try
			{
				ProjectUpdateResult result = ((ProjectConfiguration)project.Configurations.ActiveConfiguration).Build(ProjectUpdateSettings.None);
				ServiceManager.Output.OutputString("General", string.Format("Build of {0}: {1}", project.Name, result.ScriptFile) + Environment.NewLine, true);
			}
			catch (Exception ex)
			{
				ServiceManager.HandleException(this, ex);
			}
			finally
			{
				IsBusy = false;
			}
		}
	}

	/// <summary>
	/// The database projects: File › New › Project and Blank Project (the provider's wizard), File ›
	/// Open, View › Project Explorer and the commands of the projects' context menus.
	/// </summary>
	[Guid("3A8B0E94-DF3A-4b19-9ED6-4C543155EFDB")]
	internal sealed class ProjectsModule : CommandTargetModule
	{
		public static readonly Guid ProjectExplorerId = new Guid("0B5E9A41-7C3D-4E26-9F18-2A6D4C8E1B37");

		public override void Attach()
		{
			RegisterCommandHandlers("NewProject", "Database", (ICommand c, ref CommandStatus s, object p) => RunWizard(false), null);
			RegisterCommandHandlers("BlankProject", "Database", (ICommand c, ref CommandStatus s, object p) => RunWizard(true), null);
			RegisterCommandHandlers("Open", "Standard", (ICommand c, ref CommandStatus s, object p) => OpenProject(), null);
			RegisterCommandHandlers("ShowProjectExplorer", "Database", (ICommand c, ref CommandStatus s, object p) => ServiceManager.Windows.ShowToolWindow(ProjectExplorerId), null);
		}

		public override void SetupUI()
		{
			ICommandService commands = ServiceManager.Commands;
			commands.AddCommand("NewProject", "Database", null, "&Project...", "Makes a database project, with the objects of a schema", 1100, CommandBehaviour.None);
			commands.AddCommand("BlankProject", "Database", null, "&Blank Project...", "Makes an empty database project", 1100, CommandBehaviour.None);
			commands.AddCommand("Open", "Standard", null, "&Open...", "Opens a project", -1, CommandBehaviour.None);
			commands.AddCommand("ShowProjectExplorer", "Database", null, "&Project Explorer", "Shows the Project Explorer", 1100, CommandBehaviour.None);
			commands.AddCommand("ProjectBuild", "Database", null, "&Build", "Writes the project's deploy script", -1, CommandBehaviour.None);
			commands.AddCommand("ProjectProperties", "Database", null, "P&roperties", "Shows the project's properties", -1, CommandBehaviour.None);
			commands.AddCommand("ProjectOpenFile", "Database", null, "&Open", "Opens the file", -1, CommandBehaviour.None);
			commands.AddCommand("CompileObject", "Debugger", null, "&Compile", "Compiles the project's objects on its connection", -1, CommandBehaviour.None);
			commands.AddCommand("CompileObjectDebug", "Debugger", null, "Compile for &Debugging", "Compiles the project's objects with debug information", -1, CommandBehaviour.None);
			commands.AddCommand("ProjectCancelCompile", "Database", null, "Cancel Co&mpile", "Stops the compile of the project's objects", -1, CommandBehaviour.None);
			ServiceManager.CommandBars.AddBarControl(CommandBarControlType.Button, "Open", "Standard", "CRFileMenu", 200);
			ServiceManager.CommandBars.AddBarControl(CommandBarControlType.Button, "ShowProjectExplorer", "Database", "CRViewMenu", 1010);
		}

		public override IToolWindowControl CreateToolWindowControl(Guid windowId)
		{
			return windowId == ProjectExplorerId ? new ProjectExplorerControl() : null;
		}

		private static void RunWizard(bool blank)
		{
			IWizard wizard = ServiceManager.GetContainer(Constants.OracleProviderId).Resolve<IWizard>("ProjectWizard");
			((ProjectWizard)wizard).Blank = blank;
			wizard.Run(ServiceManager.Windows.DialogOwner);
		}

		private static void OpenProject()
		{
			ProjectService projects = (ProjectService)ServiceManager.Projects;
			using (OpenFileDialog dialog = new OpenFileDialog { Filter = projects.Filter })
				if (dialog.ShowDialog(ServiceManager.Windows.DialogOwner) == DialogResult.OK)
					projects.Show(projects.Load(dialog.FileName, true));
		}
	}

	/// <summary>
	/// The project open: its folders and files; a file opens in a SQL document, and the project and
	/// its files have the context menus registered for their types.
	/// </summary>
	[ToolWindow(Name = "Project Explorer", Dock = DockStyle.Left)]
	internal sealed class ProjectExplorerControl : ToolWindowControl
	{
		private readonly TreeView tree = new TreeView { Name = "tree", Dock = DockStyle.Fill, HideSelection = false };
		private readonly ProjectService projects = (ProjectService)ServiceManager.Projects;

		public ProjectExplorerControl()
		{
			tree.ImageList = ServiceManager.Images.ImageList;
			tree.NodeMouseDoubleClick += (s, e) =>
			{
				ProjectNode node = e.Node.Tag as ProjectNode;
				if (node != null)
					OpenFile(node.Project, node.FileName);
			};
			tree.NodeMouseClick += (s, e) =>
			{
				PopupProvider provider = e.Button == MouseButtons.Right ? ServiceManager.CommandBars.GetPopupProvider(e.Node.Tag) : null;
				if (provider == null)
					return;
				tree.SelectedNode = e.Node;
				ServiceManager.CommandBars.ShowPopup(Cursor.Position, e.Node.Tag, provider);
			};
			Controls.Add(tree);
			projects.ProjectChanged += (s, e) => Reload();
			Reload();
		}

		private void Reload()
		{
			tree.Nodes.Clear();
			ProjectHierarchy project = projects.Project;
			if (project == null)
				return;
			TreeNode root = tree.Nodes.Add(project.Name, project.Name, ServiceManager.Images.GetImageIndex(1100), ServiceManager.Images.GetImageIndex(1100));
			root.Tag = project;
			foreach (string folder in project.Folders)
				Folder(root, folder);
			foreach (ProjectNode node in project.Nodes)
			{
				string relative = node.FileName.Substring(project.ProjectPath.Length).TrimStart(Path.DirectorySeparatorChar);
				int image = ServiceManager.Images.GetImageIndex(1000);
				Folder(root, Path.GetDirectoryName(relative)).Nodes.Add(new TreeNode(node.ToString(), image, image) { Tag = node });
			}
			root.ExpandAll();
		}

		/// <summary>
		/// The tree node of a folder (relative to the project's), made with the folders above it.
		/// </summary>
		private static TreeNode Folder(TreeNode root, string folder)
		{
			TreeNode parent = root;
			foreach (string name in folder.Split(new[] { '\\', Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries))
			{
				int image = ServiceManager.Images.GetImageIndex(2003);
				parent = parent.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Tag == null && n.Text == name) ?? parent.Nodes.Add(name, name, image, image);
			}
			return parent;
		}

		/// <summary>
		/// Opens the file's text in a SQL document on the project's connection.
		/// </summary>
		internal static void OpenFile(ProjectHierarchy project, string path)
		{
			ServiceManager.Container.Resolve<IOpenSqlDocumentProvider>().OpenSqlDocument(File.ReadAllText(path), project.Connection != null ? project.Connection.ConnectionSupport : null, Path.GetFileName(path));
		}
	}
}
