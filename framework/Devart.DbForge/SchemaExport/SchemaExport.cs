using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.DbForge.Common;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.OptionGroup;
using Devart.Shell.Controls;

namespace Devart.DbForge
{
	/// <summary>
	/// What an export does when an object or a table fails: Skip leaves it out and goes on, Abort stops.
	/// </summary>
	public enum ErrorHandlingMode
	{
		Skip,
		Abort
	}
}

namespace Devart.DbForge.Oracle
{
	/// <summary>
	/// The options of the DDL a backup writes; the base of the export's option group.
	/// </summary>
	[OptionGroupController(typeof(OracleDdlOptionGroupController))]
	public class OracleDdlOptionGroup : OptionGroup
	{
		protected string displayName;

		public OracleDdlOptionGroup(string id, string displayName)
			: base(id)
		{
			this.displayName = displayName;
		}

		public string Id
		{
			get { return Name; }
		}

		[StringResource(typeof(SR), "DdlOption_UseSchemaNamePrefix")]
		[Persistent]
		[DefaultValue(true)]
		public bool UseSchemaNamePrefix = true;

		[StringResource(typeof(SR), "DdlOption_DisableConstraints")]
		[Persistent]
		[DefaultValue(true)]
		public bool DisableConstraints = true;

		[StringResource(typeof(SR), "DdlOption_FormatDdlText")]
		[Persistent]
		[DefaultValue(false)]
		public bool FormatDdlText;

		[StringResource(typeof(SR), "DdlOption_IncludeUseDatabase")]
		[Persistent]
		[DefaultValue(false)]
		public bool IncludeUseDatabase;

		public virtual object Clone()
		{
			OracleDdlOptionGroup optionGroup = new OracleDdlOptionGroup(Id, displayName);
			CopyTo(optionGroup);
			return optionGroup;
		}
	}

	public class OracleDdlOptionGroupController : OptionGroupController
	{
	}
}

namespace Devart.DbForge.SchemaExport
{
	/// <summary>
	/// The base of a provider's Schema Export/Import module: its commands' handlers, the wizards it
	/// shows, the option groups it makes and its command-line tool.
	/// </summary>
	public abstract class SchemaExportModule : CommandTargetModule
	{
		/// <summary>
		/// The command-line tool of that name; none in the base.
		/// </summary>
		public virtual ICommandLineProvider GetCommandLineProvider(string argument)
		{
			return null;
		}

		/// <summary>
		/// A new option group of that id; none in the base.
		/// </summary>
		public virtual IOptionGroup CreateOptionGroup(string id)
		{
			return null;
		}

		/// <summary>
		/// The shell's option group of that id; the first time, the module makes it, and it gets the
		/// values kept for it.
		/// </summary>
		public IOptionGroup GetOptionGroup(string id)
		{
			IOptionGroup group = ServiceManager.Options.GetOptionGroup(id);
			if (group == null)
			{
				group = CreateOptionGroup(id);
				ServiceManager.Options.AddGroup((OptionGroup)group);
			}
			return group;
		}

		/// <summary>
		/// Shows the export wizard on the object's connection, else the one given, with the object
		/// (a schema or one of its objects) chosen.
		/// </summary>
		protected void ExportSchema(SchemaExportWizard wizard, IDbObject dbObject, IDataConnectionSupport connectionSupport)
		{
			using (wizard)
			{
				wizard.Options = GetOptionGroup(wizard.OptionGroupName);
				wizard.Start(dbObject != null ? dbObject.ConnectionSupport : connectionSupport, dbObject);
				wizard.ShowDialog(ServiceManager.Windows.DialogOwner);
			}
		}

		/// <summary>
		/// Shows the import wizard on the connection of the instance: a connection, or an object of it.
		/// </summary>
		protected void ImportSchema(SchemaImportWizard wizard, object instance)
		{
			using (wizard)
			{
				IDbObject dbObject = instance as IDbObject;
				wizard.ConnectionSupport = dbObject != null ? dbObject.ConnectionSupport : instance as IDataConnectionSupport;
				wizard.ShowDialog(ServiceManager.Windows.DialogOwner);
			}
		}
	}

	/// <summary>
	/// The connections of a provider, to choose one.
	/// </summary>
	internal sealed class ConnectionBox : ComboBox
	{
		public ConnectionBox(Guid providerId)
		{
			Name = "connection";
			DropDownStyle = ComboBoxStyle.DropDownList;
			DisplayMember = "Name";
			IDataConnectionService connections = ServiceManager.GetService<IDataConnectionService>();
			for (int i = 0; i < connections.Count; i++)
				if (connections[i].Provider == providerId)
					Items.Add(connections[i]);
		}

