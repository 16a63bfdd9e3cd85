/*
 * Compiles each given item by running its generated SQL through one shared executor. For every
 * item it reports a starting result and a final result to the context listener.
 */
using System;
using System.Threading;
using System.Collections.Generic;

using App.Compile.Items;
using App.Context;
using Devart.DbForge;
using Devart.Shell;

internal class ObjectCompileTask : ScriptTaskBase
{
	private readonly IEnumerable<CompileItem> objectsToCompile;
	private readonly SqlGenerator scriptGenerator = new SqlGenerator();

	public ObjectCompileTask(OperationContext context, IEnumerable<CompileItem> objectsToCompile)
		: base(context)
	{
		this.objectsToCompile = objectsToCompile;
	}

	#region Protected
	protected override void RunCore(CancellationToken token)
	{
		ISqlExecutor sqlExecutor = ServiceManager.GetContainer(context.DatabaseProvider().DataConnection().Provider).Resolve<ISqlExecutor>();
		sqlExecutor.Name = "Compile";
		sqlExecutor.ConnectionSupport = context.DatabaseProvider().DataConnection();
		sqlExecutor.ShowErrorMessages = false;
		sqlExecutor.OutputLevel = OutputLevel.None;
		foreach (var item in objectsToCompile)
		{
			// Cancellation is checked only between items, so an item that has started runs to
			// completion.
			token.ThrowIfCancellationRequested();
			var operation = new CompileTaskInfo();
			operation.UpdateFromObject(item);
			operation.SetOperation(OperationKind.Compile);
			operation.SetStatus(CompileResultCode.None);
			// Reported first with status None, so the listener sees the item before its result is
			// known.
			ReportResult(operation);

			var errorProvider = new CapturingErrorProvider(context.ErrorProvider(), item);
			try
			{
				// The cast requires the context's error provider to be a document; its moniker
				// labels the run.
				sqlExecutor.Moniker = ((IDocument)context.ErrorProvider()).Moniker;
				sqlExecutor.ErrorProvider = errorProvider;
				sqlExecutor.Sql = scriptGenerator.GenerateSetSql(item);
				sqlExecutor.Start(true);

				// SQL errors do not throw here but arrive through errorProvider, so an item with
				// errors ends as Invalid, while an exception ends it as Failed.
				if (errorProvider.HasErrors())
				{
					operation.SetError(new MessageException(errorProvider.GetErrorText()));
					operation.SetStatus(CompileResultCode.Invalid);
					operation.SetErrorReported(true);
				}
				else
				{
					operation.SetStatus(CompileResultCode.Valid);
				}
			}
			catch (Exception ex)
			{
				operation.SetStatus(CompileResultCode.Failed);
				operation.SetError(ex);
			}
			finally
			{
				ReportResult(operation);
			}
			// Reached after each attempted item, whatever its status.
			item.SetKind(ObjectKind.StoredInBase);
		}
	}
	#endregion
}
