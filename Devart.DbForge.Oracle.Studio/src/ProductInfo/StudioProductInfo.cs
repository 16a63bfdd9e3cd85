/*
 * Supplies the studio's branding to the trial product-info base class. The logo, sized images and
 * icon come from BrandResources, and the license info is a LicenseInfoAdapter built over this
 * instance.
 */
using System.Drawing;
using Devart.DbForge.Core;
using Devart.DbForge.Core.Trial;
using Devart.DbForge.Trial;
using Devart.Shell;
using Devart.Shell.Common;
using DevExpress.Utils.Svg;
using Resources;

namespace ProductInfo
{
	internal sealed class StudioProductInfo : Devart.DbForge.Core.TrialProductInfo
	{
		public override SvgImage GetLogo()
		{
			return BrandResources.SvgLogo;
		}

		/// <summary>
		/// Only LogoFull, Logo and About are handled here, and About ignores w and h. Any other
		/// type goes to the base overload, which takes no size.
		/// </summary>
		public override System.Drawing.Image GetImage(ProductImage type, double w, double h)
		{
			if (type == ProductImage.LogoFull)
			{
				return ProductPresentation.GetLogoFull(this, BrandResources.LogoFull, w, h);
			}

			if (type == ProductImage.Logo)
			{
				return XamlImage.Load(BrandResources.Logo, 48, 48, w, h);
			}

			if (type == ProductImage.About)
			{
				return ProductPresentation.GetAboutImage(BrandResources.About, BrandResources.Logo);
			}
			else
			{
				return base.GetImage(type);
			}
		}

		protected override Icon LoadIcon() => BrandResources.Studio;

		protected override Devart.Shell.ILicenseInfo CreateLicenseInfo()
		{
			return new Devart.DbForge.Trial.LicenseInfoAdapter(this);
		}
	}
}
