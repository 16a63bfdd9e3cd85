using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Devart.Shell
{
	public interface IIocContainer
	{
		T Resolve<T>();
		T Resolve<T>(object[] arguments);

		/// <summary>
		/// The implementation registered under the name.
		/// </summary>
		T Resolve<T>(string name);
		bool IsRegistered<T>();
		bool IsRegistered<T>(string name);

		/// <summary>
		/// The container of the provider whose key is given (see GetContainerKey of a provider).
		/// </summary>
		IIocContainer this[string key] { get; }
	}

	public interface IIocContainerBuilder
	{
		void Register(Type implementation, Type service, string name, bool singleton);
		void RegisterInstance(Type service, object instance);
	}

	/// <summary>
	/// A part's registrations, run into the container of the provider it serves.
	/// </summary>
	public interface IIocModuleRegistration
	{
		void Register(IIocContainerBuilder builder);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IocRegistrationAttribute : Attribute
	{
	}

	public static class IocContainerExtentions
	{
		public static T Resolve<T>(this IIocContainer container)
		{
			return container.Resolve<T>();
		}

		public static void Register<TImplementation, TService>(this IIocContainerBuilder builder) where TImplementation : TService
		{
			builder.Register(typeof(TImplementation), typeof(TService), null, false);
		}

		public static void Register<TImplementation, TService>(this IIocContainerBuilder builder, string name) where TImplementation : TService
		{
			builder.Register(typeof(TImplementation), typeof(TService), name, false);
		}

		public static void RegisterSingletone<TImplementation, TService>(this IIocContainerBuilder builder) where TImplementation : TService
		{
			builder.Register(typeof(TImplementation), typeof(TService), null, true);
		}

		public static void RegisterInstance<TService>(this IIocContainerBuilder builder, TService instance)
		{
			builder.RegisterInstance(typeof(TService), instance);
		}
	}

	/// <summary>
	/// Maps a service type (and an optional name) to an implementation; what is not registered here is
	/// asked of the parent container.
	/// </summary>
	internal sealed class IocContainer : IIocContainer, IIocContainerBuilder
	{
		private sealed class Registration
		{
			public Type Implementation;
			public bool Singleton;
			public object Instance;
		}

		private readonly IocContainer parent;
		private readonly Dictionary<string, Registration> registrations = new Dictionary<string, Registration>();

		public IocContainer(IocContainer parent)
		{
			this.parent = parent;
		}

		private static string Key(Type service, string name)
		{
			return service.FullName + "|" + name;
		}

		public void Register(Type implementation, Type service, string name, bool singleton)
		{
			lock (registrations)
				registrations[Key(service, name)] = new Registration { Implementation = implementation, Singleton = singleton };
		}

		public void RegisterInstance(Type service, object instance)
		{
			lock (registrations)
				registrations[Key(service, null)] = new Registration { Instance = instance, Singleton = true };
		}

		private Registration Find(Type service, string name)
		{
			Registration registration;
			lock (registrations)
				if (registrations.TryGetValue(Key(service, name), out registration))
					return registration;
			return parent != null ? parent.Find(service, name) : null;
		}

		public T Resolve<T>()
		{
			return (T)Resolve(typeof(T));
		}

		/// <summary>
		/// A new implementation made with the constructor whose parameters take the arguments.
		/// </summary>
		public T Resolve<T>(object[] arguments)
		{
			Registration registration = Find(typeof(T), null);
			if (registration == null || registration.Instance != null || arguments == null || arguments.Length == 0)
				return Resolve<T>();
			ConstructorInfo constructor = registration.Implementation.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).First(c => c.GetParameters().Length == arguments.Length
				&& c.GetParameters().Zip(arguments, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(fits => fits));
			return (T)constructor.Invoke(arguments);
		}

		public T Resolve<T>(string name)
		{
			return (T)Resolve(typeof(T), name);
		}

		private object Resolve(Type service, string name = null)
		{
			Registration registration = Find(service, name);
			if (registration == null)
				throw new InvalidOperationException(string.Format("The type '{0}' is not registered.", service.FullName));
			lock (registration)
			{
				if (registration.Instance != null)
					return registration.Instance;
				object instance = Create(registration.Implementation);
				if (registration.Singleton)
					registration.Instance = instance;
				return instance;
			}
		}

		/// <summary>
		/// Uses the constructor with the most parameters that are all registered services (or the
		/// container itself).
		/// </summary>
		private object Create(Type type)
		{
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (ConstructorInfo constructor in type.GetConstructors(flags).OrderByDescending(c => c.GetParameters().Length))
			{
				ParameterInfo[] parameters = constructor.GetParameters();
				if (parameters.All(p => p.ParameterType == typeof(IIocContainer) || Find(p.ParameterType, null) != null))
					return constructor.Invoke(parameters.Select(p => p.ParameterType == typeof(IIocContainer) ? this : Resolve(p.ParameterType)).ToArray());
			}
			throw new InvalidOperationException(string.Format("No constructor of '{0}' can be used.", type.FullName));
		}

		public bool IsRegistered<T>()
		{
			return Find(typeof(T), null) != null;
		}

		public bool IsRegistered<T>(string name)
		{
			return Find(typeof(T), name) != null;
		}

		public IIocContainer this[string key]
		{
			get { return ServiceManager.GetContainer(new Guid(key)); }
		}
	}
}
