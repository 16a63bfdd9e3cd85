/*
 * Declares two boolean flags, enabled and active, each with a getter and a setter, plus Start,
 * Stop and Pause controls.
 */
namespace App.Flags {
	using System;

	internal interface IFlagStore {
		[System.Runtime.CompilerServices.SpecialName]
		bool GetEnabled();

		[System.Runtime.CompilerServices.SpecialName]
		bool GetActive();

		void SetEnabled(bool enabled);

		void SetActive(bool active);

		void Start();

		void Stop();

		void Pause();
	}
}
