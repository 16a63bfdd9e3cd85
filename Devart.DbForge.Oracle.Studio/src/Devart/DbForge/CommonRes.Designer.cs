using System.ComponentModel;
using System.Windows.Forms;

namespace Devart.DbForge
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), System.Diagnostics.DebuggerNonUserCodeAttribute(), System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  internal class CommonRes 
  {
    private static System.Resources.ResourceManager resourceMan;
    
    private static System.Globalization.CultureInfo resourceCulture;
    
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal CommonRes() {
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Resources.ResourceManager ResourceManager 
    {
      get 
      {
        if (object.ReferenceEquals(resourceMan, null)) 
        {
          System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Devart.DbForge.CommonRes", typeof(CommonRes).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Globalization.CultureInfo Culture 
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

    internal static string DatabaseDestinationControl_lbSchema_Text {
      get {
        return ResourceManager.GetString("DatabaseDestinationControl_lbSchema_Text", resourceCulture);
      }
    }
    
    internal static string DestinationChooseControl_lbType_Text {
      get {
        return ResourceManager.GetString("DestinationChooseControl_lbType_Text", resourceCulture);
      }
    }
    
    internal static string DestinationControl_btEdit_Text {
      get {
        return ResourceManager.GetString("DestinationControl_btEdit_Text", resourceCulture);
      }
    }
    
    internal static string DestinationControl_btNew_Text {
      get {
        return ResourceManager.GetString("DestinationControl_btNew_Text", resourceCulture);
      }
    }
    
    internal static string DestinationControl_lbConnection_Text {
      get {
        return ResourceManager.GetString("DestinationControl_lbConnection_Text", resourceCulture);
      }
    }

    internal static string DestinationControl_lbServerVersion_Text {
      get {
        return ResourceManager.GetString("DestinationControl_lbServerVersion_Text", resourceCulture);
      }
    }
    
    internal static string ProjectDestinationControl_lbInfo_Text {
      get {
        return ResourceManager.GetString("ProjectDestinationControl_lbInfo_Text", resourceCulture);
      }
    }
    
    internal static string ProjectDestinationControl_lbProject_Text {
      get {
        return ResourceManager.GetString("ProjectDestinationControl_lbProject_Text", resourceCulture);
      }
    }
    
    internal static string ScriptDestinationControl_btBrowse_Text {
      get {
        return ResourceManager.GetString("ScriptDestinationControl_btBrowse_Text", resourceCulture);
      }
    }
    
    internal static string ScriptDestinationControl_chkIncludeSubfolders_Text {
      get {
        return ResourceManager.GetString("ScriptDestinationControl_chkIncludeSubfolders_Text", resourceCulture);
      }
    }
    
    internal static string ScriptDestinationControl_gbDefaultSettings_Text {
      get {
        return ResourceManager.GetString("ScriptDestinationControl_gbDefaultSettings_Text", resourceCulture);
      }
    }
    
    internal static string ScriptDestinationControl_lbCollation_Text {
      get {
        return ResourceManager.GetString("ScriptDestinationControl_lbCollation_Text", resourceCulture);
      }
    }
    
    internal static string ScriptDestinationControl_lbFolder_Text {
      get {
        return ResourceManager.GetString("ScriptDestinationControl_lbFolder_Text", resourceCulture);
      }
    }
    
    internal static string ScriptDestinationControl_lbVersion_Text {
      get {
        return ResourceManager.GetString("ScriptDestinationControl_lbVersion_Text", resourceCulture);
      }
    }
    
    internal static string SnapshotDestinationControl_btBrowse_Text {
      get {
        return ResourceManager.GetString("SnapshotDestinationControl_btBrowse_Text", resourceCulture);
      }
    }
    
    internal static string SnapshotDestinationControl_btNew_Text {
      get {
        return ResourceManager.GetString("SnapshotDestinationControl_btNew_Text", resourceCulture);
      }
    }
    
    internal static string SnapshotDestinationControl_lbCreated_Text {
      get {
        return ResourceManager.GetString("SnapshotDestinationControl_lbCreated_Text", resourceCulture);
      }
    }
    
    internal static string SnapshotDestinationControl_lbDatabase_Text {
      get {
        return ResourceManager.GetString("SnapshotDestinationControl_lbDatabase_Text", resourceCulture);
      }
    }
    
    internal static string SnapshotDestinationControl_lbServer_Text {
      get {
        return ResourceManager.GetString("SnapshotDestinationControl_lbServer_Text", resourceCulture);
      }
    }
    
    internal static string SnapshotDestinationControl_lbServerVersion_Text {
      get {
        return ResourceManager.GetString("SnapshotDestinationControl_lbServerVersion_Text", resourceCulture);
      }
    }
    
    internal static string SnapshotDestinationControl_lbSnapshot_Text {
      get {
        return ResourceManager.GetString("SnapshotDestinationControl_lbSnapshot_Text", resourceCulture);
      }
    }
    
    internal static string SourceTargetControl_btCopySourceToTarget_Text {
      get {
        return ResourceManager.GetString("SourceTargetControl_btCopySourceToTarget_Text", resourceCulture);
      }
    }
    
    internal static string SourceTargetControl_btCopyTargetToSource_Text {
      get {
        return ResourceManager.GetString("SourceTargetControl_btCopyTargetToSource_Text", resourceCulture);
      }
    }
    
    internal static string TableDestinationControl_rbNewTable_Text {
      get {
        return ResourceManager.GetString("TableDestinationControl_rbNewTable_Text", resourceCulture);
      }
    }
    
    internal static string TableDestinationControl_rbTable_Text {
      get {
        return ResourceManager.GetString("TableDestinationControl_rbTable_Text", resourceCulture);
      }
    }
    
    internal static string TableDestinationControl_waitControl_Text {
      get {
        return ResourceManager.GetString("TableDestinationControl_waitControl_Text", resourceCulture);
      }
    }
  }
}
