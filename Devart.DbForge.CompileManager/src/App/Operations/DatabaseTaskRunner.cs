/*
 * Runs one of four tasks against a shared OperationContext and reports each run to the context's
 * listener as a CompileTaskInfo. Every Run method follows the same order: it tags the info with an
 * operation kind, marks it Running, runs the task with the given token, then marks it Completed.
 * If the task throws, the info is marked Canceled with the exception attached, the listener is
 * told, and the exception is rethrown, so Completed is never sent after a failure. Setting
 * Listener or ErrorProvider writes straight into the context, so tasks created later see the
 * change.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using Devart.Shell;
using App.Compile.Items;
using App.Context;
using App.Selection;
using ObjectFiltering;
using ObjectListing;
using Visiting;


namespace App.Operations
{
	internal class DatabaseTaskRunner
	{
		private OperationContext context;

		public CompileItemSet ItemSet
		{
			get { return this.context.ItemSet(); }
		}

		public IObjectFilter Provider
		{
			get { return this.context.DatabaseProvider(); }
		}

		public IObjectVisitor Listener
		{
			get { return this.context.Listener(); }
			set { this.context.Listener(value); }
		}

		public IErrorProvider ErrorProvider
		{
			get { return this.context.ErrorProvider(); }
			set { this.context.ErrorProvider(value); }
		}

		/// <summary>
		/// Each runner starts with a new empty CompileItemSet and the given filter; the listener
		/// and error provider stay null until set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DatabaseTaskRunner(IObjectFilter a)
		{
			OperationContext operationContext = new OperationContext();
			operationContext.ItemSet(new CompileItemSet());
			operationContext.DatabaseProvider(a);
			this.context = operationContext;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunSimpleOperation(CancellationToken a)
		{
			CompileTaskInfo taskInfo = new CompileTaskInfo();
			taskInfo.SetOperation(OperationKind.RunCompile);
			MarkStarted(taskInfo);
			try
			{
				ObjectListLoader loader = new ObjectListLoader(this.context);
				loader.Run(a);
			}
			catch (Exception ex)
			{
				MarkFailed(taskInfo, ex);
				throw ex;
			}
			MarkCompleted(taskInfo);
		}

		/// <summary>
		/// Passes the caller's list, not the context's item set, to the compile task.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunListOperation(IList<CompileItem> list, CancellationToken a)
		{
			CompileTaskInfo taskInfo = new CompileTaskInfo();
			taskInfo.SetOperation(OperationKind.RemoveObjects);
			MarkStarted(taskInfo);
			try
			{
				ObjectCompileTask compileTask = new ObjectCompileTask(this.context, list);
				compileTask.Run(a);
			}
			catch (Exception ex)
			{
				MarkFailed(taskInfo, ex);
				throw ex;
			}
			MarkCompleted(taskInfo);
		}

		/// <summary>
		/// Returns whatever the task's Script gives after Run finishes; on failure the exception
		/// propagates and nothing is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string RunQueryOperation(IList<CompileItem> list, CancellationToken a)
		{
			CompileTaskInfo taskInfo = new CompileTaskInfo();
			taskInfo.SetOperation(OperationKind.GetDDLToRemoveObjects);
			string result = string.Empty;
			MarkStarted(taskInfo);
			try
			{
				ScriptGenerationTask scriptTask = new ScriptGenerationTask(this.context, list);
				scriptTask.Run(a);
				result = scriptTask.Script();
			}
			catch (Exception ex)
			{
				MarkFailed(taskInfo, ex);
				throw ex;
			}
			MarkCompleted(taskInfo);
			return result;
		}

		/// <summary>
		/// The string goes to the export task unchanged; this method neither reads nor checks it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunNamedOperation(string a, CancellationToken b)
		{
			CompileTaskInfo taskInfo = new CompileTaskInfo();
			taskInfo.SetOperation(OperationKind.GenerateScriptOfObject);
			MarkStarted(taskInfo);
			try
			{
				CsvExportTask exportTask = new CsvExportTask(this.context, a);
				exportTask.Run(b);
			}
			catch (Exception ex)
			{
				MarkFailed(taskInfo, ex);
				throw ex;
			}
			MarkCompleted(taskInfo);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MarkStarted(CompileTaskInfo a)
		{
			a.SetStatus(CompileResultCode.Running);
			Notify(a);
		}

		/// <summary>
		/// Any exception, not only a cancellation, is reported with the Canceled status.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MarkFailed(CompileTaskInfo a, Exception b)
		{
			a.SetStatus(CompileResultCode.Canceled);
			a.SetError(b);
			Notify(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MarkCompleted(CompileTaskInfo a)
		{
			a.SetStatus(CompileResultCode.Completed);
			Notify(a);
		}

		/// <summary>
		/// With no listener set, tasks still run and status changes are simply not reported.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Notify(CompileTaskInfo a)
		{
			if (this.context.Listener() != null)
			{
				this.context.Listener().Visit(a);
			}
		}
	}
}
