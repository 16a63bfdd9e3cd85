using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.Shell;
using Devart.Shell.Studio;
using ProductInfo;
using Shell;

namespace Tests
{
	/// <summary>
	/// Runs the studio as its Main does, on a thread of its own (the same for every studio), with its settings in a folder of the
	/// test's; the messages it shows are recorded instead of waiting for a click.
	/// </summary>
	sealed class Studio : IDisposable
	{
		// Mono's WinForms posts the tasks' continuations to the thread of the first window of the
		// process, so every studio runs on that one thread.
		private static readonly BlockingCollection<Action> runs = new BlockingCollection<Action>();
		private static readonly Thread thread = StartThread();
		private readonly ManualResetEventSlim ended = new ManualResetEventSlim();
		private readonly ManualResetEventSlim started = new ManualResetEventSlim();
		private Exception failure;

		public readonly Messages Messages = new Messages();
		public Form Window { get; private set; }

		public static string NewConfigHome()
		{
			return Programs.NewFolder();
		}

		/// <summary>
		/// Starts the studio; its questions (such as the import of old connections at first idle)
		/// get the answer given.
		/// </summary>
		public Studio(string configHome = null, bool answer = false)
		{
			Messages.Answer = answer;
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome ?? NewConfigHome());
			runs.Add(() =>
			{
				try
				{
					using (DbForgeShellHost shell = new DbForgeShellHost(new StudioInitParameters(new StudioProductInfo(), new string[0])))
					{
						Application.Idle += OnIdle;
						shell.Run();
					}
				}
				catch (Exception ex)
				{
					failure = ex;
					started.Set();
				}
				ended.Set();
			});
			if (!started.Wait(60000) || failure != null)
				throw new InvalidOperationException("The studio did not start.", failure);
			// The rest of the first idle (e.g. the import of old connections) is done before this.
			Invoke(() => 0);
		}

		/// <summary>
		/// A studio with only the connections given ("name/user/password") to the server.
		/// </summary>
		public static Studio WithConnections(string server, params string[] connections)
		{
			OracleServer.ClearConnections();
			Studio studio = new Studio();
			foreach (string connection in connections)
			{
				string[] parts = connection.Split('/');
				studio.Invoke(() => ((DataConnectionService)ServiceManager.GetService<IDataConnectionService>()).Add(parts[0], server, parts[1], parts[2]));
			}
			return studio;
		}

		private static Thread StartThread()
		{
			Thread thread = new Thread(() =>
			{
				foreach (Action run in runs.GetConsumingEnumerable())
					run();
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			return thread;
		}

		private void OnIdle(object sender, EventArgs e)
		{
			Application.Idle -= OnIdle;
			Window = ServiceManager.MainWindow;
			ServiceManager.AddService<IMessageService>(Messages);
			started.Set();
		}

		/// <summary>
		/// The value of an object's private field, declared by its class or a base class.
		/// </summary>
		public static T Field<T>(object owner, string name)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (field != null)
					return (T)field.GetValue(owner);
			}
			throw new MissingFieldException(name);
		}

		public void Invoke(Action action)
		{
			Invoke(() => { action(); return 0; });
		}

		/// <summary>
		/// Runs the function on the studio's thread; what it throws is thrown here.
		/// </summary>
		public T Invoke<T>(Func<T> function)
		{
			Exception error = null;
			T result = (T)Window.Invoke((Func<T>)(() =>
			{
				try
				{
					return function();
				}
				catch (Exception ex)
				{
					error = ex;
					return default(T);
				}
			}));
			if (error != null)
				throw new InvalidOperationException(error.Message, error);
			return result;
		}

		/// <summary>
		/// Clicks the menu or toolbar item of a command, as the user does.
		/// </summary>
		public void Click(string bar, string command)
		{
			Invoke(() =>
			{
				ToolStripItem item = Item(bar, command);
				if (item == null)
					throw new InvalidOperationException(command + " is not in " + bar);
				item.PerformClick();
			});
		}

		public ToolStripItem Item(string bar, string command)
		{
			return ((MainWindow)Window).FindItem(bar, command);
		}

		/// <summary>
		/// Opens a modal dialog by the action and hands the dialog to the test; the dialog must be
		/// closed by the test.
		/// </summary>
		public void WithDialog<TForm>(Action open, Action<TForm> test) where TForm : Form
		{
			ManualResetEventSlim closed = new ManualResetEventSlim();
			Window.BeginInvoke((Action)(() =>
			{
				try
				{
					open();
				}
				finally
				{
					closed.Set();
				}
			}));
			TForm dialog = null;
			for (int i = 0; i < 400 && dialog == null; i++)
			{
				Thread.Sleep(50);
				dialog = Invoke(() => Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible && f.IsHandleCreated && f != Window));
			}
			if (dialog == null)
				throw new InvalidOperationException("No " + typeof(TForm).Name + " opened.");
			try
			{
				Invoke(() => test(dialog));
			}
			finally
			{
				// The dialog must be gone, and the code that opened it done, before the test goes on.
				for (int i = 0; i < 3 && !closed.Wait(5000); i++)
					Invoke(() => { if (!dialog.IsDisposed && dialog.Visible) dialog.Close(); });
			}
		}

		/// <summary>
		/// Closes the main window, as the user does, and waits until the program has ended.
		/// </summary>
		public void Close()
		{
			if (!ended.IsSet)
				Window.BeginInvoke((Action)Window.Close);
			if (!ended.Wait(30000))
				throw new TimeoutException("The studio did not end.");
			if (failure != null)
				throw new InvalidOperationException("The studio failed.", failure);
		}

		public void Dispose()
		{
			if (!ended.IsSet)
				Close();
		}
	}

	/// <summary>
	/// Records what the program tells the user; questions get the answer set beforehand.
	/// </summary>
	sealed class Messages : IMessageService
	{
		public readonly List<string> Shown = new List<string>();
		public bool Answer;

		public void ShowMessage(IWin32Window owner, string text) { lock (Shown) Shown.Add(text); }
		public void ShowWarning(IWin32Window owner, string text) { lock (Shown) Shown.Add(text); }
		public void ShowError(IWin32Window owner, string text) { lock (Shown) Shown.Add(text); }
		public bool AskQuestion(IWin32Window owner, string text) { lock (Shown) Shown.Add(text); return Answer; }
		public bool AskQuestion(IWin32Window owner, string text, string caption) { return AskQuestion(owner, text); }
	}
}
