/*
 * Supplies Oracle built-in data types by building an OracleDataTypeInfo from a type's name,
 * precision, scale and length.
 */
namespace Devart.DbForge.Repository.Oracle
{
	public class OracleBuiltInScopeProvider : BuiltInScopeProvider
	{
		protected override DataTypeInfo CreateDataType(string name, int precision, int scale, int length)
		{
			return new OracleDataTypeInfo(name, precision, scale, length);
		}
	} // OracleBuiltInScopeProvider
}
