using System;
using App.Compile.Items;

/// <summary>
/// What a task reports to the listener: the operation, its result and error, and for a compile the
/// item it is about.
/// </summary>
internal class CompileTaskInfo
{
	private OperationKind operation;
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

	public OperationKind GetOperation()
	{
		return this.operation;
	}

	public void SetOperation(OperationKind a)
	{
		this.operation = a;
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
