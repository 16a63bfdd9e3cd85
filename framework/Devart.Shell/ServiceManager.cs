using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Devart.Shell
{
	/// <summary>
	/// The shell's service locator: every service the application registers at start is reached
	/// through it.
	/// </summary>
	public static class ServiceManager
	{
		private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
		private static readonly List<KeyValuePair<Type, Delegate>> createdHandlers = new List<KeyValuePair<Type, Delegate>>();
		private static readonly List<Action> unloadActions = new List<Action>();
		private static readonly Dictionary<Guid, IIocContainer> containers = new Dictionary<Guid, IIocContainer>();
		private static readonly Dictionary<string, object> globals = new Dictionary<string, object>();
		private static IocContainer container = new IocContainer(null);
		private static EventAggregator events = new EventAggregator();

		public static T GetService<T>() where T : class
		{
			object service;
			lock (services)
				services.TryGetValue(typeof(T), out service);
			return service as T;
		}

		public static T TryGetService<T>() where T : class
		{
			return GetService<T>();
		}

		public static bool IsServiceLoaded(Type serviceType)
		{
			lock (services)
				return services.ContainsKey(serviceType);
		}

		/// <summary>
		/// Registers a service; actions waiting for it through DoWhenServiceCreated run now.
		/// </summary>
		public static void AddService<T>(T service) where T : class
		{
			List<Action<T>> waiting = new List<Action<T>>();
			lock (services)
			{
				services[typeof(T)] = service;
				foreach (KeyValuePair<Type, Delegate> handler in createdHandlers)
					if (handler.Key == typeof(T))
						waiting.Add((Action<T>)handler.Value);
			}
			foreach (Action<T> action in waiting)
				action(service);
		}

		private sealed class Subscription : IDisposable
		{
			private readonly KeyValuePair<Type, Delegate> handler;
			private readonly Action unload;

			public Subscription(KeyValuePair<Type, Delegate> handler, Action unload)
			{
				this.handler = handler;
				this.unload = unload;
			}

			public void Dispose()
			{
				lock (services)
				{
					createdHandlers.Remove(handler);
					if (unload != null)
						unloadActions.Remove(unload);
				}
				unload?.Invoke();
			}
		}

		/// <summary>
		/// Runs the action once the service exists (at once when it already does); the second action,
		/// which may be null, runs when the shell unloads the service or the returned subscription is
		/// disposed.
		/// </summary>
		public static IDisposable DoWhenServiceCreated<T>(Action<T> created, Action<T> destroyed) where T : class
		{
			T service = GetService<T>();
			Action unload = destroyed == null ? null : (Action)(() => { T current = GetService<T>(); if (current != null) destroyed(current); });
			KeyValuePair<Type, Delegate> handler = new KeyValuePair<Type, Delegate>(typeof(T), created);
			lock (services)
			{
				createdHandlers.Add(handler);
				if (unload != null)
					unloadActions.Add(unload);
			}
			if (service != null)
				created(service);
			return new Subscription(handler, unload);
		}

		public static IShell Shell { get { return GetService<IShell>(); } }
		public static ICommandService Commands { get { return GetService<ICommandService>(); } }
		public static ICommandBarService CommandBars { get { return GetService<ICommandBarService>(); } }
		public static IDocumentService Documents { get { return GetService<IDocumentService>(); } }
		public static IWindowService Windows { get { return GetService<IWindowService>(); } }
		public static IFeatureService Features { get { return GetService<IFeatureService>(); } }
		public static IModuleService Modules { get { return GetService<IModuleService>(); } }
		public static IProjectService Projects { get { return GetService<IProjectService>(); } }
		public static IOptionService Options { get { return GetService<IOptionService>(); } }
		public static IVisualStyleService VisualStyle { get { return GetService<IVisualStyleService>(); } }
		public static IImageService Images { get { return GetService<IImageService>(); } }
		public static IMessageService Messages { get { return GetService<IMessageService>(); } }
		public static IWaitService Wait { get { return GetService<IWaitService>(); } }
		public static Devart.Shell.Debugger.IDebuggerService Debugger { get { return GetService<Devart.Shell.Debugger.IDebuggerService>(); } }
		public static IErrorListService ErrorList { get { return GetService<IErrorListService>(); } }
		public static IOutputService Output { get { return GetService<IOutputService>(); } }
		public static ITextEditorService TextEditors { get { return GetService<ITextEditorService>(); } }
		public static IUIShell UIShell { get { return GetService<IUIShell>(); } }
		public static IHelpService Help { get { return GetService<IHelpService>(); } }
		public static Form MainWindow { get { return GetService<Form>(); } }

		/// <summary>
		/// Marshals calls to the thread of the main window.
		/// </summary>
		public static ISynchronizeInvoke SyncInvoke { get { return GetService<ISynchronizeInvoke>(); } }

		public static IDictionary<string, object> Globals { get { return globals; } }
		public static EventAggregator Events { get { return events; } }

		public static IIocContainer Container { get { return container; } }

		/// <summary>
		/// The container of one database provider; what it does not hold is resolved from the shell's
		/// container.
		/// </summary>
		public static IIocContainer GetContainer(Guid providerId)
		{
			lock (containers)
			{
				IIocContainer result;
				if (!containers.TryGetValue(providerId, out result))
					containers[providerId] = result = new IocContainer(container);
				return result;
			}
		}

		public static void TraceException(object sender, Exception ex)
		{
			Trace.WriteLine(string.Format("{0}: {1}", sender, ex));
		}

		/// <summary>
		/// Shows an exception to the user; the shell goes on.
		/// </summary>
		public static void HandleException(object sender, Exception ex)
		{
			TraceException(sender, ex);
			IMessageService messages = Messages;
			if (messages != null)
				messages.ShowError(null, ex.Message);
		}

		public static void HandleExceptionThreadSafe(object sender, Exception ex)
		{
			ISynchronizeInvoke sync = SyncInvoke;
			if (sync != null && sync.InvokeRequired)
				sync.BeginInvoke((Action<object, Exception>)HandleException, new object[] { sender, ex });
			else
				HandleException(sender, ex);
		}

		/// <summary>
		/// Runs the unload actions of DoWhenServiceCreated and forgets every service, so that the
		/// shell can start again in the same process.
		/// </summary>
		internal static void Reset()
		{
			Action[] unload;
			lock (services)
				unload = unloadActions.ToArray();
			foreach (Action action in unload)
				action();
			lock (services)
			{
				services.Clear();
				createdHandlers.Clear();
				unloadActions.Clear();
			}
			lock (containers)
				containers.Clear();
			globals.Clear();
			container = new IocContainer(null);
			events = new EventAggregator();
		}
	}
}

namespace Devart.Shell
{
	/// <summary>
	/// The events that parts of the program publish to each other: one object of each event type,
	/// which publishers and subscribers share.
	/// </summary>
	public sealed class EventAggregator
	{
		private readonly Dictionary<Type, object> events = new Dictionary<Type, object>();

		public T GetEvent<T>() where T : class, new()
		{
			lock (events)
			{
				object found;
				if (!events.TryGetValue(typeof(T), out found))
					events[typeof(T)] = found = new T();
				return (T)found;
			}
		}
	}

	public static class Tracer
	{
		public static void WriteException(Exception exception)
		{
			System.Diagnostics.Trace.WriteLine(exception);
		}
	}
}
