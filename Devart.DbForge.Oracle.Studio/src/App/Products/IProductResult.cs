namespace App.Products {
	using Devart.LicensingService;
	using Devart.Shell;

	/// <summary>
	/// Ответ на запрос <b>Deactivate</b>. Сервис деактивирует лицензию текущего компьютера.
	/// </summary>
	internal interface IProductResult : global::Devart.ComponentModel.Runtime.IResult {
		/// <summary>
		/// Deactivate returns one result per affected product, each with its own error code and
		/// hardware ID.
		/// </summary>
		IProductInfo Product {
			get;
		}
		global::ao.ProductErrorCode ErrorCode {
			get;
		}
		string HardwareId {
			get;
		}
	}
}
