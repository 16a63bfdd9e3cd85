using System;
using System.ComponentModel;
using System.Threading;

namespace Devart.Shell
{
	/// <summary>
	/// A long operation the user may cancel.
	/// </summary>
	public interface IAsyncOperation
	{
		bool CancelRequested { get; }
	}

	public class AsyncOperationEventArgs : EventArgs
	{
		public AsyncOperationEventArgs(Common.AsyncOperation.AsyncOperation operation)
		{
			AsyncOperation = operation;
		}

		public Common.AsyncOperation.AsyncOperation AsyncOperation { get; private set; }
	}
}

namespace Devart.Shell.Common.AsyncOperation
{
	public class AsyncExceptionEventArgs : EventArgs
	{
		public AsyncExceptionEventArgs(Exception exception)
		{
			Exception = exception;
		}

		public Exception Exception { get; private set; }
	}

	/// <summary>
	/// An operation that was stopped before its end.
	/// </summary>
	public class OperationAbortedException : Exception
	{
	}

	/// <summary>
	/// Work done on a thread of its own: Failed reports what it threw, Done that it ended (completed,
	/// failed or cancelled).
	/// </summary>
	public abstract class AsyncOperation : IAsyncOperation
	{
		protected string name;
		private volatile bool cancelRequested, isDone, hasCompleted;

		public event EventHandler<AsyncExceptionEventArgs> Failed;
		public event EventHandler<AsyncOperationEventArgs> Done;

		public bool CancelRequested
		{
			get { return cancelRequested; }
		}

		public bool IsDone
		{
			get { return isDone; }
		}

		/// <summary>
		/// Whether the work ran to its end without failing.
		/// </summary>
		public bool HasCompleted
		{
			get { return hasCompleted; }
		}

		/// <summary>
		/// Runs the work on a thread of its own; with wait, returns once it has ended.
		/// </summary>
		public void Start(bool wait)
		{
			Thread thread = new Thread(Run) { IsBackground = true, Name = name };
			thread.Start();
			if (wait)
				thread.Join();
		}

		public void Cancel()
		{
			cancelRequested = true;
			DoCancel();
		}

		protected abstract void DoWork();

		protected virtual void DoCancel()
		{
		}

		private void Run()
		{
			try
			{
				DoWork();
				hasCompleted = true;
			}
			catch (Exception ex)
			{
				Raise(() => Failed?.Invoke(this, new AsyncExceptionEventArgs(ex)));
			}
			isDone = true;
			Raise(() => Done?.Invoke(this, new AsyncOperationEventArgs(this)));
		}

		/// <summary>
		/// Raises an event of the operation; here on the operation's thread.
		/// </summary>
		protected virtual void Raise(Action raise)
		{
			raise();
		}
	}

	/// <summary>
	/// An operation whose events are raised on the main window's thread, in their order; its status text
	/// tells the user how far it is.
	/// </summary>
	public abstract class AsyncUIOperation : AsyncOperation
	{
		public string StatusText { get; set; }

		protected override void Raise(Action raise)
		{
			ISynchronizeInvoke sync = ServiceManager.SyncInvoke;
			if (sync != null && sync.InvokeRequired)
				sync.BeginInvoke(raise, null);
			else
				raise();
		}
	}
}
