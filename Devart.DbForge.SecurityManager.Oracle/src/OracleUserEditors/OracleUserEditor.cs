/*
 * Sets up the editor for an Oracle user. It retypes the "General" page and adds pages for roles,
 * system privileges, object privileges and tablespace quotas, using the keys that
 * OracleUserSecurityEditorControl registers for its tabs. Before changes are applied,
 * ConfirmApplyChanges blocks the creation of a password-authenticated user that has no password.
 * DDL and alter text come from the same base helpers as the other editors.
 */
using System.Windows.Forms;
using App.SecurityKeywords;
using Devart.DbForge;
using Devart.DbForge.DbObjects;
using Devart.DbForge.DbObjects.Oracle;
using Devart.DbForge.Oracle;
using Devart.Shell;

using Devart.Shell.Controls;
using Devart.DbForge.Security;
using Devart.DbForge.Security.Oracle;
using OracleQuotaEditors;
using RolePrivilegeEditors;
using SystemPrivilegeEditors;

namespace OracleUserEditors
{
    internal class OracleUserEditor : DbSecurityEditor
    {
        public OracleUserEditor(IIocContainer container)
            : base(container)
        {
            EditorPageInfo pageInfo = this.editorPages["General"] as EditorPageInfo;
            pageInfo.EditorPageType = typeof(OracleUserEditorPage);
            pageInfo.ImageId = 1600;
            pageInfo.HelpKeyword = SecurityPageKeywords.UserGeneralPage;

            pageInfo = new EditorPageInfo("Roles", OracleSR.SecurityEditorRoleTitle, null, 1604, typeof(RolesEditorPage));
            pageInfo.HelpKeyword = SecurityPageKeywords.UserRolePrivilegesPage;
            this.editorPages.Add("Roles", pageInfo);

            pageInfo = new EditorPageInfo("SystemPrivileges", OracleSR.SecurityEditorSystemPrivilegesTitle, null, 1601, typeof(SystemPrivilegesEditorPage));
            pageInfo.HelpKeyword = SecurityPageKeywords.UserRolePrivilegesPage;
            this.editorPages.Add("SystemPrivileges", pageInfo);

            pageInfo = new EditorPageInfo("ObjectPrivileges", OracleSR.SecurityEditorObjectPrivilegesTitle, null, 1606, typeof(OracleObjectPrivilegeEditorPage));
            pageInfo.HelpKeyword = SecurityPageKeywords.UserObjectPrivilegesPage;
            this.editorPages.Add("ObjectPrivileges", pageInfo);

            pageInfo = new EditorPageInfo("PageTablespaceQuota", OracleSR.SecurityEditorQuotaTitle, null, 1602, typeof(TablespaceQuotaPage));
            pageInfo.HelpKeyword = SecurityPageKeywords.TablespaceQuotasPage;
            this.editorPages.Add("PageTablespaceQuota", pageInfo);
        }

        #region DbSecurityEditor Members

        /// <summary>
        /// The base confirmation runs first, and a refusal from it is final. The extra check
        /// applies only to objects that are not yet created. For example, a new
        /// OraclePrivilegeGroup with Authentication set to Password and an empty or null Password
        /// shows a warning and returns false, whereas the same user with a password, or an existing
        /// user, returns true.
        /// </summary>
        public override bool ConfirmApplyChanges()
        {
            if (!base.ConfirmApplyChanges())
                return false;

            if (this.LocalObject.IsNotCreated)
            {
                // The as-cast gives null for any other object type, and a null result skips the
                // password check.
                OraclePrivilegeGroup group = this.LocalObject as OraclePrivilegeGroup;
                if (group != null && group.Authentication == Authentications.Password && string.IsNullOrEmpty(group.Password))
                {
                    ServiceManager.Messages.ShowWarning(null, DbErrorsRes.ErrorNoUserPassword);
                    return false;
                }
            }

            return true;
        }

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
