using System;
using System.Drawing;

namespace Devart.Shell
{
	public enum ProductInfoString
	{
		Product,
		ProductName,
		Title,
		Edition,
		Copyright,
		Blog,
		Buy,
		Support,
		Forum,
		Feedback
	}

	public enum BuildType
	{
		Release,
		Beta
	}

	public interface IProductInfo
	{
		string GetString(ProductInfoString name);
		string GetString(string name);
		Version Version { get; }
		BuildType BuildType { get; }
		Icon Icon { get; }
		ILicenseInfo LicenseInfo { get; }
	}

	/// <summary>
	/// The state of the product's licence.
	/// </summary>
	public interface ILicenseInfo
	{
		bool Licensed { get; }
	}

	/// <summary>
	/// Checks the licence before a licensed operation runs.
	/// </summary>
	public interface ILaysenseInfo
	{
		/// <summary>
		/// Throws, with the refusal the user sees, while the product has no licence.
		/// </summary>
		void ValidateLaysense(int operation);
	}

	/// <summary>
	/// The product info that containers resolve: the running shell's.
	/// </summary>
	public class ProductInfoProvider : IProductInfo
	{
		private static IProductInfo Current
		{
			get { return ServiceManager.Shell.ProductInfo; }
		}

		public string GetString(ProductInfoString name)
		{
			return Current.GetString(name);
		}

		public string GetString(string name)
		{
			return Current.GetString(name);
		}

		public Version Version
		{
			get { return Current.Version; }
		}

		public BuildType BuildType
		{
			get { return Current.BuildType; }
		}

		public Icon Icon
		{
			get { return Current.Icon; }
		}

		public ILicenseInfo LicenseInfo
		{
			get { return Current.LicenseInfo; }
		}
	}
}
