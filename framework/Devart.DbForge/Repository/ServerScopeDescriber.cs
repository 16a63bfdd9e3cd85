using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Devart.Shell;

namespace Devart.DbForge.Repository
{
	/// <summary>
	/// A declaration read from the server, with the id the server gives its object (for a package's routine,
	/// the package's id).
	/// </summary>
	public class DeclarationInfo
	{
		public DeclarationInfo(int id, IDeclaration declaration)
		{
			Id = id;
			Declaration = declaration;
		}

		public int Id { get; private set; }
		public IDeclaration Declaration { get; private set; }
	}

	/// <summary>
	/// What the describing of a server keeps from row to row: the database of the connection's schema, the
	/// declarations read so far by kind, in the order of their ids, and for each kind where the search for
	/// the next parent resumes.
	/// </summary>
	public class DescribingContext
	{
		private readonly Dictionary<BitSet, List<DeclarationInfo>> declarations = new Dictionary<BitSet, List<DeclarationInfo>>();
		private readonly Dictionary<BitSet, int> counters = new Dictionary<BitSet, int>();

		public CompositeDeclaration Database { get; set; }

		public List<DeclarationInfo> GetDeclarations(BitSet type)
		{
			List<DeclarationInfo> list;
			if (!declarations.TryGetValue(type, out list))
				declarations.Add(type, list = new List<DeclarationInfo>());
			return list;
		}

		public int GetCounter(BitSet type)
		{
			int counter;
			return counters.TryGetValue(type, out counter) ? counter : 0;
		}

		public void SetCounter(BitSet type, int counter)
		{
			counters[type] = counter;
		}

		internal void ResetCounters()
		{
			counters.Clear();
		}
	}

	/// <summary>
	/// A query of the server and what reads each of its rows.
	/// </summary>
	public class ServerScopeDeclarationsQuery
	{
		public ServerScopeDeclarationsQuery(string sql, Action<IDataReader, IServerInformation> read)
		{
			Sql = sql;
			Read = read;
		}

		internal string Sql { get; private set; }
		internal Action<IDataReader, IServerInformation> Read { get; private set; }
	}

	/// <summary>
	/// Runs a query's text on a connection and hands over its rows.
	/// </summary>
	public class QueryExecutor
	{
		private readonly IDataConnectionSupport connectionSupport;

		protected QueryExecutor(string script, IDataConnectionSupport connectionSupport)
		{
			Script = script;
			this.connectionSupport = connectionSupport;
		}

		protected string Script { get; private set; }

		/// <summary>
		/// The statement sent to the server: the script as it is.
		/// </summary>
		protected virtual string CommandText
		{
			get { return Script; }
		}

		internal void Execute(Action<IDataReader> readRow)
		{
			QueryHelper.ExecuteReader(connectionSupport, CommandText, reader =>
			{
				while (reader.Read())
					readRow(reader);
			});
		}
	}

	/// <summary>
	/// The declarations of a connection's server: the root queries first (they must find the database of
	/// the connection's schema, else nothing more is read), then the other queries, in order. The rows of a
	/// query come in the order of the ids of their parents, so the search for a row's parent resumes where
	/// the last one was found; it starts again with each query.
	/// </summary>
	public abstract class ServerScopeDescriber : ScopeProvider
	{
		protected readonly DescribingContext describingContext = new DescribingContext();

		protected IDataConnectionSupport ConnectionSupport { get; private set; }

		/// <summary>
		/// The schema described: the connection's.
		/// </summary>
		protected string DatabaseName
		{
			get { return ConnectionSupport.Database; }
		}

		/// <summary>
		/// Written to the Output window when the describing starts; nothing when empty.
		/// </summary>
		protected abstract string ProgressMessage { get; }

		protected abstract QueryExecutor CreateExecutor(string script, IDataConnectionSupport connectionSupport);
		protected abstract IList<ServerScopeDeclarationsQuery> GetRootQueries(IServerInformation serverInformation);
		protected abstract IList<ServerScopeDeclarationsQuery> GetQueries(IServerInformation serverInformation);

		/// <summary>
		/// The declaration of the kind whose id is the first id given, searched from where the last one was
		/// found; null when the ids have passed it.
		/// </summary>
		protected virtual DeclarationInfo GetNextDeclarationInfo(BitSet type, params object[] declarationIds)
		{
			int id = Convert.ToInt32(declarationIds[0], CultureInfo.InvariantCulture);
			List<DeclarationInfo> declarations = describingContext.GetDeclarations(type);
			for (int i = describingContext.GetCounter(type); i < declarations.Count && declarations[i].Id <= id; i++)
			{
				if (declarations[i].Id == id)
				{
					describingContext.SetCounter(type, i);
					return declarations[i];
				}
			}
			return null;
		}

		/// <summary>
		/// The server's names are compared as they are stored (Oracle's dictionary holds them exactly).
		/// </summary>
		protected bool NamesEquals(string name1, string name2)
		{
			return string.Equals(name1, name2, StringComparison.Ordinal);
		}

		/// <summary>
		/// The column's value, or the default when it is NULL.
		/// </summary>
		protected T GetValue<T>(IDataReader reader, string column, T defaultValue)
		{
			int ordinal = reader.GetOrdinal(column);
			return reader.IsDBNull(ordinal) ? defaultValue : (T)Convert.ChangeType(reader.GetValue(ordinal), typeof(T), CultureInfo.InvariantCulture);
		}

		internal Scope Describe(IDataConnectionSupport connectionSupport)
		{
			ConnectionSupport = connectionSupport;
			if (!connectionSupport.IsOpen)
				connectionSupport.Open();
			IServerInformation information = connectionSupport.ServerInformation;
			if (!string.IsNullOrEmpty(ProgressMessage))
				ServiceManager.Output.OutputString("General", ProgressMessage, false);
			Run(GetRootQueries(information), information);
			if (describingContext.Database != null)
				Run(GetQueries(information), information);
			return scope;
		}

		private void Run(IEnumerable<ServerScopeDeclarationsQuery> queries, IServerInformation information)
		{
			foreach (ServerScopeDeclarationsQuery query in queries)
			{
				describingContext.ResetCounters();
				CreateExecutor(query.Sql, ConnectionSupport).Execute(reader => query.Read(reader, information));
			}
		}
	}
}
