using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.DbForge.Controls;
using Devart.DbForge.Data;
using Devart.DbForge.DbObjects;
using Devart.DbForge.Projects;
using Devart.Shell;
using Devart.Shell.Common.OptionGroup;

namespace Devart.DbForge.Data
{
	/// <summary>
	/// A node that stands for a database object.
	/// </summary>
	public interface IDbObjectNode : INode
	{
	}

	/// <summary>
	/// The objects of a connection's schema as a tree: the children of a node are what its object
	/// holds (through the connection's DbObjectManager), read when it is opened.
	/// </summary>
	public class DataConnectionHierarchy : ExplorerHierarchy
	{
		private sealed class DbObjectNode : Node, IDbObjectNode
		{
			public DbObjectNode(IHierarchy hierarchy, Node parent, IDbObject dbObject, Func<Node, IEnumerable<Node>> loader)
				: base(hierarchy, parent, dbObject.Name, dbObject, DbForgeUtils.GetImageByType(dbObject.ObjectType), loader)
			{
			}
		}

		protected readonly IDataConnectionSupport connectionSupport;
		protected SchemaType schemaType = SchemaType.Default;
		protected IDbCommand command;
		private List<Node> roots;

		public DataConnectionHierarchy(IDataConnectionSupport connectionSupport, bool reserved)
		{
			this.connectionSupport = connectionSupport;
		}

		protected override IList<Node> Roots
		{
			get { return roots ?? (roots = Load(null).ToList()); }
		}

		/// <summary>
		/// The objects the parent holds (at the root, the connection's).
		/// </summary>
		protected virtual IList DoCreateChildren(object parent, bool ignoreFilter, IAsyncOperation asyncOperation)
		{
			return ((DbObjectManager)connectionSupport.DbObjectManager).CreateChildren(command, (IContainerObject)(parent ?? connectionSupport), ignoreFilter, schemaType, asyncOperation);
		}

		protected virtual INode CreateNode(INode parent, object value)
		{
			IDbObject dbObject = value as IDbObject;
			if (dbObject != null)
				return new DbObjectNode(this, (Node)parent, dbObject, Load);
			return new Node(this, (Node)parent, value.ToString(), value, 2003, Load);
		}

		private IEnumerable<Node> Load(Node parent)
		{
			return DoCreateChildren(parent != null ? parent.NodeObject : null, false, null).Cast<object>().Select(value => (Node)CreateNode(parent, value)).ToList();
		}
	}
}

namespace Devart.DbForge.Wizards
{
	/// <summary>
	/// A schema of a connection to import from; SchemaLabelText names it as its server calls it.
	/// </summary>
	public class DatabaseDestinationControl : UserControl
	{
		private readonly Label lbSchema = new Label { Text = "Database:", Location = new Point(0, 3), AutoSize = true };
		private readonly ComboBox cbSchema = new ComboBox { Name = "cbSchema", Location = new Point(110, 0), Width = 250, DropDownStyle = ComboBoxStyle.DropDownList };

		public DatabaseDestinationControl()
		{
			Height = 24;
			Controls.Add(lbSchema);
			Controls.Add(cbSchema);
			cbSchema.SelectedIndexChanged += (s, e) => SchemaChanged?.Invoke(this, EventArgs.Empty);
		}

		public event EventHandler SchemaChanged;

		public string SchemaLabelText
		{
			get { return lbSchema.Text; }
			set { lbSchema.Text = value; }
		}

		public string Schema
		{
			get { return (string)cbSchema.SelectedItem; }
		}

		/// <summary>
		/// Lists the schemas, the one given selected.
		/// </summary>
		public void Fill(IEnumerable<string> schemas, string selected)
		{
			cbSchema.Items.Clear();
			cbSchema.Items.AddRange(schemas.Cast<object>().ToArray());
			cbSchema.SelectedItem = selected;
		}
	}

	/// <summary>
	/// The wizard's page that imports a schema's objects: a connection (none imports nothing), its
	/// schema, and the schema's objects, each checked to import.
	/// </summary>
	public class ProjectImportPage : UserControl
	{
		private readonly ProjectWizard wizard;
		private readonly ConnectionComboBox cbConnection = new ConnectionComboBox { Name = "cbConnection", Location = new Point(110, 0), Width = 250, CanBeEmpty = true };
		private readonly HierarchyTreeView tvObjects = new HierarchyTreeView { Name = "tvObjects", CheckBoxes = true, Location = new Point(0, 60), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };

