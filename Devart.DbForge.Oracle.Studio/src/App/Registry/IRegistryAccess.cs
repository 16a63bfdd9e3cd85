/*
 * Declares registry access: ReadValue looks up a value by name, while WriteValue takes only the
 * value.
 */
namespace App.Registry {
	using System.Security.Cryptography;
	using System.Diagnostics.CodeAnalysis;

	internal interface IRegistryAccess {
		string ReadValue(string name);

		void WriteValue(string value);
	}
}
