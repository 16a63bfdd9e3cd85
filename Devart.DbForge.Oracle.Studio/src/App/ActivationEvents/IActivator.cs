/*
 * Declares license activation: each Activate overload takes an activation context, product, tool
 * name and key and returns an IActivationResult, and the Activated event delivers
 * ActivatedEventArgs to subscribers.
 */
namespace App.ActivationEvents {
	using System;
	using System.Threading;
	using System.Runtime;
	using System.Runtime.CompilerServices;
	using System.Web.Services.Protocols;
	using System.Windows;
	using Devart.Shell;
	using Devart.LicensingService;

	/// <summary>
	/// Класс для активации лицензии.
	/// </summary>
	internal interface IActivator {
		/// <summary>
		/// The full overload adds a cancellation token and a flag that separates manual activation
		/// from automatic activation.
		/// </summary>
		global::App.Results.IActivationResult Activate(global::dp.ActivationContext context, global::Devart.Shell.IProductInfo product, string tool, string key, global::System.Threading.CancellationToken cancellationToken, bool isManual);
		/// <summary>
		/// This short overload has no token, so callers cannot cancel it through this signature.
		/// </summary>
		global::App.Results.IActivationResult Activate(global::dp.ActivationContext context, global::Devart.Shell.IProductInfo product, string tool, string key);
		event global::System.EventHandler<global::ak.ActivatedEventArgs> Activated;
	}
}
