/*
 * Holds the help keyword strings for the Oracle connection dialogs, Export and Import utility
 * wizard pages, server tool windows, schema export and import wizard pages, the profiler and the
 * project options page. The static constructor first assigns every keyword and then registers a
 * table that maps each keyword to a web help topic name. That order is required, because the table
 * is built from the field values. The class is sealed and its only constructor is private, so it
 * is used only through its static fields, such as HelpKeywords.OracleProjectOptionsPage in the
 * project wizard.
 */
using System.Collections.Generic;
using System.Windows;
using System.Drawing.Design;
using System.ComponentModel.Design;

using Devart.Shell;
using Devart.Shell.Resources;
using Devart.Shell.Help;
using Devart.Shell.Common;


namespace Devart.DbForge
{
  /// <summary>
  /// Sealed and with a private constructor, the class has no instances, so its fields are read only
  /// through the type name.
  /// </summary>
  public sealed class HelpKeywords {

    /// <summary>
    /// Keywords for the connection editor, its direct mode and its General and Advanced pages, the
    /// connect prompt, the parameters editor and the plan table assignment dialog.
    /// </summary>
    public static readonly string ConnectionEditor;
    public static readonly string ConnectionEditorDirectMode;
    public static readonly string ConnectionEditorGeneral;
    public static readonly string ConnectionEditorAdvanced;
    public static readonly string ConnectionPrompt;
    public static readonly string ParametersEditor;
    public static readonly string AssignPlanTable;

    /// <summary>
    /// Keywords for the Export and Import utility wizard pages. Names with Exp map to Export pages
    /// and names with Imp map to Import pages.
    /// </summary>
    public static readonly string ExportExpStart;
    public static readonly string ExportImpStart;
    public static readonly string ExportExpUsers;
    public static readonly string ExportImpUsers;
    public static readonly string ExportExpOptions;
    public static readonly string ExportImpOptions;
    public static readonly string ExportImpFull;
    public static readonly string ExportExpTablespaces;
    public static readonly string ExportExpTable;
    public static readonly string ExportImpTablespaces;
    public static readonly string ExportExpFinish;
    public static readonly string ExportImpFinish;
    public static readonly string ExportExpUseFile;
    public static readonly string ExportImpUseFile;
    public static readonly string ExportImpTable;
    public static readonly string ExportImpTableSelect;
    /// <summary>
    /// ExportImpUser holds the ImportUsers keyword, while ExportImpUsers holds ImportSelectUsers,
    /// so the two near-identical names lead to different topics.
    /// </summary>
    public static readonly string ExportImpUser;
    public static readonly string ExportExpProcess;
    public static readonly string ExportImpProcess;
    public static readonly string ExportAdditionalQuery;

    /// <summary>
    /// Keywords for the event monitor, session and security managers, and the index rebuild and
    /// constraint or trigger enable or disable dialogs.
    /// </summary>
    public static readonly string EventMonitor;
    public static readonly string SessionManager;
    public static readonly string SecurityManager;
    public static readonly string RebuildIndexForm;
    public static readonly string EnableConstraintForm;
    public static readonly string DisableConstraintForm;
    public static readonly string EnableTriggerForm;
    public static readonly string DisableTriggerForm;

    /// <summary>
    /// Keywords for the schema export wizard pages and for the file, progress and finish pages of
    /// the schema import wizard.
    /// </summary>
    public static readonly string SchemaExportConnectionPage;
    public static readonly string SchemaExportObjectsPage;
    public static readonly string SchemaExportOptionsPage;
    public static readonly string SchemaExportErrorsPage;
    public static readonly string SchemaExportProgressPage;
    public static readonly string SchemaExportFinishPage;
    public static readonly string SchemaImportFinishPage;
    public static readonly string SchemaImportFilePage;
    public static readonly string SchemaImportProgressPage;

    public static readonly string SqlProfiler;

