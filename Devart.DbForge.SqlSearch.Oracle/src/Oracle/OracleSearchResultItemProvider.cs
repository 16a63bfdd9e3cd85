/*
 * Adapts search result labels to Oracle: the generic database column takes the schema caption,
 * that caption is not bindable, and the databases caption reads as schemas.
 */
using Devart.DbForge;

namespace Devart.DbForge.Oracle
{
	internal class OracleSearchResultItemProvider : ISearchResultItemProvider
	{
		#region ISearchResultItemProvider members

		public string GetPropertyDisplayName(string name)
		{
			if (name.Equals("SqlSearchColumnDatabase"))
				return CommonServicesSR.SqlSearchColumnSchema;
			return name;
		}

		public bool IsBindableProperty(string name)
		{
			return !name.Equals(CommonServicesSR.SqlSearchColumnSchema);
		}

		public string DatabasesCaptionText
		{
			get { return OracleSR.Schemas; }
		}

		#endregion
	}
}
