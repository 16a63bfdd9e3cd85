/*
 * Wraps another error provider so that one compile step can tell whether it produced errors. Each
 * added error's text is kept locally and also forwarded, with the wrapped compile item as its
 * source object.
 */
using System.Text;

using App.Compile.Items;
using Devart.Shell;

internal class CapturingErrorProvider : IErrorProvider
{
	private readonly IErrorProvider provider;
	private readonly StringBuilder builder = new StringBuilder();
	private readonly CompileItem validatable;

	public CapturingErrorProvider(IErrorProvider provider, CompileItem validatable)
	{
		this.provider = provider;
		this.validatable = validatable;
	}

	public string GetErrorText()
	{
		return builder.ToString();
	}
	public bool HasErrors()
	{
		return builder.Length > 0;
	}

	#region IErrorProvider
	public IError AddError(ErrorCategory category, string text, string statementText, object obj)
	{
		// Each message gets its own line, so GetErrorText returns them separated by newlines and
		// HasErrors turns true after the first one.
		this.builder.AppendLine(text);
		return this.provider.AddError(category, text, statementText, this.validatable);
	}
	public bool CanNavigate(IError error)
	{
		return this.provider != null && this.provider.CanNavigate(error);
	}
	public void NavigateToError(IError error)
	{
		if (this.provider != null)
			this.provider.NavigateToError(error);
	}
	public void OnRemoveError(IError error)
	{
		if (this.provider != null)
			this.provider.OnRemoveError(error);
	}
	#endregion
}
