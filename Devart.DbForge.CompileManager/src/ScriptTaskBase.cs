/*
 * Common base for tasks run with a cancellation token: Run delegates to RunCore, and ReportResult
 * passes per-item results to the context's listener, which may be absent.
 */
using System.Threading;

using App.Context;

internal abstract class ScriptTaskBase
{
	protected OperationContext context;

	public ScriptTaskBase(OperationContext context)
	{
		this.context = context;
	}

	#region Public
	public void Run(CancellationToken token)
	{
		RunCore(token);
	}
	#endregion

	#region Protected
	protected abstract void RunCore(CancellationToken token);

	protected void ReportResult(CompileTaskInfo info)
	{
		if (context.Listener() != null)
			context.Listener().Visit(info);
	}
	#endregion
}
