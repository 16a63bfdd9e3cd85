/*
 * Declares a disposable dialog whose ShowDialog takes an owner window and returns the user's
 * DialogResult.
 */
namespace App.Dialogs {
	using System;
	using System.Windows.Forms;

	internal interface IDialogHost : global::System.IDisposable {
		DialogResult ShowDialog(global::System.Windows.Forms.IWin32Window owner);
	}
}