    /// <summary>
    /// OracleProjectWizard returns this value as the help keyword of its project options page.
    /// </summary>
    public static readonly string OracleProjectOptionsPage;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private HelpKeywords() {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static HelpKeywords() {
      ConnectionEditor = "Devart.DbForge.Oracle.ConnectionEditor";
      ConnectionEditorDirectMode = "Devart.DbForge.Oracle.ConnectionEditorDirectMode";
      ConnectionEditorGeneral = "Devart.DbForge.Oracle.ConnectionEditorGeneral";
      ConnectionEditorAdvanced = "Devart.DbForge.Oracle.ConnectionEditorAdvanced";
      ConnectionPrompt = "Devart.DbForge.Oracle.ConnectionPrompt";
      ParametersEditor = "Devart.DbForge.Oracle.ParametersEditor";
      AssignPlanTable = "Devart.DbForge.Oracle.AssignPlanTable";
      // The Export group strings all share the "Devart.DbForge.Oracle.Export." prefix, unlike the
      // other keywords, which sit directly under "Devart.DbForge.Oracle.".
      ExportExpStart = "Devart.DbForge.Oracle.Export.ExportStart";
      ExportImpStart = "Devart.DbForge.Oracle.Export.ImportStart";
      ExportExpUsers = "Devart.DbForge.Oracle.Export.ExportUsers";
      // ExportImpUsers carries the ImportSelectUsers keyword, which the table maps to the Select
      // Users topic.
      ExportImpUsers = "Devart.DbForge.Oracle.Export.ImportSelectUsers";
      ExportExpOptions = "Devart.DbForge.Oracle.Export.ExportOptions";
      ExportImpOptions = "Devart.DbForge.Oracle.Export.ImportOptions";
      ExportImpFull = "Devart.DbForge.Oracle.Export.ImportFull";
      ExportExpTablespaces = "Devart.DbForge.Oracle.Export.ExportTablespaces";
      ExportExpTable = "Devart.DbForge.Oracle.Export.ExportTable";
      ExportImpTablespaces = "Devart.DbForge.Oracle.Export.ImportTablespaces";
      ExportExpFinish = "Devart.DbForge.Oracle.Export.ExportFinish";
      ExportImpFinish = "Devart.DbForge.Oracle.Export.ImportFinish";
      ExportExpUseFile = "Devart.DbForge.Oracle.Export.ExportUseFile";
      ExportImpUseFile = "Devart.DbForge.Oracle.Export.ImportUseFile";
      // ExportImpTable and ExportImpTableSelect hold different keywords, ImportTables and
      // ImportTableSelect, so each gets its own topic.
      ExportImpTable = "Devart.DbForge.Oracle.Export.ImportTables";
      ExportImpTableSelect = "Devart.DbForge.Oracle.Export.ImportTableSelect";
      ExportImpUser = "Devart.DbForge.Oracle.Export.ImportUsers";
      ExportExpProcess = "Devart.DbForge.Oracle.Export.ExportProcess";
      ExportImpProcess = "Devart.DbForge.Oracle.Export.ImportProcess";
      ExportAdditionalQuery = "Devart.DbForge.Oracle.Export.AdditionalQuery";
      EventMonitor = "Devart.DbForge.Oracle.EventMonitor";
      SessionManager = "Devart.DbForge.Oracle.SessionManager";
      SecurityManager = "Devart.DbForge.Oracle.SecurityManager";
      RebuildIndexForm = "Devart.DbForge.Oracle.RebuildIndexForm";
      EnableConstraintForm = "Devart.DbForge.Oracle.EnableConstraintForm";
      DisableConstraintForm = "Devart.DbForge.Oracle.DisableConstraintForm";
      EnableTriggerForm = "Devart.DbForge.Oracle.EnableTriggerForm";
      DisableTriggerForm = "Devart.DbForge.Oracle.DisableTriggerForm";
      // The first schema export page's keyword is named for the connection page, yet its topic is
      // the General page of the wizard.
      SchemaExportConnectionPage = "Devart.DbForge.Oracle.SchemaExportConnectionPage";
      SchemaExportObjectsPage = "Devart.DbForge.Oracle.SchemaExportObjectsPage";
      SchemaExportOptionsPage = "Devart.DbForge.Oracle.SchemaExportOptionsPage";
      SchemaExportErrorsPage = "Devart.DbForge.Oracle.SchemaExportErrorsPage";
      SchemaExportProgressPage = "Devart.DbForge.Oracle.SchemaExportProgressPage";
      SchemaExportFinishPage = "Devart.DbForge.Oracle.SchemaExportFinishPage";
      SchemaImportFinishPage = "Devart.DbForge.Oracle.SchemaImportFinishPage";
      SchemaImportFilePage = "Devart.DbForge.Oracle.SchemaImportFilePage";
      SchemaImportProgressPage = "Devart.DbForge.Oracle.SchemaImportProgressPage";
      SqlProfiler = "Devart.DbForge.Oracle.SqlProfiler";
      // The project options keyword drops the "Oracle" part of the field name and reads
      // ProjectOptionsPage.
      OracleProjectOptionsPage = "Devart.DbForge.Oracle.ProjectOptionsPage";

    	// Registration runs once, when the type is first initialized, and depends on all the
    	// assignments above being done.
    	AddWebKeywords();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void AddWebKeywords() {
      // Every keyword string is distinct, so the Dictionary initializer adds each one without a
      // duplicate-key ArgumentException. The values are the web topic names that
      // CommonHelpKeywords receives for lookup.
      CommonHelpKeywords.AddWebKeywordTable(new Dictionary<string, string>
      {
      	{ConnectionEditor, "Connection_Manager_Dialog_Box"},
      	{ConnectionEditorDirectMode, "Direct_Connection"},
      	{ConnectionEditorGeneral, "General_Database_Connection_Properties_Dialog_Box"},
      	{ConnectionEditorAdvanced, "Advanced_Database_Connection_Properties_Dialog_Box"},
      	{ConnectionPrompt, "Connect_to_Oracle_Server_Dialog_Box"},
      	{ParametersEditor, "Edit_Parameters_Dialog_Box"},
      	{AssignPlanTable, "Assign_Plan_Table_Dialog_Box"},

      	{ExportExpStart, "Export_Mode_Export_Utility_Wizard"},
      	{ExportImpStart, "Import_Mode_Import_Utility_Wizard"},
      	{ExportExpUsers, "Export_Users_Export_Utility_Wizard"},
      	{ExportImpUsers, "Select_Users_Import_Utility_Wizard"},
      	{ExportExpOptions, "Export_Objects_and_Settings_Export_Utility_Wizard"},
      	{ExportImpOptions, "Import_Options_Import_Utility_Wizard"},
      	{ExportImpFull, "Import_Whole_File_Import_Utility_Wizard"},
      	{ExportExpTablespaces, "Export_Tablespaces_Export_Utility_Wizard"},
      	{ExportExpTable, "Export_Tables_Export_Utility_Wizard"},
      	{ExportImpTablespaces, "Import_Tablespaces_Import_Utility_Wizard"},
      	{ExportExpFinish, "Export Complete, Export Utility Wizard"},
      	{ExportImpFinish, "Import_Complete_Import_Utility_Wizard"},
      	{ExportExpUseFile, "File_Paths_Export_Utility_Wizard"},
      	{ExportImpUseFile, "File_Paths_Import_Utility_Wizard"},
      	{ExportImpTable, "Import_Tables_Import_Utility_Wizard"},
      	{ExportImpTableSelect, "Select_Tables_Import_Utility_Wizard"},
      	{ExportImpUser, "Import_Users_Import_Utility_Wizard"},
      	{ExportExpProcess, "Export_Process_Export_Utility_Wizard"},
      	{ExportImpProcess, "Import_Process_Import_Utility_Wizard"},
      	{ExportAdditionalQuery, "Additional_Query_Export_Utility_Wizard"},

      	{EventMonitor, "Event_Monitor_Window"},
      	{SessionManager, "Session_Manager"},
      	{SecurityManager, "Security_Manager_Window"},
      	{RebuildIndexForm, "Rebuild_Indexes_Dialog_Box"},
      	{EnableConstraintForm, "Enable_Constraints_Dialog_Box"},
      	{DisableConstraintForm, "Disable_Constraints_Dialog_Box"},
      	{EnableTriggerForm, "Enable_Triggers_Dialog_Box"},
      	{DisableTriggerForm, "Disable_Triggers_Dialog_Box"},

      	{SchemaExportConnectionPage, "General_Schema_Export_Wizard"},
      	{SchemaExportObjectsPage, "Export_Content_Schema_Export_Wizard"},
      	{SchemaExportOptionsPage, "Options_Schema_Export_Wizard"},
      	{SchemaExportErrorsPage, "Errors_handling_Schema_Export_Wizard"},
      	{SchemaExportProgressPage, "Export_Progress_Schema_Export_Wizard"},
      	{SchemaExportFinishPage, "Finish_Schema_Export_Wizard"},
      	{SchemaImportFinishPage, "Operation_Complete_Schema_Import_Wizard"},
      	{SchemaImportFilePage, "Schema_Script_File_Schema_Import_Wizard"},
      	{SchemaImportProgressPage, "Import_Progress_Schema_Import_Wizard"},

      	{SqlProfiler, "Profiler_View"},

      	{OracleProjectOptionsPage, "Project_Options_New_Database_Project_Wizard"}
      });
    }
  }
}
