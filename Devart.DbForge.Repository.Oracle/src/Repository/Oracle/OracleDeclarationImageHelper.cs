/*
 * Gives Oracle its own declaration image helper. It is created lazily on first access, and the
 * private constructor leaves Instance as the only way to get it.
 */
using Devart.Shell;

namespace Devart.DbForge.Repository.Oracle
{
	public class OracleDeclarationImageHelper : DeclarationImageHelper
	{
		#region Instance

		private static OracleDeclarationImageHelper instance;

		private OracleDeclarationImageHelper()
		{
		}

		public static OracleDeclarationImageHelper Instance
		{
			get
			{
				if (instance == null)
					instance = new OracleDeclarationImageHelper();
				return instance;
			}
		}

		#endregion
	} // OracleDeclarationImageHelper
}
