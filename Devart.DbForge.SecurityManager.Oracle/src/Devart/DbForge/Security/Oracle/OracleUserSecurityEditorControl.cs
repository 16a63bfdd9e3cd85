/*
 * Hosts the tabbed security editor for Oracle users and roles. The constructor builds four tab
 * pages, gives them localized titles, and registers each one under a key and an image id.
 * UpdateTabPages adds or removes the general and quota tabs depending on whether the object is a
 * principal group. CreateObjectEditor supplies an OracleUserEditor that is wired back to this
 * control and its security manager.
 */
using Devart.DbForge.Oracle;
using OracleUserEditors;

namespace Devart.DbForge.Security.Oracle
{

    public class OracleUserSecurityEditorControl : DbSecurityEditorControl
    {
        #region Init Pages Area

        private DevExpress.XtraTab.XtraTabPage tpRole;
        private DevExpress.XtraTab.XtraTabPage tpSystem;
        private DevExpress.XtraTab.XtraTabPage tpObject;
        private DevExpress.XtraTab.XtraTabPage tpQuota;
        #endregion

        public OracleUserSecurityEditorControl(Devart.Shell.IIocContainer container, Devart.DbForge.ISecurityManager securityManager)
            : base(container, securityManager)
        {
            // The tab pages exist only after InitializeComponent, so titles and registration must
            // come after it.
            InitializeComponent();
            tpSystem.Text = OracleSR.SecurityEditorSystemPrivilegesTitle;
            tpRole.Text = OracleSR.SecurityEditorRoleTitle;
            tpObject.Text = OracleSR.SecurityEditorObjectPrivilegesTitle;
            tpQuota.Text = OracleSR.SecurityEditorQuotaTitle;

            this.commandHelper = new Devart.Shell.Common.CommandTargetHelper();

            #region Register Tab Pages Area

            // These keys are the same strings OracleUserEditor uses for its editor pages: "Roles",
            // "SystemPrivileges", "ObjectPrivileges" and "PageTablespaceQuota".
            base.RegisterTabPage("Roles", 1603, tpRole);
            base.RegisterTabPage("SystemPrivileges", 1601, tpSystem);
            base.RegisterTabPage("ObjectPrivileges", 1606, tpObject);
            base.RegisterTabPage("PageTablespaceQuota", 1602, tpQuota);
            #endregion
        }

        /// <summary>
        /// For a DbPrincipalGroup, the general and quota tabs are removed. For any other object,
        /// general is reinserted at index 0 and quota is appended at the end. Each change checks
        /// membership first, so repeated calls neither duplicate a tab nor fail when it is already
        /// gone.
        /// </summary>
        public override void UpdateTabPages(Devart.DbForge.DbObjects.DbObject dbObject)
        {
            bool systemPrivilege = dbObject is DbPrincipalGroup;

            #region Obtain General Page Area

            if (!(dbObject is DbPrincipalGroup))
            {
                if (!this.tabControl.TabPages.Contains(this.tpGeneral))
                {
                    this.tabControl.TabPages.Insert(0, this.tpGeneral);
                }
            }

            if (systemPrivilege)
            {
                if (tabControl.TabPages.Contains(tpGeneral))
                {
                    tabControl.TabPages.Remove(tpGeneral);
                }
            }

            if (!systemPrivilege)
            {
                if (!this.tabControl.TabPages.Contains(this.tpQuota))
                {
                    this.tabControl.TabPages.Add(this.tpQuota);
                }
            }
            #endregion
            if (systemPrivilege)
            {
                if (tabControl.TabPages.Contains(this.tpQuota))
                {
                    tabControl.TabPages.Remove(this.tpQuota);
                }
            }
        }

        public override void ShowPrivileges(Devart.DbForge.IDbObject dbObject)
        {
            // The object-privileges tab is selected before the base call, so the privileges the
            // base shows land on that tab.
            this.tabControl.SelectedTabPage = tpObject;
            base.ShowPrivileges(dbObject);
        }

        protected override Devart.DbForge.DbObjects.DbObjectEditor CreateObjectEditor()
        {
            // The editor is resolved with the Oracle provider's container and is linked back to
            // this control and its security manager.
            return new OracleUserEditor(Devart.Shell.ServiceManager.GetContainer(Constants.OracleProviderId))
            {
                SecurityManager = this.securityManager,
                EditorControl = this
            };
        }

        #region DbSecurityEditorControl Members

        protected override bool IsClearSelectionNeeded(DevExpress.XtraTab.XtraTabPage previousPage)
        {
            // The base check is evaluated first, and Tag is read only when it returns false. In
            // that case Tag must not be null, or ToString throws. Leaving the "Roles" tab also
            // clears the selection.
            return base.IsClearSelectionNeeded(previousPage)
                || previousPage.Tag.ToString() == "Roles";
        }
        #endregion

        private void InitializeComponent()
        {
            this.tpRole = new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem = new DevExpress.XtraTab.XtraTabPage();
            this.tpObject = new DevExpress.XtraTab.XtraTabPage();
            this.tpQuota = new DevExpress.XtraTab.XtraTabPage();
            this.tpRole.SuspendLayout();
            this.tpSystem.SuspendLayout();
            this.tpObject.SuspendLayout();
            this.tpQuota.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.Default;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpRole,
            this.tpSystem,
            this.tpObject,
            this.tpQuota});
            // 
            // tpRole
            // 
            this.tpRole.AutoScroll = true;
            this.tpRole.Name = "tpRole";
            this.tpRole.TabIndex = 1;
            // 
            // tpSystem
            // 
            this.tpSystem.AutoScroll = true;
            this.tpSystem.Name = "tpSystem";
            this.tpSystem.TabIndex = 2;
            // 
            // tpObject
            // 
            this.tpObject.AutoScroll = true;
            this.tpObject.Name = "tpObject";
            this.tpObject.TabIndex = 3;
            // 
            // tpQuota
            // 
            this.tpQuota.AutoScroll = true;
            this.tpQuota.Name = "tpQuota";
            this.tpQuota.TabIndex = 4;
            // 
            // OracleUserSecurityEditorControl
            // 
            this.Name = "OracleUserSecurityEditorControl";
            this.tpRole.ResumeLayout(false);
            this.tpSystem.ResumeLayout(false);
            this.tpObject.ResumeLayout(false);
            this.tpQuota.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
