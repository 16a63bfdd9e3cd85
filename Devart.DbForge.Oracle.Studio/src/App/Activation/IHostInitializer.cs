/*
 * Declares setup for a license host: Initialize receives the product and an ILicenseStorage, while
 * Reset, Refresh and ApplyLicenseType take no product or storage of their own.
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Web.Services;
using System.Windows.Forms;
using System.ServiceModel;
using System.ComponentModel.Design;
using Devart.Shell;

namespace App.Activation {
	internal interface IHostInitializer {
		void Initialize(IProductInfo product, global::App.Storage.ILicenseStorage storage);
		void Reset();
		void Refresh();
		void ApplyLicenseType(global::bh.LicenseType type, int value);
	}
}
