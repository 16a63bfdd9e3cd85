using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using Devart.Shell;

namespace Devart.DbForge.Wcf
{
	/// <summary>
	/// What an outside program asks of a running studio; a connection is named as in the Database Explorer.
	/// </summary>
	[ServiceContract]
	public interface IDbForgeWcfService
	{
		[OperationContract]
		void OpenEditor(string connectionName, string[] objectTypes, string fullName);

		[OperationContract]
		void Compile(string connectionName, string[] objectTypes, string fullName, bool debug);

		/// <summary>
		/// Runs the command with the parameters; they come back with their values after it ran.
		/// </summary>
		[OperationContract]
		CommandParameter[] ExecuteCommand(string connectionName, string commandText, CommandParameter[] parameters);
	}

	/// <summary>
	/// A parameter of a command; its type is the provider's type number.
	/// </summary>
	[DataContract]
	public class CommandParameter
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public int Type { get; set; }

		[DataMember]
		public ParameterDirection Direction { get; set; }

		[DataMember]
		public object Value { get; set; }
	}

	/// <summary>
	/// The studio's side of the service; the host runs its operations on the main window's thread.
	/// </summary>
	public abstract class DbForgeWcfService : IDbForgeWcfService
	{
		private static readonly Dictionary<string, ServiceHost> hosts = new Dictionary<string, ServiceHost>();

		protected abstract Guid DebuggerId { get; }
		protected abstract Guid ProviderId { get; }
		protected abstract Guid EditorFactoryId { get; }

		protected IIocContainer Container
		{
			get { return ServiceManager.GetContainer(ProviderId); }
		}

		public void OpenEditor(string connectionName, string[] objectTypes, string fullName)
		{
			OpenDbObjectEditor(FindConnection(connectionName), objectTypes, fullName);
		}

		public void Compile(string connectionName, string[] objectTypes, string fullName, bool debug)
		{
			Compile(Describe(FindConnection(connectionName), objectTypes, fullName), debug);
		}

		public CommandParameter[] ExecuteCommand(string connectionName, string commandText, CommandParameter[] parameters)
		{
			using (IDbCommand command = FindConnection(connectionName).CreateCommand(commandText))
			{
				foreach (CommandParameter parameter in parameters)
					command.Parameters.Add(CreateCommandParameter(parameter.Name, parameter.Type, parameter.Direction, parameter.Value));
				command.ExecuteNonQuery();
				return command.Parameters.Cast<IDbDataParameter>().Select(p => new CommandParameter { Name = p.ParameterName, Type = GetParameterType(p), Direction = p.Direction, Value = p.Value }).ToArray();
			}
		}

		protected abstract IDataParameter CreateCommandParameter(string name, int type, ParameterDirection dir, object val);

		/// <summary>
		/// The type number of a parameter of another provider: its DbType.
		/// </summary>
		protected virtual int GetParameterType(IDbDataParameter parameter)
		{
			return (int)parameter.DbType;
		}

		protected abstract void Compile(IDbObject dbObject, bool debug);

		protected virtual void OpenDbObjectEditor(IDataConnectionSupport connection, string[] objectTypes, string fullName)
		{
			DocumentUtils.EditObject(EditorFactoryId, Describe(connection, objectTypes, fullName));
		}

		private static IDbObject Describe(IDataConnectionSupport connection, string[] objectTypes, string fullName)
		{
			IDbObject dbObject = ((DataConnectionSupport)connection).DescribeDatabaseObject(fullName, true, objectTypes);
			if (dbObject == null)
				throw new MessageException(string.Format(DbErrorsRes.ObjectNotExists, fullName));
			return dbObject;
		}

		/// <summary>
		/// The open session of the saved connection of that name.
		/// </summary>
		private static IDataConnectionSupport FindConnection(string name)
		{
			IDataConnectionService connections = ServiceManager.GetService<IDataConnectionService>();
			for (int i = 0; i < connections.Count; i++)
			{
				if (connections[i].Name == name)
				{
					IDataConnectionSupport connection = connections[i].ConnectionSupport;
					if (!connection.IsOpen)
						connection.Open();
					return connection;
				}
			}
			throw new MessageException(string.Format(DbErrorsRes.ObjectNotExists, name));
		}

		/// <summary>
		/// Hosts the service of the type (its Instance where it has one) on the named pipe, once in a process:
		/// a service lives as long as its program (Mono's pipe listener can't be opened again once closed).
		/// </summary>
		internal static void Host(Type type, string url)
		{
			lock (hosts)
			{
				if (hosts.ContainsKey(url))
					return;
				PropertyInfo instance = type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static);
				ServiceHost host = new ServiceHost(instance != null ? instance.GetValue(null) : Activator.CreateInstance(type), new Uri(url));
				host.Description.Behaviors.Find<ServiceBehaviorAttribute>().InstanceContextMode = InstanceContextMode.Single;
				host.AddServiceEndpoint(typeof(IDbForgeWcfService), new NetNamedPipeBinding(), string.Empty);
				host.Open();
				hosts[url] = host;
			}
		}
	}

	/// <summary>
	/// The client of a studio's service, for outside programs (through COM): each call goes over the pipe to
	/// the running studio; when none answers, the studio beside this class is started and waited for.
	/// </summary>
	[ComVisible(true)]
	public abstract class DbForgeService
	{
		protected abstract string ServiceUrl { get; }
		protected abstract string ApplicationExeName { get; }

		internal string Url
		{
			get { return ServiceUrl; }
		}

		public void OpenEditor(string connectionName, string[] objectTypes, string fullName)
		{
			Call(service => { service.OpenEditor(connectionName, objectTypes, fullName); return 0; });
		}

		public void Compile(string connectionName, string[] objectTypes, string fullName, bool debug)
		{
			Call(service => { service.Compile(connectionName, objectTypes, fullName, debug); return 0; });
		}

		public CommandParameter[] ExecuteCommand(string connectionName, string commandText, CommandParameter[] parameters)
		{
			return Call(service => service.ExecuteCommand(connectionName, commandText, parameters));
		}

		protected virtual IDbForgeWcfService CreateChannel()
		{
			return ChannelFactory<IDbForgeWcfService>.CreateChannel(new NetNamedPipeBinding(), new EndpointAddress(ServiceUrl));
		}

		protected virtual void StartApplication(string path)
		{
			Process.Start(path);
		}

		/// <summary>
		/// Runs the operation on the studio; a studio started here gets a minute to answer.
		/// </summary>
		private T Call<T>(Func<IDbForgeWcfService, T> operation)
		{
			DateTime? until = null;
			while (true)
			{
				IDbForgeWcfService service = null;
				try
				{
					service = CreateChannel();
					return operation(service);
				}
				catch (EndpointNotFoundException)
				{
					if (until == null)
					{
						StartApplication(Path.Combine(Path.GetDirectoryName(new Uri(GetType().Assembly.CodeBase).LocalPath), ApplicationExeName));
						until = DateTime.Now.AddMinutes(1);
					}
					else if (DateTime.Now > until)
						throw;
					Thread.Sleep(500);
				}
				finally
				{
					ICommunicationObject channel = service as ICommunicationObject;
					if (channel != null)
						channel.Abort();
				}
			}
		}
	}
}
