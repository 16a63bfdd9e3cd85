using System;
using System.Collections.Generic;
using Devart.Shell;

namespace Devart.DbForge
{
	/// <summary>
	/// The options of a schema comparison's scripts.
	/// </summary>
	public interface ISchemaComparisonOptions
	{
		bool IsOptionSupported(string name);
		object GetValue(string name);
		void SetValue(string name, object value);
	}
}

namespace Devart.DbForge.Compare
{

	/// <summary>
	/// Scripts the change from one object to another; from nothing, that is the object's CREATE
	/// script.
	/// </summary>
	public interface IComparisonService
	{
		/// <summary>
		/// The comparison's own container: its options.
		/// </summary>
		IIocContainer Container { get; }
		string GetAlterScript(IDbObject source, IDbObject target, ISchemaComparisonOptions options, bool includeDrops, bool includeDependencies, bool includeComments);
	}

	internal sealed class SchemaComparisonOptions : ISchemaComparisonOptions
	{
		private readonly Dictionary<string, object> values = new Dictionary<string, object>
		{
			{ "UseSubSchemaNamePrefix", true }, { "ExcludeComments", false }, { "IgnoreConstraintSystemNames", false }
		};

		public bool IsOptionSupported(string name)
		{
			return values.ContainsKey(name);
		}

		public object GetValue(string name)
		{
			return values[name];
		}

		public void SetValue(string name, object value)
		{
			if (!values.ContainsKey(name))
				throw new ArgumentException(string.Format("The comparison option '{0}' is not known.", name));
			values[name] = value;
		}
	}

	internal sealed class ComparisonService : IComparisonService
	{
		private static readonly Guid containerId = new Guid("B7E1D2C3-4A5B-4C6D-8E9F-0A1B2C3D4E95");

		public ComparisonService()
		{
			((IIocContainerBuilder)Container).Register(typeof(SchemaComparisonOptions), typeof(ISchemaComparisonOptions), null, false);
		}

		public IIocContainer Container
		{
			get { return ServiceManager.GetContainer(containerId); }
		}

		/// <summary>
		/// With no target, the source's CREATE script; the model's scripts always name the schema and
		/// the constraints and hold no comments, whatever the options.
		/// </summary>
		public string GetAlterScript(IDbObject source, IDbObject target, ISchemaComparisonOptions options, bool includeDrops, bool includeDependencies, bool includeComments)
		{
			if (target != null)
				throw new NotSupportedException("Scripting the difference of two objects is not part of this program.");
			return source.GetDdlText(null);
		}
	}
}
