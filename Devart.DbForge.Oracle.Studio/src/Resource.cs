using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal class Resource
{
  private static ResourceManager resourceMan;
  private static CultureInfo resourceCulture;

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal Resource()
  {
  }

  [EditorBrowsable(EditorBrowsableState.Advanced)]
  internal static ResourceManager ResourceManager
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      if (resourceMan == null)
        resourceMan = new ResourceManager("Resource", typeof (Resource).Assembly);
      return resourceMan;
    }
  }

  [EditorBrowsable(EditorBrowsableState.Advanced)]
  internal static CultureInfo Culture
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return resourceCulture;
    }
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
      resourceCulture = value;
    }
  }

  internal static Bitmap Administration
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (Administration), resourceCulture);
    }
  }

  internal static Bitmap Administration_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (Administration_hot), resourceCulture);
    }
  }

  internal static Bitmap Analysis
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (Analysis), resourceCulture);
    }
  }

  internal static Bitmap Analysis_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (Analysis_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandBackup
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandBackup), resourceCulture);
    }
  }

  internal static Bitmap CommandBackup_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandBackup_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandCodeDebugger
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandCodeDebugger), resourceCulture);
    }
  }

  internal static Bitmap CommandCodeDebugger_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandCodeDebugger_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandDataCompare
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandDataCompare), resourceCulture);
    }
  }

  internal static Bitmap CommandDataCompare_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandDataCompare_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandDataGenerator
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandDataGenerator), resourceCulture);
    }
  }

  internal static Bitmap CommandDataGenerator_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandDataGenerator_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandDbDiagram
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandDbDiagram), resourceCulture);
    }
  }

  internal static Bitmap CommandDbDiagram_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandDbDiagram_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandDbProject
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandDbProject), resourceCulture);
    }
  }

  internal static Bitmap CommandDbProject_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandDbProject_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandEventMonitor
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandEventMonitor), resourceCulture);
    }
  }

  internal static Bitmap CommandEventMonitor_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandEventMonitor_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandExecuteScript
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandExecuteScript), resourceCulture);
    }
  }

  internal static Bitmap CommandExecuteScript_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandExecuteScript_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandExportData
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandExportData), resourceCulture);
    }
  }

  internal static Bitmap CommandExportData_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandExportData_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandExportUtility
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandExportUtility), resourceCulture);
    }
  }

  internal static Bitmap CommandExportUtility_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandExportUtility_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandFindInvalidObjects
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandFindInvalidObjects), resourceCulture);
    }
  }

  internal static Bitmap CommandFindInvalidObjects_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandFindInvalidObjects_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandFindObject
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandFindObject), resourceCulture);
    }
  }

  internal static Bitmap CommandFindObject_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandFindObject_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandFlush
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandFlush), resourceCulture);
    }
  }

  internal static Bitmap CommandFlush_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandFlush_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandImportData
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandImportData), resourceCulture);
    }
  }

  internal static Bitmap CommandImportData_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandImportData_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandImportUtility
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandImportUtility), resourceCulture);
    }
  }

  internal static Bitmap CommandImportUtility_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandImportUtility_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandMaintenance
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandMaintenance), resourceCulture);
    }
  }

  internal static Bitmap CommandMaintenance_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandMaintenance_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandMasterDetail
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandMasterDetail), resourceCulture);
    }
  }

  internal static Bitmap CommandMasterDetail_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandMasterDetail_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandNewObject
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandNewObject), resourceCulture);
    }
  }

  internal static Bitmap CommandNewObject_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandNewObject_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandNewSnapshot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandNewSnapshot), resourceCulture);
    }
  }

  internal static Bitmap CommandNewSnapshot_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandNewSnapshot_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandPivotTable
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandPivotTable), resourceCulture);
    }
  }

  internal static Bitmap CommandPivotTable_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandPivotTable_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandQueryBuilder
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandQueryBuilder), resourceCulture);
    }
  }

  internal static Bitmap CommandQueryBuilder_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandQueryBuilder_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandQueryProfiler
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandQueryProfiler), resourceCulture);
    }
  }

  internal static Bitmap CommandQueryProfiler_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandQueryProfiler_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandReport
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandReport), resourceCulture);
    }
  }

  internal static Bitmap CommandReport_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandReport_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandRestore
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandRestore), resourceCulture);
    }
  }

  internal static Bitmap CommandRestore_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandRestore_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandSchemaCompare
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandSchemaCompare), resourceCulture);
    }
  }

  internal static Bitmap CommandSchemaCompare_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandSchemaCompare_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandSchemaExport
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandSchemaExport), resourceCulture);
    }
  }

  internal static Bitmap CommandSchemaExport_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandSchemaExport_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandSchemaImport
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandSchemaImport), resourceCulture);
    }
  }

  internal static Bitmap CommandSchemaImport_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandSchemaImport_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandSecurityManager
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandSecurityManager), resourceCulture);
    }
  }

  internal static Bitmap CommandSecurityManager_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandSecurityManager_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandSecurityManager_hot1
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandSecurityManager_hot1), resourceCulture);
    }
  }

  internal static Bitmap CommandSecurityManager1
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandSecurityManager1), resourceCulture);
    }
  }

  internal static Bitmap CommandServerVariables
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandServerVariables), resourceCulture);
    }
  }

  internal static Bitmap CommandServerVariables_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandServerVariables_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandServerVariables_hot1
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandServerVariables_hot1), resourceCulture);
    }
  }

  internal static Bitmap CommandServerVariables1
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandServerVariables1), resourceCulture);
    }
  }

  internal static Bitmap CommandServiceManager
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandServiceManager), resourceCulture);
    }
  }

  internal static Bitmap CommandServiceManager_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandServiceManager_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandServiceManager_hot1
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandServiceManager_hot1), resourceCulture);
    }
  }

  internal static Bitmap CommandServiceManager1
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandServiceManager1), resourceCulture);
    }
  }

  internal static Bitmap CommandSessionManager
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandSessionManager), resourceCulture);
    }
  }

  internal static Bitmap CommandSessionManager_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandSessionManager_hot), resourceCulture);
    }
  }

  internal static Bitmap CommandSqlEditor
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandSqlEditor), resourceCulture);
    }
  }

  internal static Bitmap CommandSqlEditor_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (CommandSqlEditor_hot), resourceCulture);
    }
  }

  internal static Bitmap DatabaseSync
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (DatabaseSync), resourceCulture);
    }
  }

  internal static Bitmap DatabaseSync_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (DatabaseSync_hot), resourceCulture);
    }
  }

  internal static Bitmap DataPump
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (DataPump), resourceCulture);
    }
  }

  internal static Bitmap DataPump_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (DataPump_hot), resourceCulture);
    }
  }

  internal static Bitmap DbDesign
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (DbDesign), resourceCulture);
    }
  }

  internal static Bitmap DbDesign_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (DbDesign_hot), resourceCulture);
    }
  }

  internal static Bitmap SqlDev
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (SqlDev), resourceCulture);
    }
  }

  internal static Bitmap SqlDev_hot
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get
    {
      return (Bitmap) ResourceManager.GetObject(nameof (SqlDev_hot), resourceCulture);
    }
  }
}
