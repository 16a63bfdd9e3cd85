/*
 * Loads an Oracle role's name and authentication mode into the general page and writes changes
 * back. The authentication combo's item order must match the Authentications values, because
 * SelectedIndex is cast to and from that enum in both directions. The password and confirm fields
 * are enabled only for Database authentication, both on load and when the selection changes.
 */
using Devart.DbForge.DbObjects;
using Devart.DbForge.DbObjects.Oracle;
using Devart.DbForge.Oracle;
using System;
namespace OracleRoleEditors
{
    internal partial class RoleGeneralPage : Devart.DbForge.Security.DbUserEditorPage
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RoleGeneralPage()
        {
            // The designer creates the controls first, so InitializeResources can then replace the
            // label text with the localized string.
            InitializeComponent();
            // Add any initialization after the InitializeComponent() call
            InitializeResources();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool b)
        {
            if (b && components != null)
            {   // disposing == true
                components.Dispose();
            }
            base.Dispose(b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void LoadToControlsInternal(Devart.DbForge.DbObjects.DbObject b)
        {
            base.LoadToControlsInternal(b);
            // Objects that are not OracleRole leave the controls as the base load filled them.
            if (!(LocalObject is Devart.DbForge.DbObjects.Oracle.OracleRole)) return;
            var role = (Devart.DbForge.DbObjects.Oracle.OracleRole)LocalObject;
            // The Global item is added only when the server reports this property, so it can only
            // be the last index.
            var supportsGlobal = ((Devart.Shell.IPropertyProvider)((DbObject)role).ServerInformation).IsPropertySupported("SupportsUserAuthentication");
            cbAuthentication.Properties.Items.Clear();
            cbAuthentication.Properties.Items.Add(OracleSR.Authentication_NotIdentified);
            cbAuthentication.Properties.Items.Add(OracleSR.Authentication_Database);
            cbAuthentication.Properties.Items.Add(OracleSR.Authentication_External);
            if (supportsGlobal)
            {
                cbAuthentication.Properties.Items.Add(OracleSR.Authentication_Global);
            }
            // The quotes are stripped from the object's own Name, not just from the displayed
            // text.
            if (base.NameConverter.IsQuoted(b.Name))
            {
                b.Name = nameConverter.ClearQuotes(b.Name);
            }
            edPrivilegeGroupName.Text = nameConverter.Validate(b.Name, (Devart.DbForge.ValidateOptions)40);
            // The name can be edited only while the role has not been created yet.
            edPrivilegeGroupName.Enabled = LocalObject.IsNotCreated;
            // This assignment raises SelectedIndexChanged. The handler is expected to skip the
            // write-back while Loading is set.
            cbAuthentication.SelectedIndex = (int)role.Authentication;
            edConfirmPassword.Enabled = lbConfirmPassword.Enabled = (role.Authentication == Devart.DbForge.DbObjects.Oracle.Authentications.Database);
            lbPassword.Enabled = edPassword.Enabled = (role.Authentication == Devart.DbForge.DbObjects.Oracle.Authentications.Database);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeResources()
        {
            lbTablespaceDefault.Text = OracleObjectEditorsRes.OracleRoleEditorPage_lbTablespaceDefault_Text;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cbAuthentication_SelectedIndexChanged(object b, EventArgs c)
        {
            Devart.DbForge.DbObjects.Oracle.Authentications authentications = (Devart.DbForge.DbObjects.Oracle.Authentications)Enum.ToObject(typeof(Devart.DbForge.DbObjects.Oracle.Authentications), cbAuthentication.SelectedIndex);
            // During a load the index change only refreshes the enabled state. It does not modify
            // the role or mark the page changed.
            if (!Loading)
            {
                ((Devart.DbForge.DbObjects.Oracle.OraclePrivilegeGroup)(OracleRole)LocalObject).Authentication = authentications;
                WasChanged = true;
            }
            // The enabled state is updated even while loading, so it follows the combo both on
            // load and on user edits.
            edConfirmPassword.Enabled = lbConfirmPassword.Enabled = (authentications == Devart.DbForge.DbObjects.Oracle.Authentications.Database);
            lbPassword.Enabled = edPassword.Enabled = (authentications == Devart.DbForge.DbObjects.Oracle.Authentications.Database);
        }
    }
}
