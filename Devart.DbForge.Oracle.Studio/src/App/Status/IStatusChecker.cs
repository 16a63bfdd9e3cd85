namespace App.Status {
	using System;
	using System.Runtime;
	using System.Runtime.CompilerServices;
	using System.Web.Services.Protocols;
	using System.Windows;
	using Devart.Shell;
	using Devart.LicensingService;

	/// <summary>
	/// Класс для получения статуса лицензии.
	/// </summary>
	internal interface IStatusChecker {
		/// <summary>
		/// Метод для получения статуса лицензии.
		/// </summary>
		/// <returns>Статус лицензии.</returns>
		global::Devart.LicensingService.LisenseStatus CheckStatus(global::dp.ActivationContext context, global::Devart.Shell.IProductInfo product, string tool, string key);
	}
}