		public IDataConnectionSupport ConnectionSupport
		{
			get { return SelectedItem != null ? ((IDataConnection)SelectedItem).ConnectionSupport : null; }
			set { SelectedItem = Items.Cast<IDataConnection>().FirstOrDefault(c => c.ConnectionSupport == value); }
		}
	}

	/// <summary>
	/// A wizard of the schema tools: rows of captioned fields, the first a connection of the provider,
	/// and the button that does the work beside Cancel (Close); its Browse button picks the file.
	/// </summary>
	public abstract class SchemaWizardForm : Form
	{
		private readonly TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, Padding = new Padding(8) };
		internal readonly ConnectionBox connection;
		protected readonly TextBox file = new TextBox { Name = "file" };
		protected readonly Button browse = new Button { Name = "browse", Text = "...", Width = 30 };

		protected SchemaWizardForm(Guid providerId, string caption, string action, string cancel, Size size)
		{
			connection = new ConnectionBox(providerId);
			Text = caption;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ClientSize = size;
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			AddRow("Connection:", connection, null);
			Button run = new Button { Name = action.ToLowerInvariant(), Text = action };
			Button close = new Button { Name = cancel.ToLowerInvariant(), Text = cancel, DialogResult = DialogResult.Cancel };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
			buttons.Controls.Add(close);
			buttons.Controls.Add(run);
			Controls.Add(layout);
			Controls.Add(buttons);
			AcceptButton = run;
			CancelButton = close;
			run.Click += (sender, e) => Run();
		}

		public string FileName
		{
			get { return file.Text; }
			set { file.Text = value; }
		}

