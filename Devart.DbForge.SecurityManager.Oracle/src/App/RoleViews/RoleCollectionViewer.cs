using Devart.DbForge.Security;

namespace App.RoleViews
{
	/// <summary>
	/// The list of the server's roles.
	/// </summary>
	internal class RoleCollectionViewer : DbObjectCollectionViewer
	{
	}
}
