using Devart.DbForge;
using Devart.DbForge.SchemaExport;

namespace SchemaExportWizards
{
	/// <summary>
	/// The import wizard of Oracle scripts: it runs them on an Oracle connection.
	/// </summary>
	internal class OracleSchemaImportWizard : SchemaImportWizard
	{
		public OracleSchemaImportWizard()
			: base(Constants.OracleProviderId)
		{
		}
	}
}
