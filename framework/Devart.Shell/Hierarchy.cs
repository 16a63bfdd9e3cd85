using System;

namespace Devart.Shell
{
	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(object node)
		{
			Node = node;
		}

		public object Node { get; private set; }
	}

	public class NodeAddedEventArgs : NodeEventArgs
	{
		public NodeAddedEventArgs(object node, object parent)
			: base(node)
		{
			Parent = parent;
		}

		public object Parent { get; private set; }
	}

	/// <summary>
	/// A tree of nodes, such as the Database Explorer's.
	/// </summary>
	public interface IHierarchy
	{
		event EventHandler<NodeAddedEventArgs> NodeMoved;
		event EventHandler<NodeEventArgs> NodeChanged;
	}

	/// <summary>
	/// The files opened lately.
	/// </summary>
	public interface IRecentFileProvider
	{
		string[] RecentFiles { get; }
		event EventHandler ListChanged;
	}

	/// <summary>
	/// Names the product of an assembly: the prefix its splash shows.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed class ProductInfoAttribute : Attribute
	{
		public string ProductPrefix { get; set; }
	}

	/// <summary>
	/// Words the shell shows in several places.
	/// </summary>
	public static class GlossaryRes
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get { return resourceMan ?? (resourceMan = new System.Resources.ResourceManager("Devart.Shell.GlossaryRes", typeof(GlossaryRes).Assembly)); }
		}

		public static string Version
		{
			get { return ResourceManager.GetString("Version"); }
		}
	}
}