		public ProjectImportPage(IWizard container)
		{
			wizard = (ProjectWizard)container;
			DatabaseDestinationControl = new DatabaseDestinationControl { Location = new Point(0, 30), Width = 370 };
			Controls.Add(new Label { Text = "Connection:", Location = new Point(0, 3), AutoSize = true });
			Controls.Add(cbConnection);
			Controls.Add(DatabaseDestinationControl);
			Controls.Add(tvObjects);
			cbConnection.Provider = wizard.Provider;
			cbConnection.InitializeConnections();
			cbConnection.EditValueChanged += (s, e) => OnConnectionChanged();
			DatabaseDestinationControl.SchemaChanged += (s, e) => OnSchemaChanged();
		}

		public DatabaseDestinationControl DatabaseDestinationControl { get; private set; }

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			tvObjects.Size = new Size(ClientSize.Width, Math.Max(0, ClientSize.Height - tvObjects.Top));
		}

		/// <summary>
		/// The objects checked.
		/// </summary>
		public IEnumerable<IDbObject> SelectedObjects
		{
			get { return tvObjects.Nodes.Cast<TreeNode>().Where(n => n.Checked).Select(n => ((INode)n.Tag).NodeObject).OfType<IDbObject>().ToList(); }
		}

		private void OnConnectionChanged()
		{
			IDataConnection connection = cbConnection.EditValue as IDataConnection;
			wizard.ImportConnection = connection;
			if (connection == null)
			{
				DatabaseDestinationControl.Fill(new string[0], null);
				return;
			}
			try
			{
				connection.ConnectionSupport.Open();
				List<string> schemas = new List<string>();
				QueryHelper.Query(connection.ConnectionSupport, "SELECT USERNAME FROM ALL_USERS ORDER BY USERNAME", reader => schemas.Add(reader.GetString(0)));
				DatabaseDestinationControl.Fill(schemas, connection.ConnectionSupport.Database);
			}
			catch (Exception ex)
			{
				ServiceManager.HandleException(this, ex);
			}
		}

