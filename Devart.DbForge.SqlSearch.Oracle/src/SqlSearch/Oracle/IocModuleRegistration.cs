/*
 * Registers the Oracle find provider and the search result item provider as container singletons
 * behind their search interfaces.
 */
using Devart.Shell;

namespace Devart.DbForge.SqlSearch.Oracle
{
	internal class IocModuleRegistration: IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			builder.RegisterSingletone<DbForge.Oracle.OracleObjectFindProvider, IDbObjectFindProvider>();
			builder.RegisterSingletone<DbForge.Oracle.OracleSearchResultItemProvider, ISearchResultItemProvider>();
		}
	}
}
