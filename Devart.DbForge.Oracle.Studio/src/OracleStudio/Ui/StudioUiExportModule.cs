/*
 * Hands a fixed list of command, service and add-on types to IExportModule callers. GetExports
 * builds a new array on every call, so no caller shares or changes another's list.
 */
namespace OracleStudio.Ui
{
    using Devart.Shell.Integration.Commands;
    using Devart.Shell.Integration.Interfaces;
    using OracleStudio.Ui.SQLEditor.AddOn;
    using System;
    using System.Collections.Generic;

    public class StudioUiExportModule : IExportModule
    {
        public StudioUiExportModule()
        {
        }

        public IEnumerable<Type> GetExports()
        {
            // Types are returned in the order written here, and adding an add-on means adding its
            // type to this list.
            return new Type[] { 
                typeof(ApplicationLoadCommand), typeof(MainMenuService), typeof(MainBandPageService), typeof(ConnectionAddOn), typeof(InstanceManagerAddOn), typeof(ServerExplorerAddOn), typeof(SQLEditorAddOn), typeof(ObjectLogAddOn), typeof(CommandLineToolsAddOn), typeof(ExportAddOn), typeof(DelphiExportAddOn), typeof(MonitoringAddOn), typeof(TypeMapAddOn)
             };
        }
    }
}
