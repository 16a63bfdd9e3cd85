namespace Devart.DbForge {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode]
    internal class CompareSR {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal CompareSR()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("Devart.DbForge.CompareSR", typeof(CompareSR).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Action
        {
            get
            {
                return ResourceManager.GetString("Action", resourceCulture);
            }
        }

        internal static string ActionPlanAddConstraints
        {
            get
            {
                return ResourceManager.GetString("ActionPlanAddConstraints", resourceCulture);
            }
        }

        internal static string ActionPlanAddConstraintsTo
        {
            get
            {
                return ResourceManager.GetString("ActionPlanAddConstraintsTo", resourceCulture);
            }
        }

        internal static string ActionPlanCreateCheckConstraints
        {
            get
            {
                return ResourceManager.GetString("ActionPlanCreateCheckConstraints", resourceCulture);
            }
        }

        internal static string ActionPlanCreateCheckConstraintsFor
        {
            get
            {
                return ResourceManager.GetString("ActionPlanCreateCheckConstraintsFor", resourceCulture);
            }
        }

        internal static string ActionPlanCreateIndexes
        {
            get
            {
                return ResourceManager.GetString("ActionPlanCreateIndexes", resourceCulture);
            }
        }

        internal static string ActionPlanCreateIndexesFor
        {
            get
            {
                return ResourceManager.GetString("ActionPlanCreateIndexesFor", resourceCulture);
            }
        }

        internal static string ActionPlanCreateNotNullConstraints
        {
            get
            {
                return ResourceManager.GetString("ActionPlanCreateNotNullConstraints", resourceCulture);
            }
        }

        internal static string ActionPlanCreateNotNullConstraintsFor
        {
            get
            {
                return ResourceManager.GetString("ActionPlanCreateNotNullConstraintsFor", resourceCulture);
            }
        }

        internal static string ActionPlanCreatePrimaryKey
        {
            get
            {
                return ResourceManager.GetString("ActionPlanCreatePrimaryKey", resourceCulture);
            }
        }

        internal static string ActionPlanDisableDdlTriggers
        {
            get
            {
                return ResourceManager.GetString("ActionPlanDisableDdlTriggers", resourceCulture);
            }
        }

        internal static string ActionPlanDisableDdlTriggersAll
        {
            get
            {
                return ResourceManager.GetString("ActionPlanDisableDdlTriggersAll", resourceCulture);
            }
        }

        internal static string ActionPlanDisableDmlTriggers
        {
            get
            {
                return ResourceManager.GetString("ActionPlanDisableDmlTriggers", resourceCulture);
            }
        }

        internal static string ActionPlanDisableDmlTriggersFor
        {
            get
            {
                return ResourceManager.GetString("ActionPlanDisableDmlTriggersFor", resourceCulture);
            }
        }

        internal static string ActionPlanDisableForeignKeys
        {
            get
            {
                return ResourceManager.GetString("ActionPlanDisableForeignKeys", resourceCulture);
            }
        }

        internal static string ActionPlanDisableForeignKeysTo
        {
            get
            {
                return ResourceManager.GetString("ActionPlanDisableForeignKeysTo", resourceCulture);
            }
        }

        internal static string ActionPlanDropCheckConstraints
        {
            get
            {
                return ResourceManager.GetString("ActionPlanDropCheckConstraints", resourceCulture);
            }
        }

        internal static string ActionPlanDropCheckConstraintsFor
        {
            get
            {
                return ResourceManager.GetString("ActionPlanDropCheckConstraintsFor", resourceCulture);
            }
        }

        internal static string ActionPlanDropContraints
        {
            get
            {
                return ResourceManager.GetString("ActionPlanDropContraints", resourceCulture);
            }
        }

        internal static string ActionPlanDropContraintsFrom
        {
            get
            {
                return ResourceManager.GetString("ActionPlanDropContraintsFrom", resourceCulture);
            }
        }

        internal static string ActionPlanDropIndexes
        {
            get
            {
                return ResourceManager.GetString("ActionPlanDropIndexes", resourceCulture);
            }
        }

        internal static string ActionPlanDropIndexesFor
        {
            get
            {
                return ResourceManager.GetString("ActionPlanDropIndexesFor", resourceCulture);
            }
        }

        internal static string ActionPlanDropNotNullConstraints
        {
            get
            {
                return ResourceManager.GetString("ActionPlanDropNotNullConstraints", resourceCulture);
            }
        }

        internal static string ActionPlanDropNotNullConstraintsFor
        {
            get
            {
                return ResourceManager.GetString("ActionPlanDropNotNullConstraintsFor", resourceCulture);
            }
        }

        internal static string ActionPlanDropPrimaryKey
        {
            get
            {
                return ResourceManager.GetString("ActionPlanDropPrimaryKey", resourceCulture);
            }
        }

        internal static string ActionPlanEnableDdlTriggers
        {
            get
            {
                return ResourceManager.GetString("ActionPlanEnableDdlTriggers", resourceCulture);
            }
        }

        internal static string ActionPlanEnableDdlTriggersAll
        {
            get
            {
                return ResourceManager.GetString("ActionPlanEnableDdlTriggersAll", resourceCulture);
            }
        }

        internal static string ActionPlanEnableDdlTriggersCount
        {
            get
            {
                return ResourceManager.GetString("ActionPlanEnableDdlTriggersCount", resourceCulture);
            }
        }

        internal static string ActionPlanEnableDmlTriggers
        {
            get
            {
                return ResourceManager.GetString("ActionPlanEnableDmlTriggers", resourceCulture);
            }
        }

        internal static string ActionPlanEnableDmlTriggersFor
        {
            get
            {
                return ResourceManager.GetString("ActionPlanEnableDmlTriggersFor", resourceCulture);
            }
        }

        internal static string ActionPlanEnableForeignKeys
        {
            get
            {
                return ResourceManager.GetString("ActionPlanEnableForeignKeys", resourceCulture);
            }
        }

        internal static string ActionPlanEnableForeignKeysTo
        {
            get
            {
                return ResourceManager.GetString("ActionPlanEnableForeignKeysTo", resourceCulture);
            }
        }

        internal static string ActionPlanManyItemSynopsis
        {
            get
            {
                return ResourceManager.GetString("ActionPlanManyItemSynopsis", resourceCulture);
            }
        }

        internal static string ActionPlanOneItemSynopsis
        {
            get
            {
                return ResourceManager.GetString("ActionPlanOneItemSynopsis", resourceCulture);
            }
        }

        internal static string AllFiles
        {
            get
            {
                return ResourceManager.GetString("AllFiles", resourceCulture);
            }
        }

        internal static string AllObjectsHidden
        {
            get
            {
                return ResourceManager.GetString("AllObjectsHidden", resourceCulture);
            }
        }

        internal static string ApplyDefaultCompareEngine
        {
            get
            {
                return ResourceManager.GetString("ApplyDefaultCompareEngine", resourceCulture);
            }
        }

        internal static string AskDeleteFile
        {
            get
            {
                return ResourceManager.GetString("AskDeleteFile", resourceCulture);
            }
        }

        internal static string BackToTop
        {
            get
            {
                return ResourceManager.GetString("BackToTop", resourceCulture);
            }
        }

        internal static string BackupAction
        {
            get
            {
                return ResourceManager.GetString("BackupAction", resourceCulture);
            }
        }

        internal static string BackupDatabaseMessage
        {
            get
            {
                return ResourceManager.GetString("BackupDatabaseMessage", resourceCulture);
            }
        }

        internal static string BackupTo
        {
            get
            {
                return ResourceManager.GetString("BackupTo", resourceCulture);
            }
        }

        internal static string BlobsFolderNotExist
        {
            get
            {
                return ResourceManager.GetString("BlobsFolderNotExist", resourceCulture);
            }
        }

        internal static string CantCloseWhenWizardOpen
        {
            get
            {
                return ResourceManager.GetString("CantCloseWhenWizardOpen", resourceCulture);
            }
        }

        internal static string ChangeComparisonCmdText
        {
            get
            {
                return ResourceManager.GetString("ChangeComparisonCmdText", resourceCulture);
            }
        }

        internal static string ChangeComparisonCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("ChangeComparisonCmdToolTip", resourceCulture);
            }
        }

        internal static string ChangeSyncDirectionCmdText
        {
            get
            {
                return ResourceManager.GetString("ChangeSyncDirectionCmdText", resourceCulture);
            }
        }

        internal static string ChangeSyncDirectionCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("ChangeSyncDirectionCmdToolTip", resourceCulture);
            }
        }

        internal static string ChangeSynchronizationDirectionNotSupported
        {
            get
            {
                return ResourceManager.GetString("ChangeSynchronizationDirectionNotSupported", resourceCulture);
            }
        }

        internal static string ClickDownloadToEvaluate
        {
            get
            {
                return ResourceManager.GetString("ClickDownloadToEvaluate", resourceCulture);
            }
        }

        internal static string CmdLine
        {
            get
            {
                return ResourceManager.GetString("CmdLine", resourceCulture);
            }
        }

        internal static string CmdLineArgumentsFileFilter
        {
            get
            {
                return ResourceManager.GetString("CmdLineArgumentsFileFilter", resourceCulture);
            }
        }

        internal static string CmdLineAvailableDataComparisonOptions
        {
            get
            {
                return ResourceManager.GetString("CmdLineAvailableDataComparisonOptions", resourceCulture);
            }
        }

        internal static string CmdLineAvailableOptions
        {
            get
            {
                return ResourceManager.GetString("CmdLineAvailableOptions", resourceCulture);
            }
        }

        internal static string CmdLineAvailableSchemaComparisonOptions
        {
            get
            {
                return ResourceManager.GetString("CmdLineAvailableSchemaComparisonOptions", resourceCulture);
            }
        }

        internal static string CmdLineComparisonFinish
        {
            get
            {
                return ResourceManager.GetString("CmdLineComparisonFinish", resourceCulture);
            }
        }

        internal static string CmdLineComparisonStart
        {
            get
            {
                return ResourceManager.GetString("CmdLineComparisonStart", resourceCulture);
            }
        }

        internal static string CmdLineConflictKeys
        {
            get
            {
                return ResourceManager.GetString("CmdLineConflictKeys", resourceCulture);
            }
        }

        internal static string CmdLineConflictParameters
        {
            get
            {
                return ResourceManager.GetString("CmdLineConflictParameters", resourceCulture);
            }
        }

        internal static string CmdLineConnecting
        {
            get
            {
                return ResourceManager.GetString("CmdLineConnecting", resourceCulture);
            }
        }

        internal static string CmdLineDatabase
        {
            get
            {
                return ResourceManager.GetString("CmdLineDatabase", resourceCulture);
            }
        }

        internal static string CmdLineDataDate
        {
            get
            {
                return ResourceManager.GetString("CmdLineDataDate", resourceCulture);
            }
        }

        internal static string CmdLineDescBackup
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescBackup", resourceCulture);
            }
        }

        internal static string CmdLineDescCompFile
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescCompFile", resourceCulture);
            }
        }

        internal static string CmdLineDescIgnoreColumnsByMask
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescIgnoreColumnsByMask", resourceCulture);
            }
        }

        internal static string CmdLineDescLog
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescLog", resourceCulture);
            }
        }

        internal static string CmdLineDescOptions
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescOptions", resourceCulture);
            }
        }

        internal static string CmdLineDescOptionsAdditional
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescOptionsAdditional", resourceCulture);
            }
        }

        internal static string CmdLineDescProject
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescProject", resourceCulture);
            }
        }

        internal static string CmdLineDescReport
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescReport", resourceCulture);
            }
        }

        internal static string CmdLineDescReportDataComparison
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescReportDataComparison", resourceCulture);
            }
        }

        internal static string CmdLineDescReportFormat
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescReportFormat", resourceCulture);
            }
        }

        internal static string CmdLineDescReportSchemaComparison
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescReportSchemaComparison", resourceCulture);
            }
        }

        internal static string CmdLineDescSCOnly
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescSCOnly", resourceCulture);
            }
        }

        internal static string CmdLineDescSource1
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescSource1", resourceCulture);
            }
        }

        internal static string CmdLineDescSource2
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescSource2", resourceCulture);
            }
        }

        internal static string CmdLineDescSource3
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescSource3", resourceCulture);
            }
        }

        internal static string CmdLineDescSource4
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescSource4", resourceCulture);
            }
        }

        internal static string CmdLineDescSource5
        {
            get
            {
                return ResourceManager.GetString("CmdLineDescSource5", resourceCulture);
            }
        }

        internal static string CmdLineEmptyParameter
        {
            get
            {
                return ResourceManager.GetString("CmdLineEmptyParameter", resourceCulture);
            }
        }

        internal static string CmdLineForbiddenSyncToBackup
        {
            get
            {
                return ResourceManager.GetString("CmdLineForbiddenSyncToBackup", resourceCulture);
            }
        }

        internal static string CmdLineForbiddenSyncToSnaphot
        {
            get
            {
                return ResourceManager.GetString("CmdLineForbiddenSyncToSnaphot", resourceCulture);
            }
        }

        internal static string CmdLineHelpCompFile
        {
            get
            {
                return ResourceManager.GetString("CmdLineHelpCompFile", resourceCulture);
            }
        }

        internal static string CmdLineHelpDataCompare
        {
            get
            {
                return ResourceManager.GetString("CmdLineHelpDataCompare", resourceCulture);
            }
        }

        internal static string CmdLineHelpSchemaCompare
        {
            get
            {
                return ResourceManager.GetString("CmdLineHelpSchemaCompare", resourceCulture);
            }
        }

        internal static string CmdLineHelpSync
        {
            get
            {
                return ResourceManager.GetString("CmdLineHelpSync", resourceCulture);
            }
        }

        internal static string CmdLineInvalidConnection
        {
            get
            {
                return ResourceManager.GetString("CmdLineInvalidConnection", resourceCulture);
            }
        }

        internal static string CmdLineInvalidFormat
        {
            get
            {
                return ResourceManager.GetString("CmdLineInvalidFormat", resourceCulture);
            }
        }

        internal static string CmdLineInvalidOptionsParameters
        {
            get
            {
                return ResourceManager.GetString("CmdLineInvalidOptionsParameters", resourceCulture);
            }
        }

        internal static string CmdLineInvalidParameter
        {
            get
            {
                return ResourceManager.GetString("CmdLineInvalidParameter", resourceCulture);
            }
        }

        internal static string CmdLineInvalidParameters
        {
            get
            {
                return ResourceManager.GetString("CmdLineInvalidParameters", resourceCulture);
            }
        }

        internal static string CmdLineInvalidReportFormat
        {
            get
            {
                return ResourceManager.GetString("CmdLineInvalidReportFormat", resourceCulture);
            }
        }

        internal static string CmdLineLacksParameter
        {
            get
            {
                return ResourceManager.GetString("CmdLineLacksParameter", resourceCulture);
            }
        }

        internal static string CmdLineNoParametesrSWitch
        {
            get
            {
                return ResourceManager.GetString("CmdLineNoParametesrSWitch", resourceCulture);
            }
        }

        internal static string CmdLineNoProviderSpecified
        {
            get
            {
                return ResourceManager.GetString("CmdLineNoProviderSpecified", resourceCulture);
            }
        }

        internal static string CmdLineOptionFullOrShortName
        {
            get
            {
                return ResourceManager.GetString("CmdLineOptionFullOrShortName", resourceCulture);
            }
        }

        internal static string CmdLineOptionIgnoredForBackup
        {
            get
            {
                return ResourceManager.GetString("CmdLineOptionIgnoredForBackup", resourceCulture);
            }
        }

        internal static string CmdLineOptionIgnoredForDataComparisonReport
        {
            get
            {
                return ResourceManager.GetString("CmdLineOptionIgnoredForDataComparisonReport", resourceCulture);
            }
        }

        internal static string CmdLinePath
        {
            get
            {
                return ResourceManager.GetString("CmdLinePath", resourceCulture);
            }
        }

        internal static string CmdLineProviderPasswordMessage
        {
            get
            {
                return ResourceManager.GetString("CmdLineProviderPasswordMessage", resourceCulture);
            }
        }
        internal static string CmdLineRecords
        {
            get
            {
                return ResourceManager.GetString("CmdLineRecords", resourceCulture);
            }
        }

        internal static string CmdLineReportComparisonSettingsIgnored
        {
            get
            {
                return ResourceManager.GetString("CmdLineReportComparisonSettingsIgnored", resourceCulture);
            }
        }

        internal static string CmdLineServer
        {
            get
            {
                return ResourceManager.GetString("CmdLineServer", resourceCulture);
            }
        }

        internal static string CmdLineServerVersion
        {
            get
            {
                return ResourceManager.GetString("CmdLineServerVersion", resourceCulture);
            }
        }

        internal static string CmdLineSource
        {
            get
            {
                return ResourceManager.GetString("CmdLineSource", resourceCulture);
            }
        }

        internal static string CmdLineSyncOptionWarning
        {
            get
            {
                return ResourceManager.GetString("CmdLineSyncOptionWarning", resourceCulture);
            }
        }

        internal static string CmdLineTarget
        {
            get
            {
                return ResourceManager.GetString("CmdLineTarget", resourceCulture);
            }
        }

        internal static string CmdLineTrial
        {
            get
            {
                return ResourceManager.GetString("CmdLineTrial", resourceCulture);
            }
        }

        internal static string CmdLineType
        {
            get
            {
                return ResourceManager.GetString("CmdLineType", resourceCulture);
            }
        }

        internal static string CmdLineVersionControlIsNotsupported
        {
            get
            {
                return ResourceManager.GetString("CmdLineVersionControlIsNotsupported", resourceCulture);
            }
        }

        internal static string CollapseAllCmdText
        {
            get
            {
                return ResourceManager.GetString("CollapseAllCmdText", resourceCulture);
            }
        }

        internal static string CollapseAllCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("CollapseAllCmdToolTip", resourceCulture);
            }
        }

        internal static string ColumnExcludedFromComparison
        {
            get
            {
                return ResourceManager.GetString("ColumnExcludedFromComparison", resourceCulture);
            }
        }

        internal static string ColumnName
        {
            get
            {
                return ResourceManager.GetString("ColumnName", resourceCulture);
            }
        }

        internal static string ColumnsInComparisonFormat
        {
            get
            {
                return ResourceManager.GetString("ColumnsInComparisonFormat", resourceCulture);
            }
        }

        internal static string CommitTransaction
        {
            get
            {
                return ResourceManager.GetString("CommitTransaction", resourceCulture);
            }
        }

        internal static string CommitTransactionDescription
        {
            get
            {
                return ResourceManager.GetString("CommitTransactionDescription", resourceCulture);
            }
        }

        internal static string CompareInfoMessage
        {
            get
            {
                return ResourceManager.GetString("CompareInfoMessage", resourceCulture);
            }
        }

        internal static string CompareInfoStatusFailed
        {
            get
            {
                return ResourceManager.GetString("CompareInfoStatusFailed", resourceCulture);
            }
        }

        internal static string CompareInfoStatusSucceeded
        {
            get
            {
                return ResourceManager.GetString("CompareInfoStatusSucceeded", resourceCulture);
            }
        }

        internal static string CompareStatus
        {
            get
            {
                return ResourceManager.GetString("CompareStatus", resourceCulture);
            }
        }

        internal static string CompareSummary
        {
            get
            {
                return ResourceManager.GetString("CompareSummary", resourceCulture);
            }
        }

        internal static string Comparison_EmptyDatabseName
        {
            get
            {
                return ResourceManager.GetString("Comparison_EmptyDatabseName", resourceCulture);
            }
        }

        internal static string Comparison_InvalidCustomQuery
        {
            get
            {
                return ResourceManager.GetString("Comparison_InvalidCustomQuery", resourceCulture);
            }
        }

        internal static string Comparison_InvalidDbStatus
        {
            get
            {
                return ResourceManager.GetString("Comparison_InvalidDbStatus", resourceCulture);
            }
        }

        internal static string Comparison_NoColumnsSimple
        {
            get
            {
                return ResourceManager.GetString("Comparison_NoColumnsSimple", resourceCulture);
            }
        }

        internal static string Comparison_NoKey
        {
            get
            {
                return ResourceManager.GetString("Comparison_NoKey", resourceCulture);
            }
        }

        internal static string Comparison_ProjectModified
        {
            get
            {
                return ResourceManager.GetString("Comparison_ProjectModified", resourceCulture);
            }
        }

        internal static string Comparison_StartText
        {
            get
            {
                return ResourceManager.GetString("Comparison_StartText", resourceCulture);
            }
        }

        internal static string ComparisonCancelMessage
        {
            get
            {
                return ResourceManager.GetString("ComparisonCancelMessage", resourceCulture);
            }
        }

        internal static string ComparisonColumnCompatible
        {
            get
            {
                return ResourceManager.GetString("ComparisonColumnCompatible", resourceCulture);
            }
        }

        internal static string ComparisonColumnUnmapped
        {
            get
            {
                return ResourceManager.GetString("ComparisonColumnUnmapped", resourceCulture);
            }
        }

        internal static string ComparisonComparisonFailed
        {
            get
            {
                return ResourceManager.GetString("ComparisonComparisonFailed", resourceCulture);
            }
        }

        internal static string ComparisonCriticalErrorMessageFormat
        {
            get
            {
                return ResourceManager.GetString("ComparisonCriticalErrorMessageFormat", resourceCulture);
            }
        }

        internal static string ComparisonDescribeErrorQuestion
        {
            get
            {
                return ResourceManager.GetString("ComparisonDescribeErrorQuestion", resourceCulture);
            }
        }

        internal static string ComparisonDocument_AskStopOperation
        {
            get
            {
                return ResourceManager.GetString("ComparisonDocument_AskStopOperation", resourceCulture);
            }
        }

        internal static string ComparisonDocument_LinkText1
        {
            get
            {
                return ResourceManager.GetString("ComparisonDocument_LinkText1", resourceCulture);
            }
        }

        internal static string ComparisonDocument_LinkText2
        {
            get
            {
                return ResourceManager.GetString("ComparisonDocument_LinkText2", resourceCulture);
            }
        }

        internal static string ComparisonDocument_LinkText3
        {
            get
            {
                return ResourceManager.GetString("ComparisonDocument_LinkText3", resourceCulture);
            }
        }

        internal static string ComparisonDocumentCannotBeReaden
        {
            get
            {
                return ResourceManager.GetString("ComparisonDocumentCannotBeReaden", resourceCulture);
            }
        }

        internal static string ComparisonDocumentMenu
        {
            get
            {
                return ResourceManager.GetString("ComparisonDocumentMenu", resourceCulture);
            }
        }

        internal static string ComparisonDocumentNotLoaded
        {
            get
            {
                return ResourceManager.GetString("ComparisonDocumentNotLoaded", resourceCulture);
            }
        }

        internal static string ComparisonDocumentOldFormat
        {
            get
            {
                return ResourceManager.GetString("ComparisonDocumentOldFormat", resourceCulture);
            }
        }

        internal static string ComparisonEditSourceObjectCmdText
        {
            get
            {
                return ResourceManager.GetString("ComparisonEditSourceObjectCmdText", resourceCulture);
            }
        }

        internal static string ComparisonEditSourceObjectCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("ComparisonEditSourceObjectCmdToolTip", resourceCulture);
            }
        }

        internal static string ComparisonEditTargetObjectCmdText
        {
            get
            {
                return ResourceManager.GetString("ComparisonEditTargetObjectCmdText", resourceCulture);
            }
        }

        internal static string ComparisonEditTargetObjectCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("ComparisonEditTargetObjectCmdToolTip", resourceCulture);
            }
        }

        internal static string ComparisonErrorMessageFormat
        {
            get
            {
                return ResourceManager.GetString("ComparisonErrorMessageFormat", resourceCulture);
            }
        }

        internal static string ComparisonErrorQuestion
        {
            get
            {
                return ResourceManager.GetString("ComparisonErrorQuestion", resourceCulture);
            }
        }

        internal static string ComparisonErrorQuestionRetry
        {
            get
            {
                return ResourceManager.GetString("ComparisonErrorQuestionRetry", resourceCulture);
            }
        }

        internal static string ComparisonGroupByCmdText
        {
            get
            {
                return ResourceManager.GetString("ComparisonGroupByCmdText", resourceCulture);
            }
        }

        internal static string ComparisonGroupByCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("ComparisonGroupByCmdToolTip", resourceCulture);
            }
        }

        internal static string ComparisonIdentical
        {
            get
            {
                return ResourceManager.GetString("ComparisonIdentical", resourceCulture);
            }
        }

        internal static string ComparisonKeyColumnToolTip
        {
            get
            {
                return ResourceManager.GetString("ComparisonKeyColumnToolTip", resourceCulture);
            }
        }

        internal static string ComparisonLoadingFailed
        {
            get
            {
                return ResourceManager.GetString("ComparisonLoadingFailed", resourceCulture);
            }
        }

        internal static string ComparisonNewSchemaSnapshot
        {
            get
            {
                return ResourceManager.GetString("ComparisonNewSchemaSnapshot", resourceCulture);
            }
        }

        internal static string ComparisonNewSchemaSnapshotCaption
        {
            get
            {
                return ResourceManager.GetString("ComparisonNewSchemaSnapshotCaption", resourceCulture);
            }
        }

        internal static string ComparisonNewSchemaSnapshotToolTip
        {
            get
            {
                return ResourceManager.GetString("ComparisonNewSchemaSnapshotToolTip", resourceCulture);
            }
        }

        internal static string ComparisonOfTwoProjectsIsNotSupported
        {
            get
            {
                return ResourceManager.GetString("ComparisonOfTwoProjectsIsNotSupported", resourceCulture);
            }
        }

        internal static string ComparisonOperation_Comparing
        {
            get
            {
                return ResourceManager.GetString("ComparisonOperation_Comparing", resourceCulture);
            }
        }

        internal static string ComparisonOperation_Describing
        {
            get
            {
                return ResourceManager.GetString("ComparisonOperation_Describing", resourceCulture);
            }
        }

        internal static string ComparisonOperation_Fail
        {
            get
            {
                return ResourceManager.GetString("ComparisonOperation_Fail", resourceCulture);
            }
        }

        internal static string ComparisonOperation_Mapping
        {
            get
            {
                return ResourceManager.GetString("ComparisonOperation_Mapping", resourceCulture);
            }
        }

        internal static string ComparisonOperation_Success
        {
            get
            {
                return ResourceManager.GetString("ComparisonOperation_Success", resourceCulture);
            }
        }

        internal static string ComparisonOperationOutput_Describing
        {
            get
            {
                return ResourceManager.GetString("ComparisonOperationOutput_Describing", resourceCulture);
            }
        }

        internal static string ComparisonOperationOutput_Mapping
        {
            get
            {
                return ResourceManager.GetString("ComparisonOperationOutput_Mapping", resourceCulture);
            }
        }

        internal static string ComparisonReportNotSupported
        {
            get
            {
                return ResourceManager.GetString("ComparisonReportNotSupported", resourceCulture);
            }
        }

        internal static string ComparisonSource
        {
            get
            {
                return ResourceManager.GetString("ComparisonSource", resourceCulture);
            }
        }

        internal static string ComparisonSourceTargetPageCaption
        {
            get
            {
                return ResourceManager.GetString("ComparisonSourceTargetPageCaption", resourceCulture);
            }
        }

        internal static string ComparisonSourceTargetPageDescription
        {
            get
            {
                return ResourceManager.GetString("ComparisonSourceTargetPageDescription", resourceCulture);
            }
        }

        internal static string ComparisonSummary
        {
            get
            {
                return ResourceManager.GetString("ComparisonSummary", resourceCulture);
            }
        }

        internal static string ComparisonSyncChangeFile
        {
            get
            {
                return ResourceManager.GetString("ComparisonSyncChangeFile", resourceCulture);
            }
        }

        internal static string ComparisonSyncComplete
        {
            get
            {
                return ResourceManager.GetString("ComparisonSyncComplete", resourceCulture);
            }
        }

        internal static string ComparisonSyncCreateFile
        {
            get
            {
                return ResourceManager.GetString("ComparisonSyncCreateFile", resourceCulture);
            }
        }

        internal static string ComparisonSyncDeleteFile
        {
            get
            {
                return ResourceManager.GetString("ComparisonSyncDeleteFile", resourceCulture);
            }
        }

        internal static string ComparisonSyncDone
        {
            get
            {
                return ResourceManager.GetString("ComparisonSyncDone", resourceCulture);
            }
        }

        internal static string ComparisonSyncFailed
        {
            get
            {
                return ResourceManager.GetString("ComparisonSyncFailed", resourceCulture);
            }
        }

        internal static string ComparisonSyncFailedQuestion
        {
            get
            {
                return ResourceManager.GetString("ComparisonSyncFailedQuestion", resourceCulture);
            }
        }

        internal static string ComparisonSynchCancelMessage
        {
            get
            {
                return ResourceManager.GetString("ComparisonSynchCancelMessage", resourceCulture);
            }
        }

        internal static string ComparisonSynchronizeStarted
        {
            get
            {
                return ResourceManager.GetString("ComparisonSynchronizeStarted", resourceCulture);
            }
        }

        internal static string ComparisonTarget
        {
            get
            {
                return ResourceManager.GetString("ComparisonTarget", resourceCulture);
            }
        }

        internal static string ConflictRecords
        {
            get
            {
                return ResourceManager.GetString("ConflictRecords", resourceCulture);
            }
        }

        internal static string ConflictSourceRecords
        {
            get
            {
                return ResourceManager.GetString("ConflictSourceRecords", resourceCulture);
            }
        }

        internal static string ConflictTargetRecords
        {
            get
            {
                return ResourceManager.GetString("ConflictTargetRecords", resourceCulture);
            }
        }

        internal static string CustomObjectMappingForm_SourceObject
        {
            get
            {
                return ResourceManager.GetString("CustomObjectMappingForm_SourceObject", resourceCulture);
            }
        }

        internal static string CustomObjectMappingForm_SourceObjects
        {
            get
            {
                return ResourceManager.GetString("CustomObjectMappingForm_SourceObjects", resourceCulture);
            }
        }

        internal static string CustomObjectMappingForm_TargetObject
        {
            get
            {
                return ResourceManager.GetString("CustomObjectMappingForm_TargetObject", resourceCulture);
            }
        }

        internal static string CustomObjectMappingForm_TargetObjects
        {
            get
            {
                return ResourceManager.GetString("CustomObjectMappingForm_TargetObjects", resourceCulture);
            }
        }

        internal static string CustomQuery
        {
            get
            {
                return ResourceManager.GetString("CustomQuery", resourceCulture);
            }
        }

        internal static string CustomQuery_BothValidated
        {
            get
            {
                return ResourceManager.GetString("CustomQuery_BothValidated", resourceCulture);
            }
        }

        internal static string CustomQuery_QuerySourceInvalid
        {
            get
            {
                return ResourceManager.GetString("CustomQuery_QuerySourceInvalid", resourceCulture);
            }
        }

        internal static string CustomQuery_QueryTargetInvalid
        {
            get
            {
                return ResourceManager.GetString("CustomQuery_QueryTargetInvalid", resourceCulture);
            }
        }

        internal static string CustomQuery_UniqueColumnsWarning
        {
            get
            {
                return ResourceManager.GetString("CustomQuery_UniqueColumnsWarning", resourceCulture);
            }
        }

        internal static string CustomQuery_Validated
        {
            get
            {
                return ResourceManager.GetString("CustomQuery_Validated", resourceCulture);
            }
        }

        internal static string CustomQueryNameIsInUse
        {
            get
            {
                return ResourceManager.GetString("CustomQueryNameIsInUse", resourceCulture);
            }
        }

        internal static string CVSLocalCopyModifiedMessage
        {
            get
            {
                return ResourceManager.GetString("CVSLocalCopyModifiedMessage", resourceCulture);
            }
        }

        internal static string CVSLocalCopyModifiedNote
        {
            get
            {
                return ResourceManager.GetString("CVSLocalCopyModifiedNote", resourceCulture);
            }
        }

        internal static string CVSRevisionOutdatedMessage
        {
            get
            {
                return ResourceManager.GetString("CVSRevisionOutdatedMessage", resourceCulture);
            }
        }

        internal static string DatabaseComparison_StatusDescribe
        {
            get
            {
                return ResourceManager.GetString("DatabaseComparison_StatusDescribe", resourceCulture);
            }
        }

        internal static string DatabaseComparison_StatusSynchronization
        {
            get
            {
                return ResourceManager.GetString("DatabaseComparison_StatusSynchronization", resourceCulture);
            }
        }

        internal static string DatabaseSynchronizationGeneralPage_Description
        {
            get
            {
                return ResourceManager.GetString("DatabaseSynchronizationGeneralPage_Description", resourceCulture);
            }
        }

        internal static string DatabaseSynchronizationOutputPage_Description
        {
            get
            {
                return ResourceManager.GetString("DatabaseSynchronizationOutputPage_Description", resourceCulture);
            }
        }

        internal static string DatabaseSynchronizationSummaryPage_Caption
        {
            get
            {
                return ResourceManager.GetString("DatabaseSynchronizationSummaryPage_Caption", resourceCulture);
            }
        }

        internal static string DatabaseSynchronizationSummaryPage_Description
        {
            get
            {
                return ResourceManager.GetString("DatabaseSynchronizationSummaryPage_Description", resourceCulture);
            }
        }

        internal static string DatabaseSynchronizationWizardActionText
        {
            get
            {
                return ResourceManager.GetString("DatabaseSynchronizationWizardActionText", resourceCulture);
            }
        }

        internal static string DatabaseSyncOutputPage_AddToVersionControlText
        {
            get
            {
                return ResourceManager.GetString("DatabaseSyncOutputPage_AddToVersionControlText", resourceCulture);
            }
        }

        internal static string DatabaseSyncOutputPage_CommitToVersionControlText
        {
            get
            {
                return ResourceManager.GetString("DatabaseSyncOutputPage_CommitToVersionControlText", resourceCulture);
            }
        }

        internal static string DatabaseSyncOutputPage_OverwriteFileText
        {
            get
            {
                return ResourceManager.GetString("DatabaseSyncOutputPage_OverwriteFileText", resourceCulture);
            }
        }

        internal static string DatabaseSyncOutputPage_OverwriteSnapshot
        {
            get
            {
                return ResourceManager.GetString("DatabaseSyncOutputPage_OverwriteSnapshot", resourceCulture);
            }
        }

        internal static string DataComparison_CategoryComparisonOptions
        {
            get
            {
                return ResourceManager.GetString("DataComparison_CategoryComparisonOptions", resourceCulture);
            }
        }

        internal static string DataComparison_CategoryComparisonOptionsDescription
        {
            get
            {
                return ResourceManager.GetString("DataComparison_CategoryComparisonOptionsDescription", resourceCulture);
            }
        }

        internal static string DataComparison_CategoryDisplayOptions
        {
            get
            {
                return ResourceManager.GetString("DataComparison_CategoryDisplayOptions", resourceCulture);
            }
        }

        internal static string DataComparison_CategoryDisplayOptionsDescription
        {
            get
            {
                return ResourceManager.GetString("DataComparison_CategoryDisplayOptionsDescription", resourceCulture);
            }
        }

        internal static string DataComparison_CategoryMappingOptions
        {
            get
            {
                return ResourceManager.GetString("DataComparison_CategoryMappingOptions", resourceCulture);
            }
        }

        internal static string DataComparison_CategoryMappingOptionsDescription
        {
            get
            {
                return ResourceManager.GetString("DataComparison_CategoryMappingOptionsDescription", resourceCulture);
            }
        }

        internal static string DataComparison_ConnectionsEncodingWarning
        {
            get
            {
                return ResourceManager.GetString("DataComparison_ConnectionsEncodingWarning", resourceCulture);
            }
        }

        internal static string DataComparison_Done
        {
            get
            {
                return ResourceManager.GetString("DataComparison_Done", resourceCulture);
            }
        }

        internal static string DataComparison_NoObjectsToCompare
        {
            get
            {
                return ResourceManager.GetString("DataComparison_NoObjectsToCompare", resourceCulture);
            }
        }

        internal static string DataComparison_Started
        {
            get
            {
                return ResourceManager.GetString("DataComparison_Started", resourceCulture);
            }
        }

        internal static string DataComparison_StatusBeginning
        {
            get
            {
                return ResourceManager.GetString("DataComparison_StatusBeginning", resourceCulture);
            }
        }

        internal static string DataComparison_StatusCompare
        {
            get
            {
                return ResourceManager.GetString("DataComparison_StatusCompare", resourceCulture);
            }
        }

        internal static string DataComparison_StatusMapping
        {
            get
            {
                return ResourceManager.GetString("DataComparison_StatusMapping", resourceCulture);
            }
        }

        internal static string DataComparisonCantSynchronize
        {
            get
            {
                return ResourceManager.GetString("DataComparisonCantSynchronize", resourceCulture);
            }
        }

        internal static string DataComparisonCmdText
        {
            get
            {
                return ResourceManager.GetString("DataComparisonCmdText", resourceCulture);
            }
        }

        internal static string DataComparisonCmdTooltip
        {
            get
            {
                return ResourceManager.GetString("DataComparisonCmdTooltip", resourceCulture);
            }
        }

        internal static string DataComparisonMappingPage__UnmappedObjects
        {
            get
            {
                return ResourceManager.GetString("DataComparisonMappingPage__UnmappedObjects", resourceCulture);
            }
        }

        internal static string DataComparisonMappingPage_Caption
        {
            get
            {
                return ResourceManager.GetString("DataComparisonMappingPage_Caption", resourceCulture);
            }
        }

        internal static string DataComparisonMappingPage_Description
        {
            get
            {
                return ResourceManager.GetString("DataComparisonMappingPage_Description", resourceCulture);
            }
        }

        internal static string DataComparisonMappingPage_NoUnmapped
        {
            get
            {
                return ResourceManager.GetString("DataComparisonMappingPage_NoUnmapped", resourceCulture);
            }
        }

        internal static string DataComparisonMappingPage_RestoreDefaultMapping
        {
            get
            {
                return ResourceManager.GetString("DataComparisonMappingPage_RestoreDefaultMapping", resourceCulture);
            }
        }

        internal static string DataComparisonMappingPage_UnmapCustomQuery
        {
            get
            {
                return ResourceManager.GetString("DataComparisonMappingPage_UnmapCustomQuery", resourceCulture);
            }
        }

        internal static string DataComparisonNewCmdText
        {
            get
            {
                return ResourceManager.GetString("DataComparisonNewCmdText", resourceCulture);
            }
        }

        internal static string DataComparisonNewCmdTooltip
        {
            get
            {
                return ResourceManager.GetString("DataComparisonNewCmdTooltip", resourceCulture);
            }
        }

        internal static string DataComparisonNoObjects
        {
            get
            {
                return ResourceManager.GetString("DataComparisonNoObjects", resourceCulture);
            }
        }

        internal static string DataComparisonOption_CheckDifferent
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_CheckDifferent", resourceCulture);
            }
        }

        internal static string DataComparisonOption_CheckIdentical
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_CheckIdentical", resourceCulture);
            }
        }

        internal static string DataComparisonOption_CheckOnlyInSource
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_CheckOnlyInSource", resourceCulture);
            }
        }

        internal static string DataComparisonOption_CheckOnlyInTarget
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_CheckOnlyInTarget", resourceCulture);
            }
        }

        internal static string DataComparisonOption_ColumnsMask
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_ColumnsMask", resourceCulture);
            }
        }

        internal static string DataComparisonOption_CompareTables
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_CompareTables", resourceCulture);
            }
        }

        internal static string DataComparisonOption_CompareViews
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_CompareViews", resourceCulture);
            }
        }

        internal static string DataComparisonOption_ExcludeObjectsByMask
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_ExcludeObjectsByMask", resourceCulture);
            }
        }

        internal static string DataComparisonOption_ExcludeObjectsByMaskExpression
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_ExcludeObjectsByMaskExpression", resourceCulture);
            }
        }

        internal static string DataComparisonOption_ExcludeObjectsMask
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_ExcludeObjectsMask", resourceCulture);
            }
        }

        internal static string DataComparisonOption_IgnoreBlobColumns
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_IgnoreBlobColumns", resourceCulture);
            }
        }

        internal static string DataComparisonOption_IgnoreCase
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_IgnoreCase", resourceCulture);
            }
        }

        internal static string DataComparisonOption_IgnoreColumnsByMask
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_IgnoreColumnsByMask", resourceCulture);
            }
        }

        internal static string DataComparisonOption_IgnoreColumnsByMaskExpression
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_IgnoreColumnsByMaskExpression", resourceCulture);
            }
        }

        internal static string DataComparisonOption_IgnoreTime
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_IgnoreTime", resourceCulture);
            }
        }

        internal static string DataComparisonOption_IgnoreTrailingSpaces
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_IgnoreTrailingSpaces", resourceCulture);
            }
        }

        internal static string DataComparisonOption_IncludeObjectsByMask
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_IncludeObjectsByMask", resourceCulture);
            }
        }

        internal static string DataComparisonOption_IncludeObjectsByMaskExpression
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_IncludeObjectsByMaskExpression", resourceCulture);
            }
        }

        internal static string DataComparisonOption_IncludeObjectsMask
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_IncludeObjectsMask", resourceCulture);
            }
        }

        internal static string DataComparisonOption_MappingIgnoreCase
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_MappingIgnoreCase", resourceCulture);
            }
        }

        internal static string DataComparisonOption_MappingIgnoreSpaces
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_MappingIgnoreSpaces", resourceCulture);
            }
        }

        internal static string DataComparisonOption_MappingIgnoreUnderscores
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_MappingIgnoreUnderscores", resourceCulture);
            }
        }

        internal static string DataComparisonOption_RoundFloatTypes
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_RoundFloatTypes", resourceCulture);
            }
        }

        internal static string DataComparisonOption_RoundFloatTypesUpTo
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOption_RoundFloatTypesUpTo", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_CheckDifferent
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_CheckDifferent", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_CheckIdentical
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_CheckIdentical", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_CheckOnlyInSource
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_CheckOnlyInSource", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_CheckOnlyInTarget
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_CheckOnlyInTarget", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_CompareTables
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_CompareTables", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_CompareViews
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_CompareViews", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_ExcludeObjectsByMask
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_ExcludeObjectsByMask", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_IgnoreBlobColumns
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_IgnoreBlobColumns", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_IgnoreColumnsByMask
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_IgnoreColumnsByMask", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_IgnoreTime
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_IgnoreTime", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_IgnoreTrailingSpaces
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_IgnoreTrailingSpaces", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_IncludeObjectsByMask
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_IncludeObjectsByMask", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_MappingIgnoreCase
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_MappingIgnoreCase", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_MappingIgnoreSpaces
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_MappingIgnoreSpaces", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_MappingIgnoreUnderscores
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_MappingIgnoreUnderscores", resourceCulture);
            }
        }

        internal static string DataComparisonOptionDesc_RoundFloatTypes
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionDesc_RoundFloatTypes", resourceCulture);
            }
        }

        internal static string DataComparisonOptionsPage_Caption
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionsPage_Caption", resourceCulture);
            }
        }

        internal static string DataComparisonOptionsPage_Description
        {
            get
            {
                return ResourceManager.GetString("DataComparisonOptionsPage_Description", resourceCulture);
            }
        }

        internal static string DataComparisonWizard_Proceed
        {
            get
            {
                return ResourceManager.GetString("DataComparisonWizard_Proceed", resourceCulture);
            }
        }

        internal static string DataSummaryChanges_Text
        {
            get
            {
                return ResourceManager.GetString("DataSummaryChanges_Text", resourceCulture);
            }
        }

        internal static string DataSynchronization
        {
            get
            {
                return ResourceManager.GetString("DataSynchronization", resourceCulture);
            }
        }

        internal static string DataSynchronization_CategoryComparisonOptions
        {
            get
            {
                return ResourceManager.GetString("DataSynchronization_CategoryComparisonOptions", resourceCulture);
            }
        }

        internal static string DataSynchronization_CategoryComparisonOptionsDescription
        {
            get
            {
                return ResourceManager.GetString("DataSynchronization_CategoryComparisonOptionsDescription", resourceCulture);
            }
        }

        internal static string DataSynchronizationFileName
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationFileName", resourceCulture);
            }
        }

        internal static string DataSynchronizationGeneralPage_Description
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationGeneralPage_Description", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptionDesc_BackupDatabase
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptionDesc_BackupDatabase", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptionDesc_CheckConcurrencyUpdates
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptionDesc_CheckConcurrencyUpdates", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptionDesc_CommitPageLength
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptionDesc_CommitPageLength", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptionDesc_DisableDdlTriggers
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptionDesc_DisableDdlTriggers", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptionDesc_DisableDmlTriggers
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptionDesc_DisableDmlTriggers", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptionDesc_DisableForeignKeys
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptionDesc_DisableForeignKeys", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptionDesc_DisableObjectKeys
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptionDesc_DisableObjectKeys", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptionDesc_DropConstraints
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptionDesc_DropConstraints", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptionDesc_DropKeys
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptionDesc_DropKeys", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptionDesc_ExcludeComments
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptionDesc_ExcludeComments", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptionDesc_ExecuteAsSingleTransaction
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptionDesc_ExecuteAsSingleTransaction", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptionDesc_SynchronizeViaFiles
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptionDesc_SynchronizeViaFiles", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptionDesc_UseCommitMode
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptionDesc_UseCommitMode", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptionEditText_SynchronizeViaFiles
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptionEditText_SynchronizeViaFiles", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptions_BackupDatabase
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptions_BackupDatabase", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptions_BackupPath
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptions_BackupPath", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptions_CheckConcurrencyUpdates
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptions_CheckConcurrencyUpdates", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptions_DisableDdlTrigger
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptions_DisableDdlTrigger", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptions_DisableDmlTrigger
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptions_DisableDmlTrigger", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptions_DisableForeignKeys
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptions_DisableForeignKeys", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptions_DropConstraints
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptions_DropConstraints", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptions_ExcludeComments
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptions_ExcludeComments", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptions_ExecuteAsSingleTransaction
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptions_ExecuteAsSingleTransaction", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptions_SyncLobsViaFiles
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptions_SyncLobsViaFiles", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptions_SyncLobsViaFilesExpression
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptions_SyncLobsViaFilesExpression", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptions_UseSchemaNamePrefix
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptions_UseSchemaNamePrefix", resourceCulture);
            }
        }

        internal static string DataSynchronizationOptionsPage_Description
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOptionsPage_Description", resourceCulture);
            }
        }

        internal static string DataSynchronizationOutputPage_Description
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationOutputPage_Description", resourceCulture);
            }
        }

        internal static string DataSynchronizationSummaryPage_Caption
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationSummaryPage_Caption", resourceCulture);
            }
        }

        internal static string DataSynchronizationSummaryPage_Description
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationSummaryPage_Description", resourceCulture);
            }
        }

        internal static string DataSynchronizationWizardCaption
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationWizardCaption", resourceCulture);
            }
        }

        internal static string DataSynchronizationWizardConfirmation
        {
            get
            {
                return ResourceManager.GetString("DataSynchronizationWizardConfirmation", resourceCulture);
            }
        }

        internal static string DbProjectCouldnotBeLoaded
        {
            get
            {
                return ResourceManager.GetString("DbProjectCouldnotBeLoaded", resourceCulture);
            }
        }

        internal static string DeleteAndReinsert
        {
            get
            {
                return ResourceManager.GetString("DeleteAndReinsert", resourceCulture);
            }
        }

        internal static string DeletingData
        {
            get
            {
                return ResourceManager.GetString("DeletingData", resourceCulture);
            }
        }

        internal static string Different
        {
            get
            {
                return ResourceManager.GetString("Different", resourceCulture);
            }
        }

        internal static string DifferentRecords
        {
            get
            {
                return ResourceManager.GetString("DifferentRecords", resourceCulture);
            }
        }

        internal static string DirectoryNotfound
        {
            get
            {
                return ResourceManager.GetString("DirectoryNotfound", resourceCulture);
            }
        }

        internal static string DocumentCannotBeSaved
        {
            get
            {
                return ResourceManager.GetString("DocumentCannotBeSaved", resourceCulture);
            }
        }

        internal static string DropForeignKeys
        {
            get
            {
                return ResourceManager.GetString("DropForeignKeys", resourceCulture);
            }
        }

        internal static string EditorFileModification
        {
            get
            {
                return ResourceManager.GetString("EditorFileModification", resourceCulture);
            }
        }

        internal static string EnterFileName
        {
            get
            {
                return ResourceManager.GetString("EnterFileName", resourceCulture);
            }
        }

        internal static string Error_s
        {
            get
            {
                return ResourceManager.GetString("Error_s", resourceCulture);
            }
        }

        internal static string ErrorComparison
        {
            get
            {
                return ResourceManager.GetString("ErrorComparison", resourceCulture);
            }
        }

        internal static string ExcludedByIncompatibleData
        {
            get
            {
                return ResourceManager.GetString("ExcludedByIncompatibleData", resourceCulture);
            }
        }

        internal static string ExcludeIncludeAll
        {
            get
            {
                return ResourceManager.GetString("ExcludeIncludeAll", resourceCulture);
            }
        }

        internal static string ExcludeSelectedCmdText
        {
            get
            {
                return ResourceManager.GetString("ExcludeSelectedCmdText", resourceCulture);
            }
        }

        internal static string ExcludeSelectedCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("ExcludeSelectedCmdToolTip", resourceCulture);
            }
        }

        internal static string ExecuteToDatabaseText
        {
            get
            {
                return ResourceManager.GetString("ExecuteToDatabaseText", resourceCulture);
            }
        }

        internal static string ExecuteToProjectText
        {
            get
            {
                return ResourceManager.GetString("ExecuteToProjectText", resourceCulture);
            }
        }

        internal static string ExpandAllCmdText
        {
            get
            {
                return ResourceManager.GetString("ExpandAllCmdText", resourceCulture);
            }
        }

        internal static string ExpandAllCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("ExpandAllCmdToolTip", resourceCulture);
            }
        }

        internal static string Failed
        {
            get
            {
                return ResourceManager.GetString("Failed", resourceCulture);
            }
        }

        internal static string FileFilterExcel
        {
            get
            {
                return ResourceManager.GetString("FileFilterExcel", resourceCulture);
            }
        }

        internal static string FileFilterHTML
        {
            get
            {
                return ResourceManager.GetString("FileFilterHTML", resourceCulture);
            }
        }

        internal static string FilterAllCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterAllCmdText", resourceCulture);
            }
        }

        internal static string FilterAllCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("FilterAllCmdToolTip", resourceCulture);
            }
        }

        internal static string FilterCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterCmdText", resourceCulture);
            }
        }

        internal static string FilterCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("FilterCmdToolTip", resourceCulture);
            }
        }

        internal static string FilterConflictCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterConflictCmdText", resourceCulture);
            }
        }

        internal static string FilterConflictCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("FilterConflictCmdToolTip", resourceCulture);
            }
        }

        internal static string FilterDifferentCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterDifferentCmdText", resourceCulture);
            }
        }

        internal static string FilterDifferentCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("FilterDifferentCmdToolTip", resourceCulture);
            }
        }

        internal static string FilterEqualCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterEqualCmdText", resourceCulture);
            }
        }

        internal static string FilterEqualCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("FilterEqualCmdToolTip", resourceCulture);
            }
        }

        internal static string FilterForm_BothFilterValid
        {
            get
            {
                return ResourceManager.GetString("FilterForm_BothFilterValid", resourceCulture);
            }
        }

        internal static string FilterForm_CopyText
        {
            get
            {
                return ResourceManager.GetString("FilterForm_CopyText", resourceCulture);
            }
        }

        internal static string FilterForm_CutText
        {
            get
            {
                return ResourceManager.GetString("FilterForm_CutText", resourceCulture);
            }
        }

        internal static string FilterForm_FilterValid
        {
            get
            {
                return ResourceManager.GetString("FilterForm_FilterValid", resourceCulture);
            }
        }

        internal static string FilterForm_InsertColumn
        {
            get
            {
                return ResourceManager.GetString("FilterForm_InsertColumn", resourceCulture);
            }
        }

        internal static string FilterForm_PasteText
        {
            get
            {
                return ResourceManager.GetString("FilterForm_PasteText", resourceCulture);
            }
        }

        internal static string FilterForm_SourceFilterInvalid
        {
            get
            {
                return ResourceManager.GetString("FilterForm_SourceFilterInvalid", resourceCulture);
            }
        }

        internal static string FilterForm_TargetFilterInvalid
        {
            get
            {
                return ResourceManager.GetString("FilterForm_TargetFilterInvalid", resourceCulture);
            }
        }

        internal static string FilterForm_Validate
        {
            get
            {
                return ResourceManager.GetString("FilterForm_Validate", resourceCulture);
            }
        }

        internal static string FilterInconsistentCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterInconsistentCmdText", resourceCulture);
            }
        }

        internal static string FilterInconsistentCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("FilterInconsistentCmdToolTip", resourceCulture);
            }
        }

        internal static string FilterInvalidCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterInvalidCmdText", resourceCulture);
            }
        }

        internal static string FilterInvalidCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("FilterInvalidCmdToolTip", resourceCulture);
            }
        }

        internal static string FilterNotSkipedCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterNotSkipedCmdText", resourceCulture);
            }
        }

        internal static string FilterSelectedCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterSelectedCmdText", resourceCulture);
            }
        }

        internal static string FilterSelectedCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("FilterSelectedCmdToolTip", resourceCulture);
            }
        }

        internal static string FilterSkipedCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterSkipedCmdText", resourceCulture);
            }
        }

        internal static string FilterSourceCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterSourceCmdText", resourceCulture);
            }
        }

        internal static string FilterSourceCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("FilterSourceCmdToolTip", resourceCulture);
            }
        }

        internal static string FilterTargetCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterTargetCmdText", resourceCulture);
            }
        }

        internal static string FilterTargetCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("FilterTargetCmdToolTip", resourceCulture);
            }
        }

        internal static string FilterUnknownCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterUnknownCmdText", resourceCulture);
            }
        }

        internal static string FilterUnknownCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("FilterUnknownCmdToolTip", resourceCulture);
            }
        }

        internal static string FilterUnSelectedCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterUnSelectedCmdText", resourceCulture);
            }
        }

        internal static string FilterUnSelectedCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("FilterUnSelectedCmdToolTip", resourceCulture);
            }
        }

        internal static string FilterValidCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterValidCmdText", resourceCulture);
            }
        }

        internal static string FilterValidCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("FilterValidCmdToolTip", resourceCulture);
            }
        }

        internal static string FilterWithDifferentCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterWithDifferentCmdText", resourceCulture);
            }
        }

        internal static string FilterWithEqualCmdText
        {
            get
            {
                return ResourceManager.GetString("FilterWithEqualCmdText", resourceCulture);
            }
        }

        internal static string ForeignKeyWarning
        {
            get
            {
                return ResourceManager.GetString("ForeignKeyWarning", resourceCulture);
            }
        }

        internal static string ForeignKeyWarningDesc
        {
            get
            {
                return ResourceManager.GetString("ForeignKeyWarningDesc", resourceCulture);
            }
        }

        internal static string FormatErrorInMessage
        {
            get
            {
                return ResourceManager.GetString("FormatErrorInMessage", resourceCulture);
            }
        }

        internal static string FormatErrorMessage
        {
            get
            {
                return ResourceManager.GetString("FormatErrorMessage", resourceCulture);
            }
        }

        internal static string FormatObjectErrorMessage
        {
            get
            {
                return ResourceManager.GetString("FormatObjectErrorMessage", resourceCulture);
            }
        }

        internal static string FormatObjectWarningMessage
        {
            get
            {
                return ResourceManager.GetString("FormatObjectWarningMessage", resourceCulture);
            }
        }

        internal static string ForseBinaryCollation
        {
            get
            {
                return ResourceManager.GetString("ForseBinaryCollation", resourceCulture);
            }
        }

        internal static string GenerateComparisonReportCmdText
        {
            get
            {
                return ResourceManager.GetString("GenerateComparisonReportCmdText", resourceCulture);
            }
        }

        internal static string GenerateComparisonReportCmdTooltip
        {
            get
            {
                return ResourceManager.GetString("GenerateComparisonReportCmdTooltip", resourceCulture);
            }
        }

        internal static string GeneratedFileCompleted
        {
            get
            {
                return ResourceManager.GetString("GeneratedFileCompleted", resourceCulture);
            }
        }

        internal static string GeneratedScriptOpenedIn
        {
            get
            {
                return ResourceManager.GetString("GeneratedScriptOpenedIn", resourceCulture);
            }
        }

        internal static string GeneratingScript
        {
            get
            {
                return ResourceManager.GetString("GeneratingScript", resourceCulture);
            }
        }

        internal static string GeneratingScriptCompleted
        {
            get
            {
                return ResourceManager.GetString("GeneratingScriptCompleted", resourceCulture);
            }
        }

        internal static string GroupByNoGroupsCmdText
        {
            get
            {
                return ResourceManager.GetString("GroupByNoGroupsCmdText", resourceCulture);
            }
        }

        internal static string GroupByNoGroupsCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("GroupByNoGroupsCmdToolTip", resourceCulture);
            }
        }

        internal static string GroupByObjectTypeCmdText
        {
            get
            {
                return ResourceManager.GetString("GroupByObjectTypeCmdText", resourceCulture);
            }
        }

        internal static string GroupByObjectTypeCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("GroupByObjectTypeCmdToolTip", resourceCulture);
            }
        }

        internal static string GroupByOperationCmdText
        {
            get
            {
                return ResourceManager.GetString("GroupByOperationCmdText", resourceCulture);
            }
        }

        internal static string GroupByOperationCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("GroupByOperationCmdToolTip", resourceCulture);
            }
        }

        internal static string GroupByStatusCmdText
        {
            get
            {
                return ResourceManager.GetString("GroupByStatusCmdText", resourceCulture);
            }
        }

        internal static string GroupByStatusCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("GroupByStatusCmdToolTip", resourceCulture);
            }
        }

        internal static string HtmlReport_ChangesPerColumns
        {
            get
            {
                return ResourceManager.GetString("HtmlReport_ChangesPerColumns", resourceCulture);
            }
        }

        internal static string HtmlReport_ComparisonOptions
        {
            get
            {
                return ResourceManager.GetString("HtmlReport_ComparisonOptions", resourceCulture);
            }
        }

        internal static string HtmlReport_SnapshotFile
        {
            get
            {
                return ResourceManager.GetString("HtmlReport_SnapshotFile", resourceCulture);
            }
        }

        internal static string HtmlReport_Source
        {
            get
            {
                return ResourceManager.GetString("HtmlReport_Source", resourceCulture);
            }
        }

        internal static string HtmlReport_Summary
        {
            get
            {
                return ResourceManager.GetString("HtmlReport_Summary", resourceCulture);
            }
        }

        internal static string HtmlReport_SummarySign
        {
            get
            {
                return ResourceManager.GetString("HtmlReport_SummarySign", resourceCulture);
            }
        }

        internal static string HtmlReport_Target
        {
            get
            {
                return ResourceManager.GetString("HtmlReport_Target", resourceCulture);
            }
        }

        internal static string Identical
        {
            get
            {
                return ResourceManager.GetString("Identical", resourceCulture);
            }
        }

        internal static string IdenticalRecords
        {
            get
            {
                return ResourceManager.GetString("IdenticalRecords", resourceCulture);
            }
        }

        internal static string IdenticalRecordsExcludedWarnging
        {
            get
            {
                return ResourceManager.GetString("IdenticalRecordsExcludedWarnging", resourceCulture);
            }
        }

        internal static string IncludeSelectedCmdText
        {
            get
            {
                return ResourceManager.GetString("IncludeSelectedCmdText", resourceCulture);
            }
        }

        internal static string IncludeSelectedCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("IncludeSelectedCmdToolTip", resourceCulture);
            }
        }

        internal static string Inconsistent
        {
            get
            {
                return ResourceManager.GetString("Inconsistent", resourceCulture);
            }
        }

        internal static string InsertingData
        {
            get
            {
                return ResourceManager.GetString("InsertingData", resourceCulture);
            }
        }

        internal static string InvalidCompareDocumentFile
        {
            get
            {
                return ResourceManager.GetString("InvalidCompareDocumentFile", resourceCulture);
            }
        }

        internal static string InvalidCompareDocumentFileUnknown
        {
            get
            {
                return ResourceManager.GetString("InvalidCompareDocumentFileUnknown", resourceCulture);
            }
        }

        internal static string InvalidCompareEngine
        {
            get
            {
                return ResourceManager.GetString("InvalidCompareEngine", resourceCulture);
            }
        }

        internal static string IssuesGroupFormat
        {
            get
            {
                return ResourceManager.GetString("IssuesGroupFormat", resourceCulture);
            }
        }

        internal static string LoadingText
        {
            get
            {
                return ResourceManager.GetString("LoadingText", resourceCulture);
            }
        }

        internal static string Main
        {
            get
            {
                return ResourceManager.GetString("Main", resourceCulture);
            }
        }

        internal static string Menu_ClearWhereFilter
        {
            get
            {
                return ResourceManager.GetString("Menu_ClearWhereFilter", resourceCulture);
            }
        }

        internal static string Menu_EditColumnMapping
        {
            get
            {
                return ResourceManager.GetString("Menu_EditColumnMapping", resourceCulture);
            }
        }

        internal static string Menu_EditObjectsMapping
        {
            get
            {
                return ResourceManager.GetString("Menu_EditObjectsMapping", resourceCulture);
            }
        }

        internal static string Menu_ExcludeAllButThis
        {
            get
            {
                return ResourceManager.GetString("Menu_ExcludeAllButThis", resourceCulture);
            }
        }

        internal static string Menu_UnMapAllButThis
        {
            get
            {
                return ResourceManager.GetString("Menu_UnMapAllButThis", resourceCulture);
            }
        }

        internal static string Menu_UnMapAllInvalid
        {
            get
            {
                return ResourceManager.GetString("Menu_UnMapAllInvalid", resourceCulture);
            }
        }

        internal static string NavigateNextDifferenceInColumnToolTip
        {
            get
            {
                return ResourceManager.GetString("NavigateNextDifferenceInColumnToolTip", resourceCulture);
            }
        }

        internal static string NavigateNextDifferenceToolTip
        {
            get
            {
                return ResourceManager.GetString("NavigateNextDifferenceToolTip", resourceCulture);
            }
        }

        internal static string NavigatePreviousDifferenceInColumnToolTip
        {
            get
            {
                return ResourceManager.GetString("NavigatePreviousDifferenceInColumnToolTip", resourceCulture);
            }
        }

        internal static string NavigatePreviousDifferenceToolTip
        {
            get
            {
                return ResourceManager.GetString("NavigatePreviousDifferenceToolTip", resourceCulture);
            }
        }

        internal static string NewDataComparison
        {
            get
            {
                return ResourceManager.GetString("NewDataComparison", resourceCulture);
            }
        }

        internal static string NextDifference
        {
            get
            {
                return ResourceManager.GetString("NextDifference", resourceCulture);
            }
        }

        internal static string NextDifferenceInColumn
        {
            get
            {
                return ResourceManager.GetString("NextDifferenceInColumn", resourceCulture);
            }
        }

        internal static string NoComparisionType
        {
            get
            {
                return ResourceManager.GetString("NoComparisionType", resourceCulture);
            }
        }

        internal static string NoDependencies
        {
            get
            {
                return ResourceManager.GetString("NoDependencies", resourceCulture);
            }
        }

        internal static string NoGroups
        {
            get
            {
                return ResourceManager.GetString("NoGroups", resourceCulture);
            }
        }

        internal static string None
        {
            get
            {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        internal static string NotAvailable
        {
            get
            {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }

        internal static string NotAvailableShort
        {
            get
            {
                return ResourceManager.GetString("NotAvailableShort", resourceCulture);
            }
        }

        internal static string NotSupportedCustomQuery
        {
            get
            {
                return ResourceManager.GetString("NotSupportedCustomQuery", resourceCulture);
            }
        }

        internal static string NotSupportedHideUnmodifiedColumns
        {
            get
            {
                return ResourceManager.GetString("NotSupportedHideUnmodifiedColumns", resourceCulture);
            }
        }

        internal static string NotSupportedSqlFilter
        {
            get
            {
                return ResourceManager.GetString("NotSupportedSqlFilter", resourceCulture);
            }
        }

        internal static string ObjectComparisonCanceled
        {
            get
            {
                return ResourceManager.GetString("ObjectComparisonCanceled", resourceCulture);
            }
        }

        internal static string ObjectsExcludedByFilter
        {
            get
            {
                return ResourceManager.GetString("ObjectsExcludedByFilter", resourceCulture);
            }
        }

        internal static string OneToManyMappingDirrectionError
        {
            get
            {
                return ResourceManager.GetString("OneToManyMappingDirrectionError", resourceCulture);
            }
        }

        internal static string OnlyInSourceRecords
        {
            get
            {
                return ResourceManager.GetString("OnlyInSourceRecords", resourceCulture);
            }
        }

        internal static string OnlyInTargetRecords
        {
            get
            {
                return ResourceManager.GetString("OnlyInTargetRecords", resourceCulture);
            }
        }

        internal static string OnlySource
        {
            get
            {
                return ResourceManager.GetString("OnlySource", resourceCulture);
            }
        }

        internal static string OnlyTarget
        {
            get
            {
                return ResourceManager.GetString("OnlyTarget", resourceCulture);
            }
        }

        internal static string OpenDataComparisonCmdText
        {
            get
            {
                return ResourceManager.GetString("OpenDataComparisonCmdText", resourceCulture);
            }
        }

        internal static string OpeningConnections
        {
            get
            {
                return ResourceManager.GetString("OpeningConnections", resourceCulture);
            }
        }

        internal static string OpenSchemaComparisonCmdText
        {
            get
            {
                return ResourceManager.GetString("OpenSchemaComparisonCmdText", resourceCulture);
            }
        }

        internal static string OptionsDuplicatedError
        {
            get
            {
                return ResourceManager.GetString("OptionsDuplicatedError", resourceCulture);
            }
        }

        internal static string OutputDeleteFromRows
        {
            get
            {
                return ResourceManager.GetString("OutputDeleteFromRows", resourceCulture);
            }
        }

        internal static string OutputInsertIntoRows
        {
            get
            {
                return ResourceManager.GetString("OutputInsertIntoRows", resourceCulture);
            }
        }

        internal static string OutputUpdateRows
        {
            get
            {
                return ResourceManager.GetString("OutputUpdateRows", resourceCulture);
            }
        }

        internal static string OwnerNotSelected
        {
            get
            {
                return ResourceManager.GetString("OwnerNotSelected", resourceCulture);
            }
        }

        internal static string PleaseWait
        {
            get
            {
                return ResourceManager.GetString("PleaseWait", resourceCulture);
            }
        }

        internal static string PreviousDifference
        {
            get
            {
                return ResourceManager.GetString("PreviousDifference", resourceCulture);
            }
        }

        internal static string PreviousDifferenceInColumn
        {
            get
            {
                return ResourceManager.GetString("PreviousDifferenceInColumn", resourceCulture);
            }
        }

        internal static string ProcessDeletes
        {
            get
            {
                return ResourceManager.GetString("ProcessDeletes", resourceCulture);
            }
        }

        internal static string ProcessInserts
        {
            get
            {
                return ResourceManager.GetString("ProcessInserts", resourceCulture);
            }
        }

        internal static string ProcessUpdates
        {
            get
            {
                return ResourceManager.GetString("ProcessUpdates", resourceCulture);
            }
        }

        internal static string Progress_CreateIndexes
        {
            get
            {
                return ResourceManager.GetString("Progress_CreateIndexes", resourceCulture);
            }
        }

        internal static string Progress_DropIndexes
        {
            get
            {
                return ResourceManager.GetString("Progress_DropIndexes", resourceCulture);
            }
        }

        internal static string Progress_ObjectsProcessed
        {
            get
            {
                return ResourceManager.GetString("Progress_ObjectsProcessed", resourceCulture);
            }
        }

        internal static string ProgressObjectStatus
        {
            get
            {
                return ResourceManager.GetString("ProgressObjectStatus", resourceCulture);
            }
        }

        internal static string ProgressObjectStatusSourceTarget
        {
            get
            {
                return ResourceManager.GetString("ProgressObjectStatusSourceTarget", resourceCulture);
            }
        }

        internal static string ProjectBuilding
        {
            get
            {
                return ResourceManager.GetString("ProjectBuilding", resourceCulture);
            }
        }

        internal static string ProjectBuildingImpossible
        {
            get
            {
                return ResourceManager.GetString("ProjectBuildingImpossible", resourceCulture);
            }
        }

        internal static string ProjectBuildingProgress
        {
            get
            {
                return ResourceManager.GetString("ProjectBuildingProgress", resourceCulture);
            }
        }

        internal static string Records
        {
            get
            {
                return ResourceManager.GetString("Records", resourceCulture);
            }
        }

        internal static string RefreshCmdText
        {
            get
            {
                return ResourceManager.GetString("RefreshCmdText", resourceCulture);
            }
        }

        internal static string RefreshCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("RefreshCmdToolTip", resourceCulture);
            }
        }

        internal static string ReloadQuestion
        {
            get
            {
                return ResourceManager.GetString("ReloadQuestion", resourceCulture);
            }
        }

        internal static string Report_ColumnsChanges
        {
            get
            {
                return ResourceManager.GetString("Report_ColumnsChanges", resourceCulture);
            }
        }

        internal static string Report_ComparisonReport
        {
            get
            {
                return ResourceManager.GetString("Report_ComparisonReport", resourceCulture);
            }
        }

        internal static string Report_ComparisonResults
        {
            get
            {
                return ResourceManager.GetString("Report_ComparisonResults", resourceCulture);
            }
        }

        internal static string Report_GeneratedAt
        {
            get
            {
                return ResourceManager.GetString("Report_GeneratedAt", resourceCulture);
            }
        }

        internal static string Report_Header
        {
            get
            {
                return ResourceManager.GetString("Report_Header", resourceCulture);
            }
        }

        internal static string Report_StartText
        {
            get
            {
                return ResourceManager.GetString("Report_StartText", resourceCulture);
            }
        }

        internal static string Report_SummaryObjects
        {
            get
            {
                return ResourceManager.GetString("Report_SummaryObjects", resourceCulture);
            }
        }

        internal static string Report_Total
        {
            get
            {
                return ResourceManager.GetString("Report_Total", resourceCulture);
            }
        }

        internal static string ReportFormatPage_Caption
        {
            get
            {
                return ResourceManager.GetString("ReportFormatPage_Caption", resourceCulture);
            }
        }

        internal static string ReportFormatPage_Description
        {
            get
            {
                return ResourceManager.GetString("ReportFormatPage_Description", resourceCulture);
            }
        }

        internal static string ReportOptionsPage_Caption
        {
            get
            {
                return ResourceManager.GetString("ReportOptionsPage_Caption", resourceCulture);
            }
        }

        internal static string ReportOptionsPage_Description
        {
            get
            {
                return ResourceManager.GetString("ReportOptionsPage_Description", resourceCulture);
            }
        }

        internal static string ResetOperationToDefaultCmdText
        {
            get
            {
                return ResourceManager.GetString("ResetOperationToDefaultCmdText", resourceCulture);
            }
        }

        internal static string ResetOperationToDefaultToolTip
        {
            get
            {
                return ResourceManager.GetString("ResetOperationToDefaultToolTip", resourceCulture);
            }
        }

        internal static string RestoreForeignKeys
        {
            get
            {
                return ResourceManager.GetString("RestoreForeignKeys", resourceCulture);
            }
        }

        internal static string RevisionNotSpecified
        {
            get
            {
                return ResourceManager.GetString("RevisionNotSpecified", resourceCulture);
            }
        }

        internal static string RowsCompared
        {
            get
            {
                return ResourceManager.GetString("RowsCompared", resourceCulture);
            }
        }

        internal static string SaveArguments
        {
            get
            {
                return ResourceManager.GetString("SaveArguments", resourceCulture);
            }
        }

        internal static string SaveArgumentsHint
        {
            get
            {
                return ResourceManager.GetString("SaveArgumentsHint", resourceCulture);
            }
        }

        internal static string SchemaBackupFiles
        {
            get
            {
                return ResourceManager.GetString("SchemaBackupFiles", resourceCulture);
            }
        }

        internal static string SchemaComparison_ColumnIncludeToolTip
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_ColumnIncludeToolTip", resourceCulture);
            }
        }

        internal static string SchemaComparison_ColumnOperationToolTip
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_ColumnOperationToolTip", resourceCulture);
            }
        }

        internal static string SchemaComparison_Done
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_Done", resourceCulture);
            }
        }

        internal static string SchemaComparison_ForceColumnOrder
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_ForceColumnOrder", resourceCulture);
            }
        }

        internal static string SchemaComparison_ForceColumnOrderDescription
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_ForceColumnOrderDescription", resourceCulture);
            }
        }

        internal static string SchemaComparison_IgnoreCase
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_IgnoreCase", resourceCulture);
            }
        }

        internal static string SchemaComparison_IgnoreCaseDescription
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_IgnoreCaseDescription", resourceCulture);
            }
        }

        internal static string SchemaComparison_IgnoreComments
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_IgnoreComments", resourceCulture);
            }
        }

        internal static string SchemaComparison_IgnoreCommentsDescription
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_IgnoreCommentsDescription", resourceCulture);
            }
        }

        internal static string SchemaComparison_IgnoreConstraintsNames
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_IgnoreConstraintsNames", resourceCulture);
            }
        }

        internal static string SchemaComparison_IgnoreConstraintsNamesDescription
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_IgnoreConstraintsNamesDescription", resourceCulture);
            }
        }

        internal static string SchemaComparison_IgnoreForeignKeys
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_IgnoreForeignKeys", resourceCulture);
            }
        }

        internal static string SchemaComparison_IgnoreForeignKeysDescription
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_IgnoreForeignKeysDescription", resourceCulture);
            }
        }

        internal static string SchemaComparison_IgnorePermissions
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_IgnorePermissions", resourceCulture);
            }
        }

        internal static string SchemaComparison_IgnorePermissionsDescription
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_IgnorePermissionsDescription", resourceCulture);
            }
        }

        internal static string SchemaComparison_IgnoreWhiteSpace
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_IgnoreWhiteSpace", resourceCulture);
            }
        }

        internal static string SchemaComparison_IgnoreWhiteSpaceDescription
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_IgnoreWhiteSpaceDescription", resourceCulture);
            }
        }

        internal static string SchemaComparison_OutputInconsistent
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_OutputInconsistent", resourceCulture);
            }
        }

        internal static string SchemaComparison_OutputInconsistentWithDesc
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_OutputInconsistentWithDesc", resourceCulture);
            }
        }

        internal static string SchemaComparison_OutputUnknown
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_OutputUnknown", resourceCulture);
            }
        }

        internal static string SchemaComparison_OutputWarning
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_OutputWarning", resourceCulture);
            }
        }

        internal static string SchemaComparison_Started
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_Started", resourceCulture);
            }
        }

        internal static string SchemaComparison_StatusBeginning
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_StatusBeginning", resourceCulture);
            }
        }

        internal static string SchemaComparison_StatusCompare
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_StatusCompare", resourceCulture);
            }
        }

        internal static string SchemaComparison_StatusSynchronization
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_StatusSynchronization", resourceCulture);
            }
        }

        internal static string SchemaComparison_UseSchemaNamePrefix
        {
            get
            {
                return ResourceManager.GetString("SchemaComparison_UseSchemaNamePrefix", resourceCulture);
            }
        }

        internal static string SchemaComparisonCmdText
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonCmdText", resourceCulture);
            }
        }

        internal static string SchemaComparisonCmdTooltip
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonCmdTooltip", resourceCulture);
            }
        }

        internal static string SchemaComparisonDefaultFileName
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonDefaultFileName", resourceCulture);
            }
        }

        internal static string SchemaComparisonExternalComparerPathEmpty
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonExternalComparerPathEmpty", resourceCulture);
            }
        }

        internal static string SchemaComparisonFilterPageCaption
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonFilterPageCaption", resourceCulture);
            }
        }

        internal static string SchemaComparisonFilterPageDescription
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonFilterPageDescription", resourceCulture);
            }
        }

        internal static string SchemaComparisonGroupByCmdText
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonGroupByCmdText", resourceCulture);
            }
        }

        internal static string SchemaComparisonGroupByCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonGroupByCmdToolTip", resourceCulture);
            }
        }

        internal static string SchemaComparisonMappingPageCaption
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonMappingPageCaption", resourceCulture);
            }
        }

        internal static string SchemaComparisonMappingPageDescription
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonMappingPageDescription", resourceCulture);
            }
        }

        internal static string SchemaComparisonNewCmdText
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonNewCmdText", resourceCulture);
            }
        }

        internal static string SchemaComparisonNewCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonNewCmdToolTip", resourceCulture);
            }
        }

        internal static string SchemaComparisonOptionsPageCaption
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonOptionsPageCaption", resourceCulture);
            }
        }

        internal static string SchemaComparisonOptionsPageDescription
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonOptionsPageDescription", resourceCulture);
            }
        }

        internal static string SchemaComparisonPreviewCmdToolText
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonPreviewCmdToolText", resourceCulture);
            }
        }

        internal static string SchemaComparisonPreviewCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonPreviewCmdToolTip", resourceCulture);
            }
        }

        internal static string SchemaComparisonPreviewWindow
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonPreviewWindow", resourceCulture);
            }
        }

        internal static string SchemaComparisonSourceNotValid
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonSourceNotValid", resourceCulture);
            }
        }

        internal static string SchemaComparisonSourceTargetNotSpecified
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonSourceTargetNotSpecified", resourceCulture);
            }
        }

        internal static string SchemaComparisonTargetNotValid
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonTargetNotValid", resourceCulture);
            }
        }

        internal static string SchemaComparisonWizardChangePropertiesCaption
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonWizardChangePropertiesCaption", resourceCulture);
            }
        }

        internal static string SchemaComparisonWizardNewCaption
        {
            get
            {
                return ResourceManager.GetString("SchemaComparisonWizardNewCaption", resourceCulture);
            }
        }

        internal static string SchemaDescribeError
        {
            get
            {
                return ResourceManager.GetString("SchemaDescribeError", resourceCulture);
            }
        }

        internal static string SchemaSnapshotDescribingOperation
        {
            get
            {
                return ResourceManager.GetString("SchemaSnapshotDescribingOperation", resourceCulture);
            }
        }

        internal static string SchemaSnapshotFiles
        {
            get
            {
                return ResourceManager.GetString("SchemaSnapshotFiles", resourceCulture);
            }
        }

        internal static string SchemaSnapshotStoringOperation
        {
            get
            {
                return ResourceManager.GetString("SchemaSnapshotStoringOperation", resourceCulture);
            }
        }

        internal static string SchemaSynchronization
        {
            get
            {
                return ResourceManager.GetString("SchemaSynchronization", resourceCulture);
            }
        }

        internal static string SchemaSynchronizationDependenciesPage_Caption
        {
            get
            {
                return ResourceManager.GetString("SchemaSynchronizationDependenciesPage_Caption", resourceCulture);
            }
        }

        internal static string SchemaSynchronizationDependenciesPage_Description
        {
            get
            {
                return ResourceManager.GetString("SchemaSynchronizationDependenciesPage_Description", resourceCulture);
            }
        }

        internal static string SchemaSynchronizationFileName
        {
            get
            {
                return ResourceManager.GetString("SchemaSynchronizationFileName", resourceCulture);
            }
        }

        internal static string SchemaSynchronizationIssuesPage_Caption
        {
            get
            {
                return ResourceManager.GetString("SchemaSynchronizationIssuesPage_Caption", resourceCulture);
            }
        }

        internal static string SchemaSynchronizationIssuesPage_Description
        {
            get
            {
                return ResourceManager.GetString("SchemaSynchronizationIssuesPage_Description", resourceCulture);
            }
        }

        internal static string SchemaSynchronizationOptionsPageCaption
        {
            get
            {
                return ResourceManager.GetString("SchemaSynchronizationOptionsPageCaption", resourceCulture);
            }
        }

        internal static string SchemaSynchronizationWizardCaption
        {
            get
            {
                return ResourceManager.GetString("SchemaSynchronizationWizardCaption", resourceCulture);
            }
        }

        internal static string ScriptAlterComment
        {
            get
            {
                return ResourceManager.GetString("ScriptAlterComment", resourceCulture);
            }
        }

        internal static string ScriptBackupComment
        {
            get
            {
                return ResourceManager.GetString("ScriptBackupComment", resourceCulture);
            }
        }

        internal static string ScriptCreateComment
        {
            get
            {
                return ResourceManager.GetString("ScriptCreateComment", resourceCulture);
            }
        }

        internal static string ScriptCreatingConstraints
        {
            get
            {
                return ResourceManager.GetString("ScriptCreatingConstraints", resourceCulture);
            }
        }

        internal static string ScriptCreatingIndexes
        {
            get
            {
                return ResourceManager.GetString("ScriptCreatingIndexes", resourceCulture);
            }
        }

        internal static string ScriptCreatingNotNullConstraints
        {
            get
            {
                return ResourceManager.GetString("ScriptCreatingNotNullConstraints", resourceCulture);
            }
        }

        internal static string ScriptDeletingTableData
        {
            get
            {
                return ResourceManager.GetString("ScriptDeletingTableData", resourceCulture);
            }
        }

        internal static string ScriptDeletingViewData
        {
            get
            {
                return ResourceManager.GetString("ScriptDeletingViewData", resourceCulture);
            }
        }

        internal static string ScriptDisablingDdlTriggers
        {
            get
            {
                return ResourceManager.GetString("ScriptDisablingDdlTriggers", resourceCulture);
            }
        }

        internal static string ScriptDisablingDmlTriggers
        {
            get
            {
                return ResourceManager.GetString("ScriptDisablingDmlTriggers", resourceCulture);
            }
        }

        internal static string ScriptDisablingObjectKeys
        {
            get
            {
                return ResourceManager.GetString("ScriptDisablingObjectKeys", resourceCulture);
            }
        }

        internal static string ScriptDropComment
        {
            get
            {
                return ResourceManager.GetString("ScriptDropComment", resourceCulture);
            }
        }

        internal static string ScriptDroppingConstraints
        {
            get
            {
                return ResourceManager.GetString("ScriptDroppingConstraints", resourceCulture);
            }
        }

        internal static string ScriptDroppingIndexes
        {
            get
            {
                return ResourceManager.GetString("ScriptDroppingIndexes", resourceCulture);
            }
        }

        internal static string ScriptDroppingNotNullConstraints
        {
            get
            {
                return ResourceManager.GetString("ScriptDroppingNotNullConstraints", resourceCulture);
            }
        }

        internal static string ScriptEnablingDdlTriggers
        {
            get
            {
                return ResourceManager.GetString("ScriptEnablingDdlTriggers", resourceCulture);
            }
        }

        internal static string ScriptEnablingDmlTriggers
        {
            get
            {
                return ResourceManager.GetString("ScriptEnablingDmlTriggers", resourceCulture);
            }
        }

        internal static string ScriptEnablingObjectKeys
        {
            get
            {
                return ResourceManager.GetString("ScriptEnablingObjectKeys", resourceCulture);
            }
        }

        internal static string ScriptFunctionComment
        {
            get
            {
                return ResourceManager.GetString("ScriptFunctionComment", resourceCulture);
            }
        }

        internal static string ScriptHeadBackup
        {
            get
            {
                return ResourceManager.GetString("ScriptHeadBackup", resourceCulture);
            }
        }

        internal static string ScriptHeadInfo
        {
            get
            {
                return ResourceManager.GetString("ScriptHeadInfo", resourceCulture);
            }
        }

        internal static string ScriptHeadRunThisScript
        {
            get
            {
                return ResourceManager.GetString("ScriptHeadRunThisScript", resourceCulture);
            }
        }

        internal static string ScriptHeadSourceBackupFile
        {
            get
            {
                return ResourceManager.GetString("ScriptHeadSourceBackupFile", resourceCulture);
            }
        }

        internal static string ScriptHeadSourceConnString
        {
            get
            {
                return ResourceManager.GetString("ScriptHeadSourceConnString", resourceCulture);
            }
        }

        internal static string ScriptHeadSourceServerVersion
        {
            get
            {
                return ResourceManager.GetString("ScriptHeadSourceServerVersion", resourceCulture);
            }
        }

        internal static string ScriptHeadSourceSnapshotFile
        {
            get
            {
                return ResourceManager.GetString("ScriptHeadSourceSnapshotFile", resourceCulture);
            }
        }

        internal static string ScriptHeadTargetBackupFile
        {
            get
            {
                return ResourceManager.GetString("ScriptHeadTargetBackupFile", resourceCulture);
            }
        }

        internal static string ScriptHeadTargetConnString
        {
            get
            {
                return ResourceManager.GetString("ScriptHeadTargetConnString", resourceCulture);
            }
        }

        internal static string ScriptHeadTargetServerVersion
        {
            get
            {
                return ResourceManager.GetString("ScriptHeadTargetServerVersion", resourceCulture);
            }
        }

        internal static string ScriptHeadTargetSnapshotFile
        {
            get
            {
                return ResourceManager.GetString("ScriptHeadTargetSnapshotFile", resourceCulture);
            }
        }

        internal static string ScriptInsertingTableData
        {
            get
            {
                return ResourceManager.GetString("ScriptInsertingTableData", resourceCulture);
            }
        }

        internal static string ScriptInsertingViewData
        {
            get
            {
                return ResourceManager.GetString("ScriptInsertingViewData", resourceCulture);
            }
        }

        internal static string ScriptProcedureComment
        {
            get
            {
                return ResourceManager.GetString("ScriptProcedureComment", resourceCulture);
            }
        }

        internal static string ScriptTableComment
        {
            get
            {
                return ResourceManager.GetString("ScriptTableComment", resourceCulture);
            }
        }

        internal static string ScriptUpdatingTableData
        {
            get
            {
                return ResourceManager.GetString("ScriptUpdatingTableData", resourceCulture);
            }
        }

        internal static string ScriptUpdatingViewData
        {
            get
            {
                return ResourceManager.GetString("ScriptUpdatingViewData", resourceCulture);
            }
        }

        internal static string SelectingData
        {
            get
            {
                return ResourceManager.GetString("SelectingData", resourceCulture);
            }
        }

        internal static string SelectReportLocation_Description
        {
            get
            {
                return ResourceManager.GetString("SelectReportLocation_Description", resourceCulture);
            }
        }

        internal static string SnapshotFolderBrowseDescription
        {
            get
            {
                return ResourceManager.GetString("SnapshotFolderBrowseDescription", resourceCulture);
            }
        }

        internal static string SourceWord
        {
            get
            {
                return ResourceManager.GetString("SourceWord", resourceCulture);
            }
        }

        internal static string StartTransaction
        {
            get
            {
                return ResourceManager.GetString("StartTransaction", resourceCulture);
            }
        }

        internal static string StartTransactionDescription
        {
            get
            {
                return ResourceManager.GetString("StartTransactionDescription", resourceCulture);
            }
        }

        internal static string Status
        {
            get
            {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }

        internal static string StatusCompare
        {
            get
            {
                return ResourceManager.GetString("StatusCompare", resourceCulture);
            }
        }

        internal static string StopExecutionCmdText
        {
            get
            {
                return ResourceManager.GetString("StopExecutionCmdText", resourceCulture);
            }
        }

        internal static string StopExecutionCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("StopExecutionCmdToolTip", resourceCulture);
            }
        }

        internal static string Succeeded
        {
            get
            {
                return ResourceManager.GetString("Succeeded", resourceCulture);
            }
        }

        internal static string SynchorizationDirectionDatabaseServerFormat
        {
            get
            {
                return ResourceManager.GetString("SynchorizationDirectionDatabaseServerFormat", resourceCulture);
            }
        }

        internal static string SynchronizeCmdText
        {
            get
            {
                return ResourceManager.GetString("SynchronizeCmdText", resourceCulture);
            }
        }

        internal static string SynchronizeCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("SynchronizeCmdToolTip", resourceCulture);
            }
        }

        internal static string SynchronizeObjectAction
        {
            get
            {
                return ResourceManager.GetString("SynchronizeObjectAction", resourceCulture);
            }
        }

        internal static string SynchronizeOperation
        {
            get
            {
                return ResourceManager.GetString("SynchronizeOperation", resourceCulture);
            }
        }

        internal static string Synchronizing
        {
            get
            {
                return ResourceManager.GetString("Synchronizing", resourceCulture);
            }
        }

        internal static string TargetWord
        {
            get
            {
                return ResourceManager.GetString("TargetWord", resourceCulture);
            }
        }

        internal static string TryNowButton
        {
            get
            {
                return ResourceManager.GetString("TryNowButton", resourceCulture);
            }
        }

        internal static string Unknown
        {
            get
            {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }

        internal static string UpdatingData
        {
            get
            {
                return ResourceManager.GetString("UpdatingData", resourceCulture);
            }
        }

        internal static string VCAddSnapshotHint
        {
            get
            {
                return ResourceManager.GetString("VCAddSnapshotHint", resourceCulture);
            }
        }

        internal static string VCAddSnapshotText
        {
            get
            {
                return ResourceManager.GetString("VCAddSnapshotText", resourceCulture);
            }
        }

        internal static string VCAliasManagerHint
        {
            get
            {
                return ResourceManager.GetString("VCAliasManagerHint", resourceCulture);
            }
        }

        internal static string VCAliasManagerText
        {
            get
            {
                return ResourceManager.GetString("VCAliasManagerText", resourceCulture);
            }
        }

        internal static string VCCheckinHint
        {
            get
            {
                return ResourceManager.GetString("VCCheckinHint", resourceCulture);
            }
        }

        internal static string VCCheckinText
        {
            get
            {
                return ResourceManager.GetString("VCCheckinText", resourceCulture);
            }
        }

        internal static string VCCheckoutHint
        {
            get
            {
                return ResourceManager.GetString("VCCheckoutHint", resourceCulture);
            }
        }

        internal static string VCCheckoutText
        {
            get
            {
                return ResourceManager.GetString("VCCheckoutText", resourceCulture);
            }
        }

        internal static string VCCheckoutToText
        {
            get
            {
                return ResourceManager.GetString("VCCheckoutToText", resourceCulture);
            }
        }

        internal static string VCConnectionConfirmEdit
        {
            get
            {
                return ResourceManager.GetString("VCConnectionConfirmEdit", resourceCulture);
            }
        }

        internal static string VCConnectionConfirmRemove
        {
            get
            {
                return ResourceManager.GetString("VCConnectionConfirmRemove", resourceCulture);
            }
        }

        internal static string VCConnectionConfirmRemoveNote
        {
            get
            {
                return ResourceManager.GetString("VCConnectionConfirmRemoveNote", resourceCulture);
            }
        }

        internal static string VCDropLocalFile
        {
            get
            {
                return ResourceManager.GetString("VCDropLocalFile", resourceCulture);
            }
        }

        internal static string VCEditAliasHint
        {
            get
            {
                return ResourceManager.GetString("VCEditAliasHint", resourceCulture);
            }
        }

        internal static string VCEditAliasText
        {
            get
            {
                return ResourceManager.GetString("VCEditAliasText", resourceCulture);
            }
        }

        internal static string VCFileStatusCurrent
        {
            get
            {
                return ResourceManager.GetString("VCFileStatusCurrent", resourceCulture);
            }
        }

        internal static string VCFileStatusMerge
        {
            get
            {
                return ResourceManager.GetString("VCFileStatusMerge", resourceCulture);
            }
        }

        internal static string VCFileStatusMissing
        {
            get
            {
                return ResourceManager.GetString("VCFileStatusMissing", resourceCulture);
            }
        }

        internal static string VCFileStatusModified
        {
            get
            {
                return ResourceManager.GetString("VCFileStatusModified", resourceCulture);
            }
        }

        internal static string VCFileStatusNotInView
        {
            get
            {
                return ResourceManager.GetString("VCFileStatusNotInView", resourceCulture);
            }
        }

        internal static string VCFileStatusOutOfDate
        {
            get
            {
                return ResourceManager.GetString("VCFileStatusOutOfDate", resourceCulture);
            }
        }

        internal static string VCFileStatusUnknown
        {
            get
            {
                return ResourceManager.GetString("VCFileStatusUnknown", resourceCulture);
            }
        }

        internal static string VCManageConnections
        {
            get
            {
                return ResourceManager.GetString("VCManageConnections", resourceCulture);
            }
        }

        internal static string VCMsgGotFileExists
        {
            get
            {
                return ResourceManager.GetString("VCMsgGotFileExists", resourceCulture);
            }
        }

        internal static string VCMsgLocalChangesExist
        {
            get
            {
                return ResourceManager.GetString("VCMsgLocalChangesExist", resourceCulture);
            }
        }

        internal static string VCMsgServerHasNewerVersions
        {
            get
            {
                return ResourceManager.GetString("VCMsgServerHasNewerVersions", resourceCulture);
            }
        }

        internal static string VCNewAliasHint
        {
            get
            {
                return ResourceManager.GetString("VCNewAliasHint", resourceCulture);
            }
        }

        internal static string VCNewAliasText
        {
            get
            {
                return ResourceManager.GetString("VCNewAliasText", resourceCulture);
            }
        }

        internal static string VCRefreshHint
        {
            get
            {
                return ResourceManager.GetString("VCRefreshHint", resourceCulture);
            }
        }

        internal static string VCRefreshText
        {
            get
            {
                return ResourceManager.GetString("VCRefreshText", resourceCulture);
            }
        }

        internal static string VCRemoveSnapshotHint
        {
            get
            {
                return ResourceManager.GetString("VCRemoveSnapshotHint", resourceCulture);
            }
        }

        internal static string VCRemoveSnapshotText
        {
            get
            {
                return ResourceManager.GetString("VCRemoveSnapshotText", resourceCulture);
            }
        }

        internal static string VCRenameSnapshotHint
        {
            get
            {
                return ResourceManager.GetString("VCRenameSnapshotHint", resourceCulture);
            }
        }

        internal static string VCRenameSnapshotText
        {
            get
            {
                return ResourceManager.GetString("VCRenameSnapshotText", resourceCulture);
            }
        }

        internal static string VCRevisionAuthorColumn
        {
            get
            {
                return ResourceManager.GetString("VCRevisionAuthorColumn", resourceCulture);
            }
        }

        internal static string VCRevisionCommentColumn
        {
            get
            {
                return ResourceManager.GetString("VCRevisionCommentColumn", resourceCulture);
            }
        }

        internal static string VCRevisionDateColumn
        {
            get
            {
                return ResourceManager.GetString("VCRevisionDateColumn", resourceCulture);
            }
        }

        internal static string VCRevisionIdColumn
        {
            get
            {
                return ResourceManager.GetString("VCRevisionIdColumn", resourceCulture);
            }
        }

        internal static string VCRevisionNotFound
        {
            get
            {
                return ResourceManager.GetString("VCRevisionNotFound", resourceCulture);
            }
        }

        internal static string VCRevisionsEmptyGrid
        {
            get
            {
                return ResourceManager.GetString("VCRevisionsEmptyGrid", resourceCulture);
            }
        }

        internal static string VCSnapshotColumn
        {
            get
            {
                return ResourceManager.GetString("VCSnapshotColumn", resourceCulture);
            }
        }

        internal static string VCSnapshotsEmptyGrid
        {
            get
            {
                return ResourceManager.GetString("VCSnapshotsEmptyGrid", resourceCulture);
            }
        }

        internal static string VCStatusColumn
        {
            get
            {
                return ResourceManager.GetString("VCStatusColumn", resourceCulture);
            }
        }

        internal static string VCVCConnectionsHint
        {
            get
            {
                return ResourceManager.GetString("VCVCConnectionsHint", resourceCulture);
            }
        }

        internal static string VCVCConnectionsText
        {
            get
            {
                return ResourceManager.GetString("VCVCConnectionsText", resourceCulture);
            }
        }

        internal static string VersionControlAliasesCmdText
        {
            get
            {
                return ResourceManager.GetString("VersionControlAliasesCmdText", resourceCulture);
            }
        }

        internal static string VersionControlAliasesCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("VersionControlAliasesCmdToolTip", resourceCulture);
            }
        }

        internal static string VersionControlManagerCmdText
        {
            get
            {
                return ResourceManager.GetString("VersionControlManagerCmdText", resourceCulture);
            }
        }

        internal static string VersionControlManagerCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("VersionControlManagerCmdToolTip", resourceCulture);
            }
        }

        internal static string ViewDataInDataViewer
        {
            get
            {
                return ResourceManager.GetString("ViewDataInDataViewer", resourceCulture);
            }
        }

        internal static string ViewDiff
        {
            get
            {
                return ResourceManager.GetString("ViewDiff", resourceCulture);
            }
        }

        internal static string WaitWhileCancellingMapping
        {
            get
            {
                return ResourceManager.GetString("WaitWhileCancellingMapping", resourceCulture);
            }
        }

        internal static string Warning_s
        {
            get
            {
                return ResourceManager.GetString("Warning_s", resourceCulture);
            }
        }

        internal static string With
        {
            get
            {
                return ResourceManager.GetString("With", resourceCulture);
            }
        }

        internal static string YouCanMapManually
        {
            get
            {
                return ResourceManager.GetString("YouCanMapManually", resourceCulture);
            }
        }
    }
}
