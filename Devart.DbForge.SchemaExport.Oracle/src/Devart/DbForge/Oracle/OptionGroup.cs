/*
 * Holds the persisted option set for an Oracle schema export, and a controller that changes how
 * those options appear in the options editor. OracleDataOptionGroup adds data-backup settings on
 * top of the DDL option group: commit batching, column names in inserts, user info and logging.
 * The controller hides InsertCommitAfter as its own entry and folds it into the InsertCommit
 * entry. That entry's display text shows the batch size, and its dialog sets both fields together.
 * Clone builds a new group with the same id and display name and then copies the values into it.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Devart.DbForge;
using Devart.Shell;
using Devart.Shell.Common.OptionGroup;
using Devart.Shell.Controls;

namespace Devart.DbForge.Oracle
{
	[OptionGroupController(typeof(OracleDataOptionGroupController))]
	public class OracleDataOptionGroup: OracleDdlOptionGroup
	{
		public OracleDataOptionGroup(string id, string displayName)
			: base(id, displayName)
		{
		}

		[StringResource(typeof(OracleSR), "DdlOption_IncludeUserInfo")]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeUserInfo")]
		[Persistent]
		[DefaultValue(false)]
		[Category("Users")]
		public bool IncludeUserInfo;

		[StringResource(typeof(DbStringsRes), "DataOption_InsertCommit")]
		[FullDescription(typeof(DbStringsRes), "DataOptionDescription_InsertCommit")]
		[Persistent]
		[DefaultValue(false)]
		[Category("DataBackup")]
		public bool InsertCommit;

		/// <summary>
		/// Number of rows per commit when InsertCommit is on; the controller hides it and edits it
		/// only through the InsertCommit dialog.
		/// </summary>
		[StringResource(typeof(DbStringsRes), "DataOption_InsertCommitAfter")]
		[Persistent]
		[DefaultValue(100)]
		public int InsertCommitAfter = 100;

		[StringResource(typeof(SR), "DdlOption_IncludeColumnNames")]
		[FullDescription(typeof(SR), "DdlOptionDescription_IncludeColumnNames")]
		[Persistent]
		[DefaultValue(false)]
		[Category("DataBackup")]
		public bool IncludeColumnNames;

		[Persistent]
		[DefaultValue(false)]
		public bool WriteLog;

		[Persistent]
		[DefaultValue(ErrorHandlingMode.Skip)]
		public ErrorHandlingMode ErrorHandlingMode;

		[Persistent]
		[DefaultValue("SchemaExport.log")]
		public string LogFileName = "SchemaExport.log";

		public override void SetDefaults()
		{
			base.SetDefaults();
			// Runs after base.SetDefaults so this assignment wins, and only for the group created
			// under the wizard id.
			if (this.Id == "OracleSchemaExportWizard")
				IncludeUserInfo = false;
		}

		#region Clonable

		public override object Clone()
		{
			// The clone gets the same id and display name, and CopyTo then moves the option values
			// across.
			OracleDataOptionGroup optionGroup = new OracleDataOptionGroup(Id, this.displayName);
			CopyTo(optionGroup);
			return optionGroup;
		}

		#endregion Clonable
	}

	internal sealed class OracleDataOptionGroupController: OracleDdlOptionGroupController
	{
		public override bool  IsVisible(object context, IOptionGroup group, string name)
		{
			if (name == "InsertCommitAfter")
				return false;
			else
				return base.IsVisible(context, group, name);
		}

		public override bool HasSpecialEditor(object context, IOptionGroup group, string name)
		{
			if (name == "InsertCommit")
				return true;
			else
				return base.HasSpecialEditor(context, group, name);
		}

		public override bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh)
		{
			if (name == "InsertCommit")
			{
				// The dialog starts from the stored batch size, and zero is refused. On OK,
				// InsertCommit is switched on and the new size is saved together with it.
				using (CustomValueEditor editor = new CustomValueEditor(GetValue(context, group, "InsertCommitAfter"), DbStringsRes.DataOption_InsertCommitAfter))
				{
					editor.AllowZeroValue = false;
					if (editor.ShowDialog(ServiceManager.Windows.DialogOwner) == System.Windows.Forms.DialogResult.OK)
					{
						group.SetValue("InsertCommit", true);
						group.SetValue("InsertCommitAfter", editor.Result);
						return true;
					}
				}
			}
			// Reached for any other option name, or when the InsertCommit dialog is cancelled.
			return base.Edit(context, group, name, optionsToRefresh);
		}

		public override string GetDisplayText(object context, IOptionGroup group, string name)
		{
			// The resource text is a format string that takes the batch size, so with the default
			// of 100 the entry shows that number.
			if (name == "InsertCommit")
				return string.Format(DbStringsRes.DataOption_InsertCommit, GetValue(context, group, "InsertCommitAfter"));

			return base.GetDisplayText(context, group, name);
		}
	}
}
