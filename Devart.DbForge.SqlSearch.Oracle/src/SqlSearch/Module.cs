/*
 * Plugs the Oracle SQL search into the shell as a module. Attach registers help keywords.
 * CreateToolWindowControl returns a search tool window bound to the Oracle provider for the
 * SqlSearch window id, and null for any other id. Detach calls Dispose.
 */
using Devart.Shell;
using System;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Reflection.Emit;
using Devart.DbForge;

namespace Devart.DbForge.SqlSearch
{
	[Guid("FFAE738E-7DD9-4095-B004-110DE5B9ABDE")]
	public class Module : IModule, IDisposable
	{
		public Module()
		{
		}

		public void Dispose()
		{

		}

		#region IModule Interface Implemented Methods
		public virtual void Attach()
		{
			SqlSearchHelpKeywords.Register();
		}

		public virtual void Detach()
		{
			Dispose();
		}

		public virtual IToolWindowControl CreateToolWindowControl(Guid windowId)
		{
			if (windowId == ToolWindows.SqlSearch)
				return new SqlSearchToolWindow(Constants.OracleProviderId);
			return null;
		}

		public void SetupUI()
		{
		}

		public object GetService(Guid serviceId)
		{
			return null;
		}

		#endregion
	}
}
