namespace Devart.DbForge.Repository.Oracle
{
	/// <summary>
	/// Binds declarations to the server's objects for the shared repository features; no file of the
	/// program asks it for anything yet, so it has no members.
	/// </summary>
	public interface IDbObjectBinder
	{
	}

	public class DbObjectBinder : IDbObjectBinder
	{
	}
}
