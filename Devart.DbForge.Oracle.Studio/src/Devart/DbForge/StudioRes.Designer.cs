using System.ComponentModel;
using System.Windows.Forms;


namespace Devart.DbForge
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), System.Diagnostics.DebuggerNonUserCodeAttribute(), System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  internal class StudioRes {
    
    private static System.Resources.ResourceManager resourceMan;
    
    private static System.Globalization.CultureInfo resourceCulture;
    
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal StudioRes() {
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Resources.ResourceManager ResourceManager {
      get {
        if (object.ReferenceEquals(resourceMan, null)) {
          System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Devart.DbForge.StudioRes", typeof(StudioRes).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Globalization.CultureInfo Culture {
      get {
        return resourceCulture;
      }
      set {
        resourceCulture = value;
      }
    }

    internal static string AppEnvGeneralOptions_chkShowSplash_Text {
      get {
        return ResourceManager.GetString("AppEnvGeneralOptions_chkShowSplash_Text", resourceCulture);
      }
    }
    
    internal static string AppEnvGeneralOptions_chkShowStatusBar_Text {
      get {
        return ResourceManager.GetString("AppEnvGeneralOptions_chkShowStatusBar_Text", resourceCulture);
      }
    }
    
    internal static string AppEnvGeneralOptions_lbDisplayRecent_Text {
      get {
        return ResourceManager.GetString("AppEnvGeneralOptions_lbDisplayRecent_Text", resourceCulture);
      }
    }
    
    internal static string AppEnvGeneralOptions_lbDisplayWindows_Text {
      get {
        return ResourceManager.GetString("AppEnvGeneralOptions_lbDisplayWindows_Text", resourceCulture);
      }
    }
    
    internal static string AppEnvGeneralOptions_lbMenuItems_Text {
      get {
        return ResourceManager.GetString("AppEnvGeneralOptions_lbMenuItems_Text", resourceCulture);
      }
    }
    
    internal static string AppEnvGeneralOptions_lbRecentlyUsed_Text {
      get {
        return ResourceManager.GetString("AppEnvGeneralOptions_lbRecentlyUsed_Text", resourceCulture);
      }
    }
    
    internal static string AppEnvGeneralOptions_lbSettings_Text {
      get {
        return ResourceManager.GetString("AppEnvGeneralOptions_lbSettings_Text", resourceCulture);
      }
    }
    
    internal static string StudioConnectionEditorForm_btCancel_Text {
      get {
        return ResourceManager.GetString("StudioConnectionEditorForm_btCancel_Text", resourceCulture);
      }
    }
    
    internal static string StudioConnectionEditorForm_btOK_Text {
      get {
        return ResourceManager.GetString("StudioConnectionEditorForm_btOK_Text", resourceCulture);
      }
    }
    
    internal static string StudioConnectionEditorForm_btHelp_Text {
      get {
        return ResourceManager.GetString("StudioConnectionEditorForm_btHelp_Text", resourceCulture);
      }
    }
    
    internal static string StudioConnectionEditorForm_btTestConnection_Text {
      get {
        return ResourceManager.GetString("StudioConnectionEditorForm_btTestConnection_Text", resourceCulture);
      }
    }
    
    internal static string StudioConnectionEditorForm_this_Text {
      get {
        return ResourceManager.GetString("StudioConnectionEditorForm_this_Text", resourceCulture);
      }
    }

    internal static string AppEnvGeneralOptions_lbStart_Text {
      get {
        return ResourceManager.GetString("AppEnvGeneralOptions_lbStart_Text", resourceCulture);
      }
    }
    
    internal static string StartPageControl_resourcesContent_Text {
      get {
        return ResourceManager.GetString("StartPageControl_resourcesContent_Text", resourceCulture);
      }
    }
    
    internal static string StartPageControl_workspaceContent_Text {
      get {
        return ResourceManager.GetString("StartPageControl_workspaceContent_Text", resourceCulture);
      }
    }
    
    internal static string StartPageControl_projectsContent_Text {
      get {
        return ResourceManager.GetString("StartPageControl_projectsContent_Text", resourceCulture);
      }
    }
    
    internal static string StartPageControl_documentationContent_Text {
      get {
        return ResourceManager.GetString("StartPageControl_documentationContent_Text", resourceCulture);
      }
    }
    
    internal static string StartPageControl_filesContent_Text {
      get {
        return ResourceManager.GetString("StartPageControl_filesContent_Text", resourceCulture);
      }
    }
    
    internal static string StartPageControl_queriesContent_Text {
      get {
        return ResourceManager.GetString("StartPageControl_queriesContent_Text", resourceCulture);
      }
    }
    
    internal static string WorkspaceControl_lbStart_Text {
      get {
        return ResourceManager.GetString("WorkspaceControl_lbStart_Text", resourceCulture);
      }
    }
  }
}
