/*
 * Hosts the Oracle version of the security manager window, which browses and edits users, roles
 * and profiles. The three object types travel as the strings "User", "DatabaseRole" and "Profile".
 * CreateSecurityEditor and CreateCollectionViewer turn these strings into an editor or a list
 * viewer, and the detail-label logic picks its captions by them. A dropdown of three bar items
 * creates new objects; each click makes that item the default behind the main Create button and
 * saves the choice in the options store. The constructor restores the saved choice on the next
 * start, and deletions of users are passed on to an open object-privilege page.
 */
namespace OracleSecurityManagement {
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using Devart.Data;
    using Devart.DbForge;
    using Devart.DbForge.Common.Oracle;
    using Devart.DbForge.Controls;
    using Devart.DbForge.DbObjects;
    using Devart.DbForge.DbObjects.Oracle;
    using Devart.DbForge.Oracle;
    using Devart.DbForge.Resources;
    using Devart.DbForge.Resources.Oracle;
    using Devart.DbForge.Security;
    using Devart.DbForge.Security.Oracle;
    using Devart.DbForge.Security.UI;
    using Devart.DbForge.UI;
    using Devart.DbForge.Utils;
    using Devart.SecurityManager;
    using Devart.Shell;
    using Devart.Shell.Controls;
    using Devart.Shell.Drawing;
    using Devart.Shell.Interfaces;
    using App.PasswordEditors;
    using App.ProfileViews;
    using App.RoleViews;
    using OracleRoleSecurity;
    using OracleUserViewers;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    
    internal class OracleSecurityManager : DbSecurityManager {
        private BarButtonItem biNewProfile;
        private BarButtonItem biNewRole;
        private BarButtonItem biDefaultCreate;
        private BarButtonItem biNewUser;
        private IContainer components;
        /// <summary>
        /// Runs InitializeComponent first so the bar items exist. It then fills in their captions
        /// and image indexes before SetDefaultCreateObject copies one item's caption and image onto
        /// btnCreate; reversing that order would copy values that are not yet set.
        /// </summary>
        public OracleSecurityManager(IIocContainer iocContainer): base(iocContainer, Constants.OracleProviderId) {
            this.InitializeComponent();
            base.HelpKeyword=HelpKeywords.SecurityManager;
            this.biNewUser.ImageIndex=ServiceManager.Images.GetImageIndex(1600);
            this.biNewUser.Caption=SR.CreateNewUser;
            this.biNewRole.ImageIndex=ServiceManager.Images.GetImageIndex(1603);
            this.biNewRole.Caption=SR.CreateNewRole;
            this.biNewProfile.ImageIndex=ServiceManager.Images.GetImageIndex(1608);
            this.biNewProfile.Caption=SR.CreateNewProfile;
            // Russian captions need more room, so several widths and positions grow by 35 pixels.
            // For example, btnCreate goes from 125 to 160 wide and btnDelete moves from left 133
            // to 168. The hierarchy control is then stretched to the width of the widened left
            // panel.
            if (ServiceManager.Shell.LocaleInfo.TwoLetterISOLanguageName.Equals("ru", StringComparison.InvariantCultureIgnoreCase)) {
                this.splitterSecurity.Width=this.splitterSecurity.Width+35;
                this.splitterSecurity.SplitterPosition=this.splitterSecurity.SplitterPosition+35;
                this.splitterSecurity.Panel1.MinSize=this.splitterSecurity.Panel1.MinSize+35;
                this.btnCreate.Width=this.btnCreate.Width+35;
                this.btnDelete.Left=this.btnDelete.Left+35;
                this.hierarchyControl.Width=this.splitterSecurity.Panel1.ClientSize.Width;
            }
            // A missing or unknown stored value ends up as "User" inside SetDefaultCreateObject.
            var cpp=(string)ServiceManager.Options.GetValue("OracleOptions", "DefaultCreateSecurityObject");
            this.SetDefaultCreateObject(cpp);
        }
        protected override DbPrincipal ConnectionCurrentUser {
            get {
                // Builds a new OracleUser on each read from the current connection's database and
                // server information.
                return new OracleUser(base.IocContainer, this.ConnectionSupport.Database, this.ConnectionSupport, this.ConnectionSupport.ServerInformation);
            }
        }
        protected override bool ShowViewerForCollection {
            get {
                return true;
            }
        }
        protected override void CreateClicked() {
            // Forwards the main button to whichever bar item is the current default, so that
            // item's handler runs. The handler sets the same default again and adds a new object
            // of that type.
            this.biDefaultCreate.PerformClick();
        }
        protected override IDbSecurityEditor CreateSecurityEditor(string objectType) {
            // Every call creates a new editor on the Oracle provider's container. Any string other
            // than the three handled types throws InvalidOperationException.
            var container=ServiceManager.GetContainer(Constants.OracleProviderId);
            switch (objectType) {
                case "User": {
                        return new OracleUserSecurityEditorControl(container, this);
                    }
                case "DatabaseRole": {
                        return new RoleSecurityEditorControl(container, this);
                    }
                case "Profile": {
                        return new PasswordSecurityEditor(container, this);
                    }
                default: {
                        throw new InvalidOperationException();
                    }
            }
        }
        protected override IDbObjectCollectionViewer CreateCollectionViewer(string objectType) {
            // Uses the same three keys as CreateSecurityEditor, creates a new viewer on each call
            // and throws InvalidOperationException for any other type.
            switch (objectType) {
                case "User": {
                        return new UserCollectionViewer();
                    }
                case "DatabaseRole": {
                        return new RoleCollectionViewer();
                    }
                case "Profile": {
                        return new ProfileCollectionViewer();
                    }
                default: {
                        throw new InvalidOperationException();
                    }
            }
        }
        /// <summary>
        /// Chooses the caption and name text above the detail area by mode. In Edit mode it reads
        /// the object held by the current editor. In View mode the first selected node must be a
        /// collection, and its item type picks a summary caption. Otherwise the caption comes from
        /// the hierarchy selection. Object types other than "User" and "DatabaseRole" all fall into
        /// the profile captions. The base call at the end is reached only by paths that do not
        /// return early.
        /// </summary>
        protected override void UpdateDetailLabelTextInternal(bool update) {
            if (base.Mode == DbSecurityManagerModes.Edit) {
                var dbObject=(base.CurrentEditorControl != null) ? base.CurrentEditorControl.DbObjectEditor.GetDbObject() : null;
                if (dbObject != null) {
                    this.lbEditor.Text=(dbObject.ObjectType == "User") ? DbStringsRes.UserDetails : ((dbObject.ObjectType == "DatabaseRole") ? OracleSR.RoleDetails : OracleSR.ProfileDetails);
                    this.lbTarget.Text=dbObject.Name;
                } else {
                    this.lbTarget.Text=string.Empty;
                }
            } else {
                IDbObjectCollection collection;
                if (base.Mode == DbSecurityManagerModes.View) {
                    // Requires at least one selected node whose object implements
                    // IDbObjectCollection.
                    collection=(IDbObjectCollection)this.hierarchyControl.SelectedNodes[0].NodeObject;
                    this.lbEditor.Text=(collection.ItemType == "User") ? OracleSR.SummaryForUsers : ((collection.ItemType == "DatabaseRole") ? OracleSR.SummaryForRoles : OracleSR.SummaryForProfiles);
                    this.lbTarget.Text=string.Empty;
                    return;
                }
                var nodes=this.hierarchyControl.SelectedNodes;
                // Only the first selected node decides the type, even when the selection is mixed.
                var selected=(nodes.Count > 0) ? (nodes[0].NodeObject as IDbObject) : null;
                if (selected == null) {
                    this.lbTarget.Text=string.Empty;
                } else {
                    if (nodes.Count == 1) {
                        this.lbEditor.Text=(selected.ObjectType == "User") ? DbStringsRes.UserDetails : ((selected.ObjectType == "DatabaseRole") ? OracleSR.RoleDetails : OracleSR.ProfileDetails);
                        this.lbTarget.Text=selected.Name;
                        // Places the name label right after the caption, whose width may have
                        // changed with its new text.
                        this.lbTarget.Left=this.lbEditor.Right;
                        return;
                    }
                    // With several nodes selected, the plural caption goes into lbTarget while
                    // lbEditor keeps whatever text it already had.
                    this.lbTarget.Text=string.Empty;
                    this.lbTarget.Text=(selected.ObjectType == "User") ? DbStringsRes.SelectedUsers : ((selected.ObjectType == "DatabaseRole") ? OracleSR.SelectedRoles : OracleSR.SelectedProfiles);
                }
            }
            base.UpdateDetailLabelTextInternal(update);
        }
        /// <summary>
        /// Maps a type string to one of the three bar items, makes that item biDefaultCreate and
        /// copies its caption and image onto btnCreate. Unknown values, including null, become
        /// "User", and the normalized value is written back. For example, a stored "Schema" is
        /// replaced by "User" the first time the manager is constructed.
        /// </summary>
        private void SetDefaultCreateObject(string objectType) {
            if (objectType == "Profile") {
                this.biDefaultCreate=this.biNewProfile;
                this.btnCreate.Text=this.biNewProfile.Caption;
                this.btnCreate.ImageIndex=this.biNewProfile.ImageIndex;
            } else {
                if (objectType == "DatabaseRole") {
                    this.biDefaultCreate=this.biNewRole;
                    this.btnCreate.Text=this.biNewRole.Caption;
                    this.btnCreate.ImageIndex=this.biNewRole.ImageIndex;
                } else {
                    if (objectType != "User") {
                        objectType="User";
                    }
                    this.biDefaultCreate=this.biNewUser;
                    this.btnCreate.Text=this.biNewUser.Caption;
                    this.btnCreate.ImageIndex=this.biNewUser.ImageIndex;
                }
            }
            ServiceManager.Options.SetValue("OracleOptions", "DefaultCreateSecurityObject", objectType);
        }
        protected override void OnNodeDeleted(INode node) {
            // Does nothing while the control is being disposed.
            if (base.Disposing) {
                return;
            }
            base.OnNodeDeleted(node);
            var dbObject=node.NodeObject as IDbObject;
            // After the base handling, only a deleted user matters here. If the current editor's
            // active page is the object-privilege page, that page drops the entry keyed by the
            // user's name.
            if (((dbObject == null) || (dbObject.ObjectType != "User"))) {
                return;
            }
            var editorControl=base.CurrentEditorControl as DbSecurityEditorControl;
            if (editorControl == null) {
                return;
            }
            var page=editorControl.DbObjectEditor.ActiveEditorPage as OracleObjectPrivilegeEditorPage;
            if (page == null) {
                return;
            }
            page.RemoveNode(dbObject.Name);
        }
        private void biNewUser_ItemClick(object sender, ItemClickEventArgs e) {
            // Setting the default before AddNewObject leaves btnCreate showing the type just
            // chosen and saves it for the next session; the role and profile handlers work the
            // same way.
            this.SetDefaultCreateObject("User");
            base.AddNewObject("User");
        }
        private void biNewRole_ItemClick(object sender, ItemClickEventArgs e) {
            this.SetDefaultCreateObject("DatabaseRole");
            base.AddNewObject("DatabaseRole");
        }
        private void biNewProfile_ItemClick(object sender, ItemClickEventArgs e) {
            this.SetDefaultCreateObject("Profile");
            base.AddNewObject("Profile");
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the three bar items and registers them with the inherited bar manager under ids
        /// 10 to 12. It also hooks up their click handlers and lists them in the pmNewObject
        /// dropdown in the order user, role, profile. The sizes set here for btnCreate and
        /// btnDelete are the starting values that the constructor widens for the Russian locale.
        /// </summary>
        private void InitializeComponent() {
            this.components=new System.ComponentModel.Container();
            this.biNewUser=new DevExpress.XtraBars.BarButtonItem();
            this.biNewRole=new DevExpress.XtraBars.BarButtonItem();
            this.biNewProfile=new DevExpress.XtraBars.BarButtonItem();
            this.SuspendLayout();
            this.barManager.Items.Add(this.biNewUser);
            this.barManager.Items.Add(this.biNewRole);
            this.barManager.Items.Add(this.biNewProfile);
            this.biNewUser.Id=10;
            this.biNewUser.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.biNewUser_ItemClick);
            this.biNewUser.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.biNewRole.Id=11;
            this.biNewRole.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.biNewRole_ItemClick);
            this.biNewRole.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.biNewProfile.Id=12;
            this.biNewProfile.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.biNewProfile_ItemClick);
            this.biNewProfile.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.pmNewObject.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.biNewUser));
            this.pmNewObject.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.biNewRole));
            this.pmNewObject.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.biNewProfile));
            this.btnCreate.DropDownArrowStyle=DevExpress.XtraEditors.DropDownArrowStyle.Default;
            this.btnCreate.Size=new System.Drawing.Size(125, 23);
            this.btnDelete.Location=new System.Drawing.Point(133, 4);
            this.btnDelete.Size=new System.Drawing.Size(75, 23);
            this.Name="OracleSecurityManager";
            this.ResumeLayout(false);
        }
    }
}
