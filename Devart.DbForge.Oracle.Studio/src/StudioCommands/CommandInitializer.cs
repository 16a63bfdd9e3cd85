/*
 * Registers the studio's commands, places them on toolbars and menus, and binds handlers for four
 * of them. RegisterCommands declares commands with the command service, creates the standard
 * toolbar and the database menu, and adds bar controls that refer to commands by name and
 * category. RegisterHandlers maps command names to the static handlers below. The new-SQL handler
 * opens a code document and, when a SQL document is active, reuses its connection; the
 * query-builder handler opens a design document.
 */
using System;
using Devart.DbForge;
using Devart.Shell;


namespace StudioCommands
{
  /// <summary>
  /// Has only static members, and the private constructor blocks instantiation.
  /// </summary>
  internal class CommandInitializer
  {
    private CommandInitializer()
    {
    }

    #region Register Commands

    public static void RegisterCommands()
    {
      ICommandService cs = ServiceManager.Commands;
      ICommandBarService cBars = ServiceManager.CommandBars;

      // Each command is keyed by name and category ("Standard" here); the bar controls and
      // handlers below refer to it by the same pair.
      cs.AddCommand("NewSql", "Standard", "File",
        StudioSR.NewSqlEditorCmdText2, StudioSR.NewSqlEditorCmdToolTip,
        1000, CommandBehaviour.None);
      cs.AddCommand("NewQuery", "Standard", "File",
        StudioSR.NewQueryBuilderCmdText, StudioSR.NewQueryBuilderCmdToolTip,
        1002, CommandBehaviour.None);

      //[query builder] tools menu item.
      cs.AddCommand("NewQueryBuilderTool", "Standard", null,
        StudioSR.NewQueryBuilderToolCmdText,
        StudioSR.NewQueryBuilderToolCmdTooltip,
        1002, CommandBehaviour.None);

      // Has no text or tooltip and is placed on no bar here; its handler only shows the
      // not-supported message.
      cs.AddCommand("UnsupportedFeature", "Standard", null, null, null, -1, CommandBehaviour.None);


      // Creates the toolbar that the buttons added further down fill by its name.
      cBars.AddCommandBar(CommandBarType.Toolbar, "ToolbarStandard", StudioSR.Standard,
        null, 10, true, null, null, Guid.Empty);

      cBars.AddBarControl(CommandBarControlType.Button, "Feedback",
        "Standard", "CRHelpMenu", 3020, null);
      cBars.AddBarControl(CommandBarControlType.Button, "SuggestFeature",
        "Standard", "CRHelpMenu", 3025, null);
      cBars.AddBarControl(CommandBarControlType.Button, "CheckUpdates",
        "Standard", "CRHelpMenu", 3030, null);

      // The explorer and summary entries appear only when their module or service is registered,
      // so the View menu varies with the loaded components.
      if (ServiceManager.Modules.IsModuleRegistered(CommonModules.ObjectExplorerGuid))
        cBars.AddBarControl(CommandBarControlType.Button, "ShowExplorer",
         "ObjectExplorer", "CRViewMenu", 1010, null);

      if (ServiceManager.Container.IsRegistered<ISummaryWindowService>())
        cBars.AddBarControl(CommandBarControlType.Button, "ShowSummary",
         "DbForge", "CRViewMenu", 1040, null);

      cBars.AddBarControl(CommandBarControlType.Button, "ShowDocOutline",
       "Standard", "CRViewMenu", 1530, null);

      cBars.AddBarControl(CommandBarControlType.Button, "NewConnectionNew", "DbForge",
       "CRDatabaseMenu", 110, null);

      cBars.AddCommandBar(CommandBarType.Menu, "CRDatabaseMenu",
       StudioSR.DatabaseBar_DisplayName,
       "CRMainMenu", 540, true, null, null, Guid.Empty);


      // Named position values for the two new-document buttons on the standard toolbar; the NewSql
      // button also carries the BeginAGroup flag.
      const int btnNewSqlZPos = 510;
      const int btnNewQueryZPos = 520;


      //add commands to standard Toolbar.

      //[new sql] button
      cBars.AddBarControl(CommandBarControlType.Button, "NewSql", "Standard",
       "ToolbarStandard", btnNewSqlZPos, CommandBarItemFlags.BeginAGroup);

      //[new query] button
      cBars.AddBarControl(CommandBarControlType.Button, "NewQuery", "Standard",
       "ToolbarStandard", btnNewQueryZPos, null);

      //[open] drop down button with most recently used file list.
      cBars.AddBarControl(CommandBarControlType.DropDownButton, "Open", "Standard",
       "ToolbarStandard", 1010, "PopupRecentFiles");
      //[save] button
      cBars.AddBarControl(CommandBarControlType.Button, "Save", "Standard", "ToolbarStandard",
       1020, null);
      //[save all] button.
      cBars.AddBarControl(CommandBarControlType.Button, "SaveAll", "Standard", "ToolbarStandard",
       1030, null);

      //[cut] button
      cBars.AddBarControl(CommandBarControlType.Button, "Cut", "Standard", "ToolbarStandard",
       1510, null);
      //[copy] button
      cBars.AddBarControl(CommandBarControlType.Button, "Copy", "Standard", "ToolbarStandard",
       1520, null);
      //[paste] button
      cBars.AddBarControl(CommandBarControlType.Button, "Paste", "Standard", "ToolbarStandard",
       1530, null);

      //[undo] drop down button with most recently performed actions.
      cBars.AddBarControl(CommandBarControlType.SplitButton, "Undo", "Standard",
       "ToolbarStandard", 2010, "PopupUndoList");

      //[redo] drop down button with most recently undone actions.
      cBars.AddBarControl(CommandBarControlType.SplitButton, "Redo", "Standard",
       "ToolbarStandard", 2020, "PopupRedoList");


      //add commands to NEW FILE menu.

      //[new sql]
      cBars.AddBarControl(CommandBarControlType.Button, "NewSql", "Standard",
        "CRFileNew", 1010, null);

      //[new query]
      cBars.AddBarControl(CommandBarControlType.Button, "NewQuery", "Standard",
        "CRFileNew", 1020, null);


      //add commands to OTHER WINDOWS menu.

      //[start page]
      cBars.AddBarControl(CommandBarControlType.Button, "ShowStartPage", "Standard",
        "CRViewOtherWindowsMenu", 510, null);
    }

