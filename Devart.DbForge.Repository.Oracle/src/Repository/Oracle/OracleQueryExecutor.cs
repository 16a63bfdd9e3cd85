namespace Devart.DbForge.Repository.Oracle
{
	/// <summary>
	/// Runs a describing query on an Oracle server, which refuses a plain SELECT that ends with ';'
	/// (ORA-00911): the script's closing semicolon is left out.
	/// </summary>
	public class OracleQueryExecutor : QueryExecutor
	{
		public OracleQueryExecutor(string script, IDataConnectionSupport connectionSupport)
			: base(script, connectionSupport)
		{
		}

		protected override string CommandText
		{
			get { return Script.TrimEnd().TrimEnd(';'); }
		}
	}
}
