/*
 * Roles tab of the privilege editor. On load it collects every role name from the connection's
 * security object as a candidate row. Rows, and the privileges created for them, get an extra
 * Default column whenever the edited object can have default roles. The grid's focus events map
 * the focused row's role name to its node in the hierarchy and publish it as the selected database
 * object. UpdateRowColumns keeps the Default column consistent with the grant and admin columns.
 */
using Devart.DbForge;
using Devart.DbForge.DbObjects;
using Devart.DbForge.DbObjects.Oracle;
using Devart.DbForge.Oracle;
using Devart.DbForge.Security;
using Devart.Shell;
using Devart.Shell.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace RolePrivilegeEditors
{
	internal class RolesEditorPage : Devart.DbForge.Security.DbPrivilegeEditorPage
	{
        /// <summary>
        /// Extra boolean column added to the privileges table. The grid looks it up by
        /// dftPrivilegeField.
        /// </summary>
        private System.Data.DataColumn colDefault;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RolesEditorPage ( )
		{
			this.InitializeComponent ( );
			this.InitializeResources ( );
            // InitializeResources has just given the column a localized name. It is renamed back
            // so that lookups by dftPrivilegeField find it.
            this.colDefault.ColumnName = dftPrivilegeField;
		}

		public override string Id
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
				return "Roles";
			}
		}

		public override bool CanSelectObjects
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
				return true;
			}
		}

		public override object SelectedObject
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
			{
				// Column 0 holds the privilege (role) name, as built in GetPrivilegeRow.
				DataRow row = this.dgPrivilegesView.GetDataRow(
					this.dgPrivilegesView.FocusedRowHandle);
				if(row != null)
				{
					string text = row[0].ToString();
					Devart.Shell.INode anode = this.Hierarchy.ExpandPath(Devart.Shell.GlossaryRes.Roles, false, true, true);
                    if ( anode != null )
                    {
						// Every Synchronize is paired with RestoreSyncState in the finally block,
						// including when the loop returns a match early.
						this.Hierarchy.Synchronize();
						try
						{
							foreach
                            ( INode node in this.Hierarchy.GetChildren ( anode ) )
							{
								if(node.Text == text) 
								{
									return node.NodeObject;
								}
							}
						}
						finally
						{
							this.Hierarchy.RestoreSyncState();
						}
					}					
				}
                // Used when no row is focused, the Roles folder cannot be expanded, or no child
                // node has the row's name.
                return base.SelectedObject;
            }
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void LoadToControlsInternal ( DbObject importOptions )
		{			
			// The list is reused across loads and cleared, so names from an earlier object do not
			// remain.
			if(this.allPrivileges == null)
			{
				this.allPrivileges = new List<string>();
			}
			else
			{
				this.allPrivileges.Clear();
			}

			OracleSecurity importMode = (OracleSecurity)importOptions.ConnectionSupport.GetProperty("SecurityObject");
			// Role children are created before enumeration, so the loop sees the server's roles.
			// The list is filled before the base load runs.
			importMode.Roles.CreateChildren(null, null, false, Devart.DbForge.SchemaType.Default, (Devart.Shell.IAsyncOperation)null);
			foreach ( Devart.DbForge.IDbObject dbObject in importMode.Roles )
			{
				this.allPrivileges.Add (dbObject.Name);
            }
			
			base.LoadToControlsInternal( importOptions );
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void InitGrid ( )
		{
			base.InitGrid ( );
            
			// The Default column is hidden when no object is loaded or the object cannot have
			// default roles.
			this.dgPrivilegesView.Columns[dftPrivilegeField].Visible = (this.LocalObject != null && ((IOraclePrivilegeGroup)this.LocalObject).CanRolesBeDefault);
			this.dgPrivilegesView.Columns[dftPrivilegeField].ColumnEdit = this.chkSelectOption;

			// Registers Default as a check column and shows its caption with the check glyph
			// aligned to the near side.
			this.dgPrivilegesView.AddCheckColumn(
					this.dgPrivilegesView.Columns[dftPrivilegeField]
				);
			this.dgPrivilegesView.Columns[dftPrivilegeField].OptionsColumn.ShowCaption = true;
			
			(this.dgPrivilegesView.Columns[dftPrivilegeField].RealColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit).GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
                
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPrivilegeGroupChanged ( )
		{
			IOraclePrivilegeGroup oracleObject = this.LocalObject as IOraclePrivilegeGroup;
			
			if(oracleObject != null)
			{
				// The page edits the object's role-privilege collection directly. For objects that
				// are not IOraclePrivilegeGroup it becomes null.
				this.privileges = oracleObject.RolePrivileges;
				this.dgPrivilegesView.Columns[dftPrivilegeField].Visible = (this.LocalObject != null && ((IOraclePrivilegeGroup)this.LocalObject).CanRolesBeDefault);
			}
			else
			{
				this.privileges = null;
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override object [] GetPrivilegeRow ( PrivilegeView privilege, bool newRows )
		{
			// The four values match the table's columns: name, grant view, admin view and default
			// view. Objects that cannot have default roles use the base layout.
			if(((IOraclePrivilegeGroup)this.LocalObject).CanRolesBeDefault)
				return new object [] { privilege.Privilege.Name, privilege, new Devart.DbForge.Security.PrivilegeAdminView( privilege.Privilege , privileges), new Devart.DbForge.Security.Oracle.PrivilegeDefaultView ( privilege.Privilege, privileges ) };
			else
				return base.GetPrivilegeRow ( privilege, newRows );
            
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override PrivilegeView CreatePrivilege ( string privilege )
		{
			if(!((IOraclePrivilegeGroup)this.LocalObject).CanRolesBeDefault)
				return base.CreatePrivilege ( privilege );
			else
			{
				// Reuses the collection's existing privilege for this name. Otherwise it creates a
				// new, non-admin one.
				int index = this.privileges.IndexOf(privilege);
				
				Privilege item = index < 0 ? new OracleUserRolePrivilege(privilege, string.Empty, false) : this.privileges[index];

				// Only newly created privileges are wrapped for principal groups. Existing entries
				// are used as found.
				if((this.LocalObject is DbPrincipalGroup) && index < 0)
					item = new OracleGroupPrivilege(item, true, false, false);

				return new PrivilegeView( (PrivilegeBase)item, this.privileges);
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool UpdateRowColumns ( DataRow currentRow, string columnName )
		{
			bool result = base.UpdateRowColumns ( currentRow, columnName );
			// Changing grant (column 1) or admin (column 2) copies the base result into Default.
			// For example, revoking a grant that yields false also clears Default.
			if ( columnName.Equals(currentRow.Table.Columns[1].ColumnName) ||
			     columnName.Equals(currentRow.Table.Columns[2].ColumnName))
				currentRow[dftPrivilegeField] = result;
			else if ( columnName.Equals ( dftPrivilegeField ) && !result && (bool)currentRow[dftPrivilegeField])
			{
				currentRow[1] = result = true;
			}
			return result;
		}
    
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void UpdateColumnValue ( DataRow currentRow, bool value )
		{
			base.UpdateColumnValue ( currentRow, value );
			// Bulk updates set the Default column to the same value as the other check columns.
			currentRow[dftPrivilegeField] = value;
		}

		#region Designer generated code
		
		/// <summary>
		/// Required method for Designer support -	do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent ( )
		{
			this.colDefault = new System.Data.DataColumn();
			((System.ComponentModel.ISupportInitialize)(this.dtPrivileges)).BeginInit();
			this.SuspendLayout();
			// 
			// dgPrivileges
			// 
			this.dgPrivileges.Location = new System.Drawing.Point(8, 8);
			this.dgPrivileges.Size = new System.Drawing.Size(584, 384);

			// 
			// dgrPrivilegesView
			// 
			this.dgPrivilegesView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(dgPrivilegesView_FocusedRowChanged);

			this.dgPrivilegesView.GotFocus += new System.EventHandler(dgPrivilegesView_GotFocus);

			this.dtPrivileges.Columns.AddRange(new System.Data.DataColumn[] {
				this.colDefault});
			// 
			// colDefault
			// 
			this.colDefault.ColumnName = "Default Option";
			this.colDefault.DataType = typeof (bool);
			// 
			// PrivilegeEditorPage
			// 
			this.Size = new System.Drawing.Size(600,400);
			((System.ComponentModel.ISupportInitialize)(this.dtPrivileges)).EndInit();
			this.ResumeLayout(false);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeResources ( )
		{
			this.colDefault.ColumnName = OracleObjectEditorsRes.OracleRolePrivilegeEditorPage_colDefault_ColumnName;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void dgPrivilegesView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// Selection changes are published only while the grid contains focus, not when the
			// focused row moves without focus.
			if(dgPrivileges.ContainsFocus)
			{
				IDbObject obj = SelectedObject as IDbObject;
				if(obj != null)
				{
					ServiceManager.Events.GetEvent<Devart.DbForge.DbObjects.SecurityManagerSelectedDbObjectChanged>().Publish(obj);
				}
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void dgPrivilegesView_GotFocus(object b, EventArgs c)
		{
			// Gaining focus republishes the current row's object even if the focused row has not
			// changed.
			IDbObject obj = SelectedObject as IDbObject;
			if(obj != null)
			{
				ServiceManager.Events.GetEvent<Devart.DbForge.DbObjects.SecurityManagerSelectedDbObjectChanged>().Publish(obj);
			}
		}
        #endregion

        /// <summary>
        /// Name of the Default column in both the data table and the grid. The constructor forces
        /// colDefault to this name.
        /// </summary>
        private static string dftPrivilegeField = "Default";
    }
}
