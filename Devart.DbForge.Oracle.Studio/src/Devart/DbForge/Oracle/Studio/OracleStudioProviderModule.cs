/*
 * Adds "create new object" commands for eighteen Oracle object kinds, puts them on the
 * "PopupNewObject" command bar, and binds them to one shared pair of execute and update handlers.
 * Each kind string becomes a command name by adding the "CreateNew" prefix. The execute handler
 * strips that prefix from the invoked command's name to recover the kind and passes it to the base
 * module's object-creation routine. SetupUI defines and places the commands, and
 * RegisterCommandHandlers binds handlers to the same names from its own separate list of kinds, so
 * the two lists must name the same kinds.
 */
using System.Runtime.InteropServices;

using Devart.DbForge;
using Devart.DbForge.Oracle;
using Devart.Shell;

namespace Devart.DbForge.Oracle.Studio
{
  /// <summary>
  /// GuidAttribute fixes the value reported by Type.GUID for this class.
  /// </summary>
  [Guid("81F8E9CC-0B3F-4a12-98B4-43B83F8CBBF7")]
  public sealed class OracleStudioProviderModule : OracleProviderModule
  {
    /// <summary>
    /// GetCommandNameFromType adds this prefix and GetTypeFromCommandName removes it by length, so
    /// changing it changes every command name this module builds or parses.
    /// </summary>
    private const string CreateNewCommandPrefix = "CreateNew";

    public OracleStudioProviderModule()
    {
      // Takes product info from the shell when the module is built, before SetupUI or handler
      // registration can run on this instance.
      productInfo = ServiceManager.Shell.ProductInfo;
    }

    public override void SetupUI()
    {
      base.SetupUI();

      ICommandService commandService = ServiceManager.Commands;
      ICommandBarService commandBarService = ServiceManager.CommandBars;

      // This array and the two caption arrays below are parallel: entry i of each describes the
      // same kind, so adding, removing or reordering a kind must be done in all three at the same
      // index.
      string[] objectTypes = new string[] {
      "Table", 
      "ObjectTable", 
      "XmlTable", 
      "View", 
      "Package", 
      "Procedure", 
      "Function", 
      "Trigger", 
      "ArrayType", 
      "ObjectType", 
      "TableType", 
      "Sequence", 
      "MaterializedView", 
      "MaterializedViewLog", 
      "Synonym", 
      "Cluster", 
      "DatabaseLink", 
      "XmlSchema"
      };

      string[] objectTypesShortName = new string[] {
      DbStringsRes.NewTableShort, 
      OracleSR.NewObjectTableShort, 
      OracleSR.NewXmlTableShort, 
      DbStringsRes.NewViewShort, 
      OracleSR.NewPackageShort, 
      DbStringsRes.NewProcedureShort, 
      DbStringsRes.NewFunctionShort, 
      DbStringsRes.NewTriggerShort, 
      OracleSR.NewArrayTypeShort, 
      OracleSR.NewObjectTypeShort, 
      OracleSR.NewTableTypeShort, 
      OracleSR.NewSequenceShort, 
      OracleSR.NewMaterializedViewShort, 
      OracleSR.NewMaterializedViewLogShort, 
      OracleSR.NewSynonymShort, 
      OracleSR.NewClusterShort, 
      OracleSR.NewDbLinkShort, 
      OracleSR.NewXmlSchemaShort
      };

      string[] objectTypesLongName = new string[] {
      DbStringsRes.NewTable, 
      OracleSR.NewObjectTable, 
      OracleSR.NewXmlTable, 
      DbStringsRes.NewView, 
      OracleSR.NewPackage, 
      DbStringsRes.NewProcedure, 
      DbStringsRes.NewFunction, 
      DbStringsRes.NewTrigger, 
      OracleSR.NewArrayType, 
      OracleSR.NewObjectType, 
      OracleSR.NewTableType, 
      OracleSR.NewSequence, 
      OracleSR.NewMaterializedView, 
      OracleSR.NewMaterializedViewLog, 
      OracleSR.NewSynonym, 
      OracleSR.NewCluster, 
      OracleSR.NewDbLink, 
      OracleSR.NewXmlSchema
      };

      // Index-based loop so the short and long captions are picked up at the same index as their
      // kind.
      for (int i = 0; i < objectTypes.Length; i++)
      {
        // The long caption has its ampersands stripped, so it keeps no access-key markers; for
        // example "New &Table" would become "New Table".
        commandService.AddCommand(GetCommandNameFromType(objectTypes[i]),
          "Database",
          null, //key binding
          objectTypesShortName[i],
          objectTypesLongName[i].Replace("&", ""),
        DbForgeUtils.GetImageByType(objectTypes[i]),
          CommandBehaviour.None);
      }

      // Buttons are spaced five apart from 510: the eighteen kinds take 510, 515, …, 595, and pos
      // ends at 600.
      int pos = 510;
      foreach (string type in objectTypes)
      {
        string commandName = GetCommandNameFromType(type);
        commandBarService.AddBarControl(
          CommandBarControlType.Button,
          commandName, "Database", "PopupNewObject", pos,
          null);

        pos += 5;
      }

      // After the loop pos is 600, so the "CreateNewDatabase" button comes after all eighteen
      // object buttons. No AddCommand call in SetupUI defines that name.
      commandBarService.AddBarControl(
        CommandBarControlType.Button,
        GetCommandNameFromType("Database"), "Database", "PopupNewObject", pos,
        null);
    }

