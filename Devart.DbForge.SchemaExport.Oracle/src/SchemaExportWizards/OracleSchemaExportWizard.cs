using Devart.DbForge;
using Devart.DbForge.Common;
using Devart.DbForge.SchemaExport;
using OracleBackupHandlers;

namespace SchemaExportWizards
{
	/// <summary>
	/// The export wizard of Oracle schemas: the option group "OracleSchemaExportWizard", and the
	/// Oracle table backup that writes the script.
	/// </summary>
	internal class OracleSchemaExportWizard : SchemaExportWizard
	{
		public OracleSchemaExportWizard()
			: base("OracleSchemaExportWizard", Constants.OracleProviderId)
		{
		}

		protected override Backup CreateBackup()
		{
			return new OracleTableBackup();
		}
	}
}