    #endregion


    #region Register Command Handlers

    /// <summary>
    /// Registers the command handlers.
    /// </summary>
    public static void RegisterHandlers(ICommandTarget commandTarget)
    {
      // NewQuery and NewQueryBuilderTool share OnNewQueryBuilder, so the toolbar button and the
      // tools-menu item behave the same.
      commandTarget.RegisterCommandHandlers("NewSql", "Standard",
         new CommandHandler(OnNewSql), null);

      commandTarget.RegisterCommandHandlers("NewQuery", "Standard",
         new CommandHandler(OnNewQueryBuilder), null);

      commandTarget.RegisterCommandHandlers("NewQueryBuilderTool", "Standard",
        new CommandHandler(OnNewQueryBuilder), null);

      commandTarget.RegisterCommandHandlers("UnsupportedFeature", "Standard",
        new CommandHandler(OnUnsupportedFeature), null);
    }


    private static void OnNewSql(ICommand command, ref CommandStatus status, object runData)
    {
      // Stays null unless every condition below holds, in which case the new editor opens without
      // a connection.
      IDataConnectionSupport connection = null;
      // if a sql editor is active copy its connection to the new sql editor
      if (ServiceManager.Documents.ActiveDocument != null && // if there is an active document
        ServiceManager.Windows.ActiveWindow == ServiceManager.Documents.ActiveDocument.Window &&
        // if the actove document tab is selected
        ServiceManager.Documents.ActiveDocument as ISqlDocument != null &&
        // if the active document is a sql document
        ((ISqlDocument) ServiceManager.Documents.ActiveDocument).ConnectionSupport != null)
        // if the active document has a connection support
      {
        connection = ((ISqlDocument) ServiceManager.Documents.ActiveDocument).ConnectionSupport;
      }

      IDocument newDoc = ServiceManager.Documents.CreateDocument(
        DocumentUtils.GenerateSqlMoniker(String.Empty, "Code"),
        "Code", Guid.Empty, true, null, null, null);
      // The cast assumes a "Code" document is an ISqlDocument; it runs only when there is a
      // connection to copy.
      if (connection != null)
      {
        ((ISqlDocument) newDoc).ConnectionSupport = connection;
      }

      // The connection is assigned before the window is created, so it is already in place when
      // the editor is shown.
      ServiceManager.Windows.CreateDocumentWindow(newDoc);
    }

    private static void OnNewQueryBuilder(ICommand command, ref CommandStatus status, object runData)
    {
      // Unlike OnNewSql, this carries no connection over from the active document.
      IDocument newDoc = ServiceManager.Documents.CreateDocument(
        DocumentUtils.GenerateSqlMoniker(String.Empty, "Design"),
        "Design", Guid.Empty, true, null, null, null);
      ServiceManager.Windows.CreateDocumentWindow(newDoc);
    }

    private static void OnUnsupportedFeature(ICommand command, ref CommandStatus status, object runData)
    {
      // Only shows a message; the command, status and run data are not used.
      DbForgeUtils.ShowNotSupportedMessage(ErrorsRes.FeatureNotSupported);
    }

    #endregion
  }
}