    protected override void RegisterCommandHandlers()
    {
      base.RegisterCommandHandlers();

      // Every kind shares the same two handlers, which tell kinds apart only by the command name,
      // so each name here must exactly match one built in SetupUI.
      base.RegisterCommandHandlers(GetCommandNameFromType("Table"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("ObjectTable"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("XmlTable"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("View"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("Package"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("Procedure"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("Function"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("Trigger"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("ArrayType"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("ObjectType"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("TableType"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("Sequence"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("MaterializedView"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("MaterializedViewLog"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("Synonym"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("Cluster"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("DatabaseLink"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
      base.RegisterCommandHandlers(GetCommandNameFromType("XmlSchema"), "Database", 
        CreateNewDatabaseObject, CreateNewDatabaseObject_UpdateHandler);
    }

    private static string GetCommandNameFromType(string objectType)
    {
      return CreateNewCommandPrefix + objectType;
    }

    /// <summary>
    /// Expects a name that begins with the prefix, for example "CreateNewSequence" gives
    /// "Sequence". A name shorter than nine characters makes Substring throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    private static string GetTypeFromCommandName(string commandName)
    {
      return commandName.Substring(CreateNewCommandPrefix.Length);
    }

    /// <summary>
    /// Keeps the command visible at all times but enables it only when a current connection exists
    /// and reports itself valid.
    /// </summary>
    private void CreateNewDatabaseObject_UpdateHandler(ICommand command, ref CommandStatus commandStatus, object arg)
    {
      IDataConnection curConn = DbForgeUtils.GetCurrentConnection(false);

      command.Visible = true;
      command.Enabled = (curConn != null && curConn.IsValid);
    }

    private void CreateNewDatabaseObject(ICommand command, ref CommandStatus commandStatus, object arg)
    {
      // Uses GetCurrentConnection(true), whereas the update handler passes false, and reads
      // ConnectionSupport from the result with no null check.
      IDataConnectionSupport connSupport = DbForgeUtils.GetCurrentConnection(true).ConnectionSupport;
      // The object kind comes from the command's own name, for example "CreateNewTrigger" becomes
      // "Trigger".
      OracleProviderModule.CreateDatabaseObject(GetTypeFromCommandName(command.Name), connSupport);
    }
  }
}
