using App.Compile.Items;
using Devart.DbForge;
using Devart.Shell;

/// <summary>
/// The statement that recompiles an object: ALTER type owner.name COMPILE, with BODY for a package
/// or type body.
/// </summary>
internal class SqlGenerator
{
	public string GenerateSetSql(CompileItem item)
	{
		string name = ServiceManager.GetContainer(Constants.OracleProviderId).Resolve<ISchemaObjectNameConverter>().Build(new[] { item.Schema, item.Name });
		switch (item.Type)
		{
			case "PACKAGE BODY":
				return string.Format("ALTER PACKAGE {0} COMPILE BODY", name);
			case "TYPE BODY":
				return string.Format("ALTER TYPE {0} COMPILE BODY", name);
			default:
				return string.Format("ALTER {0} {1} COMPILE", item.Type, name);
		}
	}
}
