/*
 * Options page for general environment settings. LoadToControls opens edit sessions on the
 * "Document" and "Shell" option groups and copies their values into check boxes. ApplyChanges
 * writes the boxes back and commits both groups. LoadToControls must run first, since it sets the
 * group fields that ApplyChanges and DiscardChanges use. Two pin settings are stored as the
 * inverse of their check boxes, and the second pin box is enabled only while the first is checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Devart.Shell;
using Devart.Shell.Utils;

namespace Devart.DbForge
{
  public class EnvGeneralOptions : Devart.Shell.Controls.BaseOptionsControl
  {
    protected System.Windows.Forms.Label label6;
    protected Devart.Shell.Controls.LineControl lbSettingsPan;
    protected DevExpress.XtraEditors.CheckEdit chkStopOnError;
    protected DevExpress.XtraEditors.CheckEdit chkPinDocumentsByDefault;
    protected DevExpress.XtraEditors.CheckEdit chkPinDocumentsDbSourceObject;
    protected DevExpress.XtraEditors.CheckEdit chkCheckUpdatesOnStartup;
    protected IOptionGroup shellOptionGroup;
    
    /// <summary>
    /// Edit session for the "Document" group; when StartEditGroup returns null, every Document
    /// read, write and commit is skipped.
    /// </summary>
    private IOptionGroup options;	//local options
    private System.ComponentModel.IContainer components;

    public EnvGeneralOptions()
    {
      InitializeComponent();
	    LocalizeControl();

      // The designer hides the update check box, and it is shown only for these two IDE types.
      if (ServiceManager.Shell.IdeType == IdeType.Standalone || ServiceManager.Shell.IdeType == IdeType.VisualStudio )
      {
        chkCheckUpdatesOnStartup.Visible = true;
      }
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    
    public override string HelpKeyword
    {
      get
      {
        return CommonHelpKeywords.OptionsEnvironment;
      }
    }

    public override void LoadToControls()
    {
      options = ServiceManager.Options.StartEditGroup("Document");
      if (options != null)
      {
        chkStopOnError.Checked = (bool)options.GetValue("StopOnError");
        // The stored value is the inverse of the box: PinDocumentByDefault false gives a checked
        // box. The dependent box is enabled to match before its own inverted value is loaded.
        chkPinDocumentsByDefault.Checked = !((bool)options.GetValue("PinDocumentByDefault"));
        chkPinDocumentsDbSourceObject.Enabled = chkPinDocumentsByDefault.Checked;
        chkPinDocumentsDbSourceObject.Checked = !((bool)options.GetValue("PinDocumentDbSourceObject"));
      }
      else
      {
        // Without a Document group the three boxes stay visible but cannot be edited.
        chkStopOnError.Enabled = false;
        chkPinDocumentsByDefault.Enabled = false;
        chkPinDocumentsDbSourceObject.Enabled = false;
      }

      // The Shell group is read with no null check, so it must be available whenever this page
      // loads.
      shellOptionGroup = ServiceManager.Options.StartEditGroup("Shell");
      chkCheckUpdatesOnStartup.Checked = (bool)shellOptionGroup.GetValue("CheckUpdatesOnStartup");
    }

    public override void ApplyChanges()
    {
      if (options != null)
      {
        options.SetValue("StopOnError", chkStopOnError.Checked);
        // Inverts again, so a checked box stores false; FinishEditGroup with true commits the
        // session opened in LoadToControls.
        options.SetValue("PinDocumentByDefault", !chkPinDocumentsByDefault.Checked);
        options.SetValue("PinDocumentDbSourceObject", !chkPinDocumentsDbSourceObject.Checked);
        ServiceManager.Options.FinishEditGroup("Document", true);
      }

      shellOptionGroup.SetValue("CheckUpdatesOnStartup", chkCheckUpdatesOnStartup.Checked);
      ServiceManager.Options.FinishEditGroup("Shell", true);
    }

    public override void DiscardChanges()
    {
      base.DiscardChanges();
      // Ends the Document edit session without saving, but only if LoadToControls opened one.
      if (options != null)
      {
        ServiceManager.Options.FinishEditGroup("Document", false);
      }
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
			this.label6 = new System.Windows.Forms.Label();
			this.lbSettingsPan = new Devart.Shell.Controls.LineControl();
			this.chkStopOnError = new DevExpress.XtraEditors.CheckEdit();
			this.chkPinDocumentsByDefault = new DevExpress.XtraEditors.CheckEdit();
			this.chkPinDocumentsDbSourceObject = new DevExpress.XtraEditors.CheckEdit();
			this.chkCheckUpdatesOnStartup = new DevExpress.XtraEditors.CheckEdit();
			this.SuspendLayout();
			// 
			// label6
			// 
      this.label6.AutoSize = true;
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(8, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(45, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "Settings";
			// 
			// lbSettingsPan
			// 
			this.lbSettingsPan.Location = new System.Drawing.Point(52, 6);
			this.lbSettingsPan.Name = "lbSettingsPan";
			this.lbSettingsPan.Size = new System.Drawing.Size(352, 2);
			// 
			// chkStopOnError
			// 
			this.chkStopOnError.Location = new System.Drawing.Point(16, 24);
			this.chkStopOnError.Name = "chkStopOnError";
			this.chkStopOnError.Properties.AutoWidth = true;
			this.chkStopOnError.TabIndex = 1;
			this.chkStopOnError.Text = "Stop script &execution on the first error";
			// 
			// chkPinDocumentsByDefault
			// 
			this.chkPinDocumentsByDefault.Location = new System.Drawing.Point(16, 45);
			this.chkPinDocumentsByDefault.Name = "chkPinDocumentsByDefault";
			this.chkPinDocumentsByDefault.Properties.AutoWidth = true;
			this.chkPinDocumentsByDefault.TabIndex = 3;
			this.chkPinDocumentsByDefault.Text = "&Open object editors in the same window";
			this.chkPinDocumentsByDefault.CheckedChanged += new System.EventHandler(this.chkPinDocumentsByDefault_CheckedChanged);
			// 
			// chkPinDocumentsDbSourceObject
			// 
			this.chkPinDocumentsDbSourceObject.Location = new System.Drawing.Point(32, 66);
			this.chkPinDocumentsDbSourceObject.Name = "chkPinDocumentsDbSourceObject";
			this.chkPinDocumentsDbSourceObject.Properties.AutoWidth = true;
			this.chkPinDocumentsDbSourceObject.TabIndex = 4;
			this.chkPinDocumentsDbSourceObject.Text = "O&pen source objects in the same window";
			// 
			// chkCheckUpdatesOnStartup
			// 
			this.chkCheckUpdatesOnStartup.Location = new System.Drawing.Point(16, 87);
			this.chkCheckUpdatesOnStartup.Name = "chkCheckUpdatesOnStartup";
			this.chkCheckUpdatesOnStartup.Size = new System.Drawing.Size(300, 18);
			this.chkCheckUpdatesOnStartup.TabIndex = 5;
			this.chkCheckUpdatesOnStartup.Text = "&Check updates on startup once a week";
			this.chkCheckUpdatesOnStartup.Visible = false;
			// 
			// EnvGeneralOptions
			// 
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.label6,
                                                                  this.chkStopOnError,
                                                                  this.chkPinDocumentsByDefault,
                                                                  this.chkPinDocumentsDbSourceObject,
                                                                  this.lbSettingsPan,
                                                                  this.chkCheckUpdatesOnStartup});
			this.Name = "EnvGeneralOptions";
			this.ResumeLayout(false);

    }
    #endregion

    #region Locallization
    private void LocalizeControl()
    {
      this.label6.Text = CommonServicesRes.EnvGeneralOptions_label6_Text;
			this.chkStopOnError.Text = CommonServicesRes.EnvGeneralOptions_chkStopOnError_Text;
			this.chkPinDocumentsByDefault.Text = CommonServicesRes.EnvGeneralOptions_chkPinDocumentsByDefault_Text;
			this.chkPinDocumentsDbSourceObject.Text = CommonServicesRes.EnvGeneralOptions_chkPinDocumentsDbSourceObject_Text;
      this.chkCheckUpdatesOnStartup.Text = CommonServicesRes.EnvGeneralOptions_chkCheckUpdatesOnStartup_Text;
    }
    #endregion

    #region Events
    /// <summary>
    /// Also runs when LoadToControls sets the parent box, so the sub-option stays enabled only
    /// while the parent is checked.
    /// </summary>
    private void chkPinDocumentsByDefault_CheckedChanged(object sender, EventArgs e)
    {
      chkPinDocumentsDbSourceObject.Enabled = chkPinDocumentsByDefault.Checked;
    }

    #endregion
  }
}
