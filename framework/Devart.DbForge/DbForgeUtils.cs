using System;
using System.Collections.Generic;
using Devart.Shell;

namespace Devart.DbForge
{
	public static class DbForgeUtils
	{
		private static readonly string[] objectTypes =
		{
			"Database", "Schema", "Table", "ObjectTable", "XmlTable", "View", "Package", "PackageBody", "Procedure", "Function",
			"Trigger", "ArrayType", "ObjectType", "TableType", "TypeBody", "Sequence", "MaterializedView", "MaterializedViewLog",
			"Synonym", "Cluster", "DatabaseLink", "XmlSchema", "Column", "Index", "Constraint", "User", "Role", "Profile"
		};

		/// <summary>
		/// The image id of an object type; object images start at 4000 in the order above.
		/// </summary>
		public static int GetImageByType(string objectType)
		{
			int index = Array.IndexOf(objectTypes, objectType);
			return index < 0 ? -1 : 4000 + index;
		}

		public static void ShowNotSupportedMessage(string message)
		{
			ServiceManager.Messages.ShowMessage(null, message);
		}

		/// <summary>
		/// The current connection, opened first when open is set.
		/// </summary>
		public static IDataConnection GetCurrentConnection(bool open)
		{
			IDataConnection connection = DataConnectionUtils.GetCurrentConnection();
			if (open && connection != null && !connection.ConnectionSupport.IsOpen)
				connection.ConnectionSupport.Open();
			return connection;
		}
	}
}
