using System;
using App.Compile.Items;

/// <summary>
/// What a task reports to the listener: its result and error, and for a compile the
/// item it is about.
/// </summary>
internal class CompileTaskInfo
{
	private CompileResultCode status;
	private Exception error;
	private CompileItem compileItem;
	private bool errorReported;

	public void UpdateFromObject(CompileItem item)
	{
		this.compileItem = item;
	}

	public CompileItem GetCompileItem()
	{
		return this.compileItem;
	}

	/// <summary>
	/// No listener tells the operations apart, so the kind is not kept.
	/// </summary>
	public void SetOperation(OperationKind a)
	{
	}

	public CompileResultCode GetResultCode()
	{
		return this.status;
	}

	public void SetStatus(CompileResultCode a)
	{
		this.status = a;
	}

	public Exception GetError()
	{
		return this.error;
	}

	public void SetError(Exception a)
	{
		this.error = a;
	}

	/// <summary>
	/// True when the error already went to the Error List, so the listener does not add it again.
	/// </summary>
	public bool IsErrorReported()
	{
		return this.errorReported;
	}

	public void SetErrorReported(bool a)
	{
		this.errorReported = a;
	}
}
