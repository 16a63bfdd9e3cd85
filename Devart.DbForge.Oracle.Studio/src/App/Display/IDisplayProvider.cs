/*
 * Declares a source of display text, set up through an activation context.
 */
namespace App.Display {
	using System;

	internal interface IDisplayProvider {
		void Initialize(global::dp.ActivationContext context);

		string GetDisplayText();
	}
}
