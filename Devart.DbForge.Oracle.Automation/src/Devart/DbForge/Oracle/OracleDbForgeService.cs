/*
 * Specializes DbForgeService for the Oracle edition: its two overridden properties return a fixed
 * named-pipe address and executable file name, and the fixed Guid with ComVisible gives the class
 * a stable COM identity.
 */
#region using directives

using System.Runtime.InteropServices;
using Devart.DbForge.Wcf;

#endregion


namespace Devart.DbForge.Oracle
{
	[Guid("6DD058F0-77F4-41F4-B32A-8C14E3E80EDA")]
	[ComVisible(true)]
	public class OracleDbForgeService : DbForgeService
	{
		/// <summary>
		/// The net.pipe scheme uses named pipes, so this endpoint is reachable only from the local
		/// machine.
		/// </summary>
		public const string Url = "net.pipe://localhost/DbForgeOracleService";

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OracleDbForgeService()
		{
		}

		protected override string ServiceUrl
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Url; }
		}

		protected override string ApplicationExeName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return "dbforgeoracle.exe"; }
		}
	}
}
