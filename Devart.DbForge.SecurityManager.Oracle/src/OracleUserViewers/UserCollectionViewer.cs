/*
 * Shows Oracle users as rows of a table in the collection viewer. InitializeComponent adds seven
 * typed columns, with English captions and default values, to the inherited dtDbObjects table. The
 * constructor then replaces those captions with localized ones and assigns each column's name from
 * the static name fields. GetDbObjectRow turns one user into the array of values for a row of that
 * table.
 */
namespace OracleUserViewers {
    using DevExpress.Utils;
    using Devart.DbForge.DbObjects;
    using Devart.DbForge.DbObjects.Oracle;
    using Devart.DbForge.Oracle;
    using Devart.DbForge.Security;
    using Devart.DbForge.Security.UI;
    using Devart.DbForge.UI;
    using Devart.DbForge.Utils;
    using Devart.Shell;
    using App.SecurityKeywords;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    
    internal class UserCollectionViewer : DbObjectCollectionViewer {
        private DataColumn colAccountLocked;
        private DataColumn colPasswordExpired;
        private DataColumn colProfile;
        private DataColumn colCreated;
        private DataColumn colTemporaryTablespace;
        private DataColumn colAccountStatus;
        private DataColumn colDefaultTablespace;
        private IContainer components;
        public UserCollectionViewer() {
            // Order matters here: the columns exist only after InitializeComponent, and
            // LocalizeComponent overwrites the captions it set. The static name fields are
            // initialized before this constructor runs, even though they are declared at the end
            // of the class.
            this.InitializeComponent();
            this.LocalizeComponent();
            this.helpKeyword=SecurityPageKeywords.UsersPage;
            this.colAccountStatus.ColumnName=UserCollectionViewer.AccountStatusColumnName;
            this.colDefaultTablespace.ColumnName=UserCollectionViewer.DefaultTablespaceColumnName;
            this.colTemporaryTablespace.ColumnName=UserCollectionViewer.TemporaryTablespaceColumnName;
            this.colProfile.ColumnName=UserCollectionViewer.ProfileColumnName;
            this.colPasswordExpired.ColumnName=UserCollectionViewer.PasswordExpiredColumnName;
            this.colAccountLocked.ColumnName=UserCollectionViewer.AccountLockedColumnName;
            this.colCreated.ColumnName=UserCollectionViewer.CreatedColumnName;
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        protected override object[] GetDbObjectRow(DbObject dbObject) {
            // Only OracleUser objects produce a row; any other object yields null. The array
            // starts with the name and the user object itself, followed by the seven property
            // values in the same order the columns are added in InitializeComponent.
            if (dbObject is OracleUser) {
                var user=(OracleUser)dbObject;
                return new object[] { user.Name, user, user.AccountStatus, user.DefaultTablespace, user.TemporaryTablespace, user.Profile, user.PasswordExpired, user.AccountLocked, user.Created };
            }
            return null;
        }
        /// <summary>
        /// Adds the seven columns inside BeginInit and EndInit on the table. The five text columns
        /// default to an empty string and the two flag columns default to false. The captions set
        /// at the end are placeholders that LocalizeComponent replaces.
        /// </summary>
        private void InitializeComponent() {
            this.components=new System.ComponentModel.Container();
            this.colAccountStatus=new System.Data.DataColumn();
            this.colDefaultTablespace=new System.Data.DataColumn();
            this.colTemporaryTablespace=new System.Data.DataColumn();
            this.colProfile=new System.Data.DataColumn();
            this.colPasswordExpired=new System.Data.DataColumn();
            this.colAccountLocked=new System.Data.DataColumn();
            this.colCreated=new System.Data.DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dtDbObjects)).BeginInit();
            this.SuspendLayout();
            this.dtDbObjects.Columns.AddRange(new System.Data.DataColumn[] { this.colAccountStatus, this.colDefaultTablespace, this.colTemporaryTablespace, this.colProfile, this.colPasswordExpired, this.colAccountLocked, this.colCreated});
            this.colAccountStatus.DataType=typeof(string);
            this.colAccountStatus.DefaultValue="";
            this.colDefaultTablespace.DataType=typeof(string);
            this.colDefaultTablespace.DefaultValue="";
            this.colTemporaryTablespace.DataType=typeof(string);
            this.colTemporaryTablespace.DefaultValue="";
            this.colProfile.DataType=typeof(string);
            this.colProfile.DefaultValue="";
            this.colPasswordExpired.DataType=typeof(bool);
            this.colPasswordExpired.DefaultValue=false;
            this.colAccountLocked.DataType=typeof(bool);
            this.colAccountLocked.DefaultValue=false;
            this.colCreated.DataType=typeof(string);
            this.colCreated.DefaultValue="";
            ((System.ComponentModel.ISupportInitialize)(this.dtDbObjects)).EndInit();
            this.ResumeLayout(false);
            this.colAccountStatus.Caption="Account Status";
            this.colDefaultTablespace.Caption="Default Tablespace";
            this.colTemporaryTablespace.Caption="Temporary Tablespace";
            this.colProfile.Caption="Profile";
            this.colPasswordExpired.Caption="Password Expired";
            this.colAccountLocked.Caption="Account Locked";
            this.colCreated.Caption="Created";
        }
        /// <summary>
        /// Runs after InitializeComponent and overwrites each of its English captions with the
        /// matching resource string.
        /// </summary>
        private void LocalizeComponent() {
            this.colAccountStatus.Caption=OracleSecurityManagerRes.OracleUserCollectionViewer_colAccountStatus_Caption;
            this.colDefaultTablespace.Caption=OracleSecurityManagerRes.OracleUserCollectionViewer_colDefaultTablespace_Caption;
            this.colTemporaryTablespace.Caption=OracleSecurityManagerRes.OracleUserCollectionViewer_colTemporaryTablespace_Caption;
            this.colProfile.Caption=OracleSecurityManagerRes.OracleUserCollectionViewer_colProfile_Caption;
            this.colPasswordExpired.Caption=OracleSecurityManagerRes.OracleUserCollectionViewer_colPasswordExpired_Caption;
            this.colAccountLocked.Caption=OracleSecurityManagerRes.OracleUserCollectionViewer_colAccountLocked_Caption;
            this.colCreated.Caption=OracleSecurityManagerRes.OracleUserCollectionViewer_colCreated_Caption;
        }
        /// <summary>
        /// These column names are applied in the constructor. Because the fields are static and not
        /// readonly, a change at runtime affects every viewer constructed after it.
        /// </summary>
        protected static string AccountStatusColumnName="AccountStatus";
        protected static string DefaultTablespaceColumnName="DefaultTablespace";
        protected static string TemporaryTablespaceColumnName="TemporaryTablespace";
        protected static string ProfileColumnName="Profile";
        protected static string PasswordExpiredColumnName="PasswordExpired";
        protected static string AccountLockedColumnName="AccountLocked";
        protected static string CreatedColumnName="Created";
    }
}
