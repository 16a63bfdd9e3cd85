using System;

namespace Devart.AnalyticsCore
{
	/// <summary>
	/// Marks a source of the data that the usage analytics report at start. The program sends no
	/// analytics, so nothing reads them.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AnalyticsStartupDataSourceAttribute : Attribute
	{
	}

	public interface IAnalyticsStartupDataSource
	{
		object GetData();
	}
}

namespace Devart.Shell
{
	public class NameValuePair<TName, TValue>
	{
		public NameValuePair(TName name, TValue value)
		{
			Name = name;
			Value = value;
		}

		public TName Name { get; private set; }
		public TValue Value { get; private set; }
	}
}
