using System;
using System.Collections.Generic;
using Devart.DbForge.DbObjects;
using Devart.Shell;

namespace Devart.DbForge
{
	[Flags]
	public enum CompilerSettings
	{
		None = 0,
		Validate = 1,
		ReferenceCursor = 2,
		WithDebug = 4,
		Compile = 8
	}

	/// <summary>
	/// Compiles PL/SQL objects on their server.
	/// </summary>
	public interface IDbObjectCompiler
	{
		void Compile(List<IDbObject> objects, CompilerSettings settings);
	}

	/// <summary>
	/// Sends ALTER ... COMPILE [DEBUG] [BODY] for each object through the SQL executor, which reports the
	/// errors the server records.
	/// </summary>
	internal sealed class DbObjectCompiler : IDbObjectCompiler
	{
		public void Compile(List<IDbObject> objects, CompilerSettings settings)
		{
			if ((settings & CompilerSettings.Compile) == 0)
				return;
			string debug = (settings & CompilerSettings.WithDebug) != 0 ? " DEBUG" : string.Empty;
			foreach (IDbObject dbObject in objects)
			{
				string type = ((DbObject)dbObject).ServerObjectType, body = string.Empty;
				if (type.EndsWith(" BODY", StringComparison.Ordinal))
				{
					type = type.Substring(0, type.Length - 5);
					body = " BODY";
				}
				ISqlExecutor executor = ServiceManager.GetContainer(dbObject.ConnectionSupport.Provider).Resolve<ISqlExecutor>();
				executor.ConnectionSupport = dbObject.ConnectionSupport;
				executor.Sql = string.Format("ALTER {0} {1} COMPILE{2}{3}", type, dbObject.FullName, debug, body);
				executor.Start(true);
			}
		}
	}
}
