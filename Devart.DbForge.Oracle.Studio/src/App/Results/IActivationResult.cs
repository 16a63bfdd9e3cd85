namespace App.Results {
	using Devart.LicensingService;

	/// <summary>
	/// Ответ на запрос <b>Activate</b>. Сервис активирует лицензию и возвращает её характеристики.
	/// </summary>
	internal interface IActivationResult : global::Devart.ComponentModel.Runtime.IResult {
		/// <remarks>Сервис возвращает <b>true</b> несмотря на то,<br/>
		/// что он в силу каких-либо причин не может<br/>
		/// активировать лицензию и клиент может попробовать<br/>
		/// активировать лицензию вручную.</remarks>
		bool CanActivateManually {
			// When true, the caller may offer manual activation even though this attempt failed.
			get;
		}
		/// <summary>
		/// Check this together with CanActivateManually to decide what to show the user.
		/// </summary>
		global::cp.ActivationErrorCode ErrorCode {
			get;
		}
	}
}
