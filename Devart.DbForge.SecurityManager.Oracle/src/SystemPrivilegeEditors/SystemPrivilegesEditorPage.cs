/*
 * System privileges tab: candidate rows are a copy of the connection security object's system
 * privilege list. For roles, PrivilegeExists hides SYSDBA, SYSOPER and UNLIMITED TABLESPACE, while
 * users and other objects see every system privilege.
 */
using Devart.DbForge.DbObjects;
using Devart.DbForge.DbObjects.Oracle;
using Devart.DbForge.Oracle;
using Devart.DbForge.Security;
using Devart.DbForge.UI;
using Devart.Shell;
using Devart.Shell.Controls;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SystemPrivilegeEditors
{
	internal class SystemPrivilegesEditorPage : Devart.DbForge.Security.DbPrivilegeEditorPage
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SystemPrivilegesEditorPage()
		{
		}

		public override string Id
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
				return "SystemPrivileges";
			}
		}
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void LoadToControlsInternal ( DbObject importOptions )
		{
			// A new list is built on each load, so earlier contents are replaced, not merged.
			this.allPrivileges = new List<string> ( ( (OracleSecurity)importOptions.ConnectionSupport.GetProperty("SecurityObject") ).SystemPrivileges );
			
			base.LoadToControlsInternal( importOptions );

		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool PrivilegeExists ( string privilege )
		{
			// For example, "SYSDBA" on an OracleRole gives false, while "SYSDBA" on any other
			// object, or "CREATE SESSION" on a role, gives true.
			return !(this.LocalObject is OracleRole) || !(privilege == "SYSDBA" || privilege == "SYSOPER" || privilege == "UNLIMITED TABLESPACE");
		}
	}
}
