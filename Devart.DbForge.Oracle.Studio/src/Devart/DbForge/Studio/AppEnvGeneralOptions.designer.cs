using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Devart;
using Devart.Shell;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Devart.DbForge.Studio
{
    public class AppEnvGeneralOptions : EnvGeneralOptions
    {
        private Label lbStart;
        private ComboBoxEdit cbStart;
        private Label lbSettings;
        private Label lbDisplayRecent;
        private CheckEdit chkShowStatusBar;
        private CheckEdit chkShowSplash;
        private Label lbDisplayWindows;
        private TextEdit edWindowMenuItemsCount;
        private TextEdit edMruItemsCount;
        private Label lbMenuItems;
        private Label lbRecentlyUsed;
        private IContainer components;

        public AppEnvGeneralOptions() : base()
        {
            InitializeComponent();
            SetLocalizedStrings();
            cbStart.Properties.Items.Add(new EnumWrapper(StartupAction.ShowStartPage, StudioSR.StartPageShowStartPage));
            cbStart.Properties.Items.Add(new EnumWrapper(StartupAction.CreateSql, StudioSR.StartPageCreateSql));
            cbStart.Properties.Items.Add(new EnumWrapper(StartupAction.ShowEmpty, StudioSR.StartPageShowEmpty));
            cbStart.SelectedIndex = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void LoadToControls()
        {
            base.LoadToControls();
            chkShowStatusBar.Checked = (bool)shellOptionGroup.GetValue("ShowStatusBar");
            chkShowSplash.Checked = (bool)shellOptionGroup.GetValue("ShowSplash");
            edWindowMenuItemsCount.Text = shellOptionGroup.GetValue("WindowMenuItemsCount").ToString();
            edMruItemsCount.Text = shellOptionGroup.GetValue("MruItemsCount").ToString();

            if (cbStart.Properties.Items.Count <= 1)
            {
                cbStart.Enabled = false;
                lbStart.Enabled = false;
            }
            else
            {
                StartupAction action = (StartupAction)shellOptionGroup.GetValue("StartupAction");
                int i;

                for (i = 0; i < cbStart.Properties.Items.Count; i++)
                {
                    if (((EnumWrapper)cbStart.Properties.Items[i]).Value == action)
                        break;
                }
                if (i < cbStart.Properties.Items.Count)
                    cbStart.SelectedIndex = i;
                else
                    cbStart.SelectedIndex = -1;
            }
        }

        public override void ApplyChanges()
        {
            shellOptionGroup.SetValue("ShowStatusBar", chkShowStatusBar.Checked);
            shellOptionGroup.SetValue("ShowSplash", chkShowSplash.Checked);
            int windowMenuItemsCount = Convert.ToInt32(edWindowMenuItemsCount.Text);
            int mruItemsCount = Convert.ToInt32(edMruItemsCount.Text);

            if (windowMenuItemsCount >= 1 && windowMenuItemsCount <= 24 && mruItemsCount >= 1 && mruItemsCount <= 24)
            {
                shellOptionGroup.SetValue("WindowMenuItemsCount", windowMenuItemsCount);
                shellOptionGroup.SetValue("MruItemsCount", mruItemsCount);
            }
            if (cbStart.Enabled)
            {
                StartupAction? action = null;

                if (cbStart.SelectedIndex >= 0 && cbStart.SelectedIndex < cbStart.Properties.Items.Count)
                    action = (StartupAction) ((EnumWrapper) cbStart.Properties.Items[cbStart.SelectedIndex]).Value;
                if (action != null)
                    shellOptionGroup.SetValue("StartupAction", (object)action);
            }

            base.ApplyChanges();
        }

        public override void DiscardChanges()
        {
            base.DiscardChanges();
            ServiceManager.Options.FinishEditGroup("Shell", false);
        }

        public override void ValidateControls()
        {
            base.ValidateControls();

            try
            {
                int windowMenuItemsCount = Convert.ToInt32(edWindowMenuItemsCount.Text);
                if (windowMenuItemsCount < 1 || windowMenuItemsCount > 24)
                    throw new Exception(StudioSR.InvalidMruCount);

                int mruItemsCount = Convert.ToInt32(edMruItemsCount.Text);
                if (mruItemsCount < 1 || mruItemsCount > 24)
                    throw new Exception(StudioSR.InvalidMruCount);
            }
            catch (Exception)
            {
                throw new Exception(StudioSR.InvalidMruCount);
            }
        }

        private void InitializeComponent()
        {
            this.lbStart = new System.Windows.Forms.Label();
            this.cbStart = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkShowStatusBar = new DevExpress.XtraEditors.CheckEdit();
            this.chkShowSplash = new DevExpress.XtraEditors.CheckEdit();
            this.lbMenuItems = new System.Windows.Forms.Label();
            this.lbRecentlyUsed = new System.Windows.Forms.Label();
            this.lbSettings = new System.Windows.Forms.Label();
            this.edWindowMenuItemsCount = new DevExpress.XtraEditors.TextEdit();
            this.edMruItemsCount = new DevExpress.XtraEditors.TextEdit();
            this.lbDisplayWindows = new System.Windows.Forms.Label();
            this.lbDisplayRecent = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cbStart.Properties)).BeginInit();
            this.SuspendLayout();

            this.chkPinDocumentsByDefault.Location = new System.Drawing.Point(16, 148);
            this.chkPinDocumentsByDefault.TabIndex = 9;
            this.chkPinDocumentsDbSourceObject.Location = new System.Drawing.Point(32, 169);
            this.chkPinDocumentsDbSourceObject.TabIndex = 10;
            
            this.chkCheckUpdatesOnStartup.Location = new System.Drawing.Point(16, 64);
            this.chkCheckUpdatesOnStartup.Size = new System.Drawing.Size(300, 18);
            this.chkCheckUpdatesOnStartup.Visible = true;
            this.chkCheckUpdatesOnStartup.TabIndex = 4;
            
            // 
            // chkShowStatusBar
            // 
            this.chkShowStatusBar.Location = new System.Drawing.Point(16, 127);
            this.chkShowStatusBar.Name = "chkShowStatusBar";
            this.chkShowStatusBar.Size = new System.Drawing.Size(300, 18);
            this.chkShowStatusBar.TabIndex = 8;
            this.chkShowStatusBar.Text = "Show &status bar";
            // 
            // chkShowSplash
            // 
            this.chkShowSplash.Location = new System.Drawing.Point(16, 85);
            this.chkShowSplash.Name = "chkShowSplash";
            this.chkShowSplash.Size = new System.Drawing.Size(300, 18);
            this.chkShowSplash.TabIndex = 5;
            this.chkShowSplash.Text = "Show s&plash screen on startup";
            // 
            // lbMenuItems
            // 
            this.lbMenuItems.AutoSize = true;
            this.lbMenuItems.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbMenuItems.Location = new System.Drawing.Point(138, 203);
            this.lbMenuItems.Name = "lbMenuItems";
            this.lbMenuItems.TabIndex = 11;
            this.lbMenuItems.Text = "&items in window menu";
            // 
            // lbRecentlyUsed
            // 
            this.lbRecentlyUsed.AutoSize = true;
            this.lbRecentlyUsed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbRecentlyUsed.Location = new System.Drawing.Point(138, 241);
            this.lbRecentlyUsed.Name = "lbRecentlyUsed";
            this.lbRecentlyUsed.TabIndex = 14;
            this.lbRecentlyUsed.Text = "&items in &recently used list";
            // 
            // lbSettings
            // 
            this.lbSettings.AutoSize = true;
            this.lbSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbSettings.Location = new System.Drawing.Point(8, 0);
            this.lbSettings.Name = "lbSettings";
            this.lbSettings.TabIndex = 0;
            this.lbSettings.Text = "Settin&gs";
            // 
            // edWindowMenuItemsCount
            // 
            this.edWindowMenuItemsCount.Location = new System.Drawing.Point(96, 199);
            this.edWindowMenuItemsCount.Name = "edWindowMenuItemsCount";
            this.edWindowMenuItemsCount.Size = new System.Drawing.Size(32, 21);
            this.edWindowMenuItemsCount.TabIndex = 12;
            this.edWindowMenuItemsCount.Text = "";
            // 
            // edMruItemsCount
            // 
            this.edMruItemsCount.Location = new System.Drawing.Point(96, 237);
            this.edMruItemsCount.Name = "edMruItemsCount";
            this.edMruItemsCount.Size = new System.Drawing.Size(32, 21);
            this.edMruItemsCount.TabIndex = 15;
            this.edMruItemsCount.Text = "";
            // 
            // lbDisplayWindows
            // 
            this.lbDisplayWindows.AutoSize = true;
            this.lbDisplayWindows.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbDisplayWindows.Location = new System.Drawing.Point(16, 203);
            this.lbDisplayWindows.Name = "lbDisplayWindows";
            this.lbDisplayWindows.TabIndex = 13;
            this.lbDisplayWindows.Text = "Display";
            // 
            // lbDisplayRecent
            // 
            this.lbDisplayRecent.AutoSize = true;
            this.lbDisplayRecent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbDisplayRecent.Location = new System.Drawing.Point(16, 241);
            this.lbDisplayRecent.Name = "lbDisplayRecent";
            this.lbDisplayRecent.TabIndex = 16;
            this.lbDisplayRecent.Text = "Display";
            // 
            // lbStart
            // 
            this.lbStart.AutoSize = true;
            this.lbStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbStart.Location = new System.Drawing.Point(14, 18);
            this.lbStart.Name = "lbStart";
            this.lbStart.Size = new System.Drawing.Size(56, 16);
            this.lbStart.TabIndex = 2;
            this.lbStart.Text = "At start&up:";
            // 
            // cbStart
            // 
            this.cbStart.Location = new System.Drawing.Point(16, 32);
            this.cbStart.Name = "cbStart";
            this.cbStart.Size = new System.Drawing.Size(240, 21);
            this.cbStart.TabIndex = 3;
            this.cbStart.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.cbStart.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.chkStopOnError.Location = new System.Drawing.Point(16, 106);
            this.chkStopOnError.TabIndex = 6;
            
            this.Controls.AddRange(new System.Windows.Forms.Control[]
            {
                this.lbRecentlyUsed,
                this.lbMenuItems,
                this.edMruItemsCount,
                this.edWindowMenuItemsCount,
                this.lbSettings,
                this.chkShowStatusBar,
                this.chkShowSplash,
                this.lbDisplayWindows,
                this.lbDisplayRecent,
                this.cbStart,
                this.lbStart,
            });
            this.Name = "AppEnvGeneralOptions";
            ((System.ComponentModel.ISupportInitialize)(this.cbStart.Properties)).EndInit();
            this.Size = new System.Drawing.Size(434, 313);
            this.ResumeLayout(false);
        }

        private void SetLocalizedStrings()
        {
            chkShowStatusBar.Text = StudioRes.AppEnvGeneralOptions_chkShowStatusBar_Text;
            chkShowSplash.Text = StudioRes.AppEnvGeneralOptions_chkShowSplash_Text;
            lbMenuItems.Text = StudioRes.AppEnvGeneralOptions_lbMenuItems_Text;
            lbRecentlyUsed.Text = StudioRes.AppEnvGeneralOptions_lbRecentlyUsed_Text;
            lbSettings.Text = StudioRes.AppEnvGeneralOptions_lbSettings_Text;
            lbDisplayWindows.Text = StudioRes.AppEnvGeneralOptions_lbDisplayWindows_Text;
            lbDisplayRecent.Text = StudioRes.AppEnvGeneralOptions_lbDisplayRecent_Text;
            lbStart.Text = StudioRes.AppEnvGeneralOptions_lbStart_Text;
        }

        private class EnumWrapper
        {
            private StartupAction value;
            private string caption;

            public EnumWrapper(StartupAction value, string caption)
            {
                this.value = value;
                this.caption = caption;
            }

            public StartupAction Value
            {
                get { return value; }
            }

            public override string ToString()
            {
                return caption;
            }
        }
    }
}