		protected void AddRow(string caption, Control control, Control button)
		{
			control.Dock = DockStyle.Fill;
			layout.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top });
			layout.Controls.Add(control);
			layout.Controls.Add(button ?? new Label { Width = 0 });
		}

		/// <summary>
		/// Lets the user pick the file with the dialog.
		/// </summary>
		protected void Browse(FileDialog dialog)
		{
			using (dialog)
			{
				dialog.Filter = "SQL files (*.sql)|*.sql|All files (*.*)|*.*";
				dialog.FileName = file.Text;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					file.Text = dialog.FileName;
			}
		}

		protected abstract void Run();
	}

	/// <summary>
	/// The export wizard: the connection, its schema, the schema's objects to script (checked), the
	/// options and the file; Export writes the script with the provider's backup.
	/// </summary>
	public abstract class SchemaExportWizard : SchemaWizardForm
	{
		private readonly ComboBox schema = new ComboBox { Name = "schema", DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly CheckedListBox objects = new CheckedListBox { Name = "objects", CheckOnClick = true, FormattingEnabled = true, Height = 160 };
		private readonly OptionGroupView options = new OptionGroupView { Name = "options", Height = 150 };

		protected SchemaExportWizard(string optionGroupName, Guid providerId)
			: base(providerId, SR.SchemaExportWizardCaption, "Export", "Cancel", new Size(520, 520))
		{
			OptionGroupName = optionGroupName;
			AddRow("Schema:", schema, null);
			AddRow("Objects:", objects, null);
			AddRow("Options:", options, null);
			AddRow("File:", file, browse);
			objects.Format += (sender, e) => e.Value = ((IDbObject)e.ListItem).Name + " (" + DbForgeUtils.GetStringResourceByType(((IDbObject)e.ListItem).ObjectType, false) + ")";
			connection.SelectedIndexChanged += (sender, e) => LoadSchemas();
			schema.SelectedIndexChanged += (sender, e) => LoadObjects(null);
			browse.Click += (sender, e) => Browse(new SaveFileDialog());
		}

		public string OptionGroupName { get; private set; }

		public IOptionGroup Options
		{
			get { return options.OptionGroup; }
			set { options.OptionGroup = (OptionGroup)value; }
		}

		/// <summary>
		/// The backup that writes the provider's script.
		/// </summary>
		protected abstract Backup CreateBackup();

		/// <summary>
		/// Chooses the connection, and the object's schema (else the connection's), with only the
		/// object checked when it is one of the schema's.
		/// </summary>
		internal void Start(IDataConnectionSupport connectionSupport, IDbObject dbObject)
		{
			if (connectionSupport != null)
				connection.ConnectionSupport = connectionSupport;
			else if (connection.Items.Count > 0)
				connection.SelectedIndex = 0;
			if (dbObject == null || connection.SelectedItem == null)
				return;
			schema.SelectedItem = dbObject is IDatabase ? dbObject.Name : dbObject.Owner;
			if (!(dbObject is IDatabase))
				LoadObjects(dbObject);
		}

		private void LoadSchemas()
		{
			schema.Items.Clear();
			IDataConnectionSupport support = connection.ConnectionSupport;
			QueryHelper.Query(support, "SELECT USERNAME FROM ALL_USERS ORDER BY USERNAME", reader => schema.Items.Add(reader.GetString(0)));
			schema.SelectedItem = support.Database;
		}

		/// <summary>
		/// The objects of the schema that a backup scripts, all checked, or only the one given.
		/// </summary>
		private void LoadObjects(IDbObject chosen)
		{
			objects.Items.Clear();
			IDataConnectionSupport support = connection.ConnectionSupport;
			QueryHelper.Query(support, "SELECT OBJECT_NAME, OBJECT_TYPE FROM ALL_OBJECTS WHERE OWNER = :p0 ORDER BY OBJECT_TYPE, OBJECT_NAME", reader =>
			{
				IDbObject dbObject = DbObjects.DbObjectManager.CreateObject(support, (string)schema.SelectedItem, reader.GetString(0), reader.GetString(1));
				if (dbObject != null && DdlGenerator.IsScripted(dbObject.ObjectType))
					objects.Items.Add(dbObject, chosen == null || dbObject.ObjectType == chosen.ObjectType && dbObject.Name == chosen.Name);
			}, schema.SelectedItem);
		}

		protected override void Run()
		{
			Export();
		}

		/// <summary>
		/// Writes the script of the objects checked (the whole schema when all are) into the file.
		/// </summary>
		public void Export()
		{
			if (schema.SelectedItem == null || string.IsNullOrEmpty(file.Text))
			{
				ServiceManager.Messages.ShowWarning(this, "Choose a schema and the file to write.");
				return;
			}
			CreateBackup().Export(connection.ConnectionSupport, (string)schema.SelectedItem,
				objects.CheckedItems.Count == objects.Items.Count ? null : objects.CheckedItems.Cast<IDbObject>().ToList(), Options, file.Text, this);
			DialogResult = DialogResult.OK;
		}
	}

	/// <summary>
	/// The import wizard: the connection and the script; Import runs the script statement by
	/// statement and lists the statements that fail.
	/// </summary>
	public abstract class SchemaImportWizard : SchemaWizardForm, IErrorProvider
	{
		private readonly Guid providerId;
		private readonly ListBox errors = new ListBox { Name = "errors", HorizontalScrollbar = true, Height = 220 };
		private ISqlExecutor executor;
		private readonly Label result = new Label { Name = "result", AutoSize = true };

		protected SchemaImportWizard(Guid providerId)
			: base(providerId, "Schema Import", "Import", "Close", new Size(520, 360))
		{
			this.providerId = providerId;
			AddRow("File:", file, browse);
			AddRow("Errors:", errors, null);
			AddRow(string.Empty, result, null);
			browse.Click += (sender, e) => Browse(new OpenFileDialog());
		}

		public IDataConnectionSupport ConnectionSupport
		{
			get { return connection.ConnectionSupport; }
			set
			{
				connection.ConnectionSupport = value;
				if (connection.SelectedItem == null && connection.Items.Count > 0)
					connection.SelectedIndex = 0;
			}
		}

		protected override void Run()
		{
			Import();
		}

		/// <summary>
		/// Runs the script on the connection; each statement that fails is listed, and the rest run.
		/// </summary>
		public void Import()
		{
			if (ConnectionSupport == null || !File.Exists(file.Text))
			{
				ServiceManager.Messages.ShowWarning(this, "Choose a connection and the script to run.");
				return;
			}
			errors.Items.Clear();
			executor = ServiceManager.GetContainer(providerId).Resolve<ISqlExecutor>();
			executor.ConnectionSupport = ConnectionSupport;
			executor.Sql = File.ReadAllText(file.Text);
			executor.ErrorProvider = this;
			executor.ShowErrorMessages = false;
			ServiceManager.Wait.Start();
			try
			{
				executor.Start(true);
			}
			finally
			{
				ServiceManager.Wait.Stop();
			}
			result.Text = errors.Items.Count == 0 ? "The script has run." : string.Format("The script has run; {0} statements failed.", errors.Items.Count);
		}

		public IError AddError(ErrorCategory category, string text, string moniker, object obj)
		{
			errors.Items.Add(text + " (" + ((ISqlStatement)executor.GetProperty("PropertyCurrentStatement")).Text.Split('\n')[0].Trim() + ")");
			return new Error(this, category, text, moniker, TextSpan.Empty);
		}

		public void NavigateToError(IError error)
		{
		}

		public void OnRemoveError(IError error)
		{
		}

		public bool CanNavigate(IError error)
		{
			return false;
		}
	}
}
