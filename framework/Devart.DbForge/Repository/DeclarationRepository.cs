using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Devart.DbForge.Repository;

namespace Devart.DbForge.DeclarationRepository
{
	public interface IRepositorySearchResult<T>
	{
		T Result { get; }
	}

	/// <summary>
	/// What a search looks for among the declarations of the scopes searched.
	/// </summary>
	public interface IRepositorySearchStrategy<T>
	{
		T Search(IEnumerable<Scope> scopes);
	}

	/// <summary>
	/// The declarations of the scopes named: the built-in types always; for each name, the objects that the
	/// scripts (*.sql) below it create when it is a folder, else the server's declarations when it is the
	/// schema of the Database Explorer's current connection (its users as databases, and the objects of
	/// that schema with their columns, routines and parameters). The scopes are read at each search.
	/// </summary>
	public interface IDeclarationRepository
	{
		IRepositorySearchResult<T> GetDeclarations<T>(IRepositorySearchStrategy<T> strategy, IList<string> schemaNames);
	}

	/// <summary>
	/// The declarations of the kinds given: with a parent's name, the members of the roots (databases) of
	/// that name; without, the roots when onlyRoots is set, else declarations at any depth. With a name, only
	/// declarations of that name.
	/// </summary>
	public class GetAllDeclarationsStrategy : IRepositorySearchStrategy<IList<IDeclaration>>
	{
		private readonly string parentName;
		private readonly BitSet types;
		private readonly string name;
		private readonly bool onlyRoots;

		public GetAllDeclarationsStrategy(string parentName, BitSet types, string name, bool onlyRoots)
		{
			this.parentName = parentName;
			this.types = types;
			this.name = name;
			this.onlyRoots = onlyRoots;
		}

		public IList<IDeclaration> Search(IEnumerable<Scope> scopes)
		{
			return scopes.SelectMany(s => s.Declarations).Where(d => d.Type.Intersects(types) && (name == null || d.Name == name) && IsPlaced(d)).ToList();
		}

		private bool IsPlaced(IDeclaration declaration)
		{
			if (parentName != null)
				return declaration.Parent != null && declaration.Parent.Parent == null && declaration.Parent.Name == parentName;
			return !onlyRoots || declaration.Parent == null;
		}
	}

	public static class SchemaViewFindNode
	{
		/// <summary>
		/// The names from the declaration's database down to it: schema and name, or schema, package and
		/// routine.
		/// </summary>
		public static string[] GetFullName(IDeclaration declaration)
		{
			List<string> names = new List<string>();
			for (IDeclaration part = declaration; part != null; part = part.Parent)
				names.Insert(0, part.Name);
			return names.ToArray();
		}
	}

	internal sealed class DeclarationRepositoryService : IDeclarationRepository
	{
		private sealed class SearchResult<T> : IRepositorySearchResult<T>
		{
			public T Result { get; set; }
		}

		private readonly IList<ScopeProviderFactory> factories;
		private Scope builtInScope;

		/// <summary>
		/// Searches with the factory of the Oracle provider among those given.
		/// </summary>
		public DeclarationRepositoryService(IList<ScopeProviderFactory> factories)
		{
			this.factories = factories;
		}

		public IRepositorySearchResult<T> GetDeclarations<T>(IRepositorySearchStrategy<T> strategy, IList<string> schemaNames)
		{
			ScopeProviderFactory factory = factories.First(f => f.ProviderId == DatabaseProvider.Oracle);
			List<Scope> scopes = new List<Scope> { builtInScope ?? (builtInScope = factory.CreateBuiltInScopeProvider().Describe()) };
			IDataConnection connection = DataConnectionUtils.GetCurrentConnection();
			foreach (string name in schemaNames)
			{
				if (Directory.Exists(name))
					scopes.Add(factory.CreateScriptScopeProvider().Describe(name));
				else if (connection != null && string.Equals(connection.ConnectionSupport.Database, name, StringComparison.Ordinal))
					scopes.Add(((ServerScopeDescriber)factory.CreateServerScopeProvider()).Describe(connection.ConnectionSupport));
			}
			return new SearchResult<T> { Result = strategy.Search(scopes) };
		}
	}
}
