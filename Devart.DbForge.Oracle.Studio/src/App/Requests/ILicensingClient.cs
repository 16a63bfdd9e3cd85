namespace App.Requests {
	using System.Runtime;
	using System.Runtime.CompilerServices;
	using Devart.LicensingService;

	/// <summary>
	/// Прокси-класс для работы с serviceproxy
	/// </summary>
	internal interface ILicensingClient {
		/// <summary>
		/// Активация лицензии.
		/// </summary>
		/// <param name="request">Запрос на активацию лицензии.</param>
		/// <returns>Результат активации.</returns>
		global::di.ActivationResponse Activate(Devart.LicensingService.ActivationRequest request);

		/// <summary>
		/// Деактивация лицензии.
		/// </summary>
		/// <param name="request">Запрос на деактивацию лицензии.</param>
		void Deactivate(Devart.LicensingService.LicenseDeactivationRequest request);

		/// <summary>
		/// Получение статуса лицензии.
		/// </summary>
		/// <param name="request">Запрос на получения статуса.</param>
		/// <returns>Статус лицензии.</returns>
		global::Devart.LicensingService.LisenseStatus GetLicenseStatus(Devart.LicensingService.LicenseStatusRequest request);
	}
}
