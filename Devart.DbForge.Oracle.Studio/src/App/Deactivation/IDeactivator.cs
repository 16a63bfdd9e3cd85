namespace App.Deactivation {
	using System;
	using System.Threading;
	using System.Runtime;
	using System.Runtime.CompilerServices;
	using System.Web.Services.Protocols;

	/// <summary>
	/// Класс для отмены активаций компонента для указанного продукта на указанном компьютере.
	/// </summary>
	internal interface IDeactivator {
		/// <summary>
		/// Позволяет отменить все активации компонентов для указанного продукта на указанном компьютере.
		/// </summary>
		/// <returns>Результат отправки запроса.</returns>
		global::App.Products.IProductResult[] Deactivate(global::dp.ActivationContext context, global::Devart.Shell.IProductInfo product, string tool, string key, global::System.Action<global::Devart.Shell.IProductInfo> confirmation, bool autoReactivate, global::System.Threading.CancellationToken cancellationToken);
	}
}
