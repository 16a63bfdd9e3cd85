namespace App.Monitoring {
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime;

	/// <summary>
	/// Класс, который управляет регулярным получением статуса лицензии от лицензионного сервера.
	/// </summary>
	internal interface ILicenseMonitor : global::System.IDisposable {
		/// <summary>
		/// Получает и задаёт значение, отвечающее за доступность регулярной проверки статуса лицензии.
		/// </summary>
		bool Enabled {
			get;
			set;
		}
		/// <summary>
		/// Raised only while Enabled is true. Dispose stops the regular status checks.
		/// </summary>
		event global::System.EventHandler<global::ax.LicenseChangedEventArgs> LicenseChanged;
	}
}
