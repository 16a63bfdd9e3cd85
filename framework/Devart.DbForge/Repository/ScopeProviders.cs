using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Devart.DbForge.DbObjects.Oracle;
using Devart.DbForge.LanguageService;
using Devart.Shell;

namespace Devart.DbForge.Repository
{
	/// <summary>
	/// The declarations of one scope (a server, the scripts of a folder, the built-in types), every one of
	/// them, in the order they were added.
	/// </summary>
	public class Scope
	{
		private readonly List<IDeclaration> declarations = new List<IDeclaration>();

		public void AddDeclaration(IDeclaration declaration)
		{
			declarations.Add(declaration);
		}

		public IEnumerable<IDeclaration> Declarations
		{
			get { return declarations; }
		}
	}

	/// <summary>
	/// Fills a scope with declarations.
	/// </summary>
	public abstract class ScopeProvider
	{
		protected Scope scope = new Scope();
	}

	/// <summary>
	/// A provider's scope providers; the repository picks the factory by its ProviderId.
	/// </summary>
	public abstract class ScopeProviderFactory
	{
		protected internal abstract Guid ProviderId { get; }
		protected internal abstract ScopeProvider CreateServerScopeProvider();
		protected internal abstract BuiltInScopeProvider CreateBuiltInScopeProvider();
		protected internal abstract ScriptScopeProvider CreateScriptScopeProvider();
	}

	/// <summary>
	/// The server's built-in data types, each a root declaration with its data type info.
	/// </summary>
	public abstract class BuiltInScopeProvider : ScopeProvider
	{
		protected abstract DataTypeInfo CreateDataType(string name, int precision, int scale, int length);

		internal Scope Describe()
		{
			foreach (string name in OracleColumnType.KnownTypes)
				scope.AddDeclaration(new Declaration(name, DeclarationType.DataType, DeclarationType.GetImageIndex(DeclarationType.DataType)) { DataTypeInfo = CreateDataType(name, 0, 0, 0) });
			return scope;
		}
	}

	/// <summary>
	/// The objects that the scripts (*.sql) below a folder create: a database declaration for each schema
	/// they are created in, holding them, each with its script's full path as its ScriptMoniker. An object
	/// named without its schema goes into a database with an empty name, the schema of the session that
	/// runs the script.
	/// </summary>
	public abstract class ScriptScopeProvider : ScopeProvider
	{
		/// <summary>
		/// The name (the schema and the name, or the name alone) and kind of each object the script creates.
		/// </summary>
		protected abstract IEnumerable<KeyValuePair<string[], BitSet>> ReadObjects(ISqlTokenSource tokens);

		internal Scope Describe(string folder)
		{
			ISyntaxSchema syntax = ServiceManager.GetContainer(Constants.OracleProviderId).Resolve<ISyntaxSchema>();
			Dictionary<string, CompositeDeclaration> databases = new Dictionary<string, CompositeDeclaration>();
			foreach (string file in Directory.GetFiles(folder, "*.sql", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
			{
				foreach (KeyValuePair<string[], BitSet> created in ReadObjects(new SqlTokenSource(File.ReadAllText(file), syntax)))
				{
					string schema = created.Key.Length > 1 ? created.Key[0] : string.Empty;
					CompositeDeclaration database;
					if (!databases.TryGetValue(schema, out database))
					{
						databases.Add(schema, database = new CompositeDeclaration(schema, DeclarationType.Database, DeclarationType.GetImageIndex(DeclarationType.Database)));
						scope.AddDeclaration(database);
					}
					CompositeDeclaration declaration = new CompositeDeclaration(created.Key[created.Key.Length - 1], created.Value, DeclarationType.GetImageIndex(created.Value));
					declaration.Properties.SetProperty("ScriptMoniker", Path.GetFullPath(file));
					database.AddDeclaration(declaration);
					scope.AddDeclaration(declaration);
				}
			}
			return scope;
		}
	}
}
