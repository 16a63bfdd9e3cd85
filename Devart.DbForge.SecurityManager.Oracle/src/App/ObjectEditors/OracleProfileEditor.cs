/*
 * Sets up the editor for an Oracle profile. The constructor points the inherited "General" page at
 * the profile general page, adds a password-limits page under the key "PageOptions", and sets the
 * messages shown after create and alter. DDL text comes from the base helper, and alter text is
 * built by the local object against the object returned by GetDbObject.
 */
using App.SecurityKeywords;
using Devart.DbForge;
using Devart.DbForge.DbObjects;
using Devart.DbForge.Oracle;
using Devart.DbForge.Security;
using Devart.Shell;
using OracleProfileEditors;

namespace App.ObjectEditors
{
    internal class OracleProfileEditor : DbSecurityEditor
    {
        public OracleProfileEditor(IIocContainer container)
            : base(container)
        {
            // The base constructor must already have registered a "General" entry. If that entry
            // is missing or is not an EditorPageInfo, the cast gives null and the next line
            // throws.
            var pageInfo = this.editorPages["General"] as EditorPageInfo;
            pageInfo.EditorPageType = typeof(OracleProfileGeneralPage);
            pageInfo.ImageId = 1608;
            pageInfo.HelpKeyword = SecurityPageKeywords.RoleRolePrivilegesPage;

            pageInfo = new EditorPageInfo("PageOptions", OracleSR.SecurityEditorPasswordTitle, null, 1607, typeof(OracleProfilePasswordPage));
            pageInfo.HelpKeyword = SecurityPageKeywords.ProfilePasswordLimitsPage;
            this.editorPages.Add("PageOptions", pageInfo);


            this.objectCreated = OracleSR.ProfileCreated;
            this.objectAltered = OracleSR.ProfileAltered;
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
