/*
 * Registers ProductInfoProvider as the IProductInfo service and supplies a fixed productEdition
 * pair as analytics startup data.
 */
using Devart.AnalyticsCore;
using Devart.Shell;

namespace Devart.DbForge.Studio
{
	[IocRegistration]
	public class IocModuleRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			IocContainerExtentions.Register<ProductInfoProvider, IProductInfo>(builder);
		}
	}

	[AnalyticsStartupDataSource]
	public class OracleStudioAnalyticsDataSource : IAnalyticsStartupDataSource
	{
		public object GetData()
		{
			// The value is a literal constant and is not read from product info.
			return new NameValuePair<string, string>("productEdition", "PRODUCT_EDITION");
		}
	}
}
