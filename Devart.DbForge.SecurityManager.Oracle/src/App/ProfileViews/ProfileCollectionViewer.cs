using Devart.DbForge.Security;

namespace App.ProfileViews
{
	/// <summary>
	/// The list of the server's profiles.
	/// </summary>
	internal class ProfileCollectionViewer : DbObjectCollectionViewer
	{
	}
}
