namespace App.Storage {
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime;
	using System.Runtime.CompilerServices;
	using System.Web.Services.Protocols;
	using System.Windows;
	using Devart.Shell;

	/// <summary>
	/// Класс, предоставляющий доступ к регистрационному коду лицензии.
	/// </summary>
	internal interface ILicenseStorage {
		/// <summary>
		/// Every member is keyed by product, so each product keeps its own activation state, number
		/// and settings.
		/// </summary>
		bool IsActivated(global::Devart.Shell.IProductInfo product);

		/// <summary>
		/// This flag is separate from IsRegistered; a product can hold a license number without
		/// being activated on this machine.
		/// </summary>
		void SetActivated(global::Devart.Shell.IProductInfo product, bool isActivated);
		global::bg.LicenseRecord GetLicense(global::Devart.Shell.IProductInfo product);

		/// <remarks>
		/// Метод для получения признака <b>Licensed</b>.
		/// </remarks>
		/// <returns>True, если продукт лицензирован, иначе False.</returns>
		bool IsRegistered(global::Devart.Shell.IProductInfo product);

		/// <remarks>
		/// Метод получает регистрационный код лицензии.
		/// </remarks>
		/// <returns>Регистрационный код лицензии.</returns>
		string GetLicenseNumber(global::Devart.Shell.IProductInfo product);

		/// <remarks>
		/// Метод устанавливает регистрационный код в лицензию.
		/// </remarks>
		/// <param name="value">Новое значение.</param>
		void SetLicenseNumber(global::Devart.Shell.IProductInfo product, string value);
		/// <summary>
		/// Settings are stored per product and replaced as a whole through SetSettings.
		/// </summary>
		global::bs.LicenseSettings GetSettings(global::Devart.Shell.IProductInfo product);

		void SetSettings(global::Devart.Shell.IProductInfo product, global::bs.LicenseSettings settings);

		/// <summary>
		/// Setters change state held for the product; call Save to persist it.
		/// </summary>
		void Save(global::Devart.Shell.IProductInfo product);

		/// <summary>
		/// Removes all stored license data for the product, not only the number.
		/// </summary>
		void Delete(global::Devart.Shell.IProductInfo product);
	}
}
