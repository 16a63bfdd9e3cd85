/*
 * Edits an Oracle user's settings on one page of the user editor, and loads the server's profile
 * list only when the user first opens that list. LoadToControlsInternal copies an OracleUser into
 * the controls and sets which ones are visible or enabled. Each event handler writes its control's
 * value back to LocalObject and sets WasChanged, but only while the base Loading flag is clear.
 * Typing in either password box sets passwordChanged, which AfterApplyChanges reads to clear
 * PasswordExpired. The profilesLoaded flag is reset on every load, so the next time the profile
 * list opens it is filled again from the hierarchy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Devart.DbForge;
using Devart.DbForge.DbObjects;
using Devart.DbForge.DbObjects.Oracle;
using Devart.DbForge.Oracle;
using Devart.DbForge.Security;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace OracleUserEditors
{
    /// <summary>
    /// Represents a page from the Oracle User editor.
    /// </summary>
    internal class OracleUserEditorPage : DbUserEditorPage
    {
        private LabelControl lbTablespaceDefault;
        private LabelControl lbTablespaceTemporary;
        private ComboBoxEdit cbTablespacesDefault;
        private ComboBoxEdit cbTablespacesTemporary;
        private IContainer components;
        private ComboBoxEdit cbAuthentication;
        private CheckEdit chkExpired;
        private CheckEdit chkLocked;
        private LabelControl lbProfile;
        private ComboBoxEdit cbProfile;
        private TextEdit edExternal;
        private LabelControl lbExternal;
        private LabelControl lbAuthentication;

        /// <summary>
        /// False after each load until the profile list has been opened and filled; set to true
        /// even if filling it fails, so it is not retried until the next load.
        /// </summary>
        private bool profilesLoaded;
        /// <summary>
        /// Cleared on each load and set by text edits in either password box; AfterApplyChanges
        /// reads it.
        /// </summary>
        private bool passwordChanged;

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public OracleUserEditorPage()
        {
            InitializeComponent();
            ApplyLocalization();
            // Extra left offset for the input column: 80 for a Russian UI, otherwise 28 with large
            // system fonts, otherwise 0, which keeps the designer layout.
            int value = 0;
            if (string.Compare(ServiceManager.Shell.LocaleInfo.TwoLetterISOLanguageName, "ru", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                value = 80;
            }
            else if (WinUtils.SystemHasLargeFonts)
            {
                value = 28;
            }
            if (value != 0)
            {
                // Chained assignment gives every input the same left edge; from the designer's 145
                // and an offset of 80, all of them move to 225. Labels keep their positions.
                edPrivilegeGroupName.Left = cbAuthentication.Left = edPassword.Left = edConfirmPassword.Left = edExternal.Left = cbTablespacesDefault.Left = cbTablespacesTemporary.Left = cbProfile.Left = chkExpired.Left = chkLocked.Left = edPrivilegeGroupName.Left + value;
            }
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public override void AfterApplyChanges()
        {
            base.AfterApplyChanges();
            // Once a password typed here has been applied, the local copy is marked not expired;
            // the next load then shows the box unchecked and enabled again.
            if (passwordChanged)
            {
                ((OracleUser)LocalObject).PasswordExpired = false;
            }
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void LoadToControlsInternal(DbObject inputDbObject)
        {
            var oracleUser = inputDbObject as OracleUser;
            // Objects that are not Oracle users are ignored, and the base load is skipped too.
            if (oracleUser == null)
            {
                return;
            }

            base.LoadToControlsInternal(inputDbObject);
            // Only password edits made after this load should count.
            passwordChanged = false;

            // Public users are shown read-only: most of the enabling below depends on this flag.
            bool isLocal = !oracleUser.IsPublic;
            // Server support for this property adds the Global option and controls whether the
            // locked, external-name and expired controls can be used.
            bool originalPassword = oracleUser.ServerInformation.IsPropertySupported("SupportsUserAuthentication");

            // Quotes are stripped from the object's own Name before the converter quotes it again,
            // so the box shows the converter's form.
            if (NameConverter.IsQuoted(inputDbObject.Name))
            {
                inputDbObject.Name = NameConverter.ClearQuotes(inputDbObject.Name);
            }
            edPrivilegeGroupName.Text = nameConverter.Validate(inputDbObject.Name, ValidateOptions.ForceParse | ValidateOptions.Quote);
            // A name can be edited only for a local user that is not yet created.
            edPrivilegeGroupName.Enabled = isLocal && LocalObject.IsNotCreated;

            cbAuthentication.Properties.Items.Clear();
            cbAuthentication.Properties.Items.Add(OracleSR.Authentication_Database);
            cbAuthentication.Properties.Items.Add(OracleSR.Authentication_External);
            if (originalPassword)
            {
                cbAuthentication.Properties.Items.Add(OracleSR.Authentication_Global);
            }
            // The enum value minus one picks the item, so enum value 1 selects index 0, the first
            // item added; public users get -1, which means no selection.
            cbAuthentication.SelectedIndex = isLocal ? (int)oracleUser.Authentication - 1 : -1;

            // If reading the tablespaces fails, the error is reported and loading goes on with
            // empty lists.
            try
            {
                var tablespaces = ((OracleSecurity)Hierarchy.GetProperty("SecurityObject")).Tablespaces;
                cbTablespacesDefault.Properties.Items.Clear();
                cbTablespacesTemporary.Properties.Items.Clear();
                if (tablespaces != null)
                {
                    foreach (string tablespace in tablespaces)
                    {
                        cbTablespacesDefault.Properties.Items.Add(tablespace);
                        cbTablespacesTemporary.Properties.Items.Add(tablespace);
                    }
                }
            }
            catch (Exception exception)
            {
                ServiceManager.HandleException(this, exception);
            }
            // IndexOf gives -1 when the user's tablespace is not in the list, which leaves the
            // combo with no selection.
            cbTablespacesDefault.SelectedIndex = cbTablespacesDefault.Properties.Items.IndexOf(oracleUser.DefaultTablespace);
            // Both combos were filled by the same loop, so an index found in the default list also
            // fits the temporary list.
            cbTablespacesTemporary.SelectedIndex = cbTablespacesDefault.Properties.Items.IndexOf(oracleUser.TemporaryTablespace);
            // Until the list is first opened, the profile combo holds only the user's current
            // profile.
            profilesLoaded = false;
            cbProfile.Properties.Items.Clear();
            cbProfile.Properties.Items.Add(oracleUser.Profile);
            cbProfile.SelectedIndex = 0;
            edExternal.Text = oracleUser.ExternalName;
            chkExpired.Checked = oracleUser.PasswordExpired;
            // The expired flag can be set here but not cleared: the box is disabled once the
            // password has expired.
            chkExpired.Enabled = isLocal && !oracleUser.PasswordExpired;
            chkLocked.Checked = oracleUser.AccountLocked;
            edPassword.Visible = lbPassword.Visible = oracleUser.Authentication != Authentications.External;
            edExternal.Visible = lbExternal.Visible = oracleUser.Authentication == Authentications.External;
            // Password boxes are hidden for External authentication and can be edited only for
            // local users with Database authentication.
            edConfirmPassword.Enabled = lbConfirmPassword.Enabled = (edPassword.Enabled = lbPassword.Enabled = isLocal && oracleUser.Authentication == Authentications.Database);
            // This line comes before the next one, which overrides the external-name controls set
            // here.
            lbName.Enabled = lbTablespaceDefault.Enabled = lbTablespaceTemporary.Enabled = cbTablespacesDefault.Enabled = cbTablespacesTemporary.Enabled = cbAuthentication.Enabled = lbProfile.Enabled = cbProfile.Enabled = edExternal.Enabled = lbExternal.Enabled = lbAuthentication.Enabled = isLocal;
            // The external-name controls therefore also need server support, not just a local
            // user.
            chkLocked.Enabled = lbExternal.Enabled = edExternal.Enabled = isLocal && originalPassword;
            // Keeps the local, not-yet-expired rule from above and adds the server-support
            // condition.
            chkExpired.Enabled &= originalPassword;
        }

        /// <summary>
        /// Initializes <see cref="DevExpress.XtraEditors.ComboBoxEdit"/>, <see cref="DevExpress.XtraEditors.LabelControl"/>, <see cref="DevExpress.XtraEditors.CheckEdit"/> and other components on the form.
        /// </summary>
        private void InitializeComponent()
        {
            lbTablespaceDefault = new LabelControl();
            lbTablespaceTemporary = new LabelControl();
            cbTablespacesDefault = new ComboBoxEdit();
            cbTablespacesTemporary = new ComboBoxEdit();
            chkExpired = new CheckEdit();
            chkLocked = new CheckEdit();
            cbAuthentication = new ComboBoxEdit();
            lbProfile = new LabelControl();
            cbProfile = new ComboBoxEdit();
            edExternal = new TextEdit();
            lbExternal = new LabelControl();
            lbAuthentication = new LabelControl();
            ((ISupportInitialize)(cbAuthentication.Properties)).BeginInit();
            ((ISupportInitialize)(cbTablespacesDefault.Properties)).BeginInit();
            ((ISupportInitialize)(cbTablespacesTemporary.Properties)).BeginInit();
            ((ISupportInitialize)(cbProfile.Properties)).BeginInit();
            SuspendLayout();
            //
            // edConfirmPassword
            //
            edConfirmPassword.Location = new Point(145, 104);
            edConfirmPassword.Name = "edConfirmPassword";
            edConfirmPassword.Size = new Size(256, 20);
            edConfirmPassword.TabIndex = 7;
            edConfirmPassword.TextChanged += new EventHandler(edPassword_TextChanged);
            //
            // lbConfirmPassword
            //
            lbConfirmPassword.Location = new Point(16, 108);
            lbConfirmPassword.Name = "lbConfirmPassword";
            lbConfirmPassword.TabIndex = 6;
            //
            // edPassword
            //
            edPassword.Location = new Point(145, 72);
            edPassword.Name = "edPassword";
            edPassword.Size = new Size(256, 20);
            edPassword.TabIndex = 5;
            edPassword.TextChanged += new EventHandler(edPassword_TextChanged);
            lbPassword.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            //
            // lbPassword
            //
            lbPassword.Location = new Point(16, 76);
            lbPassword.Name = "lbPassword";
            lbPassword.TabIndex = 4;
            //
            // edPrivilegeGroupName
            //
            edPrivilegeGroupName.Location = new Point(145, 8);
            edPrivilegeGroupName.Name = "edPrivilegeGroupName";
            edPrivilegeGroupName.Size = new Size(256, 20);
            //
            // lbName
            //
            lbName.Name = "lbName";
            //
            // lbTablespaceDefault
            //
            lbTablespaceDefault.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            lbTablespaceDefault.Location = new Point(16, 140);
            lbTablespaceDefault.Name = "lbTablespaceDefault";
            lbTablespaceDefault.Size = new Size(135, 32);
            lbTablespaceDefault.TabIndex = 8;
            //
            // lbTablespaceTemporary
            //
            lbTablespaceTemporary.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            lbTablespaceTemporary.Location = new Point(16, 172);
            lbTablespaceTemporary.Name = "lbTablespaceTemporary";
            lbTablespaceTemporary.Size = new Size(120, 32);
            lbTablespaceTemporary.TabIndex = 10;
            //
            // cbTablespacesDefault
            //
            cbTablespacesDefault.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbTablespacesDefault.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cbTablespacesDefault.Location = new Point(145, 136);
            cbTablespacesDefault.Name = "cbTablespacesDefault";
            cbTablespacesDefault.Size = new Size(175, 21);
            cbTablespacesDefault.TabIndex = 9;
            cbTablespacesDefault.SelectedIndexChanged += new EventHandler(cbTablespacesDefault_SelectedIndexChanged);
            //
            // cbTablespacesTemporary
            //
            cbTablespacesTemporary.SelectedIndexChanged += new EventHandler(cbTablespacesTemporary_SelectedIndexChanged);
            cbTablespacesTemporary.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbTablespacesTemporary.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cbTablespacesTemporary.Location = new Point(145, 168);
            cbTablespacesTemporary.Name = "cbTablespacesTemporary";
            cbTablespacesTemporary.Size = new Size(175, 21);
            cbTablespacesTemporary.TabIndex = 11;
            //
            // chkExpired
            //
            chkExpired.Properties.AutoWidth = true;
            chkExpired.Location = new Point(145, 236);
            chkExpired.Name = "chkExpired";
            chkExpired.Size = new Size(160, 24);
            chkExpired.TabIndex = 14;
            chkExpired.CheckedChanged += new EventHandler(chkExpired_CheckedChanged);
            //
            // chkLocked
            //
            chkLocked.Properties.AutoWidth = true;
            chkLocked.Location = new Point(145, 268);
            chkLocked.Name = "chkLocked";
            chkLocked.Size = new Size(160, 24);
            chkLocked.TabIndex = 15;
            chkLocked.CheckedChanged += new EventHandler(chkLocked_CheckedChanged);
            //
            // cbAuthentication
            //
            cbAuthentication.SelectedIndexChanged += new EventHandler(cbAuthentication_SelectedIndexChanged);
            cbAuthentication.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbAuthentication.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cbAuthentication.Location = new Point(145, 40);
            cbAuthentication.Name = "cbAuthentication";
            cbAuthentication.Size = new Size(175, 21);
            cbAuthentication.TabIndex = 3;
            //
            // lbProfile
            //
            lbProfile.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            lbProfile.Location = new Point(16, 204);
            lbProfile.Name = "lbProfile";
            lbProfile.Size = new Size(40, 16);
            lbProfile.TabIndex = 12;
            //
            // cbProfile
            //
            cbProfile.SelectedIndexChanged += new EventHandler(cbProfile_SelectedIndexChanged);
            cbProfile.QueryPopUp += new System.ComponentModel.CancelEventHandler(cbProfile_QueryPopUp);
            cbProfile.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbProfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cbProfile.Location = new Point(145, 200);
            cbProfile.Name = "cbProfile";
            cbProfile.Size = new Size(176, 21);
            cbProfile.TabIndex = 13;
            //
            // edExternal
            //
            edExternal.Location = new Point(145, 72);
            edExternal.Name = "edExternal";
            edExternal.Size = new Size(256, 20);
            edExternal.TabIndex = 5;
            edExternal.Text = "";
            edExternal.TextChanged += new EventHandler(edExternal_TextChanged);
            //
            // lbExternal
            //
            lbExternal.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            lbExternal.Location = new Point(16, 76);
            lbExternal.Name = "lbExternal";
            lbExternal.Size = new Size(82, 16);
            lbExternal.TabIndex = 4;
            //
            // lbAuthentication
            //
            lbAuthentication.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            lbAuthentication.Location = new Point(16, 44);
            lbAuthentication.Name = "lbAuthentication";
            lbAuthentication.Size = new Size(79, 16);
            lbAuthentication.TabIndex = 2;
            //
            // OracleUserEditor
            //
            Controls.Add(lbAuthentication);
            Controls.Add(edExternal);
            Controls.Add(lbExternal);
            Controls.Add(cbProfile);
            Controls.Add(lbProfile);
            Controls.Add(cbAuthentication);
            Controls.Add(chkLocked);
            Controls.Add(chkExpired);
            Controls.Add(cbTablespacesTemporary);
            Controls.Add(cbTablespacesDefault);
            Controls.Add(lbTablespaceTemporary);
            Controls.Add(lbTablespaceDefault);
            Name = "OracleUserEditor";
            ResumeLayout(false);
            ((ISupportInitialize)(cbAuthentication.Properties)).EndInit();
            ((ISupportInitialize)(cbTablespacesDefault.Properties)).EndInit();
            ((ISupportInitialize)(cbTablespacesTemporary.Properties)).EndInit();
            ((ISupportInitialize)(cbProfile.Properties)).EndInit();
            lbTablespaceDefault.Text = "Default tablespace:";
            lbTablespaceTemporary.Text = "Temporary tablespace:";
            chkExpired.Text = "Password expired";
            chkLocked.Text = "Account locked";
            lbProfile.Text = "Profile:";
            lbExternal.Text = "External Name:";
            lbAuthentication.Text = "Authentication:";
        }

        /// <summary>
        /// Sets the <see cref="DevExpress.XtraEditors.ComboBoxEdit"/>, <see cref="DevExpress.XtraEditors.LabelControl"/> and other components properties.
        /// </summary>
        private void ApplyLocalization()
        {
            // Replaces the English texts set in InitializeComponent with resource strings; the
            // constructor calls this right after building the controls.
            lbTablespaceDefault.Text = OracleObjectEditorsRes.OracleUserEditorPage_lbTablespaceDefault_Text;
            lbTablespaceTemporary.Text = OracleObjectEditorsRes.OracleUserEditorPage_lbTablespaceTemporary_Text;
            chkExpired.Text = OracleObjectEditorsRes.OracleUserEditorPage_chkExpired_Text;
            chkLocked.Text = OracleObjectEditorsRes.OracleUserEditorPage_chkLocked_Text;
            lbProfile.Text = OracleObjectEditorsRes.OracleUserEditorPage_lbProfile_Text;
            lbExternal.Text = OracleObjectEditorsRes.OracleUserEditorPage_lbExternal_Text;
            lbAuthentication.Text = OracleObjectEditorsRes.OracleUserEditorPage_lbAuthentication_Text;
        }

        /// <summary>
        /// Represents the method that is executed when the <see cref="DevExpress.XtraEditors.ComboBoxEdit.SelectedIndexChanged"/> event is triggered.
        /// </summary>
        private void cbAuthentication_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The reverse of the load mapping: index + 1. With no selection (-1) this gives 0,
            // which Enum.ToObject accepts even if no member has that value.
            var authentication = (Authentications)Enum.ToObject(typeof(Authentications), cbAuthentication.SelectedIndex + 1);
            // Visibility below is still updated during loading; only the write to the model is
            // skipped.
            if (!Loading)
            {
                ((OracleUser)LocalObject).Authentication = authentication;
                WasChanged = true;
            }
            edPassword.Visible = lbPassword.Visible = authentication != Authentications.External;
            edExternal.Visible = lbExternal.Visible = authentication == Authentications.External;
            // Password boxes are enabled only for Database authentication; visibility alone
            // separates the password boxes from the external name box, which share a position.
            edConfirmPassword.Enabled = lbConfirmPassword.Enabled = (edPassword.Enabled = lbPassword.Enabled = authentication == Authentications.Database);
        }

        /// <summary>
        /// Represents the method that is executed when the <see cref="DevExpress.XtraEditors.ComboBoxEdit.SelectedIndexChanged"/> event is triggered.
        /// </summary>
        private void cbTablespacesDefault_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection, SelectedItem is null and null is stored.
            if (!Loading)
            {
                ((OracleUser)LocalObject).DefaultTablespace = (string)cbTablespacesDefault.SelectedItem;
                WasChanged = true;
            }
        }

        /// <summary>
        /// Represents the method that is executed when the <see cref="DevExpress.XtraEditors.ComboBoxEdit.SelectedIndexChanged"/> event is triggered.
        /// </summary>
        private void cbTablespacesTemporary_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same pattern as the default tablespace: a null selection stores null.
            if (!Loading)
            {
                ((OracleUser)LocalObject).TemporaryTablespace = (string)cbTablespacesTemporary.SelectedItem;
                WasChanged = true;
            }
        }

        /// <summary>
        /// Represents the method that is executed when the <see cref="DevExpress.XtraEditors.ComboBoxEdit.SelectedIndexChanged"/> event is triggered.
        /// </summary>
        private void cbProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Loading)
            {
                var user = (OracleUser)LocalObject;
                // Comparing texts keeps a re-selection of the same profile from being counted as a
                // change.
                if (user.Profile != cbProfile.Text)
                {
                    user.Profile = cbProfile.Text;
                    WasChanged = true;
                }
            }
        }

        /// <summary>
        /// Represents the method that is executed when the <see cref="DevExpress.XtraEditors.CheckEdit.CheckedChanged"/> event is triggered.
        /// </summary>
        private void chkExpired_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the expired state to the local user only for user actions, not during
            // loading.
            if (!Loading)
            {
                ((OracleUser)LocalObject).PasswordExpired = chkExpired.Checked;
                WasChanged = true;
            }
        }

        /// <summary>
        /// Represents the method that is executed when the <see cref="DevExpress.XtraEditors.CheckEdit.CheckedChanged"/> event is triggered.
        /// </summary>
        private void chkLocked_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the locked state to the local user only for user actions, not during loading.
            if (!Loading)
            {
                ((OracleUser)LocalObject).AccountLocked = chkLocked.Checked;
                WasChanged = true;
            }
        }

        /// <summary>
        /// Represents the method that is executed when the <see cref="TextEdit.TextChanged"/> event is triggered.
        /// </summary>
        private void edExternal_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke is written through, so the local user always holds the current text.
            if (!Loading)
            {
                ((OracleUser)LocalObject).ExternalName = edExternal.Text;
                WasChanged = true;
            }
        }

        /// <summary>
        /// Represents the method that is executed when the <see cref="DevExpress.XtraEditors.PopupBaseEdit.QueryPopUp"/> event is triggered.
        /// </summary>
        private void cbProfile_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only the first opening after a load queries the hierarchy.
            if (profilesLoaded)
            {
                return;
            }
            // Shows the wait indicator; the outer finally always stops it and marks profiles as
            // loaded, even if an exception escapes.
            ServiceManager.Wait.Start();
            try
            {
                cbProfile.Properties.Items.Clear();
                // If the Profiles path is not found, the list stays empty and only the current
                // text is restored below.
                INode profilesNode = Hierarchy.ExpandPath(GlossaryRes.Profiles, false, true, true);
                if (profilesNode != null)
                {
                    // Synchronize is paired with RestoreSyncState in the finally, so the sync
                    // state is restored even if reading the children fails.
                    Hierarchy.Synchronize();
                    try
                    {
                        foreach (INode node in Hierarchy.GetChildren(profilesNode))
                        {
                            cbProfile.Properties.Items.Add(node.Text);
                        }
                    }
                    finally
                    {
                        Hierarchy.RestoreSyncState();
                    }
                }
                // Clearing the items dropped the selection, so the user's profile text is set
                // again; the change handler's text comparison keeps this from counting as an edit.
                cbProfile.Text = ((OracleUser)LocalObject).Profile;
            }
            finally
            {
                ServiceManager.Wait.Stop();
                profilesLoaded = true;
            }
        }

        /// <summary>
        /// Represents the method that is executed when the <see cref="TextEdit.TextChanged"/> event is triggered.
        /// </summary>
        private void edPassword_TextChanged(object sender, EventArgs e)
        {
            // Both password boxes share this handler; any edit counts, even one that puts back the
            // same text.
            passwordChanged = true;
        }
    }
}
