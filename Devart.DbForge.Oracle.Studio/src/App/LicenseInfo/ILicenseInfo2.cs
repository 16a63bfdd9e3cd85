/*
 * Exposes license details as read-only values: key, number, edition, types, expiry, hardware ID
 * and owner. Refresh is the only void member.
 */
namespace App.LicenseInfo {
	using System;
	using System.Windows.Forms;
	using Devart.Shell;
	using Devart.LicensingService;

	internal interface ILicenseInfo2 {
		[System.Runtime.CompilerServices.SpecialName]
		string GetProductKey();
		string LicenseNumber {
			get; 
		}

		bool Licensed {
			get; 
		}

		string Edition {
			get; 
		}

		global::bh.LicenseType Type {
			get; 
		}

		/// <summary>
		/// This is a second license type, kept separate from Type.
		/// </summary>
		global::bh.LicenseType AnalyticsLicenseType {
			get; 
		}

		bool EvaluationEnabled {
			get; 
		}

		/// <summary>
		/// The value is nullable, so callers must handle a missing date; IsExpired is reported
		/// separately.
		/// </summary>
		DateTime? ExpirationDate {
			get; 
		}

		bool IsExpired {
			get; 
		}

		string HardwareID {
			get; 
		}

		ILicenseOwner Owner {
			get; 
		}

		void Refresh();
	}
}
