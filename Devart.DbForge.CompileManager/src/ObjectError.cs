/*
 * An error-list entry with an empty text span that keeps the compile item it came from, so
 * navigating to the error can select that item's row.
 */
using App.Compile.Items;
using Devart.Shell;
using Devart.Shell.Common;

internal class ObjectError : Error
{
	private CompileItem compileInfo;

	#region Constructors
	internal ObjectError(IErrorProvider errorProvider, ErrorCategory category, string text, string statementText, CompileItem compileInfo)
		: base(errorProvider, category, text, statementText, TextSpan.Empty)
	{
		this.compileInfo = compileInfo;
	}
	#endregion

	#region Properties
	public CompileItem GetSourceObject()
	{
		return this.compileInfo;
	}
	#endregion
}
