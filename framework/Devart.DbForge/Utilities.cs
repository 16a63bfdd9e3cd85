using System;
using System.Collections;
using System.Collections.Generic;
using Devart.Shell;

namespace Devart.DbForge
{
	public static class ObjectExtensions
	{
		/// <summary>
		/// Disposes the object when it can be disposed.
		/// </summary>
		public static void TryDispose(this object value)
		{
			IDisposable disposable = value as IDisposable;
			if (disposable != null)
				disposable.Dispose();
		}

		public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			foreach (T item in items)
				collection.Add(item);
		}
	}

	/// <summary>
	/// A schema: the database of the Oracle model.
	/// </summary>
	public interface IDatabase : IDbObject
	{
	}

	/// <summary>
	/// The objects of one type in a schema, such as the Database Explorer's folders.
	/// </summary>
	public interface IDbObjectCollection
	{
		IDataConnectionSupport ConnectionSupport { get; }
		IDbObject OwnerObject { get; }

		/// <summary>
		/// The model's type name of the items, e.g. "Procedure".
		/// </summary>
		string ItemType { get; }
	}

	/// <summary>
	/// What a context menu was opened on: the node's object.
	/// </summary>
	public static class PopupProviderUtils
	{
		private static object Unwrap(object instance)
		{
			INode node = instance as INode;
			return node != null ? node.NodeObject : instance;
		}

		public static IDbObject GetDbObject(object instance)
		{
			return Unwrap(instance) as IDbObject;
		}

		public static IDbObjectCollection GetDbCollection(object instance, string itemType)
		{
			return Unwrap(instance) as IDbObjectCollection;
		}

		/// <summary>
		/// Whether the Database Explorer shows the object: the explorer has a folder of its type.
		/// </summary>
		public static bool CanNavigateToObject(IDbObject dbObject)
		{
			DbObjects.DbObject target = dbObject as DbObjects.DbObject;
			return target != null && DbObjects.DbObjectManager.HasFolder(target.ServerObjectType);
		}
	}
}

namespace Devart.DbForge.Utils
{
	public delegate void ReaderReadDelegate(System.Data.IDataReader reader);
}
