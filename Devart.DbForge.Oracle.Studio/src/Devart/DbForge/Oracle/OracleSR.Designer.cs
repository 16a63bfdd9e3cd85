namespace Devart.DbForge.Oracle 
{
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	internal class OracleSR {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

		internal OracleSR() {}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Devart.DbForge.Oracle.OracleSR", typeof(OracleSR).Assembly);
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

		internal static string AbortExport {
			get {
				return ResourceManager.GetString("AbortExport", resourceCulture);
			}
		}

		internal static string AbortImport {
			get {
				return ResourceManager.GetString("AbortImport", resourceCulture);
			}
		}

		internal static string AcceptDefPrompt {
			get {
				return ResourceManager.GetString("AcceptDefPrompt", resourceCulture);
			}
		}

		internal static string AcceptNeedsVarName {
			get {
				return ResourceManager.GetString("AcceptNeedsVarName", resourceCulture);
			}
		}

		internal static string AcceptSkipped {
			get {
				return ResourceManager.GetString("AcceptSkipped", resourceCulture);
			}
		}

		internal static string AllowNullValue {
			get {
				return ResourceManager.GetString("AllowNullValue", resourceCulture);
			}
		}

		internal static string AnimeLoadError {
			get {
				return ResourceManager.GetString("AnimeLoadError", resourceCulture);
			}
		}

		internal static string AnimeSendError {
			get {
				return ResourceManager.GetString("AnimeSendError", resourceCulture);
			}
		}

		internal static string AskImportOldConnections {
			get {
				return ResourceManager.GetString("AskImportOldConnections", resourceCulture);
			}
		}

		internal static string Authentication_Database {
			get {
				return ResourceManager.GetString("Authentication_Database", resourceCulture);
			}
		}

		internal static string Authentication_External {
			get {
				return ResourceManager.GetString("Authentication_External", resourceCulture);
			}
		}

		internal static string Authentication_Global {
			get {
				return ResourceManager.GetString("Authentication_Global", resourceCulture);
			}
		}

		internal static string Authentication_NotIdentified {
			get {
				return ResourceManager.GetString("Authentication_NotIdentified", resourceCulture);
			}
		}

		internal static string BadAccept {
			get {
				return ResourceManager.GetString("BadAccept", resourceCulture);
			}
		}

		internal static string BadCommand {
			get {
				return ResourceManager.GetString("BadCommand", resourceCulture);
			}
		}

		internal static string BadConnect {
			get {
				return ResourceManager.GetString("BadConnect", resourceCulture);
			}
		}

		internal static string BadDescribe {
			get {
				return ResourceManager.GetString("BadDescribe", resourceCulture);
			}
		}

		internal static string BadFormat {
			get {
				return ResourceManager.GetString("BadFormat", resourceCulture);
			}
		}

		internal static string BadValue {
			get {
				return ResourceManager.GetString("BadValue", resourceCulture);
			}
		}

		internal static string BFileRestriction {
			get {
				return ResourceManager.GetString("BFileRestriction", resourceCulture);
			}
		}

		internal static string BreakpointBadHandle {
			get {
				return ResourceManager.GetString("BreakpointBadHandle", resourceCulture);
			}
		}

		internal static string BreakpointIdle {
			get {
				return ResourceManager.GetString("BreakpointIdle", resourceCulture);
			}
		}

		internal static string BuildOutputHeader {
			get {
				return ResourceManager.GetString("BuildOutputHeader", resourceCulture);
			}
		}

		internal static string ButtonExport {
			get {
				return ResourceManager.GetString("ButtonExport", resourceCulture);
			}
		}

		internal static string ButtonImport {
			get {
				return ResourceManager.GetString("ButtonImport", resourceCulture);
			}
		}

		internal static string CheckViewLogExport {
			get {
				return ResourceManager.GetString("CheckViewLogExport", resourceCulture);
			}
		}

		internal static string CheckViewLogImport {
			get {
				return ResourceManager.GetString("CheckViewLogImport", resourceCulture);
			}
		}

		internal static string ClassName {
			get {
				return ResourceManager.GetString("ClassName", resourceCulture);
			}
		}

		internal static string ClientServerIncompatible {
			get {
				return ResourceManager.GetString("ClientServerIncompatible", resourceCulture);
			}
		}

		internal static string ClusterContainsIndexQuestion {
			get {
				return ResourceManager.GetString("ClusterContainsIndexQuestion", resourceCulture);
			}
		}

		internal static string ClusterMenu {
			get {
				return ResourceManager.GetString("ClusterMenu", resourceCulture);
			}
		}

		internal static string ClusterMustHaveColumn {
			get {
				return ResourceManager.GetString("ClusterMustHaveColumn", resourceCulture);
			}
		}

		internal static string CommandLineBackupArgument {
			get {
				return ResourceManager.GetString("CommandLineBackupArgument", resourceCulture);
			}
		}

		internal static string CommandLineOptionBackupConnectionString {
			get {
				return ResourceManager.GetString("CommandLineOptionBackupConnectionString", resourceCulture);
			}
		}

		internal static string CommandLineOptionBackupDatabase {
			get {
				return ResourceManager.GetString("CommandLineOptionBackupDatabase", resourceCulture);
			}
		}

		internal static string CommandLineOptionBackupPasswordKey {
			get {
				return ResourceManager.GetString("CommandLineOptionBackupPasswordKey", resourceCulture);
			}
		}

		internal static string CommandLineOptionInputFileRestore {
			get {
				return ResourceManager.GetString("CommandLineOptionInputFileRestore", resourceCulture);
			}
		}

		internal static string CommandLineOptionOutputFile {
			get {
				return ResourceManager.GetString("CommandLineOptionOutputFile", resourceCulture);
			}
		}

		internal static string CommandLineOptionProjectFile {
			get {
				return ResourceManager.GetString("CommandLineOptionProjectFile", resourceCulture);
			}
		}

		internal static string CommandLineOptionRestoreDatabase {
			get {
				return ResourceManager.GetString("CommandLineOptionRestoreDatabase", resourceCulture);
			}
		}

		internal static string CommandLineRestoreArgument {
			get {
				return ResourceManager.GetString("CommandLineRestoreArgument", resourceCulture);
			}
		}

		internal static string CommandLineRestoreMoniker {
			get {
				return ResourceManager.GetString("CommandLineRestoreMoniker", resourceCulture);
			}
		}

		internal static string CommentUse {
			get {
				return ResourceManager.GetString("CommentUse", resourceCulture);
			}
		}

		internal static string CompilationDependenciesFinishedMsg {
			get {
				return ResourceManager.GetString("CompilationDependenciesFinishedMsg", resourceCulture);
			}
		}

		internal static string CompilationDependentsFinishedMsg {
			get {
				return ResourceManager.GetString("CompilationDependentsFinishedMsg", resourceCulture);
			}
		}

		internal static string CompileDebugStartedOutput {
			get {
				return ResourceManager.GetString("CompileDebugStartedOutput", resourceCulture);
			}
		}

		internal static string CompileDependencies {
			get {
				return ResourceManager.GetString("CompileDependencies", resourceCulture);
			}
		}

		internal static string CompileDependenciesReportOutput {
			get {
				return ResourceManager.GetString("CompileDependenciesReportOutput", resourceCulture);
			}
		}

		internal static string CompileDependenciesStartedOutput {
			get {
				return ResourceManager.GetString("CompileDependenciesStartedOutput", resourceCulture);
			}
		}

		internal static string CompileDependenciesSuccess {
			get {
				return ResourceManager.GetString("CompileDependenciesSuccess", resourceCulture);
			}
		}

		internal static string CompileDependents {
			get {
				return ResourceManager.GetString("CompileDependents", resourceCulture);
			}
		}

		internal static string CompileDependentsReportOutput {
			get {
				return ResourceManager.GetString("CompileDependentsReportOutput", resourceCulture);
			}
		}

		internal static string CompileDependentsStartedOutput {
			get {
				return ResourceManager.GetString("CompileDependentsStartedOutput", resourceCulture);
			}
		}

		internal static string CompileDependentsSuccess {
			get {
				return ResourceManager.GetString("CompileDependentsSuccess", resourceCulture);
			}
		}

		internal static string CompilePackageQuestion {
			get {
				return ResourceManager.GetString("CompilePackageQuestion", resourceCulture);
			}
		}

		internal static string CompileReportOutput {
			get {
				return ResourceManager.GetString("CompileReportOutput", resourceCulture);
			}
		}

		internal static string CompileStartedOutput {
			get {
				return ResourceManager.GetString("CompileStartedOutput", resourceCulture);
			}
		}

		internal static string ConnectForm_GeneralLogin {
			get {
				return ResourceManager.GetString("ConnectForm_GeneralLogin", resourceCulture);
			}
		}

		internal static string ConnectForm_GeneralPassword {
			get {
				return ResourceManager.GetString("ConnectForm_GeneralPassword", resourceCulture);
			}
		}

		internal static string ConnectForm_GeneralUser {
			get {
				return ResourceManager.GetString("ConnectForm_GeneralUser", resourceCulture);
			}
		}

		internal static string ConnectInfo_ConnectAs {
			get {
				return ResourceManager.GetString("ConnectInfo_ConnectAs", resourceCulture);
			}
		}

		internal static string ConnectInfo_Home {
			get {
				return ResourceManager.GetString("ConnectInfo_Home", resourceCulture);
			}
		}

		internal static string ConnectInfo_Host {
			get {
				return ResourceManager.GetString("ConnectInfo_Host", resourceCulture);
			}
		}

		internal static string ConnectionIdentifierRequired {
			get {
				return ResourceManager.GetString("ConnectionIdentifierRequired", resourceCulture);
			}
		}

		internal static string ConnectTo {
			get {
				return ResourceManager.GetString("ConnectTo", resourceCulture);
			}
		}

		internal static string Conversion_DataDependentDescription {
			get {
				return ResourceManager.GetString("Conversion_DataDependentDescription", resourceCulture);
			}
		}

		internal static string Conversion_DataDependentName {
			get {
				return ResourceManager.GetString("Conversion_DataDependentName", resourceCulture);
			}
		}

		internal static string Conversion_DifferentOverflowDescription {
			get {
				return ResourceManager.GetString("Conversion_DifferentOverflowDescription", resourceCulture);
			}
		}

		internal static string Conversion_DifferentOverflowName {
			get {
				return ResourceManager.GetString("Conversion_DifferentOverflowName", resourceCulture);
			}
		}

		internal static string Conversion_DifferentOverflowRoundingDateDescription {
			get {
				return ResourceManager.GetString("Conversion_DifferentOverflowRoundingDateDescription", resourceCulture);
			}
		}

		internal static string Conversion_DifferentOverflowRoundingDateName {
			get {
				return ResourceManager.GetString("Conversion_DifferentOverflowRoundingDateName", resourceCulture);
			}
		}

		internal static string Conversion_DifferentRoundingDescription {
			get {
				return ResourceManager.GetString("Conversion_DifferentRoundingDescription", resourceCulture);
			}
		}

		internal static string Conversion_DifferentRoundingName {
			get {
				return ResourceManager.GetString("Conversion_DifferentRoundingName", resourceCulture);
			}
		}

		internal static string Conversion_DifferentSizesDescription {
			get {
				return ResourceManager.GetString("Conversion_DifferentSizesDescription", resourceCulture);
			}
		}

		internal static string Conversion_DifferentSizesName {
			get {
				return ResourceManager.GetString("Conversion_DifferentSizesName", resourceCulture);
			}
		}

		internal static string Conversion_DirectNotSupportDescription {
			get {
				return ResourceManager.GetString("Conversion_DirectNotSupportDescription", resourceCulture);
			}
		}

		internal static string Conversion_Incompatible {
			get {
				return ResourceManager.GetString("Conversion_Incompatible", resourceCulture);
			}
		}

		internal static string Conversion_IncompatibleNullabilityDescription {
			get {
				return ResourceManager.GetString("Conversion_IncompatibleNullabilityDescription", resourceCulture);
			}
		}

		internal static string Conversion_IncompatibleNullabilityName {
			get {
				return ResourceManager.GetString("Conversion_IncompatibleNullabilityName", resourceCulture);
			}
		}

		internal static string Conversion_NotSupportDataTypeDescription {
			get {
				return ResourceManager.GetString("Conversion_NotSupportDataTypeDescription", resourceCulture);
			}
		}

		internal static string Conversion_NotSupportDataTypeDescriptionInExpress {
			get {
				return ResourceManager.GetString("Conversion_NotSupportDataTypeDescriptionInExpress", resourceCulture);
			}
		}

		internal static string Conversion_NotSupportDataTypeName {
			get {
				return ResourceManager.GetString("Conversion_NotSupportDataTypeName", resourceCulture);
			}
		}

		internal static string Convertion_ClobSynchronizationDescription {
			get {
				return ResourceManager.GetString("Convertion_ClobSynchronizationDescription", resourceCulture);
			}
		}

		internal static string Convertion_ClobSynchronizationWarning {
			get {
				return ResourceManager.GetString("Convertion_ClobSynchronizationWarning", resourceCulture);
			}
		}

		internal static string Convertion_RowIdIsNotComparableDescription {
			get {
				return ResourceManager.GetString("Convertion_RowIdIsNotComparableDescription", resourceCulture);
			}
		}

		internal static string Convertion_RowIdIsNotComparableName {
			get {
				return ResourceManager.GetString("Convertion_RowIdIsNotComparableName", resourceCulture);
			}
		}

		internal static string CreatePackageBody {
			get {
				return ResourceManager.GetString("CreatePackageBody", resourceCulture);
			}
		}

		internal static string CreateTableTypeStringLengthErrorMessage {
			get {
				return ResourceManager.GetString("CreateTableTypeStringLengthErrorMessage", resourceCulture);
			}
		}

		internal static string CreateTypeBody {
			get {
				return ResourceManager.GetString("CreateTypeBody", resourceCulture);
			}
		}

		internal static string DatabaseExportWizardDdlExportingDatabase {
			get {
				return ResourceManager.GetString("DatabaseExportWizardDdlExportingDatabase", resourceCulture);
			}
		}

		internal static string DbLinkCreated {
			get {
				return ResourceManager.GetString("DbLinkCreated", resourceCulture);
			}
		}

		internal static string DbLinkDropped {
			get {
				return ResourceManager.GetString("DbLinkDropped", resourceCulture);
			}
		}

		internal static string DdlOption_ExcludeDollarContained {
			get {
				return ResourceManager.GetString("DdlOption_ExcludeDollarContained", resourceCulture);
			}
		}

		internal static string DdlOption_ExcludePartitionListForLocalIndex {
			get {
				return ResourceManager.GetString("DdlOption_ExcludePartitionListForLocalIndex", resourceCulture);
			}
		}

		internal static string DdlOption_ExcludeStartNextForMView {
			get {
				return ResourceManager.GetString("DdlOption_ExcludeStartNextForMView", resourceCulture);
			}
		}

		internal static string DdlOption_IncludeBodies {
			get {
				return ResourceManager.GetString("DdlOption_IncludeBodies", resourceCulture);
			}
		}

		internal static string DdlOption_IncludeConnectCommand {
			get {
				return ResourceManager.GetString("DdlOption_IncludeConnectCommand", resourceCulture);
			}
		}

		internal static string DdlOption_IncludeIndexPartitionTablespace {
			get {
				return ResourceManager.GetString("DdlOption_IncludeIndexPartitionTablespace", resourceCulture);
			}
		}

		internal static string DdlOption_IncludePartitionClause {
			get {
				return ResourceManager.GetString("DdlOption_IncludePartitionClause", resourceCulture);
			}
		}

		internal static string DdlOption_IncludePartitionTablespace {
			get {
				return ResourceManager.GetString("DdlOption_IncludePartitionTablespace", resourceCulture);
			}
		}

		internal static string DdlOption_IncludePhysicalAttributes {
			get {
				return ResourceManager.GetString("DdlOption_IncludePhysicalAttributes", resourceCulture);
			}
		}

		internal static string DdlOption_IncludeStorage {
			get {
				return ResourceManager.GetString("DdlOption_IncludeStorage", resourceCulture);
			}
		}

		internal static string DdlOption_IncludeTablespaces {
			get {
				return ResourceManager.GetString("DdlOption_IncludeTablespaces", resourceCulture);
			}
		}

		internal static string DdlOption_IncludeUseDatabase {
			get {
				return ResourceManager.GetString("DdlOption_IncludeUseDatabase", resourceCulture);
			}
		}

		internal static string DdlOption_IncludeUserInfo {
			get {
				return ResourceManager.GetString("DdlOption_IncludeUserInfo", resourceCulture);
			}
		}

		internal static string DdlOption_ListHashPartitions {
			get {
				return ResourceManager.GetString("DdlOption_ListHashPartitions", resourceCulture);
			}
		}

		internal static string DdlOption_PlaceDataJustAfterTableDefinition {
			get {
				return ResourceManager.GetString("DdlOption_PlaceDataJustAfterTableDefinition", resourceCulture);
			}
		}

		internal static string DdlOptionDescription_ExcludeDollarContained {
			get {
				return ResourceManager.GetString("DdlOptionDescription_ExcludeDollarContained", resourceCulture);
			}
		}

		internal static string DdlOptionDescription_ExcludePartitionListForLocalIndex {
			get {
				return ResourceManager.GetString("DdlOptionDescription_ExcludePartitionListForLocalIndex", resourceCulture);
			}
		}

		internal static string DdlOptionDescription_ExcludeStartNextForMView {
			get {
				return ResourceManager.GetString("DdlOptionDescription_ExcludeStartNextForMView", resourceCulture);
			}
		}

		internal static string DdlOptionDescription_IncludeBodies {
			get {
				return ResourceManager.GetString("DdlOptionDescription_IncludeBodies", resourceCulture);
			}
		}

		internal static string DdlOptionDescription_IncludeConnectCommand {
			get {
				return ResourceManager.GetString("DdlOptionDescription_IncludeConnectCommand", resourceCulture);
			}
		}

		internal static string DdlOptionDescription_IncludeIndexPartitionTablespace {
			get {
				return ResourceManager.GetString("DdlOptionDescription_IncludeIndexPartitionTablespace", resourceCulture);
			}
		}

		internal static string DdlOptionDescription_IncludePartitionTablespace {
			get {
				return ResourceManager.GetString("DdlOptionDescription_IncludePartitionTablespace", resourceCulture);
			}
		}

		internal static string DdlOptionDescription_IncludePhysicalAttributes {
			get {
				return ResourceManager.GetString("DdlOptionDescription_IncludePhysicalAttributes", resourceCulture);
			}
		}

		internal static string DdlOptionDescription_IncludeStorage {
			get {
				return ResourceManager.GetString("DdlOptionDescription_IncludeStorage", resourceCulture);
			}
		}

		internal static string DdlOptionDescription_IncludeTablespaces {
			get {
				return ResourceManager.GetString("DdlOptionDescription_IncludeTablespaces", resourceCulture);
			}
		}

		internal static string DdlOptionDescription_IncludeUseDatabase {
			get {
				return ResourceManager.GetString("DdlOptionDescription_IncludeUseDatabase", resourceCulture);
			}
		}

		internal static string DdlOptionDescription_IncludeUserInfo {
			get {
				return ResourceManager.GetString("DdlOptionDescription_IncludeUserInfo", resourceCulture);
			}
		}

		internal static string DdlOptionDescription_PlaceDataJustAfterTableDefinition {
			get {
				return ResourceManager.GetString("DdlOptionDescription_PlaceDataJustAfterTableDefinition", resourceCulture);
			}
		}

		internal static string DebuggerBusy {
			get {
				return ResourceManager.GetString("DebuggerBusy", resourceCulture);
			}
		}

		internal static string DebuggerRestriction {
			get {
				return ResourceManager.GetString("DebuggerRestriction", resourceCulture);
			}
		}

		internal static string DebugPackageMissing {
			get {
				return ResourceManager.GetString("DebugPackageMissing", resourceCulture);
			}
		}

		internal static string DebugSession_CommunicationError {
			get {
				return ResourceManager.GetString("DebugSession_CommunicationError", resourceCulture);
			}
		}

		internal static string DebugSession_IllegalNull {
			get {
				return ResourceManager.GetString("DebugSession_IllegalNull", resourceCulture);
			}
		}

		internal static string DebugSession_IllegalValue {
			get {
				return ResourceManager.GetString("DebugSession_IllegalValue", resourceCulture);
			}
		}

		internal static string DebugSession_InternalError {
			get {
				return ResourceManager.GetString("DebugSession_InternalError", resourceCulture);
			}
		}

		internal static string DebugSession_LogonError {
			get {
				return ResourceManager.GetString("DebugSession_LogonError", resourceCulture);
			}
		}

		internal static string DebugSession_NameIncomplete {
			get {
				return ResourceManager.GetString("DebugSession_NameIncomplete", resourceCulture);
			}
		}

		internal static string DebugSession_NullCollection {
			get {
				return ResourceManager.GetString("DebugSession_NullCollection", resourceCulture);
			}
		}

		internal static string DebugSession_ProbeError {
			get {
				return ResourceManager.GetString("DebugSession_ProbeError", resourceCulture);
			}
		}

		internal static string DebugSession_SynchronizationError {
			get {
				return ResourceManager.GetString("DebugSession_SynchronizationError", resourceCulture);
			}
		}

		internal static string DebugSession_TimeoutError {
			get {
				return ResourceManager.GetString("DebugSession_TimeoutError", resourceCulture);
			}
		}

		internal static string DebugSession_UnknownError {
			get {
				return ResourceManager.GetString("DebugSession_UnknownError", resourceCulture);
			}
		}

		internal static string DebugSession_ValueMalformed {
			get {
				return ResourceManager.GetString("DebugSession_ValueMalformed", resourceCulture);
			}
		}

		internal static string Define {
			get {
				return ResourceManager.GetString("Define", resourceCulture);
			}
		}

		internal static string DefineNeedsEquality {
			get {
				return ResourceManager.GetString("DefineNeedsEquality", resourceCulture);
			}
		}

		internal static string Defines {
			get {
				return ResourceManager.GetString("Defines", resourceCulture);
			}
		}

		internal static string DefineValue {
			get {
				return ResourceManager.GetString("DefineValue", resourceCulture);
			}
		}

		internal static string EditCluster {
			get {
				return ResourceManager.GetString("EditCluster", resourceCulture);
			}
		}

		internal static string EditPackage {
			get {
				return ResourceManager.GetString("EditPackage", resourceCulture);
			}
		}

		internal static string EditType {
			get {
				return ResourceManager.GetString("EditType", resourceCulture);
			}
		}

		internal static string EnterValue {
			get {
				return ResourceManager.GetString("EnterValue", resourceCulture);
			}
		}

		internal static string ErroBFileReading {
			get {
				return ResourceManager.GetString("ErroBFileReading", resourceCulture);
			}
		}

		internal static string ErrorConfNotExists {
			get {
				return ResourceManager.GetString("ErrorConfNotExists", resourceCulture);
			}
		}

		internal static string ErrorConnectionForm_AlternativeText {
			get {
				return ResourceManager.GetString("ErrorConnectionForm_AlternativeText", resourceCulture);
			}
		}

		internal static string ErrorConnectionForm_AlternativeTextExpress {
			get {
				return ResourceManager.GetString("ErrorConnectionForm_AlternativeTextExpress", resourceCulture);
			}
		}

		internal static string ErrorConnectionForm_SupportText {
			get {
				return ResourceManager.GetString("ErrorConnectionForm_SupportText", resourceCulture);
			}
		}

		internal static string ErrorDeleteLog {
			get {
				return ResourceManager.GetString("ErrorDeleteLog", resourceCulture);
			}
		}

		internal static string ErrorDirectNotSupported {
			get {
				return ResourceManager.GetString("ErrorDirectNotSupported", resourceCulture);
			}
		}

		internal static string ErrorDumpNotExists {
			get {
				return ResourceManager.GetString("ErrorDumpNotExists", resourceCulture);
			}
		}

		internal static string ErrorEqualFilesExport {
			get {
				return ResourceManager.GetString("ErrorEqualFilesExport", resourceCulture);
			}
		}

		internal static string ErrorEqualFilesImport {
			get {
				return ResourceManager.GetString("ErrorEqualFilesImport", resourceCulture);
			}
		}

		internal static string ErrorExpressDirectConnectionNotSupported {
			get {
				return ResourceManager.GetString("ErrorExpressDirectConnectionNotSupported", resourceCulture);
			}
		}

		internal static string ErrorIndexedTable {
			get {
				return ResourceManager.GetString("ErrorIndexedTable", resourceCulture);
			}
		}

		internal static string ErrorInvalidImportUsersSpecified {
			get {
				return ResourceManager.GetString("ErrorInvalidImportUsersSpecified", resourceCulture);
			}
		}

		internal static string ErrorNoBreakpoint {
			get {
				return ResourceManager.GetString("ErrorNoBreakpoint", resourceCulture);
			}
		}

		internal static string ErrorNoObjectsSelected {
			get {
				return ResourceManager.GetString("ErrorNoObjectsSelected", resourceCulture);
			}
		}

		internal static string ErrorSettingTablespaces {
			get {
				return ResourceManager.GetString("ErrorSettingTablespaces", resourceCulture);
			}
		}

		internal static string ErrorStartExportUtility {
			get {
				return ResourceManager.GetString("ErrorStartExportUtility", resourceCulture);
			}
		}

		internal static string ErrorStartImportUtility {
			get {
				return ResourceManager.GetString("ErrorStartImportUtility", resourceCulture);
			}
		}

		internal static string ErrorWriteConfig {
			get {
				return ResourceManager.GetString("ErrorWriteConfig", resourceCulture);
			}
		}

		internal static string EventMonitor {
			get {
				return ResourceManager.GetString("EventMonitor", resourceCulture);
			}
		}

		internal static string EventMonitorCmdText {
			get {
				return ResourceManager.GetString("EventMonitorCmdText", resourceCulture);
			}
		}

		internal static string EventMonitorCmdToolTip {
			get {
				return ResourceManager.GetString("EventMonitorCmdToolTip", resourceCulture);
			}
		}

		internal static string EventMonitorNoAlerts {
			get {
				return ResourceManager.GetString("EventMonitorNoAlerts", resourceCulture);
			}
		}

		internal static string EventMonitorNoPipeMessages {
			get {
				return ResourceManager.GetString("EventMonitorNoPipeMessages", resourceCulture);
			}
		}

		internal static string EventMonitorReceivedAlert {
			get {
				return ResourceManager.GetString("EventMonitorReceivedAlert", resourceCulture);
			}
		}

		internal static string EventMonitorReceivedPipe {
			get {
				return ResourceManager.GetString("EventMonitorReceivedPipe", resourceCulture);
			}
		}

		internal static string EventMonitorSentAlert {
			get {
				return ResourceManager.GetString("EventMonitorSentAlert", resourceCulture);
			}
		}

		internal static string ExecuteScriptFilePage_Description {
			get {
				return ResourceManager.GetString("ExecuteScriptFilePage_Description", resourceCulture);
			}
		}

		internal static string ExecuteScriptWizard_DatabaseCaption {
			get {
				return ResourceManager.GetString("ExecuteScriptWizard_DatabaseCaption", resourceCulture);
			}
		}

		internal static string ExecuteUsage {
			get {
				return ResourceManager.GetString("ExecuteUsage", resourceCulture);
			}
		}

		internal static string ExpFailCompleteLabel {
			get {
				return ResourceManager.GetString("ExpFailCompleteLabel", resourceCulture);
			}
		}

		internal static string ExpFinishCaption {
			get {
				return ResourceManager.GetString("ExpFinishCaption", resourceCulture);
			}
		}

		internal static string ExpFinishDesc {
			get {
				return ResourceManager.GetString("ExpFinishDesc", resourceCulture);
			}
		}

		internal static string ExpLogText {
			get {
				return ResourceManager.GetString("ExpLogText", resourceCulture);
			}
		}

		internal static string ExpModeFull {
			get {
				return ResourceManager.GetString("ExpModeFull", resourceCulture);
			}
		}

		internal static string ExpModeSpace {
			get {
				return ResourceManager.GetString("ExpModeSpace", resourceCulture);
			}
		}

		internal static string ExpModeTable {
			get {
				return ResourceManager.GetString("ExpModeTable", resourceCulture);
			}
		}

		internal static string ExpModeUser {
			get {
				return ResourceManager.GetString("ExpModeUser", resourceCulture);
			}
		}

		internal static string ExpOptionsCaption {
			get {
				return ResourceManager.GetString("ExpOptionsCaption", resourceCulture);
			}
		}

		internal static string ExpOptionsDesc {
			get {
				return ResourceManager.GetString("ExpOptionsDesc", resourceCulture);
			}
		}

		internal static string ExportFinished {
			get {
				return ResourceManager.GetString("ExportFinished", resourceCulture);
			}
		}

		internal static string Exporting {
			get {
				return ResourceManager.GetString("Exporting", resourceCulture);
			}
		}

		internal static string ExportSpacesPage_LeftText {
			get {
				return ResourceManager.GetString("ExportSpacesPage_LeftText", resourceCulture);
			}
		}

		internal static string ExportSpacesPage_RightText {
			get {
				return ResourceManager.GetString("ExportSpacesPage_RightText", resourceCulture);
			}
		}

		internal static string ExportStarted {
			get {
				return ResourceManager.GetString("ExportStarted", resourceCulture);
			}
		}

		internal static string ExportTablePage_LeftText {
			get {
				return ResourceManager.GetString("ExportTablePage_LeftText", resourceCulture);
			}
		}

		internal static string ExportTablePage_RightText {
			get {
				return ResourceManager.GetString("ExportTablePage_RightText", resourceCulture);
			}
		}

		internal static string ExpProcessCaption {
			get {
				return ResourceManager.GetString("ExpProcessCaption", resourceCulture);
			}
		}

		internal static string ExpProcessDesc {
			get {
				return ResourceManager.GetString("ExpProcessDesc", resourceCulture);
			}
		}

		internal static string ExpSpacesCaption {
			get {
				return ResourceManager.GetString("ExpSpacesCaption", resourceCulture);
			}
		}

		internal static string ExpSpacesDesc {
			get {
				return ResourceManager.GetString("ExpSpacesDesc", resourceCulture);
			}
		}

		internal static string ExpStartCaption {
			get {
				return ResourceManager.GetString("ExpStartCaption", resourceCulture);
			}
		}

		internal static string ExpStartDesc {
			get {
				return ResourceManager.GetString("ExpStartDesc", resourceCulture);
			}
		}

		internal static string ExpSuccessCompleteLabel {
			get {
				return ResourceManager.GetString("ExpSuccessCompleteLabel", resourceCulture);
			}
		}

		internal static string ExpTableCaption {
			get {
				return ResourceManager.GetString("ExpTableCaption", resourceCulture);
			}
		}

		internal static string ExpTableDesc {
			get {
				return ResourceManager.GetString("ExpTableDesc", resourceCulture);
			}
		}

		internal static string ExpUseFileCaption {
			get {
				return ResourceManager.GetString("ExpUseFileCaption", resourceCulture);
			}
		}

		internal static string ExpUseFileDesc {
			get {
				return ResourceManager.GetString("ExpUseFileDesc", resourceCulture);
			}
		}

		internal static string ExpUsersCaption {
			get {
				return ResourceManager.GetString("ExpUsersCaption", resourceCulture);
			}
		}

		internal static string ExpUsersDesc {
			get {
				return ResourceManager.GetString("ExpUsersDesc", resourceCulture);
			}
		}

		internal static string ExpWarningCompleteLabel {
			get {
				return ResourceManager.GetString("ExpWarningCompleteLabel", resourceCulture);
			}
		}

		internal static string FileDbfFilter {
			get {
				return ResourceManager.GetString("FileDbfFilter", resourceCulture);
			}
		}

		internal static string FileDbfTitle {
			get {
				return ResourceManager.GetString("FileDbfTitle", resourceCulture);
			}
		}

		internal static string FileDumpFilter {
			get {
				return ResourceManager.GetString("FileDumpFilter", resourceCulture);
			}
		}

		internal static string FileDumpTitle {
			get {
				return ResourceManager.GetString("FileDumpTitle", resourceCulture);
			}
		}

		internal static string FileIndexFilter {
			get {
				return ResourceManager.GetString("FileIndexFilter", resourceCulture);
			}
		}

		internal static string FileIndexTitle {
			get {
				return ResourceManager.GetString("FileIndexTitle", resourceCulture);
			}
		}

		internal static string FileParamFilter {
			get {
				return ResourceManager.GetString("FileParamFilter", resourceCulture);
			}
		}

		internal static string FileParamTitle {
			get {
				return ResourceManager.GetString("FileParamTitle", resourceCulture);
			}
		}

		internal static string Format {
			get {
				return ResourceManager.GetString("Format", resourceCulture);
			}
		}

		internal static string GenerateToProjectFile {
			get {
				return ResourceManager.GetString("GenerateToProjectFile", resourceCulture);
			}
		}

		internal static string IgnoreIssue {
			get {
				return ResourceManager.GetString("IgnoreIssue", resourceCulture);
			}
		}

		internal static string IllegalLoopControl {
			get {
				return ResourceManager.GetString("IllegalLoopControl", resourceCulture);
			}
		}

		internal static string IllegalVariableName {
			get {
				return ResourceManager.GetString("IllegalVariableName", resourceCulture);
			}
		}

		internal static string ImpFailCompleteLabel {
			get {
				return ResourceManager.GetString("ImpFailCompleteLabel", resourceCulture);
			}
		}

		internal static string ImpFinishCaption {
			get {
				return ResourceManager.GetString("ImpFinishCaption", resourceCulture);
			}
		}

		internal static string ImpFinishDesc {
			get {
				return ResourceManager.GetString("ImpFinishDesc", resourceCulture);
			}
		}

		internal static string ImpFullCaption {
			get {
				return ResourceManager.GetString("ImpFullCaption", resourceCulture);
			}
		}

		internal static string ImpFullCurrent {
			get {
				return ResourceManager.GetString("ImpFullCurrent", resourceCulture);
			}
		}

		internal static string ImpFullDesc {
			get {
				return ResourceManager.GetString("ImpFullDesc", resourceCulture);
			}
		}

		internal static string ImpLogText {
			get {
				return ResourceManager.GetString("ImpLogText", resourceCulture);
			}
		}

		internal static string ImpModeFull {
			get {
				return ResourceManager.GetString("ImpModeFull", resourceCulture);
			}
		}

		internal static string ImpModeSpace {
			get {
				return ResourceManager.GetString("ImpModeSpace", resourceCulture);
			}
		}

		internal static string ImpModeTable {
			get {
				return ResourceManager.GetString("ImpModeTable", resourceCulture);
			}
		}

		internal static string ImpModeUser {
			get {
				return ResourceManager.GetString("ImpModeUser", resourceCulture);
			}
		}

		internal static string ImpOptionsCaption {
			get {
				return ResourceManager.GetString("ImpOptionsCaption", resourceCulture);
			}
		}

		internal static string ImpOptionsDesc {
			get {
				return ResourceManager.GetString("ImpOptionsDesc", resourceCulture);
			}
		}

		internal static string ImportFinished {
			get {
				return ResourceManager.GetString("ImportFinished", resourceCulture);
			}
		}

		internal static string Importing {
			get {
				return ResourceManager.GetString("Importing", resourceCulture);
			}
		}

		internal static string ImportStarted {
			get {
				return ResourceManager.GetString("ImportStarted", resourceCulture);
			}
		}

		internal static string ImportWizard_ImportingData {
			get {
				return ResourceManager.GetString("ImportWizard_ImportingData", resourceCulture);
			}
		}

		internal static string ImpProcessCaption {
			get {
				return ResourceManager.GetString("ImpProcessCaption", resourceCulture);
			}
		}

		internal static string ImpProcessDesc {
			get {
				return ResourceManager.GetString("ImpProcessDesc", resourceCulture);
			}
		}

		internal static string ImpSpacesCaption {
			get {
				return ResourceManager.GetString("ImpSpacesCaption", resourceCulture);
			}
		}

		internal static string ImpSpacesDesc {
			get {
				return ResourceManager.GetString("ImpSpacesDesc", resourceCulture);
			}
		}

		internal static string ImpStartCaption {
			get {
				return ResourceManager.GetString("ImpStartCaption", resourceCulture);
			}
		}

		internal static string ImpStartDesc {
			get {
				return ResourceManager.GetString("ImpStartDesc", resourceCulture);
			}
		}

		internal static string ImpSuccessCompleteLabel {
			get {
				return ResourceManager.GetString("ImpSuccessCompleteLabel", resourceCulture);
			}
		}

		internal static string ImpTableCaption {
			get {
				return ResourceManager.GetString("ImpTableCaption", resourceCulture);
			}
		}

		internal static string ImpTableDesc {
			get {
				return ResourceManager.GetString("ImpTableDesc", resourceCulture);
			}
		}

		internal static string ImpTableSelectCaption {
			get {
				return ResourceManager.GetString("ImpTableSelectCaption", resourceCulture);
			}
		}

		internal static string ImpTableSelectDesc {
			get {
				return ResourceManager.GetString("ImpTableSelectDesc", resourceCulture);
			}
		}

		internal static string ImpUseFileCaption {
			get {
				return ResourceManager.GetString("ImpUseFileCaption", resourceCulture);
			}
		}

		internal static string ImpUseFileDesc {
			get {
				return ResourceManager.GetString("ImpUseFileDesc", resourceCulture);
			}
		}

		internal static string ImpUserCaption {
			get {
				return ResourceManager.GetString("ImpUserCaption", resourceCulture);
			}
		}

		internal static string ImpUserDesc {
			get {
				return ResourceManager.GetString("ImpUserDesc", resourceCulture);
			}
		}

		internal static string ImpUsersCaption {
			get {
				return ResourceManager.GetString("ImpUsersCaption", resourceCulture);
			}
		}

		internal static string ImpUsersDesc {
			get {
				return ResourceManager.GetString("ImpUsersDesc", resourceCulture);
			}
		}

		internal static string ImpWarningCompleteLabel {
			get {
				return ResourceManager.GetString("ImpWarningCompleteLabel", resourceCulture);
			}
		}

		internal static string KeyColumnsCountError {
			get {
				return ResourceManager.GetString("KeyColumnsCountError", resourceCulture);
			}
		}

		internal static string InstanceName {
			get {
				return ResourceManager.GetString("InstanceName", resourceCulture);
			}
		}

		internal static string LogonTime {
			get {
				return ResourceManager.GetString("LogonTime", resourceCulture);
			}
		}

		internal static string Machine {
			get {
				return ResourceManager.GetString("Machine", resourceCulture);
			}
		}

		internal static string MaterializedViewAltered {
			get {
				return ResourceManager.GetString("MaterializedViewAltered", resourceCulture);
			}
		}

		internal static string MaterializedViewEdit {
			get {
				return ResourceManager.GetString("MaterializedViewEdit", resourceCulture);
			}
		}

		internal static string MaterializedViewLogAltered {
			get {
				return ResourceManager.GetString("MaterializedViewLogAltered", resourceCulture);
			}
		}

		internal static string MaterializedViewLogCreated {
			get {
				return ResourceManager.GetString("MaterializedViewLogCreated", resourceCulture);
			}
		}

		internal static string MaterializedViewLogDropped {
			get {
				return ResourceManager.GetString("MaterializedViewLogDropped", resourceCulture);
			}
		}

		internal static string MaterializedViewLogEdit {
			get {
				return ResourceManager.GetString("MaterializedViewLogEdit", resourceCulture);
			}
		}

		internal static string MViewMenu {
			get {
				return ResourceManager.GetString("MViewMenu", resourceCulture);
			}
		}

		internal static string MViewRefreshModeCommit {
			get {
				return ResourceManager.GetString("MViewRefreshModeCommit", resourceCulture);
			}
		}

		internal static string MViewRefreshModeDemand {
			get {
				return ResourceManager.GetString("MViewRefreshModeDemand", resourceCulture);
			}
		}

		internal static string MViewRefreshNever {
			get {
				return ResourceManager.GetString("MViewRefreshNever", resourceCulture);
			}
		}

		internal static string MViewRefreshTypeComplex {
			get {
				return ResourceManager.GetString("MViewRefreshTypeComplex", resourceCulture);
			}
		}

		internal static string MViewRefreshTypePK {
			get {
				return ResourceManager.GetString("MViewRefreshTypePK", resourceCulture);
			}
		}

		internal static string MViewRefreshTypeRowId {
			get {
				return ResourceManager.GetString("MViewRefreshTypeRowId", resourceCulture);
			}
		}

		internal static string Name {
			get {
				return ResourceManager.GetString("Name", resourceCulture);
			}
		}

		internal static string NewArrayType {
			get {
				return ResourceManager.GetString("NewArrayType", resourceCulture);
			}
		}

		internal static string NewArrayTypeShort {
			get {
				return ResourceManager.GetString("NewArrayTypeShort", resourceCulture);
			}
		}

		internal static string NewCluster {
			get {
				return ResourceManager.GetString("NewCluster", resourceCulture);
			}
		}

		internal static string NewClusterShort {
			get {
				return ResourceManager.GetString("NewClusterShort", resourceCulture);
			}
		}

		internal static string NewDbLink {
			get {
				return ResourceManager.GetString("NewDbLink", resourceCulture);
			}
		}

		internal static string NewDbLinkShort {
			get {
				return ResourceManager.GetString("NewDbLinkShort", resourceCulture);
			}
		}

		internal static string NewMaterializedView {
			get {
				return ResourceManager.GetString("NewMaterializedView", resourceCulture);
			}
		}

		internal static string NewMaterializedViewLog {
			get {
				return ResourceManager.GetString("NewMaterializedViewLog", resourceCulture);
			}
		}

		internal static string NewMaterializedViewLogShort {
			get {
				return ResourceManager.GetString("NewMaterializedViewLogShort", resourceCulture);
			}
		}

		internal static string NewMaterializedViewShort {
			get {
				return ResourceManager.GetString("NewMaterializedViewShort", resourceCulture);
			}
		}

		internal static string NewObjectTable {
			get {
				return ResourceManager.GetString("NewObjectTable", resourceCulture);
			}
		}

		internal static string NewObjectTableShort {
			get {
				return ResourceManager.GetString("NewObjectTableShort", resourceCulture);
			}
		}

		internal static string NewObjectType {
			get {
				return ResourceManager.GetString("NewObjectType", resourceCulture);
			}
		}

		internal static string NewObjectTypeShort {
			get {
				return ResourceManager.GetString("NewObjectTypeShort", resourceCulture);
			}
		}

		internal static string NewPackage {
			get {
				return ResourceManager.GetString("NewPackage", resourceCulture);
			}
		}

		internal static string NewPackageShort {
			get {
				return ResourceManager.GetString("NewPackageShort", resourceCulture);
			}
		}

		internal static string NewSequence {
			get {
				return ResourceManager.GetString("NewSequence", resourceCulture);
			}
		}

		internal static string NewSequenceShort {
			get {
				return ResourceManager.GetString("NewSequenceShort", resourceCulture);
			}
		}

		internal static string NewSynonym {
			get {
				return ResourceManager.GetString("NewSynonym", resourceCulture);
			}
		}

		internal static string NewSynonymShort {
			get {
				return ResourceManager.GetString("NewSynonymShort", resourceCulture);
			}
		}

		internal static string NewTableType {
			get {
				return ResourceManager.GetString("NewTableType", resourceCulture);
			}
		}

		internal static string NewTableTypeShort {
			get {
				return ResourceManager.GetString("NewTableTypeShort", resourceCulture);
			}
		}

		internal static string NewXmlSchema {
			get {
				return ResourceManager.GetString("NewXmlSchema", resourceCulture);
			}
		}

		internal static string NewXmlSchemaShort {
			get {
				return ResourceManager.GetString("NewXmlSchemaShort", resourceCulture);
			}
		}

		internal static string NewXmlTable {
			get {
				return ResourceManager.GetString("NewXmlTable", resourceCulture);
			}
		}

		internal static string NewXmlTableShort {
			get {
				return ResourceManager.GetString("NewXmlTableShort", resourceCulture);
			}
		}

		internal static string NoClientNoConnection {
			get {
				return ResourceManager.GetString("NoClientNoConnection", resourceCulture);
			}
		}

		internal static string NoData {
			get {
				return ResourceManager.GetString("NoData", resourceCulture);
			}
		}

		internal static string NoDebugInfo {
			get {
				return ResourceManager.GetString("NoDebugInfo", resourceCulture);
			}
		}

		internal static string NoPlanDataTable {
			get {
				return ResourceManager.GetString("NoPlanDataTable", resourceCulture);
			}
		}

		internal static string NoPrivilegesToManageSesessions {
			get {
				return ResourceManager.GetString("NoPrivilegesToManageSesessions", resourceCulture);
			}
		}

		internal static string NoSupportedColumns {
			get {
				return ResourceManager.GetString("NoSupportedColumns", resourceCulture);
			}
		}

		internal static string NoSymbolsDefined {
			get {
				return ResourceManager.GetString("NoSymbolsDefined", resourceCulture);
			}
		}

		internal static string NotSupportedSynonymReference {
			get {
				return ResourceManager.GetString("NotSupportedSynonymReference", resourceCulture);
			}
		}

		internal static string ObjectNameControl_OwnerAndObjectNotSelected {
			get {
				return ResourceManager.GetString("ObjectNameControl_OwnerAndObjectNotSelected", resourceCulture);
			}
		}

		internal static string ObjectsAltered {
			get {
				return ResourceManager.GetString("ObjectsAltered", resourceCulture);
			}
		}

		internal static string OpenAfterGenerateRunScript {
			get {
				return ResourceManager.GetString("OpenAfterGenerateRunScript", resourceCulture);
			}
		}

		internal static string OpenPackageBody {
			get {
				return ResourceManager.GetString("OpenPackageBody", resourceCulture);
			}
		}

		internal static string OpenTypeBody {
			get {
				return ResourceManager.GetString("OpenTypeBody", resourceCulture);
			}
		}

		internal static string OracleClusterEditor_ClusterAltered {
			get {
				return ResourceManager.GetString("OracleClusterEditor_ClusterAltered", resourceCulture);
			}
		}

		internal static string OracleClusterEditor_ClusterCreated {
			get {
				return ResourceManager.GetString("OracleClusterEditor_ClusterCreated", resourceCulture);
			}
		}

		internal static string OracleClusterEditor_ClusterDropped {
			get {
				return ResourceManager.GetString("OracleClusterEditor_ClusterDropped", resourceCulture);
			}
		}

		internal static string OracleCollectionType_EditType {
			get {
				return ResourceManager.GetString("OracleCollectionType_EditType", resourceCulture);
			}
		}

		internal static string OracleCollectionType_SizeError {
			get {
				return ResourceManager.GetString("OracleCollectionType_SizeError", resourceCulture);
			}
		}

		internal static string OracleDatabaseBackupFinished {
			get {
				return ResourceManager.GetString("OracleDatabaseBackupFinished", resourceCulture);
			}
		}

		internal static string OracleDatabaseBackupStarted {
			get {
				return ResourceManager.GetString("OracleDatabaseBackupStarted", resourceCulture);
			}
		}

		internal static string OracleDataConnectionEditor_Default {
			get {
				return ResourceManager.GetString("OracleDataConnectionEditor_Default", resourceCulture);
			}
		}

		internal static string OracleDataConnectionEditor_Host {
			get {
				return ResourceManager.GetString("OracleDataConnectionEditor_Host", resourceCulture);
			}
		}

		internal static string OracleDataConnectionEditor_Server {
			get {
				return ResourceManager.GetString("OracleDataConnectionEditor_Server", resourceCulture);
			}
		}

		internal static string OracleDbLink_Edit {
			get {
				return ResourceManager.GetString("OracleDbLink_Edit", resourceCulture);
			}
		}

		internal static string OracleItemsDescription {
			get {
				return ResourceManager.GetString("OracleItemsDescription", resourceCulture);
			}
		}

		internal static string OracleMaterializedViewEditor_MaterializedViewAltered {
			get {
				return ResourceManager.GetString("OracleMaterializedViewEditor_MaterializedViewAltered", resourceCulture);
			}
		}

		internal static string OracleMaterializedViewEditor_MaterializedViewCreated {
			get {
				return ResourceManager.GetString("OracleMaterializedViewEditor_MaterializedViewCreated", resourceCulture);
			}
		}

		internal static string OracleMaterializedViewEditor_MaterializedViewDropped {
			get {
				return ResourceManager.GetString("OracleMaterializedViewEditor_MaterializedViewDropped", resourceCulture);
			}
		}

		internal static string OracleMaterializedViewLogEditor_OptionNeeded {
			get {
				return ResourceManager.GetString("OracleMaterializedViewLogEditor_OptionNeeded", resourceCulture);
			}
		}

		internal static string OraclePartitionControl_TooFewElementsInBoundList {
			get {
				return ResourceManager.GetString("OraclePartitionControl_TooFewElementsInBoundList", resourceCulture);
			}
		}

		internal static string OraclePartitionControl_TooManyElementsInBoundList {
			get {
				return ResourceManager.GetString("OraclePartitionControl_TooManyElementsInBoundList", resourceCulture);
			}
		}

		internal static string OracleSequence_Edit {
			get {
				return ResourceManager.GetString("OracleSequence_Edit", resourceCulture);
			}
		}

		internal static string OracleSequenceEditor_IncorrectValue {
			get {
				return ResourceManager.GetString("OracleSequenceEditor_IncorrectValue", resourceCulture);
			}
		}

		internal static string OracleSequenceEditor_SequenceAltered {
			get {
				return ResourceManager.GetString("OracleSequenceEditor_SequenceAltered", resourceCulture);
			}
		}

		internal static string OracleSequenceEditor_SequenceCreated {
			get {
				return ResourceManager.GetString("OracleSequenceEditor_SequenceCreated", resourceCulture);
			}
		}

		internal static string OracleSequenceEditor_SequenceDropped {
			get {
				return ResourceManager.GetString("OracleSequenceEditor_SequenceDropped", resourceCulture);
			}
		}

		internal static string OracleSynonym_Edit {
			get {
				return ResourceManager.GetString("OracleSynonym_Edit", resourceCulture);
			}
		}

		internal static string OracleSynonymEditor_DbLink {
			get {
				return ResourceManager.GetString("OracleSynonymEditor_DbLink", resourceCulture);
			}
		}

		internal static string OracleSynonymEditor_SynonymAltered {
			get {
				return ResourceManager.GetString("OracleSynonymEditor_SynonymAltered", resourceCulture);
			}
		}

		internal static string OracleSynonymEditor_SynonymCreated {
			get {
				return ResourceManager.GetString("OracleSynonymEditor_SynonymCreated", resourceCulture);
			}
		}

		internal static string OracleSynonymEditor_SynonymDropped {
			get {
				return ResourceManager.GetString("OracleSynonymEditor_SynonymDropped", resourceCulture);
			}
		}

		internal static string OracleSynonymEditor_Type {
			get {
				return ResourceManager.GetString("OracleSynonymEditor_Type", resourceCulture);
			}
		}

		internal static string OracleTableEditor_ClusterColumnNotSpecified {
			get {
				return ResourceManager.GetString("OracleTableEditor_ClusterColumnNotSpecified", resourceCulture);
			}
		}

		internal static string OracleTableEditor_ClusterNotSpecified {
			get {
				return ResourceManager.GetString("OracleTableEditor_ClusterNotSpecified", resourceCulture);
			}
		}

		internal static string OracleTableEditor_EnterColumn {
			get {
				return ResourceManager.GetString("OracleTableEditor_EnterColumn", resourceCulture);
			}
		}

		internal static string OracleTableEditor_NewColumn {
			get {
				return ResourceManager.GetString("OracleTableEditor_NewColumn", resourceCulture);
			}
		}

		internal static string OracleTableEditor_NoPkForIOT {
			get {
				return ResourceManager.GetString("OracleTableEditor_NoPkForIOT", resourceCulture);
			}
		}

		internal static string OracleTableEditor_NotSpecified {
			get {
				return ResourceManager.GetString("OracleTableEditor_NotSpecified", resourceCulture);
			}
		}

		internal static string OracleTableEditor_PrecisionColumnFormat {
			get {
				return ResourceManager.GetString("OracleTableEditor_PrecisionColumnFormat", resourceCulture);
			}
		}

		internal static string OracleTableEditor_ScaleColumnFormat {
			get {
				return ResourceManager.GetString("OracleTableEditor_ScaleColumnFormat", resourceCulture);
			}
		}

		internal static string OracleTriggerEditor_Table {
			get {
				return ResourceManager.GetString("OracleTriggerEditor_Table", resourceCulture);
			}
		}

		internal static string OracleTriggerEditor_View {
			get {
				return ResourceManager.GetString("OracleTriggerEditor_View", resourceCulture);
			}
		}

		internal static string OracleType_TypeMisses {
			get {
				return ResourceManager.GetString("OracleType_TypeMisses", resourceCulture);
			}
		}

		internal static string OracleTypeEditor_TypeAltered {
			get {
				return ResourceManager.GetString("OracleTypeEditor_TypeAltered", resourceCulture);
			}
		}

		internal static string OracleTypeEditor_TypeCreated {
			get {
				return ResourceManager.GetString("OracleTypeEditor_TypeCreated", resourceCulture);
			}
		}

		internal static string OracleTypeEditor_TypeDropped {
			get {
				return ResourceManager.GetString("OracleTypeEditor_TypeDropped", resourceCulture);
			}
		}

		internal static string OsAuthorizationNotSupported {
			get {
				return ResourceManager.GetString("OsAuthorizationNotSupported", resourceCulture);
			}
		}

		internal static string OSUser {
			get {
				return ResourceManager.GetString("OSUser", resourceCulture);
			}
		}

		internal static string OutDump_Text {
			get {
				return ResourceManager.GetString("OutDump_Text", resourceCulture);
			}
		}

		internal static string PackageBodyDropped {
			get {
				return ResourceManager.GetString("PackageBodyDropped", resourceCulture);
			}
		}

		internal static string PackageDropped {
			get {
				return ResourceManager.GetString("PackageDropped", resourceCulture);
			}
		}

		internal static string PartitionControl_AddTemplate {
			get {
				return ResourceManager.GetString("PartitionControl_AddTemplate", resourceCulture);
			}
		}

		internal static string PartitionControl_DeleteSubpartition {
			get {
				return ResourceManager.GetString("PartitionControl_DeleteSubpartition", resourceCulture);
			}
		}

		internal static string PartitionControl_DeleteTemplate {
			get {
				return ResourceManager.GetString("PartitionControl_DeleteTemplate", resourceCulture);
			}
		}

		internal static string PartitionControl_DeleteTemplateSubpartition {
			get {
				return ResourceManager.GetString("PartitionControl_DeleteTemplateSubpartition", resourceCulture);
			}
		}

		internal static string PartitionControl_UpdateGlobalIndexes {
			get {
				return ResourceManager.GetString("PartitionControl_UpdateGlobalIndexes", resourceCulture);
			}
		}

		internal static string PartitionedTableStorageTitle {
			get {
				return ResourceManager.GetString("PartitionedTableStorageTitle", resourceCulture);
			}
		}

		internal static string PartitionTypeHash {
			get {
				return ResourceManager.GetString("PartitionTypeHash", resourceCulture);
			}
		}

		internal static string PartitionTypeList {
			get {
				return ResourceManager.GetString("PartitionTypeList", resourceCulture);
			}
		}

		internal static string PartitionTypeNone {
			get {
				return ResourceManager.GetString("PartitionTypeNone", resourceCulture);
			}
		}

		internal static string PartitionTypeRange {
			get {
				return ResourceManager.GetString("PartitionTypeRange", resourceCulture);
			}
		}

		internal static string PlSqlDE {
			get {
				return ResourceManager.GetString("PlSqlDE", resourceCulture);
			}
		}

		internal static string PlSqlError {
			get {
				return ResourceManager.GetString("PlSqlError", resourceCulture);
			}
		}

		internal static string PLSqlException {
			get {
				return ResourceManager.GetString("PLSqlException", resourceCulture);
			}
		}

		internal static string PlSqlWarning {
			get {
				return ResourceManager.GetString("PlSqlWarning", resourceCulture);
			}
		}

		internal static string ProcedureOpenDeclaration {
			get {
				return ResourceManager.GetString("ProcedureOpenDeclaration", resourceCulture);
			}
		}

		internal static string ProcedureOpenDefinition {
			get {
				return ResourceManager.GetString("ProcedureOpenDefinition", resourceCulture);
			}
		}

		internal static string ProfileAltered {
			get {
				return ResourceManager.GetString("ProfileAltered", resourceCulture);
			}
		}

		internal static string ProfileCreated {
			get {
				return ResourceManager.GetString("ProfileCreated", resourceCulture);
			}
		}

		internal static string ProfileDetails {
			get {
				return ResourceManager.GetString("ProfileDetails", resourceCulture);
			}
		}

		internal static string ProfileDropped {
			get {
				return ResourceManager.GetString("ProfileDropped", resourceCulture);
			}
		}

		internal static string ProjectCancelCompileCmdText {
			get {
				return ResourceManager.GetString("ProjectCancelCompileCmdText", resourceCulture);
			}
		}

		internal static string ProjectCancelCompileCmdToolTip {
			get {
				return ResourceManager.GetString("ProjectCancelCompileCmdToolTip", resourceCulture);
			}
		}

		internal static string ProjectFileFilter {
			get {
				return ResourceManager.GetString("ProjectFileFilter", resourceCulture);
			}
		}

		internal static string ProjectFileName {
			get {
				return ResourceManager.GetString("ProjectFileName", resourceCulture);
			}
		}

		internal static string ProjectGenerateRunScript {
			get {
				return ResourceManager.GetString("ProjectGenerateRunScript", resourceCulture);
			}
		}

		internal static string QuotaNone {
			get {
				return ResourceManager.GetString("QuotaNone", resourceCulture);
			}
		}

		internal static string QuotaUnlimites {
			get {
				return ResourceManager.GetString("QuotaUnlimites", resourceCulture);
			}
		}

		internal static string QuotaValue {
			get {
				return ResourceManager.GetString("QuotaValue", resourceCulture);
			}
		}

		internal static string RestoreProgressMessage {
			get {
				return ResourceManager.GetString("RestoreProgressMessage", resourceCulture);
			}
		}

		internal static string RestoreUnknownDatabaseProgressText {
			get {
				return ResourceManager.GetString("RestoreUnknownDatabaseProgressText", resourceCulture);
			}
		}

		internal static string RoleAltered {
			get {
				return ResourceManager.GetString("RoleAltered", resourceCulture);
			}
		}

		internal static string RoleCreated {
			get {
				return ResourceManager.GetString("RoleCreated", resourceCulture);
			}
		}

		internal static string RoleDetails {
			get {
				return ResourceManager.GetString("RoleDetails", resourceCulture);
			}
		}

		internal static string RoleDropped {
			get {
				return ResourceManager.GetString("RoleDropped", resourceCulture);
			}
		}

		internal static string SaveRunScript {
			get {
				return ResourceManager.GetString("SaveRunScript", resourceCulture);
			}
		}

		internal static string SchemaDropped {
			get {
				return ResourceManager.GetString("SchemaDropped", resourceCulture);
			}
		}

		internal static string SchemaErrorNothingToBackup {
			get {
				return ResourceManager.GetString("SchemaErrorNothingToBackup", resourceCulture);
			}
		}

		internal static string SchemaExportConnectionPage_Caption {
			get {
				return ResourceManager.GetString("SchemaExportConnectionPage_Caption", resourceCulture);
			}
		}

		internal static string SchemaExportConnectionPage_Description {
			get {
				return ResourceManager.GetString("SchemaExportConnectionPage_Description", resourceCulture);
			}
		}

		internal static string SchemaExportContentPage_Caption {
			get {
				return ResourceManager.GetString("SchemaExportContentPage_Caption", resourceCulture);
			}
		}

		internal static string SchemaExportContentPage_Description {
			get {
				return ResourceManager.GetString("SchemaExportContentPage_Description", resourceCulture);
			}
		}

		internal static string SchemaExportErrorNoTablesForData {
			get {
				return ResourceManager.GetString("SchemaExportErrorNoTablesForData", resourceCulture);
			}
		}

		internal static string SchemaExportFinishPage_Caption {
			get {
				return ResourceManager.GetString("SchemaExportFinishPage_Caption", resourceCulture);
			}
		}

		internal static string SchemaExportOptionsPage_Caption {
			get {
				return ResourceManager.GetString("SchemaExportOptionsPage_Caption", resourceCulture);
			}
		}

		internal static string SchemaExportOptionsPage_Description {
			get {
				return ResourceManager.GetString("SchemaExportOptionsPage_Description", resourceCulture);
			}
		}

		internal static string SchemaExportProgressPage_Caption {
			get {
				return ResourceManager.GetString("SchemaExportProgressPage_Caption", resourceCulture);
			}
		}

		internal static string SchemaExportProjectDialogFilter {
			get {
				return ResourceManager.GetString("SchemaExportProjectDialogFilter", resourceCulture);
			}
		}

		internal static string SchemaExportSelectSchemaToExport {
			get {
				return ResourceManager.GetString("SchemaExportSelectSchemaToExport", resourceCulture);
			}
		}

		internal static string SchemaExportWizardDdlExportingSchema {
			get {
				return ResourceManager.GetString("SchemaExportWizardDdlExportingSchema", resourceCulture);
			}
		}

		internal static string SchemaImportFilePage_Caption {
			get {
				return ResourceManager.GetString("SchemaImportFilePage_Caption", resourceCulture);
			}
		}

		internal static string SchemaImportFilePage_Description {
			get {
				return ResourceManager.GetString("SchemaImportFilePage_Description", resourceCulture);
			}
		}

		internal static string SchemaImportProgressPage_Caption {
			get {
				return ResourceManager.GetString("SchemaImportProgressPage_Caption", resourceCulture);
			}
		}

		internal static string SchemaLabelText {
			get {
				return ResourceManager.GetString("SchemaLabelText", resourceCulture);
			}
		}

		internal static string Schemas {
			get {
				return ResourceManager.GetString("Schemas", resourceCulture);
			}
		}

		internal static string SchemaName {
			get {
				return ResourceManager.GetString("SchemaName", resourceCulture);
			}
		}

		internal static string SecurityEditorObjectPrivilegesTitle {
			get {
				return ResourceManager.GetString("SecurityEditorObjectPrivilegesTitle", resourceCulture);
			}
		}

		internal static string SecurityEditorPasswordTitle {
			get {
				return ResourceManager.GetString("SecurityEditorPasswordTitle", resourceCulture);
			}
		}

		internal static string SecurityEditorQuotaTitle {
			get {
				return ResourceManager.GetString("SecurityEditorQuotaTitle", resourceCulture);
			}
		}

		internal static string SecurityEditorRoleTitle {
			get {
				return ResourceManager.GetString("SecurityEditorRoleTitle", resourceCulture);
			}
		}

		internal static string SecurityEditorSystemPrivilegesTitle {
			get {
				return ResourceManager.GetString("SecurityEditorSystemPrivilegesTitle", resourceCulture);
			}
		}

		internal static string SelectedProfiles {
			get {
				return ResourceManager.GetString("SelectedProfiles", resourceCulture);
			}
		}

		internal static string SelectedRoles {
			get {
				return ResourceManager.GetString("SelectedRoles", resourceCulture);
			}
		}

		internal static string Serial {
			get {
				return ResourceManager.GetString("Serial", resourceCulture);
			}
		}

		internal static string ServerInformationEffor {
			get {
				return ResourceManager.GetString("ServerInformationEffor", resourceCulture);
			}
		}

		internal static string SessionManagerDisconnectSession {
			get {
				return ResourceManager.GetString("SessionManagerDisconnectSession", resourceCulture);
			}
		}

		internal static string SessionManagerTraceDisable {
			get {
				return ResourceManager.GetString("SessionManagerTraceDisable", resourceCulture);
			}
		}

		internal static string SessionManagerTraceEnable {
			get {
				return ResourceManager.GetString("SessionManagerTraceEnable", resourceCulture);
			}
		}

		internal static string SetNovalidate {
			get {
				return ResourceManager.GetString("SetNovalidate", resourceCulture);
			}
		}

		internal static string ShemaExportWizardDdlOutput {
			get {
				return ResourceManager.GetString("ShemaExportWizardDdlOutput", resourceCulture);
			}
		}

		internal static string ShemaExportWizardDdlOutputWithRegion {
			get {
				return ResourceManager.GetString("ShemaExportWizardDdlOutputWithRegion", resourceCulture);
			}
		}

		internal static string Sid {
			get {
				return ResourceManager.GetString("Sid", resourceCulture);
			}
		}

		internal static string SpecifyDefaultValue {
			get {
				return ResourceManager.GetString("SpecifyDefaultValue", resourceCulture);
			}
		}

		internal static string SqlAddress {
			get {
				return ResourceManager.GetString("SqlAddress", resourceCulture);
			}
		}

		internal static string SqlHashValue {
			get {
				return ResourceManager.GetString("SqlHashValue", resourceCulture);
			}
		}

		internal static string SqlPlusNotSupported {
			get {
				return ResourceManager.GetString("SqlPlusNotSupported", resourceCulture);
			}
		}

		internal static string SqlProfilerComparePropertiesHeader {
			get {
				return ResourceManager.GetString("SqlProfilerComparePropertiesHeader", resourceCulture);
			}
		}

		internal static string StartPage_AdminGroup {
			get {
				return ResourceManager.GetString("StartPage_AdminGroup", resourceCulture);
			}
		}

		internal static string StartPage_DataAnalysisGroup {
			get {
				return ResourceManager.GetString("StartPage_DataAnalysisGroup", resourceCulture);
			}
		}

		internal static string StartPage_DataPumpGroup {
			get {
				return ResourceManager.GetString("StartPage_DataPumpGroup", resourceCulture);
			}
		}

		internal static string StartPage_DbDesignGroup {
			get {
				return ResourceManager.GetString("StartPage_DbDesignGroup", resourceCulture);
			}
		}

		internal static string StartPage_InvalidObjectManagerDescription {
			get {
				return ResourceManager.GetString("StartPage_InvalidObjectManagerDescription", resourceCulture);
			}
		}

		internal static string StartPage_SqlDevGroup {
			get {
				return ResourceManager.GetString("StartPage_SqlDevGroup", resourceCulture);
			}
		}

		internal static string SummaryForProfiles {
			get {
				return ResourceManager.GetString("SummaryForProfiles", resourceCulture);
			}
		}

		internal static string SummaryForRoles {
			get {
				return ResourceManager.GetString("SummaryForRoles", resourceCulture);
			}
		}

		internal static string SummaryForUsers {
			get {
				return ResourceManager.GetString("SummaryForUsers", resourceCulture);
			}
		}

		internal static string SymbolUndefined {
			get {
				return ResourceManager.GetString("SymbolUndefined", resourceCulture);
			}
		}

		internal static string SysDbaOnly {
			get {
				return ResourceManager.GetString("SysDbaOnly", resourceCulture);
			}
		}

		internal static string TargetSession_EmptyCommand {
			get {
				return ResourceManager.GetString("TargetSession_EmptyCommand", resourceCulture);
			}
		}

		internal static string TemplateItemsDescription {
			get {
				return ResourceManager.GetString("TemplateItemsDescription", resourceCulture);
			}
		}

		internal static string UndefinedValue {
			get {
				return ResourceManager.GetString("UndefinedValue", resourceCulture);
			}
		}

		internal static string UnknownPackage {
			get {
				return ResourceManager.GetString("UnknownPackage", resourceCulture);
			}
		}

		internal static string UnknownSchema {
			get {
				return ResourceManager.GetString("UnknownSchema", resourceCulture);
			}
		}

		internal static string UserAbort {
			get {
				return ResourceManager.GetString("UserAbort", resourceCulture);
			}
		}

		internal static string UserName {
			get {
				return ResourceManager.GetString("UserName", resourceCulture);
			}
		}

		internal static string UserSettings_OracleDdlWizardCaption {
			get {
				return ResourceManager.GetString("UserSettings_OracleDdlWizardCaption", resourceCulture);
			}
		}

		internal static string UserSettings_OracleDdlWizardDescription {
			get {
				return ResourceManager.GetString("UserSettings_OracleDdlWizardDescription", resourceCulture);
			}
		}

		internal static string UserSettings_OracleProjectWizardCaption {
			get {
				return ResourceManager.GetString("UserSettings_OracleProjectWizardCaption", resourceCulture);
			}
		}

		internal static string UserSettings_OracleProjectWizardDescription {
			get {
				return ResourceManager.GetString("UserSettings_OracleProjectWizardDescription", resourceCulture);
			}
		}

		internal static string UserSettings_OracleSchemaExportWizardCaption {
			get {
				return ResourceManager.GetString("UserSettings_OracleSchemaExportWizardCaption", resourceCulture);
			}
		}

		internal static string UserSettings_OracleSchemaExportWizardDescription {
			get {
				return ResourceManager.GetString("UserSettings_OracleSchemaExportWizardDescription", resourceCulture);
			}
		}

		internal static string UtilityExportMenuTooltip {
			get {
				return ResourceManager.GetString("UtilityExportMenuTooltip", resourceCulture);
			}
		}

		internal static string UtilityExport_ProgressMessage {
			get {
				return ResourceManager.GetString("UtilityExport_ProgressMessage", resourceCulture);
			}
		}

		internal static string UtilityExportMenuText {
			get {
				return ResourceManager.GetString("UtilityExportMenuText", resourceCulture);
			}
		}

		internal static string UtilityExportWizardCaption {
			get {
				return ResourceManager.GetString("UtilityExportWizardCaption", resourceCulture);
			}
		}

		internal static string UtilityFileFilter {
			get {
				return ResourceManager.GetString("UtilityFileFilter", resourceCulture);
			}
		}

		internal static string UtilityFileNotFoundChooseManuallyQuestion {
			get {
				return ResourceManager.GetString("UtilityFileNotFoundChooseManuallyQuestion", resourceCulture);
			}
		}

		internal static string UtilityFileSelectionCaption {
			get {
				return ResourceManager.GetString("UtilityFileSelectionCaption", resourceCulture);
			}
		}

		internal static string UtilityImportMenuText {
			get {
				return ResourceManager.GetString("UtilityImportMenuText", resourceCulture);
			}
		}

		internal static string UtilityImportMenuTooltip {
			get {
				return ResourceManager.GetString("UtilityImportMenuTooltip", resourceCulture);
			}
		}

		internal static string UtilityImportWizardCaption {
			get {
				return ResourceManager.GetString("UtilityImportWizardCaption", resourceCulture);
			}
		}

		internal static string ValueRequired {
			get {
				return ResourceManager.GetString("ValueRequired", resourceCulture);
			}
		}

		internal static string VariableName {
			get {
				return ResourceManager.GetString("VariableName", resourceCulture);
			}
		}

		internal static string Variables {
			get {
				return ResourceManager.GetString("Variables", resourceCulture);
			}
		}

		internal static string VariableTextOutput {
			get {
				return ResourceManager.GetString("VariableTextOutput", resourceCulture);
			}
		}

		internal static string VariableType {
			get {
				return ResourceManager.GetString("VariableType", resourceCulture);
			}
		}

		internal static string VariableUsage {
			get {
				return ResourceManager.GetString("VariableUsage", resourceCulture);
			}
		}

		internal static string ViewXmlSchema {
			get {
				return ResourceManager.GetString("ViewXmlSchema", resourceCulture);
			}
		}

		internal static string WarningExecuteToSchema {
			get {
				return ResourceManager.GetString("WarningExecuteToSchema", resourceCulture);
			}
		}

		internal static string WarningSchemaPrefixes {
			get {
				return ResourceManager.GetString("WarningSchemaPrefixes", resourceCulture);
			}
		}

		internal static string WithErrors {
			get {
				return ResourceManager.GetString("WithErrors", resourceCulture);
			}
		}

		internal static string XmlSchema_DeleteCascade {
			get {
				return ResourceManager.GetString("XmlSchema_DeleteCascade", resourceCulture);
			}
		}

		internal static string XmlSchema_DeleteCascadeForce {
			get {
				return ResourceManager.GetString("XmlSchema_DeleteCascadeForce", resourceCulture);
			}
		}

		internal static string XmlSchema_DeleteInvalidate {
			get {
				return ResourceManager.GetString("XmlSchema_DeleteInvalidate", resourceCulture);
			}
		}

		internal static string XmlSchema_DeleteRestrict {
			get {
				return ResourceManager.GetString("XmlSchema_DeleteRestrict", resourceCulture);
			}
		}

		internal static string XmlSchemaAltered {
			get {
				return ResourceManager.GetString("XmlSchemaAltered", resourceCulture);
			}
		}

		internal static string XmlSchemaCreated {
			get {
				return ResourceManager.GetString("XmlSchemaCreated", resourceCulture);
			}
		}

		internal static string XmlSchemaEditor_FieldNotSelected {
			get {
				return ResourceManager.GetString("XmlSchemaEditor_FieldNotSelected", resourceCulture);
			}
		}

		internal static string XmlSchemaEditor_LoadFrom {
			get {
				return ResourceManager.GetString("XmlSchemaEditor_LoadFrom", resourceCulture);
			}
		}

		internal static string XmlTableEditor_FieldNotSelected {
			get {
				return ResourceManager.GetString("XmlTableEditor_FieldNotSelected", resourceCulture);
			}
		}

		internal static string XsdFilter {
			get {
				return ResourceManager.GetString("XsdFilter", resourceCulture);
			}
		}
	}
}
