/*
 * Reuses the inherited export list unchanged and adds no types of its own.
 */
namespace dbforgeoracle
{
    using OracleStudio.Ui;

    public class ExportModule : StudioUiExportModule
    {
        public ExportModule()
        {
        }
    }
}
