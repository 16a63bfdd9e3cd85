/*
 * Links the Oracle provider id to the Oracle scope providers. ProviderId reports
 * DatabaseProvider.Oracle, and each Create override returns a new server describer, built-in
 * provider or script describer.
 */
using System;
using Devart.Shell;

namespace Devart.DbForge.Repository.Oracle
{
	public class OracleScopeProviderFactory : ScopeProviderFactory
	{
		#region Constructors

		public OracleScopeProviderFactory()
		{
		}

		#endregion

		#region Overriden Properties ---------------------------------------------------------------

		protected override Guid ProviderId
		{
			get { return DatabaseProvider.Oracle; }
		}

		#endregion

		#region Overriden Methods ------------------------------------------------------------------

		protected override ScopeProvider CreateServerScopeProvider()
		{
			return new OracleServerScopeDescriber();
		}

		protected override BuiltInScopeProvider CreateBuiltInScopeProvider()
		{
			return new OracleBuiltInScopeProvider();
		}

		protected override ScriptScopeProvider CreateScriptScopeProvider()
		{
			return new OracleScriptScopeDescriber();
		}

		#endregion
	} // OracleScopeProviderFactory
}
