/*
 * Builds the tabbed editor for a role in the Oracle security manager. InitializeComponent creates
 * three pages for granted roles, system privileges and object privileges inside the inherited tab
 * control. The constructor captions those pages from resources and registers them with the base
 * control under fixed string keys. UpdateTabPages then shows or hides the inherited General page,
 * depending on whether the edited object is a principal group. The editing work goes to an
 * OracleRoleEditor, which CreateObjectEditor wires back to this control and to the owning security
 * manager.
 */
namespace OracleRoleSecurity {
    using DevExpress.Utils;
    using DevExpress.XtraEditors.DXErrorProvider;
    using Devart.DbForge;
    using Devart.DbForge.Controls;
    using Devart.DbForge.Controls.UI;
    using Devart.DbForge.DbObjects;
    using Devart.DbForge.Oracle;
    using Devart.DbForge.Security;
    using Devart.DbForge.Security.Oracle;
    using Devart.DbForge.Security.UI;
    using Devart.DbForge.UI;
    using Devart.DbForge.Utils;
    using Devart.Shell;
    using Devart.Shell.Common;
    using Devart.Shell.Resources;
    using Devart.Shell.Utils;
    using OracleRoleEditors;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    internal class RoleSecurityEditorControl : DbSecurityEditorControl {
        private DevExpress.XtraTab.XtraTabPage tpRole;
        private IContainer components;
        private DevExpress.XtraTab.XtraTabPage tpSystem;
        private DevExpress.XtraTab.XtraTabPage tpObject;
        public RoleSecurityEditorControl(IIocContainer iocContainer, ISecurityManager manager): base(iocContainer, manager) {
            // InitializeComponent must run first, because the captions and registrations below use
            // the page objects it creates.
            this.InitializeComponent();
            this.tpSystem.Text = OracleSR.SecurityEditorSystemPrivilegesTitle;
            this.tpRole.Text = OracleSR.SecurityEditorRoleTitle;
            this.tpObject.Text = OracleSR.SecurityEditorObjectPrivilegesTitle;
            this.commandHelper = new CommandTargetHelper();
            this.RegisterTabPage("Roles", 1603, this.tpRole);
            this.RegisterTabPage("SystemPrivileges", 1601, this.tpSystem);
            this.RegisterTabPage("ObjectPrivileges", 1606, this.tpObject);
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        public override void UpdateTabPages(DbObject dbObject) {
            base.UpdateTabPages(dbObject);
            bool isGroup = dbObject is DbPrincipalGroup;
            // Objects that are not groups get the General page back at index 0 if an earlier group
            // removed it, and groups lose it. For example, editing a group and then some other
            // object: the first call removes General and the second puts it back in front of the
            // other pages.
            if (!(dbObject is DbPrincipalGroup) && !this.tabControl.TabPages.Contains(this.tpGeneral)) {
                this.tabControl.TabPages.Insert(0, this.tpGeneral);
            }
            if (isGroup && this.tabControl.TabPages.Contains(this.tpGeneral)) {
                this.tabControl.TabPages.Remove(this.tpGeneral);
            }
        }
        protected override DbObjectEditor CreateObjectEditor() {
            // The editor is built on the Oracle provider's container and pointed back at this
            // control and its security manager.
            return new OracleRoleEditor(ServiceManager.GetContainer(Devart.DbForge.Constants.OracleProviderId)) {
                SecurityManager=this.securityManager,
                EditorControl=this
            };
        }
        protected override bool IsClearSelectionNeeded(DevExpress.XtraTab.XtraTabPage page) {
            // Besides the base rule, switching to the page whose Tag reads "Roles" also clears the
            // selection.
            return base.IsClearSelectionNeeded(page) || (page.Tag.ToString() == "Roles");
        }
        /// <summary>
        /// Adds the three pages to the inherited tabControl in the order roles, system, object,
        /// with tab indexes 1 to 3.
        /// </summary>
        private void InitializeComponent() {
            this.tpRole=new DevExpress.XtraTab.XtraTabPage();
            this.tpSystem=new DevExpress.XtraTab.XtraTabPage();
            this.tpObject=new DevExpress.XtraTab.XtraTabPage();
            this.tpRole.SuspendLayout();
            this.tpSystem.SuspendLayout();
            this.tpObject.SuspendLayout();
            this.SuspendLayout();
            this.tabControl.ShowTabHeader=DevExpress.Utils.DefaultBoolean.Default;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.tpRole, this.tpSystem, this.tpObject});
            this.tpRole.AutoScroll=true;
            this.tpRole.Name="tpRole";
            this.tpRole.TabIndex=1;
            this.tpSystem.AutoScroll=true;
            this.tpSystem.Name="tpSystem";
            this.tpSystem.TabIndex=2;
            this.tpObject.AutoScroll=true;
            this.tpObject.Name="tpObject";
            this.tpObject.TabIndex=3;
            this.Name="OracleRoleSecurityEditorControl";
            this.tpRole.ResumeLayout(false);
            this.tpSystem.ResumeLayout(false);
            this.tpObject.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