		private void OnSchemaChanged()
		{
			wizard.ImportDatabase = DatabaseDestinationControl.Schema;
			tvObjects.Hierarchy = wizard.ImportDatabase != null ? (IHierarchy)wizard.GetProperty("StructureHierarchy") : null;
			foreach (TreeNode node in tvObjects.Nodes)
				node.Checked = true;
		}
	}

	/// <summary>
	/// The options of a project wizard: the folder the last project was made in.
	/// </summary>
	internal sealed class ProjectWizardOptionGroup : OptionGroup
	{
		[Persistent]
		public string Location = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

		public ProjectWizardOptionGroup(string name)
			: base(name)
		{
		}
	}

	/// <summary>
	/// Makes a database project of its provider: its name and folder (kept in the wizard's option
	/// group), then, unless Blank, a connection and schema whose objects are imported. The project
	/// gets a folder for each object type, a script for each object imported, and its
	/// configuration from the wizard.
	/// </summary>
	public abstract class ProjectWizard : IWizard
	{
		protected string optionGroupName;
		protected Hashtable objectDirectories = new Hashtable();
		protected string[] objectTypes = new string[0];

		protected ProjectWizard(IIocContainer container)
		{
		}

		public Guid Provider { get; set; }

		/// <summary>
		/// Whether the project is made empty: no import, no folders.
		/// </summary>
		public bool Blank { get; set; }
		public IDataConnection ImportConnection { get; set; }
		public string ImportDatabase { get; set; }
		public object Project { get; private set; }

		protected virtual void InitObjectTypes(IServerInformation info)
		{
		}

		protected virtual Type ProjectImportPageType
		{
			get { return typeof(ProjectImportPage); }
		}

		protected virtual string ProjectOptionsPageKeyword
		{
			get { return null; }
		}

		public virtual bool IsPropertySupported(string name)
		{
			return false;
		}

		public virtual object GetProperty(string name)
		{
			return null;
		}

		/// <summary>
		/// Fits the new project's configuration to the import's connection.
		/// </summary>
		protected virtual void ConfigureProject()
		{
		}

		private ProjectWizardOptionGroup Options
		{
			get
			{
				ProjectWizardOptionGroup options = ServiceManager.Options.GetOptionGroup(optionGroupName) as ProjectWizardOptionGroup;
				if (options == null)
					ServiceManager.Options.AddGroup(options = new ProjectWizardOptionGroup(optionGroupName));
				return options;
			}
		}

		public bool Run(IWin32Window owner)
		{
			ImportConnection = null;
			ImportDatabase = null;
			using (Form form = CreateForm())
				return form.ShowDialog(owner) == DialogResult.OK;
		}

		/// <summary>
		/// The wizard's window: the options page, then (unless Blank) the import page.
		/// </summary>
		private Form CreateForm()
		{
			Form form = new Form { Text = Blank ? "New Blank Project" : "New Project", ClientSize = new Size(520, 420), StartPosition = FormStartPosition.CenterParent, KeyPreview = true };
			Panel options = new Panel { Name = "options", Dock = DockStyle.Fill, Padding = new Padding(12) };
			TextBox name = new TextBox { Name = "name", Location = new Point(110, 12), Width = 380 };
			TextBox location = new TextBox { Name = "location", Location = new Point(110, 44), Width = 380, Text = Options.Location };
			options.Controls.AddRange(new Control[] { new Label { Text = "Name:", Location = new Point(12, 15), AutoSize = true }, name, new Label { Text = "Location:", Location = new Point(12, 47), AutoSize = true }, location });
			ProjectImportPage import = Blank ? null : (ProjectImportPage)Activator.CreateInstance(ProjectImportPageType, this);
			if (import != null)
			{
				import.Dock = DockStyle.Fill;
				import.Padding = new Padding(12);
				import.Visible = false;
				form.Controls.Add(import);
			}
			Button back = new Button { Name = "back", Text = "< Back", Enabled = false };
			Button next = new Button { Name = "next", Text = "Next >", Enabled = import != null };
			Button finish = new Button { Name = "finish", Text = "Finish" };
			Button cancel = new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			buttons.Controls.AddRange(new Control[] { cancel, finish, next, back });
			back.Click += (s, e) => { import.Visible = back.Enabled = false; options.Visible = next.Enabled = true; };
			next.Click += (s, e) => { options.Visible = next.Enabled = false; import.Visible = back.Enabled = true; };
			finish.Click += (s, e) =>
			{
				if (name.Text.Trim().Length == 0)
				{
					ServiceManager.Messages.ShowWarning(form, "Type the name of the project.");
					return;
				}
				try
				{
					MakeProject(name.Text.Trim(), location.Text, import != null ? import.SelectedObjects : new IDbObject[0]);
					form.DialogResult = DialogResult.OK;
				}
				catch (Exception ex)
				{
					ServiceManager.HandleException(form, ex);
				}
			};
			form.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.F1 && options.Visible)
					ServiceManager.Help.ShowHelp(ProjectOptionsPageKeyword);
			};
			form.Controls.Add(options);
			form.Controls.Add(buttons);
			form.CancelButton = cancel;
			return form;
		}

		/// <summary>
		/// Makes the project in its folder below the location, saves and shows it.
		/// </summary>
		private void MakeProject(string name, string location, IEnumerable<IDbObject> objects)
		{
			ProjectService projects = (ProjectService)ServiceManager.Projects;
			string folder = Path.Combine(location, name);
			Directory.CreateDirectory(folder);
			ProjectHierarchy project = projects.Load(Path.Combine(folder, name + projects.GetExtension(Provider)), false);
			Project = project;
			project.Connection = ImportConnection;
			if (!Blank)
			{
				InitObjectTypes(ImportConnection != null ? ImportConnection.ConnectionSupport.ServerInformation : null);
				foreach (string type in objectTypes)
					project.AddFolder((string)objectDirectories[type]);
				List<IDbObject> imported = objects.ToList();
				foreach (IDbObject dbObject in imported)
				{
					string directory = objectDirectories[dbObject.ObjectType] as string;
					// A body is scripted with its package or type; alone only when that is not imported.
					string specification = dbObject.ObjectType == "PackageBody" ? "Package" : dbObject.ObjectType == "TypeBody" ? "ObjectType" : null;
					bool withSpecification = imported.Any(o => o.ObjectType == specification && o.Name == dbObject.Name && o.Owner == dbObject.Owner);
					if (directory == null || withSpecification)
						continue;
					string path = Path.Combine(folder, directory.Replace('\\', Path.DirectorySeparatorChar), dbObject.Name + ".sql");
					File.WriteAllText(path, dbObject.GetDdlText(null));
					project.AddFile(path);
				}
				if (ImportConnection != null)
					ConfigureProject();
			}
			project.Save();
			Options.Location = location;
			projects.Show(project);
		}
	}
}
