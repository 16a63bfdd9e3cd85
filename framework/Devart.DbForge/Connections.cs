using System;

namespace Devart.DbForge
{
	/// <summary>
	/// A saved connection.
	/// </summary>
	public interface IDataConnection
	{
		string Name { get; }
		Guid CategoryId { get; }
		Guid Provider { get; }
		bool IsValid { get; }
		IDataConnectionSupport ConnectionSupport { get; }
	}

	/// <summary>
	/// An open session on a connection's server.
	/// </summary>
	public interface IDataConnectionSupport
	{
		bool IsOpen { get; }
		Guid Provider { get; }
	}

	/// <summary>
	/// The saved connections.
	/// </summary>
	public interface IDataConnectionService
	{
		int Count { get; }
		IDataConnection this[int index] { get; }
		event EventHandler<IDataConnection> ConnectionAdded;
		event EventHandler<IDataConnection> ConnectionRemoved;

		/// <summary>
		/// Reloads the connections from where they are saved.
		/// </summary>
		void StartRefresh(object node);
	}

	/// <summary>
	/// The Database Explorer: the connection of its selection.
	/// </summary>
	public interface IExplorerService
	{
		IDataConnection CurrentConnection { get; set; }
		event EventHandler<IDataConnection> CurrentConnectionChanged;
	}

	/// <summary>
	/// The colours that connections are grouped by.
	/// </summary>
	public interface ICategoryService
	{
		ICategoryImageProvider GetCategoryImageProvider(Guid providerId);
	}

	public interface ICategoryImageProvider
	{
		System.Drawing.Image GetImage(Guid categoryId);
	}

	/// <summary>
	/// The Summary tool window.
	/// </summary>
	public interface ISummaryWindowService
	{
	}

	/// <summary>
	/// The icon of a file in lists of files.
	/// </summary>
	public class RecentFilesHelper
	{
		public int GetIconIndexByFileName(string fileName)
		{
			string extension = System.IO.Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant();
			return extension == ".sql" ? 1000 : extension == ".oradev" ? 1100 : 9;
		}
	}

	public static class DataConnectionUtils
	{
		/// <summary>
		/// The connection of the Database Explorer's selection; null while there is none.
		/// </summary>
		public static IDataConnection GetCurrentConnection()
		{
			return null;
		}
	}
}
