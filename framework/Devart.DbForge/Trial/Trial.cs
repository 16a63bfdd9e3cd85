using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml;
using Devart.Licensing;
using Devart.Shell;
using DevExpress.Utils.Svg;

namespace Devart.DbForge.Core
{
	public enum ProductImage
	{
		Logo,
		LogoFull,
		About
	}

	/// <summary>
	/// The product's strings, images and licence. The strings are read from ProductInfo.xml beside
	/// the program.
	/// </summary>
	public abstract class TrialProductInfo : IProductInfo, ILaysenseInfo
	{
		private XmlDocument strings;
		private Icon icon;
		private ILicenseInfo licenseInfo;

		public string GetString(ProductInfoString name)
		{
			return GetString(name.ToString());
		}

		public string GetString(string name)
		{
			if (strings == null)
			{
				strings = new XmlDocument();
				strings.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProductInfo.xml"));
			}
			XmlElement element = (XmlElement)strings.SelectSingleNode("/ProductInfo/String[@Name='" + name.Replace("'", "") + "']");
			return element != null ? element.InnerText : null;
		}

		public Version Version
		{
			get { return new Version(GetString("Version")); }
		}

		public BuildType BuildType
		{
			get { return (BuildType)Enum.Parse(typeof(BuildType), GetString("BuildType")); }
		}

		public Icon Icon
		{
			get { return icon ?? (icon = LoadIcon()); }
		}

		public ILicenseInfo LicenseInfo
		{
			get { return licenseInfo ?? (licenseInfo = CreateLicenseInfo()); }
		}

		public virtual SvgImage GetLogo()
		{
			return null;
		}

		public virtual Image GetImage(ProductImage type, double width, double height)
		{
			return GetImage(type);
		}

		public virtual Image GetImage(ProductImage type)
		{
			return null;
		}

		protected virtual Icon LoadIcon()
		{
			return null;
		}

		protected abstract ILicenseInfo CreateLicenseInfo();

		public void ValidateLaysense(int operation)
		{
			if (!LicenseInfo.Licensed)
				throw new LicenseRefusedException(LicenseServer.Check(GetString("ProductEditionSite")).Message);
		}
	}
}

namespace Devart.DbForge.Core.Trial
{
	/// <summary>
	/// Help › Activate and Deactivate.
	/// </summary>
	public interface IActivationCommands
	{
		void Activate(IProductInfo info);
		void Deactivate(IProductInfo info);
	}

	/// <summary>
	/// Draws the product's logo and About images.
	/// </summary>
	public static class ProductPresentation
	{
		public static Image GetLogoFull(IProductInfo info, string logo, double width, double height)
		{
			return XamlImage.Load(logo, 48, 48, width, height);
		}

		public static Image GetAboutImage(Bitmap about, string logo)
		{
			return about;
		}
	}

	/// <summary>
	/// Turns vector markup into a picture. The markup is drawn by WPF, which this program does not
	/// run, so the picture is a blank one of the size asked for.
	/// </summary>
	public static class XamlImage
	{
		public static Image Load(string markup, int sourceWidth, int sourceHeight, double width, double height)
		{
			return new Bitmap(Math.Max(1, (int)width), Math.Max(1, (int)height));
		}
	}
}

namespace Devart.DbForge.Trial
{
	using Devart.DbForge.Core;

	/// <summary>
	/// The product's licence as the licence server knows it.
	/// </summary>
	public class LicenseInfoAdapter : ILicenseInfo
	{
		private readonly TrialProductInfo info;

		public LicenseInfoAdapter(TrialProductInfo info)
		{
			this.info = info;
		}

		public bool Licensed
		{
			get { return LicenseServer.Check(info.GetString("ProductEditionSite")).Accepted; }
		}
	}

	/// <summary>
	/// Asks the licence server to activate the product and shows its answer.
	/// </summary>
	public class ActivateCommand
	{
		public void Execute(IProductInfo info, bool silent)
		{
			LicenseServerAnswer answer = LicenseServer.Activate(info.GetString("ProductEditionSite"), Environment.MachineName);
			if (!silent)
				Show(answer);
		}

		internal static void Show(LicenseServerAnswer answer)
		{
			if (answer.Accepted)
				ServiceManager.Messages.ShowMessage(null, answer.Message);
			else
				ServiceManager.Messages.ShowError(null, answer.Message);
		}
	}

	/// <summary>
	/// Asks the licence server to release the product's licence on this computer.
	/// </summary>
	public class DeactivateCommand
	{
		public void Execute(IProductInfo info)
		{
			ActivateCommand.Show(LicenseServer.Deactivate(info.GetString("ProductEditionSite"), Environment.MachineName));
		}
	}
}

namespace Devart.DbForge
{
	/// <summary>
	/// The licence server's refusal of a licensed operation.
	/// </summary>
	public class LicenseRefusedException : InvalidOperationException
	{
		public LicenseRefusedException(string message)
			: base(message)
		{
		}
	}
}
