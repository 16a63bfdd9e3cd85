namespace Devart.DbForge
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class StudioSR
    {
        
        private static global::System.Resources.ResourceManager s_resourceMan;
        private static global::System.Globalization.CultureInfo s_resourceCulture;

        
        internal StudioSR()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(s_resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Devart.DbForge.StudioSR", typeof(StudioSR).Assembly);
                    s_resourceMan = temp;
                }
                return s_resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return s_resourceCulture;
            }
            set
            {
                s_resourceCulture = value;
            }
        }

        internal static string BuildPivotTableCmdText
        {
            get
            {
                return ResourceManager.GetString("BuildPivotTableCmdText", s_resourceCulture);
            }
        }

        internal static string BuildPivotTableCmdTooltip
        {
            get
            {
                return ResourceManager.GetString("BuildPivotTableCmdTooltip", s_resourceCulture);
            }
        }

        internal static string CompareDataCmdText
        {
            get
            {
                return ResourceManager.GetString("CompareDataCmdText", s_resourceCulture);
            }
        }

        internal static string CompareDataCmdTooltip
        {
            get
            {
                return ResourceManager.GetString("CompareDataCmdTooltip", s_resourceCulture);
            }
        }

        internal static string ConnectionRequired
        {
            get
            {
                return ResourceManager.GetString("ConnectionRequired", s_resourceCulture);
            }
        }

        internal static string Database
        {
            get
            {
                return ResourceManager.GetString("Database", s_resourceCulture);
            }
        }

        internal static string DatabaseBar_DisplayName
        {
            get
            {
                return ResourceManager.GetString("DatabaseBar_DisplayName", s_resourceCulture);
            }
        }

        internal static string DatabaseTools
        {
            get
            {
                return ResourceManager.GetString("DatabaseTools", s_resourceCulture);
            }
        }

        internal static string DataComparisonToolCmdText
        {
            get
            {
                return ResourceManager.GetString("DataComparisonToolCmdText", s_resourceCulture);
            }
        }

        internal static string DataComparisonToolCmdTooltip
        {
            get
            {
                return ResourceManager.GetString("DataComparisonToolCmdTooltip", s_resourceCulture);
            }
        }

        internal static string DataExportToolCmdText
        {
            get
            {
                return ResourceManager.GetString("DataExportToolCmdText", s_resourceCulture);
            }
        }

        internal static string DataExportToolCmdTooltip
        {
            get
            {
                return ResourceManager.GetString("DataExportToolCmdTooltip", s_resourceCulture);
            }
        }

        internal static string DataImportToolCmdText
        {
            get
            {
                return ResourceManager.GetString("DataImportToolCmdText", s_resourceCulture);
            }
        }

        internal static string DataImportToolCmdTooltip
        {
            get
            {
                return ResourceManager.GetString("DataImportToolCmdTooltip", s_resourceCulture);
            }
        }

        internal static string DesignNewReportCmdText
        {
            get
            {
                return ResourceManager.GetString("DesignNewReportCmdText", s_resourceCulture);
            }
        }

        internal static string DesignNewReportCmdTooltip
        {
            get
            {
                return ResourceManager.GetString("DesignNewReportCmdTooltip", s_resourceCulture);
            }
        }

        internal static string DesignQueryCmdText
        {
            get
            {
                return ResourceManager.GetString("DesignQueryCmdText", s_resourceCulture);
            }
        }

        internal static string ExportDataToFileCmdText
        {
            get
            {
                return ResourceManager.GetString("ExportDataToFileCmdText", s_resourceCulture);
            }
        }

        internal static string FeatureNotSupported
        {
            get
            {
                return ResourceManager.GetString("FeatureNotSupported", s_resourceCulture);
            }
        }

        internal static string FindDataCmdText
        {
            get
            {
                return ResourceManager.GetString("FindDataCmdText", s_resourceCulture);
            }
        }

        internal static string FindDataCmdTooltip
        {
            get
            {
                return ResourceManager.GetString("FindDataCmdTooltip", s_resourceCulture);
            }
        }

        internal static string InvalidMruCount
        {
            get
            {
                return ResourceManager.GetString("InvalidMruCount", s_resourceCulture);
            }
        }

        internal static string LastModified
        {
            get
            {
                return ResourceManager.GetString("LastModified", s_resourceCulture);
            }
        }

        internal static string LatestRevision
        {
            get
            {
                return ResourceManager.GetString("LatestRevision", s_resourceCulture);
            }
        }

        internal static string LocalCopy
        {
            get
            {
                return ResourceManager.GetString("LocalCopy", s_resourceCulture);
            }
        }

        internal static string NewBar_DisplayName
        {
            get
            {
                return ResourceManager.GetString("NewBar_DisplayName", s_resourceCulture);
            }
        }

        internal static string NewObjectCmdText
        {
            get
            {
                return ResourceManager.GetString("NewObjectCmdText", s_resourceCulture);
            }
        }

        internal static string NewObjectCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("NewObjectCmdToolTip", s_resourceCulture);
            }
        }

        internal static string NewQueryBuilderCmdText
        {
            get
            {
                return ResourceManager.GetString("NewQueryBuilderCmdText", s_resourceCulture);
            }
        }

        internal static string NewQueryBuilderCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("NewQueryBuilderCmdToolTip", s_resourceCulture);
            }
        }

        internal static string NewQueryBuilderToolCmdText
        {
            get
            {
                return ResourceManager.GetString("NewQueryBuilderToolCmdText", s_resourceCulture);
            }
        }

        internal static string NewQueryBuilderToolCmdTooltip
        {
            get
            {
                return ResourceManager.GetString("NewQueryBuilderToolCmdTooltip", s_resourceCulture);
            }
        }

        internal static string NewQueryProfilerToolCmdText
        {
            get
            {
                return ResourceManager.GetString("NewQueryProfilerToolCmdText", s_resourceCulture);
            }
        }

        internal static string NewQueryProfilerToolCmdTooltip
        {
            get
            {
                return ResourceManager.GetString("NewQueryProfilerToolCmdTooltip", s_resourceCulture);
            }
        }

        internal static string NewSqlEditorCmdText
        {
            get
            {
                return ResourceManager.GetString("NewSqlEditorCmdText", s_resourceCulture);
            }
        }

        internal static string NewSqlEditorCmdText2
        {
            get
            {
                return ResourceManager.GetString("NewSqlEditorCmdText2", s_resourceCulture);
            }
        }

        internal static string NewSqlEditorCmdToolTip
        {
            get
            {
                return ResourceManager.GetString("NewSqlEditorCmdToolTip", s_resourceCulture);
            }
        }

        internal static string NewSqlEditorToolCmdText
        {
            get
            {
                return ResourceManager.GetString("NewSqlEditorToolCmdText", s_resourceCulture);
            }
        }

        internal static string NewSqlEditorToolCmdTooltip
        {
            get
            {
                return ResourceManager.GetString("NewSqlEditorToolCmdTooltip", s_resourceCulture);
            }
        }

        internal static string NoRecentFiles
        {
            get
            {
                return ResourceManager.GetString("NoRecentFiles", s_resourceCulture);
            }
        }

        internal static string OpenSqlEditorCmdText
        {
            get
            {
                return ResourceManager.GetString("OpenSqlEditorCmdText", s_resourceCulture);
            }
        }

        internal static string Points
        {
            get
            {
                return ResourceManager.GetString("Points", s_resourceCulture);
            }
        }

        internal static string ProjectsControl_CreateProject
        {
            get
            {
                return ResourceManager.GetString("ProjectsControl_CreateProject", s_resourceCulture);
            }
        }

        internal static string ProjectsControl_OpenProject
        {
            get
            {
                return ResourceManager.GetString("ProjectsControl_OpenProject", s_resourceCulture);
            }
        }

        internal static string RecentFilesControl_NoRecentProjects
        {
            get
            {
                return ResourceManager.GetString("RecentFilesControl_NoRecentProjects", s_resourceCulture);
            }
        }

        internal static string RecentFilesControl_NoRecentProjectsDescription
        {
            get
            {
                return ResourceManager.GetString("RecentFilesControl_NoRecentProjectsDescription", s_resourceCulture);
            }
        }

        internal static string RecentQueriesControl_OpenQuery
        {
            get
            {
                return ResourceManager.GetString("RecentQueriesControl_OpenQuery", s_resourceCulture);
            }
        }

        internal static string Server
        {
            get
            {
                return ResourceManager.GetString("Server", s_resourceCulture);
            }
        }

        internal static string SpecifiedRevision
        {
            get
            {
                return ResourceManager.GetString("SpecifiedRevision", s_resourceCulture);
            }
        }

        internal static string Standard
        {
            get
            {
                return ResourceManager.GetString("Standard", s_resourceCulture);
            }
        }

        internal static string StartPage_CreateDbObjectName
        {
            get
            {
                return ResourceManager.GetString("StartPage_CreateDbObjectName", s_resourceCulture);
            }
        }

        internal static string StartPage_ExecuteScriptName
        {
            get
            {
                return ResourceManager.GetString("StartPage_ExecuteScriptName", s_resourceCulture);
            }
        }

        internal static string StartPage_FindDbObjectDescription
        {
            get
            {
                return ResourceManager.GetString("StartPage_FindDbObjectDescription", s_resourceCulture);
            }
        }

        internal static string StartPage_FindDbObjectName
        {
            get
            {
                return ResourceManager.GetString("StartPage_FindDbObjectName", s_resourceCulture);
            }
        }

        internal static string StartPage_FindInvalidObjectsName
        {
            get
            {
                return ResourceManager.GetString("StartPage_FindInvalidObjectsName", s_resourceCulture);
            }
        }

        internal static string StartPage_MasterDetailDescription
        {
            get
            {
                return ResourceManager.GetString("StartPage_MasterDetailDescription", s_resourceCulture);
            }
        }

        internal static string StartPage_MasterDetailName
        {
            get
            {
                return ResourceManager.GetString("StartPage_MasterDetailName", s_resourceCulture);
            }
        }

        internal static string StartPage_NewDataCompareName
        {
            get
            {
                return ResourceManager.GetString("StartPage_NewDataCompareName", s_resourceCulture);
            }
        }

        internal static string StartPage_NewDbDiagramName
        {
            get
            {
                return ResourceManager.GetString("StartPage_NewDbDiagramName", s_resourceCulture);
            }
        }

        internal static string StartPage_NewProjectName
        {
            get
            {
                return ResourceManager.GetString("StartPage_NewProjectName", s_resourceCulture);
            }
        }

        internal static string StartPage_NewSqlEditorName
        {
            get
            {
                return ResourceManager.GetString("StartPage_NewSqlEditorName", s_resourceCulture);
            }
        }

        internal static string StartPage_SchemaCompareDescription
        {
            get
            {
                return ResourceManager.GetString("StartPage_SchemaCompareDescription", s_resourceCulture);
            }
        }

        internal static string StartPage_SecurityManagerDescription
        {
            get
            {
                return ResourceManager.GetString("StartPage_SecurityManagerDescription", s_resourceCulture);
            }
        }

        internal static string StartPage_SecurityManagerName
        {
            get
            {
                return ResourceManager.GetString("StartPage_SecurityManagerName", s_resourceCulture);
            }
        }

        internal static string StartPage_SessionManagerDescription
        {
            get
            {
                return ResourceManager.GetString("StartPage_SessionManagerDescription", s_resourceCulture);
            }
        }

        internal static string StartPage_SessionManagerName
        {
            get
            {
                return ResourceManager.GetString("StartPage_SessionManagerName", s_resourceCulture);
            }
        }

        internal static string StartPageBackup
        {
            get
            {
                return ResourceManager.GetString("StartPageBackup", s_resourceCulture);
            }
        }

        internal static string StartPageCaption
        {
            get
            {
                return ResourceManager.GetString("StartPageCaption", s_resourceCulture);
            }
        }

        internal static string StartPageCreateConnection
        {
            get
            {
                return ResourceManager.GetString("StartPageCreateConnection", s_resourceCulture);
            }
        }

        internal static string StartPageCreateQuery
        {
            get
            {
                return ResourceManager.GetString("StartPageCreateQuery", s_resourceCulture);
            }
        }

        internal static string StartPageCreateSql
        {
            get
            {
                return ResourceManager.GetString("StartPageCreateSql", s_resourceCulture);
            }
        }

        internal static string StartPageDevart
        {
            get
            {
                return ResourceManager.GetString("StartPageDevart", s_resourceCulture);
            }
        }

        internal static string StartPageForum
        {
            get
            {
                return ResourceManager.GetString("StartPageForum", s_resourceCulture);
            }
        }

        internal static string StartPageLoadLastProject
        {
            get
            {
                return ResourceManager.GetString("StartPageLoadLastProject", s_resourceCulture);
            }
        }

        internal static string StartPageProductHome
        {
            get
            {
                return ResourceManager.GetString("StartPageProductHome", s_resourceCulture);
            }
        }

        internal static string StartPageRecentFilesCaption
        {
            get
            {
                return ResourceManager.GetString("StartPageRecentFilesCaption", s_resourceCulture);
            }
        }

        internal static string StartPageRevision
        {
            get
            {
                return ResourceManager.GetString("StartPageRevision", s_resourceCulture);
            }
        }

        internal static string StartPageShowDataComparisonWizard
        {
            get
            {
                return ResourceManager.GetString("StartPageShowDataComparisonWizard", s_resourceCulture);
            }
        }

        internal static string StartPageShowEmpty
        {
            get
            {
                return ResourceManager.GetString("StartPageShowEmpty", s_resourceCulture);
            }
        }

        internal static string StartPageShowSchemaComparisonWizard
        {
            get
            {
                return ResourceManager.GetString("StartPageShowSchemaComparisonWizard", s_resourceCulture);
            }
        }

        internal static string StartPageShowStartPage
        {
            get
            {
                return ResourceManager.GetString("StartPageShowStartPage", s_resourceCulture);
            }
        }

        internal static string StartPageSnapshot
        {
            get
            {
                return ResourceManager.GetString("StartPageSnapshot", s_resourceCulture);
            }
        }

        internal static string StartPageSupport
        {
            get
            {
                return ResourceManager.GetString("StartPageSupport", s_resourceCulture);
            }
        }

        internal static string WorkspaceControl_BackupDatabase
        {
            get
            {
                return ResourceManager.GetString("WorkspaceControl_BackupDatabase", s_resourceCulture);
            }
        }

        internal static string WorkspaceControl_ManageSecurity
        {
            get
            {
                return ResourceManager.GetString("WorkspaceControl_ManageSecurity", s_resourceCulture);
            }
        }

        internal static string WorkspaceControl_NewConnection
        {
            get
            {
                return ResourceManager.GetString("WorkspaceControl_NewConnection", s_resourceCulture);
            }
        }

        internal static string WorkspaceControl_NewQueryBuilder
        {
            get
            {
                return ResourceManager.GetString("WorkspaceControl_NewQueryBuilder", s_resourceCulture);
            }
        }

        internal static string WorkspaceControl_NewSqlDocument
        {
            get
            {
                return ResourceManager.GetString("WorkspaceControl_NewSqlDocument", s_resourceCulture);
            }
        }
    }
}
