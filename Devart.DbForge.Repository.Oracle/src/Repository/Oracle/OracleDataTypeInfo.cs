namespace Devart.DbForge.Repository.Oracle
{
	/// <summary>
	/// An Oracle data type, as the dictionary names it (NUMBER, VARCHAR2, ...).
	/// </summary>
	public class OracleDataTypeInfo : DataTypeInfo
	{
		public OracleDataTypeInfo(string name, int precision, int scale, int length)
			: base(name, precision, scale, length)
		{
		}
	}
}
