/*
 * Declares a license status check that runs asynchronously and yields a LisenseStatus for a
 * context, product, tool and key. It also offers a synchronous read of the current status, a
 * StatusChanged event and Reset.
 */
namespace App.AsyncStatus {
	using System;
	using System.Runtime;
	using System.Runtime.CompilerServices;
	using System.Threading.Tasks;
	using System.Web.Services.Protocols;
	using System.Windows;
	using Devart.Shell;
	using Devart.LicensingService;

	/// <summary>
	/// Класс для получения статуса лицензии.
	/// </summary>
	internal interface IAsyncStatusChecker {
		/// <summary>
		/// Метод для получения статуса лицензии.
		/// </summary>
		/// <returns>Статус лицензии.</returns>
		global::System.Threading.Tasks.Task<global::Devart.LicensingService.LisenseStatus> CheckStatusAsync(global::dp.ActivationContext context, global::Devart.Shell.IProductInfo product, string tool, string key);
		event global::System.EventHandler<global::bx.StatusChangedEventArgs> StatusChanged;
		/// <summary>
		/// SpecialName flags this getter-shaped method for tools and the runtime, although it is
		/// declared as an ordinary method.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		global::Devart.LicensingService.LisenseStatus GetCurrentStatus();
		/// <summary>
		/// Unlike CheckStatusAsync, Reset takes no product or key, so it is not scoped to a single
		/// license.
		/// </summary>
		void Reset();
	}
}
