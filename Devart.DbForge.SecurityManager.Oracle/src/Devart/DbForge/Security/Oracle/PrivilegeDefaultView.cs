/*
 * Shows whether an Oracle privilege is granted as a default, as a three-state check box, and lets
 * that flag be edited. The constructor keeps the privilege under two typed references and wraps it
 * in a PrivilegeView bound to its collection. The getter checks the default flag first and then
 * the wrapped view's grant state. The setter writes only the default flag, except that checking it
 * also checks the wrapped view. Enabled is always true.
 */
using Devart.DbForge.DbObjects.Oracle;
using Devart.Shell;
using Devart.Shell.Controls;
using System.Windows.Forms;

namespace Devart.DbForge.Security.Oracle
{
	public class PrivilegeDefaultView : ICheckable
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PrivilegeDefaultView(PrivilegeBase privilege, PrivilegeCollection container)
		{
			// Each `as` cast gives null when the privilege is not of that type; the setter writes
			// through this reference when it is set and through grantablePrivilege otherwise.
			this.privilege = privilege as OracleUserRolePrivilege;
			this.grantablePrivilege = privilege as OracleGroupPrivilege;
			privilegeView = new PrivilegeView ( privilege, container );
		}

		#region ICheckable Members
        public CheckState CheckState
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// A group privilege whose default option has no value shows as Indeterminate
				// before any other test runs.
				if ( this.grantablePrivilege != null && !this.grantablePrivilege.DefaultOptionHasValue )
					return CheckState.Indeterminate;

				// A cleared default flag gives Unchecked even when the privilege itself is
				// granted.
				if ( ( this.privilege != null && !this.privilege.DefaultOption ) ||
					( this.grantablePrivilege != null && !this.grantablePrivilege.DefaultOption ) )
					return CheckState.Unchecked;

				// Default set but grant Unchecked (or Indeterminate) in the wrapped view returns
				// that state, so Checked needs both the flag and the grant.
				if ( this.privilegeView.CheckState != CheckState.Checked )
					return this.privilegeView.CheckState;

				return CheckState.Checked;
			}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				if ( value == CheckState.Checked )
				{
					// A default role must be granted, so checking Default also grants it.
					// Unchecking clears only the flag and leaves the grant as it is.
					this.privilegeView.CheckState = CheckState.Checked;

					if ( this.privilege != null )
						this.privilege.DefaultOption = true;
					else
						this.grantablePrivilege.DefaultOption = true;

				}
				else
				{
					if ( this.privilege != null )
						this.privilege.DefaultOption = false;
					else
						this.grantablePrivilege.DefaultOption = false;
				}
			}
		}
        protected PrivilegeView privilegeView;
        private OracleUserRolePrivilege privilege;
        private OracleGroupPrivilege grantablePrivilege;

        public bool Enabled
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		#endregion
	}
}
