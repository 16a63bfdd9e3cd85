/*
 * Registers DbObjectBinder with the given IoC container builder as the implementation to use for
 * IDbObjectBinder.
 */
using System.Runtime.CompilerServices;
using Devart.Shell;

namespace Devart.DbForge.Repository.Oracle
{
	internal class IocModuleRegistration : IIocModuleRegistration
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Register(IIocContainerBuilder builder)
		{
			builder.Register<DbObjectBinder, IDbObjectBinder>();
		}
	}
}
