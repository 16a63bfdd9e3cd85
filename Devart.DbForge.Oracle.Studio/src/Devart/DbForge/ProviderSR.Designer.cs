namespace Devart.DbForge {
    using System.Reflection;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ProviderSR {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal ProviderSR() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(resourceMan, null))) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Devart.DbForge.ProviderSR", typeof(ProviderSR).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static string AsInScript {
            get {
                return ResourceManager.GetString("AsInScript", resourceCulture);
            }
        }
        internal static string AskRemoveProfilingResults {
            get {
                return ResourceManager.GetString("AskRemoveProfilingResults", resourceCulture);
            }
        }
        internal static string CodeDebuggerCmdText {
            get {
                return ResourceManager.GetString("CodeDebuggerCmdText", resourceCulture);
            }
        }
        internal static string CodeDebuggerCmdToolTip {
            get {
                return ResourceManager.GetString("CodeDebuggerCmdToolTip", resourceCulture);
            }
        }
        internal static string CommandLineExecuteArgument {
            get {
                return ResourceManager.GetString("CommandLineExecuteArgument", resourceCulture);
            }
        }
        internal static string CommandLineOptionDatabaseKey {
            get {
                return ResourceManager.GetString("CommandLineOptionDatabaseKey", resourceCulture);
            }
        }
        internal static string CommandLineOptionInputFileExecute {
            get {
                return ResourceManager.GetString("CommandLineOptionInputFileExecute", resourceCulture);
            }
        }
        internal static string ConnectionString {
            get {
                return ResourceManager.GetString("ConnectionString", resourceCulture);
            }
        }
        internal static string DataExportDdlOptionsPage_Description {
            get {
                return ResourceManager.GetString("DataExportDdlOptionsPage_Description", resourceCulture);
            }
        }
        internal static string DataExportFilePage_Caption {
            get {
                return ResourceManager.GetString("DataExportFilePage_Caption", resourceCulture);
            }
        }
        internal static string DataExportFilePage_Description {
            get {
                return ResourceManager.GetString("DataExportFilePage_Description", resourceCulture);
            }
        }
        internal static string DdlFinishedOutput {
            get {
                return ResourceManager.GetString("DdlFinishedOutput", resourceCulture);
            }
        }
        internal static string DdlObjectPage_Caption {
            get {
                return ResourceManager.GetString("DdlObjectPage_Caption", resourceCulture);
            }
        }
        internal static string DdlObjectPage_Description {
            get {
                return ResourceManager.GetString("DdlObjectPage_Description", resourceCulture);
            }
        }
        internal static string DdlOptionsPage_Caption {
            get {
                return ResourceManager.GetString("DdlOptionsPage_Caption", resourceCulture);
            }
        }
        internal static string DdlOptionsPage_Description {
            get {
                return ResourceManager.GetString("DdlOptionsPage_Description", resourceCulture);
            }
        }
        internal static string DdlProgress_Status {
            get {
                return ResourceManager.GetString("DdlProgress_Status", resourceCulture);
            }
        }
        internal static string DdlReportOutput {
            get {
                return ResourceManager.GetString("DdlReportOutput", resourceCulture);
            }
        }
        internal static string DdlStartedOutput {
            get {
                return ResourceManager.GetString("DdlStartedOutput", resourceCulture);
            }
        }
        internal static string DdlWizard_Caption {
            get {
                return ResourceManager.GetString("DdlWizard_Caption", resourceCulture);
            }
        }
        internal static string DdlWizard_ProgressPageCaption {
            get {
                return ResourceManager.GetString("DdlWizard_ProgressPageCaption", resourceCulture);
            }
        }
        internal static string DdlWizard_ProgressPageDescription {
            get {
                return ResourceManager.GetString("DdlWizard_ProgressPageDescription", resourceCulture);
            }
        }
        internal static string DdlWizard_StartText {
            get {
                return ResourceManager.GetString("DdlWizard_StartText", resourceCulture);
            }
        }
        internal static string DebugObjectPage_Caption {
            get {
                return ResourceManager.GetString("DebugObjectPage_Caption", resourceCulture);
            }
        }
        internal static string DebugObjectPage_Description {
            get {
                return ResourceManager.GetString("DebugObjectPage_Description", resourceCulture);
            }
        }
        internal static string DebugWizard_Caption {
            get {
                return ResourceManager.GetString("DebugWizard_Caption", resourceCulture);
            }
        }
        internal static string DebugWizard_ProgressPageCaption {
            get {
                return ResourceManager.GetString("DebugWizard_ProgressPageCaption", resourceCulture);
            }
        }
        internal static string DebugWizard_ProgressPageDescription {
            get {
                return ResourceManager.GetString("DebugWizard_ProgressPageDescription", resourceCulture);
            }
        }
        internal static string DebugWizard_StartText {
            get {
                return ResourceManager.GetString("DebugWizard_StartText", resourceCulture);
            }
        }
        internal static string DebugWizardProgress_Status {
            get {
                return ResourceManager.GetString("DebugWizardProgress_Status", resourceCulture);
            }
        }
        internal static string DeployConnectionWarning {
            get {
                return ResourceManager.GetString("DeployConnectionWarning", resourceCulture);
            }
        }
        internal static string DocumentViewQueryBuilder {
            get {
                return ResourceManager.GetString("DocumentViewQueryBuilder", resourceCulture);
            }
        }
        internal static string ErrorNoProcedureSelected {
            get {
                return ResourceManager.GetString("ErrorNoProcedureSelected", resourceCulture);
            }
        }
        internal static string ErrorWizardNoConnection {
            get {
                return ResourceManager.GetString("ErrorWizardNoConnection", resourceCulture);
            }
        }
        internal static string ExecutionTime {
            get {
                return ResourceManager.GetString("ExecutionTime", resourceCulture);
            }
        }
        internal static string ExportWizard_NameText {
            get {
                return ResourceManager.GetString("ExportWizard_NameText", resourceCulture);
            }
        }
        internal static string ExportWizard_StartText {
            get {
                return ResourceManager.GetString("ExportWizard_StartText", resourceCulture);
            }
        }
        internal static string FetchTime {
            get {
                return ResourceManager.GetString("FetchTime", resourceCulture);
            }
        }
        internal static string FileOpenOrExecute {
            get {
                return ResourceManager.GetString("FileOpenOrExecute", resourceCulture);
            }
        }
        internal static string GeneratingOutputMessage {
            get {
                return ResourceManager.GetString("GeneratingOutputMessage", resourceCulture);
            }
        }
        internal static string HierarchyAsyncError {
            get {
                return ResourceManager.GetString("HierarchyAsyncError", resourceCulture);
            }
        }
        internal static string InvalidBackupProject {
            get {
                return ResourceManager.GetString("InvalidBackupProject", resourceCulture);
            }
        }
        internal static string InvalidProjectName {
            get {
                return ResourceManager.GetString("InvalidProjectName", resourceCulture);
            }
        }
        internal static string LowercaseError {
            get {
                return ResourceManager.GetString("LowercaseError", resourceCulture);
            }
        }
        internal static string LowercaseInfomessage {
            get {
                return ResourceManager.GetString("LowercaseInfomessage", resourceCulture);
            }
        }
        internal static string LowercaseWarning {
            get {
                return ResourceManager.GetString("LowercaseWarning", resourceCulture);
            }
        }
        internal static string NotProfilable {
            get {
                return ResourceManager.GetString("NotProfilable", resourceCulture);
            }
        }
        internal static string ObjectEditorOpenedYet {
            get {
                return ResourceManager.GetString("ObjectEditorOpenedYet", resourceCulture);
            }
        }
        internal static string ObjectSelectControl_AddAllButtonToolTip {
            get {
                return ResourceManager.GetString("ObjectSelectControl_AddAllButtonToolTip", resourceCulture);
            }
        }
        internal static string ObjectSelectControl_AddButtonToolTip {
            get {
                return ResourceManager.GetString("ObjectSelectControl_AddButtonToolTip", resourceCulture);
            }
        }
        internal static string ObjectSelectControl_RemoveAllButtonToolTip {
            get {
                return ResourceManager.GetString("ObjectSelectControl_RemoveAllButtonToolTip", resourceCulture);
            }
        }
        internal static string ObjectSelectControl_RemoveButtonToolTip {
            get {
                return ResourceManager.GetString("ObjectSelectControl_RemoveButtonToolTip", resourceCulture);
            }
        }
        internal static string OptionsForm_Profiler {
            get {
                return ResourceManager.GetString("OptionsForm_Profiler", resourceCulture);
            }
        }
        internal static string PaginalModeIsOn {
            get {
                return ResourceManager.GetString("PaginalModeIsOn", resourceCulture);
            }
        }
        internal static string ParametersControls_ColumnDirection {
            get {
                return ResourceManager.GetString("ParametersControls_ColumnDirection", resourceCulture);
            }
        }
        internal static string ParametersControls_ColumnName {
            get {
                return ResourceManager.GetString("ParametersControls_ColumnName", resourceCulture);
            }
        }
        internal static string ParametersControls_ColumnNullable {
            get {
                return ResourceManager.GetString("ParametersControls_ColumnNullable", resourceCulture);
            }
        }
        internal static string ParametersControls_ColumnSize {
            get {
                return ResourceManager.GetString("ParametersControls_ColumnSize", resourceCulture);
            }
        }
        internal static string ParametersControls_ColumnType {
            get {
                return ResourceManager.GetString("ParametersControls_ColumnType", resourceCulture);
            }
        }
        internal static string ParametersControls_ColumnValue {
            get {
                return ResourceManager.GetString("ParametersControls_ColumnValue", resourceCulture);
            }
        }
        internal static string ProfilerNodeNamePlan {
            get {
                return ResourceManager.GetString("ProfilerNodeNamePlan", resourceCulture);
            }
        }
        internal static string ProfilerNodeNameStatus {
            get {
                return ResourceManager.GetString("ProfilerNodeNameStatus", resourceCulture);
            }
        }
        internal static string ProfilerResultLimited {
            get {
                return ResourceManager.GetString("ProfilerResultLimited", resourceCulture);
            }
        }
        internal static string ProfilerRootNodeName {
            get {
                return ResourceManager.GetString("ProfilerRootNodeName", resourceCulture);
            }
        }
        internal static string ProfilerStatusControl_Description_Caption {
            get {
                return ResourceManager.GetString("ProfilerStatusControl_Description_Caption", resourceCulture);
            }
        }
        internal static string ProfilerStatusControl_Name_Caption {
            get {
                return ResourceManager.GetString("ProfilerStatusControl_Name_Caption", resourceCulture);
            }
        }
        internal static string ProfilerStatusControl_Value_Caption {
            get {
                return ResourceManager.GetString("ProfilerStatusControl_Value_Caption", resourceCulture);
            }
        }
        internal static string ProfilingHeaderText {
            get {
                return ResourceManager.GetString("ProfilingHeaderText", resourceCulture);
            }
        }
        internal static string ProfilingPropertyDuration {
            get {
                return ResourceManager.GetString("ProfilingPropertyDuration", resourceCulture);
            }
        }
        internal static string ProfilingSeveralStatements {
            get {
                return ResourceManager.GetString("ProfilingSeveralStatements", resourceCulture);
            }
        }
        internal static string ProjectAssignConnectionQuestion {
            get {
                return ResourceManager.GetString("ProjectAssignConnectionQuestion", resourceCulture);
            }
        }
        internal static string ProjectCreatedAt {
            get {
                return ResourceManager.GetString("ProjectCreatedAt", resourceCulture);
            }
        }
        internal static string ProjectDatabaseDoesNotExist {
            get {
                return ResourceManager.GetString("ProjectDatabaseDoesNotExist", resourceCulture);
            }
        }
        internal static string ProjectDatabaseIsNotSpecified {
            get {
                return ResourceManager.GetString("ProjectDatabaseIsNotSpecified", resourceCulture);
            }
        }
        internal static string ProjectDatabaseIsNotSpecifiedForDeploy {
            get {
                return ResourceManager.GetString("ProjectDatabaseIsNotSpecifiedForDeploy", resourceCulture);
            }
        }
        internal static string ProjectDeployInsteadSyncQuestion {
            get {
                return ResourceManager.GetString("ProjectDeployInsteadSyncQuestion", resourceCulture);
            }
        }
        internal static string ProjectNameIsEmpty {
            get {
                return ResourceManager.GetString("ProjectNameIsEmpty", resourceCulture);
            }
        }
        internal static string ProjectNewConnectionQuestion {
            get {
                return ResourceManager.GetString("ProjectNewConnectionQuestion", resourceCulture);
            }
        }
        internal static string QrySaveWarning {
            get {
                return ResourceManager.GetString("QrySaveWarning", resourceCulture);
            }
        }
        internal static string QuestionToAbortCompilationWizard {
            get {
                return ResourceManager.GetString("QuestionToAbortCompilationWizard", resourceCulture);
            }
        }
        internal static string RequiredCmdLineOptionBackupOrConnection {
            get {
                return ResourceManager.GetString("RequiredCmdLineOptionBackupOrConnection", resourceCulture);
            }
        }
        internal static string SchemaComparisonNewCmdText {
            get {
                return ResourceManager.GetString("SchemaComparisonNewCmdText", resourceCulture);
            }
        }
        internal static string SchemaExportFolderBrowseDescription {
            get {
                return ResourceManager.GetString("SchemaExportFolderBrowseDescription", resourceCulture);
            }
        }
        internal static string SchemaImportAbortPart {
            get {
                return ResourceManager.GetString("SchemaImportAbortPart", resourceCulture);
            }
        }
        internal static string SecurityWatermarkIncompartibleTypes {
            get {
                return ResourceManager.GetString("SecurityWatermarkIncompartibleTypes", resourceCulture);
            }
        }
        internal static string SecurityWatermarkNoRights {
            get {
                return ResourceManager.GetString("SecurityWatermarkNoRights", resourceCulture);
            }
        }
        internal static string SecurityWatermarkRefresh {
            get {
                return ResourceManager.GetString("SecurityWatermarkRefresh", resourceCulture);
            }
        }
        internal static string SelectProjectLocation {
            get {
                return ResourceManager.GetString("SelectProjectLocation", resourceCulture);
            }
        }
        internal static string SelectSchemaToExport {
            get {
                return ResourceManager.GetString("SelectSchemaToExport", resourceCulture);
            }
        }
        internal static string ServerVersion {
            get {
                return ResourceManager.GetString("ServerVersion", resourceCulture);
            }
        }
        internal static string ShowQryDesignQuestion {
            get {
                return ResourceManager.GetString("ShowQryDesignQuestion", resourceCulture);
            }
        }
        internal static string SqlHistoryForm_colExecutionTimes_Caption {
            get {
                return ResourceManager.GetString("SqlHistoryForm_colExecutionTimes_Caption", resourceCulture);
            }
        }
        internal static string SqlHistoryForm_colExecutionTimes_ToolTip {
            get {
                return ResourceManager.GetString("SqlHistoryForm_colExecutionTimes_ToolTip", resourceCulture);
            }
        }
        internal static string SqlHistoryForm_colStatus_Caption {
            get {
                return ResourceManager.GetString("SqlHistoryForm_colStatus_Caption", resourceCulture);
            }
        }
        internal static string SqlHistoryForm_colStatus_ToolTip {
            get {
                return ResourceManager.GetString("SqlHistoryForm_colStatus_ToolTip", resourceCulture);
            }
        }
        internal static string SqlHistoryForm_colText_Caption {
            get {
                return ResourceManager.GetString("SqlHistoryForm_colText_Caption", resourceCulture);
            }
        }
        internal static string SqlHistoryForm_colText_ToolTip {
            get {
                return ResourceManager.GetString("SqlHistoryForm_colText_ToolTip", resourceCulture);
            }
        }
        internal static string SqlHistoryForm_colTimestamp_Caption {
            get {
                return ResourceManager.GetString("SqlHistoryForm_colTimestamp_Caption", resourceCulture);
            }
        }
        internal static string SqlHistoryForm_colTimestamp_ToolTip {
            get {
                return ResourceManager.GetString("SqlHistoryForm_colTimestamp_ToolTip", resourceCulture);
            }
        }
        internal static string SqlProfilerChangesHeader {
            get {
                return ResourceManager.GetString("SqlProfilerChangesHeader", resourceCulture);
            }
        }
        internal static string SqlProfilerComparePropertiesHeader {
            get {
                return ResourceManager.GetString("SqlProfilerComparePropertiesHeader", resourceCulture);
            }
        }
        internal static string SqlProfilerCompareStatusHeader {
            get {
                return ResourceManager.GetString("SqlProfilerCompareStatusHeader", resourceCulture);
            }
        }
        internal static string SqlProfilerResultDescription {
            get {
                return ResourceManager.GetString("SqlProfilerResultDescription", resourceCulture);
            }
        }
        internal static string TotalExecutionTime {
            get {
                return ResourceManager.GetString("TotalExecutionTime", resourceCulture);
            }
        }
        internal static string TotalObjectsCount {
            get {
                return ResourceManager.GetString("TotalObjectsCount", resourceCulture);
            }
        }
        internal static string ValidatingObjectsMessage {
            get {
                return ResourceManager.GetString("ValidatingObjectsMessage", resourceCulture);
            }
        }
        internal static string ValidatingReferencesMessage {
            get {
                return ResourceManager.GetString("ValidatingReferencesMessage", resourceCulture);
            }
        }
        internal static string ValidatingSyntaxMessage {
            get {
                return ResourceManager.GetString("ValidatingSyntaxMessage", resourceCulture);
            }
        }
        internal static string WarningExecuteToDatabase {
            get {
                return ResourceManager.GetString("WarningExecuteToDatabase", resourceCulture);
            }
        }
        internal static string WarningZip64Used {
            get {
                return ResourceManager.GetString("WarningZip64Used", resourceCulture);
            }
        }
        internal static string WizardForm_SaveProject {
            get {
                return ResourceManager.GetString("WizardForm_SaveProject", resourceCulture);
            }
        }
        internal static string WizarSqlProfilerChangesHeader {
            get {
                return ResourceManager.GetString("WizarSqlProfilerChangesHeader", resourceCulture);
            }
        }
    }
}
