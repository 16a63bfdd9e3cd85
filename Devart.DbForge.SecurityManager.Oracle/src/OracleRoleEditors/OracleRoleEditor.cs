/*
 * Sets up the editor for an Oracle role. The constructor points the inherited "General" page at
 * the role general page and adds pages for granted roles, system privileges and object privileges,
 * then sets the messages for create and alter. The object-privilege page is shared with the user
 * editor, and there its grant-option column stays hidden unless the local object is an OracleUser.
 * DDL and alter text come from the same base helpers as the other editors.
 */
using App.SecurityKeywords;
using Devart.DbForge;
using Devart.DbForge.DbObjects;
using Devart.DbForge.Oracle;
using Devart.DbForge.Security;
using Devart.DbForge.Security.Oracle;
using Devart.Shell;
using RolePrivilegeEditors;
using SystemPrivilegeEditors;

namespace OracleRoleEditors
{
    internal class OracleRoleEditor : DbSecurityEditor
    {
        public OracleRoleEditor(IIocContainer container)
            : base(container)
        {
            // As with the other editors, the base must already hold a "General" EditorPageInfo, or
            // the cast gives null and the next line throws.
            var pageInfo = this.editorPages["General"] as EditorPageInfo;
            pageInfo.EditorPageType = typeof(RoleGeneralPage);
            pageInfo.ImageId = 1603;
            pageInfo.HelpKeyword = SecurityPageKeywords.RoleGeneralPage;

            pageInfo = new EditorPageInfo("Roles", OracleSR.SecurityEditorRoleTitle, null, 1604, typeof(RolesEditorPage));
            pageInfo.HelpKeyword = SecurityPageKeywords.RoleRolePrivilegesPage;
            this.editorPages.Add("Roles", pageInfo);

            pageInfo = new EditorPageInfo("SystemPrivileges", OracleSR.SecurityEditorSystemPrivilegesTitle, null, 1601, typeof(SystemPrivilegesEditorPage));
            pageInfo.HelpKeyword = SecurityPageKeywords.RoleSystemPrivilegesPage;
            this.editorPages.Add("SystemPrivileges", pageInfo);

            pageInfo = new EditorPageInfo("ObjectPrivileges", OracleSR.SecurityEditorObjectPrivilegesTitle, null, 1606, typeof(OracleObjectPrivilegeEditorPage));
            pageInfo.HelpKeyword = SecurityPageKeywords.RoleObjectPrivilegesPage;
            this.editorPages.Add("ObjectPrivileges", pageInfo);


            this.objectCreated = OracleSR.RoleCreated;
            this.objectAltered = OracleSR.RoleAltered;
        }


        #region DbSecurityEditor Members
        public override string GetCurrentDdlText(bool flags)
        {
            return this.GetDbObjectCurrentDdlText(flags);
        }

        public override string GetCurrentAlterText(bool flags)
        {
            return this.localObject.GetAlterText((IDbObject)this.GetDbObject());
        }
        #endregion
    }
}
