using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Devart.DbForge.Compare;
using Devart.DbForge.DbObjects;
using Devart.Shell;
using Devart.Shell.Common.AsyncOperation;

namespace Devart.DbForge
{
	/// <summary>
	/// What a search looks at: the objects' names, their source (the DDL, full text), or the data of
	/// tables and views. The other names are the same modes as the parts call them.
	/// </summary>
	public enum ObjectSearchMode
	{
		Name,
		Source,
		Data,
		Simple = Name,
		ObjectName = Name,
		ByObjectOnly = Name,
		ObjectSearch = Name,
		DatabaseObjectSearch = Name,
		FullText = Source,
		DeepScan = Source,
		ByFieldObject = Source,
		DatabaseObjectDeepSearch = Source,
		DataSearch = Data,
		ByObjectData = Data
	}

	public class FindOptions
	{
		public bool MatchCase { get; set; }
		public bool MatchWholeWord { get; set; }
		public bool UseWildCards { get; set; }

		/// <summary>
		/// Search every schema, whatever the owners given.
		/// </summary>
		public bool CheckAllOwners { get; set; }
	}

	public delegate void DelegateAddItem(IFindObjectResult result);

	/// <summary>
	/// A provider's search engine: by name, in the objects' DDL or in the data, over the owners and object
	/// types given; hits come through AddResultItem while it runs.
	/// </summary>
	public interface IDbObjectFindProvider
	{
		event EventHandler<EventArgs<bool>> OperationStop;
		event DelegateAddItem AddResultItem;
		IDataConnectionSupport ConnectionSupport { get; set; }
		bool CombineNameAndSource { get; set; }
		string FindWhat { get; set; }
		string NameFilter { get; set; }
		string[] OwnerObjects { get; set; }
		FindOptions FindOptions { get; set; }
		List<string> FindTypes { get; set; }
		List<string> GetSearchObjectTypes(ObjectSearchMode mode);
		string[] GetAvailableDatabases();
		bool GetObjectsForDataSearch(string owner, IAsyncOperation asyncCallback, out IEnumerable<string> tables, out IEnumerable<string> views);
		string GetDisplayGroupNameByType(string groupType);
		string GetTypeGroupName(string typeName);
		bool IsSystemDatabase(string database);
		void Initialize();
		void StartSearch(ObjectSearchMode searchMode, bool firstOperation = true);
		void CancelOperation();
	}

	/// <summary>
	/// One hit of a search, and what can be done with its object.
	/// </summary>
	public interface IFindObjectResult
	{
		string Name { get; }
		string Schema { get; }
		string Owner { get; }
		string OwnerObject { get; }
		string ObjectType { get; }
		string FullName { get; }
		int MatchesCount { get; }
		int Position { get; set; }
		int ImageIndex { get; }
		string MatchData { get; }

		/// <summary>
		/// The DDL's lines (from 1) that hold the hits, with their text.
		/// </summary>
		IEnumerable<Tuple<int, string>> DDLMatches { get; }
		void Navigate();
		void Edit(ObjectSearchMode searchMode);
		void NavigateToSource(ObjectSearchMode searchMode);
		bool Drop();
		IDbObject CreateDbObject();
		string GenerateDDL();
	}

	/// <summary>
	/// How a provider shows the search results' columns.
	/// </summary>
	public interface ISearchResultItemProvider
	{
		string GetPropertyDisplayName(string name);
		bool IsBindableProperty(string name);
		string DatabasesCaptionText { get; }
	}

	/// <summary>
	/// Texts kept by object id.
	/// </summary>
	public interface ITextCache
	{
		void Clear();
		void AddObject(object objectId, string text);

		/// <summary>
		/// The text kept for the object; null when there is none.
		/// </summary>
		string GetObjectText(object objectId);
	}

	public class TextCache : ITextCache
	{
		private readonly Dictionary<object, string> texts = new Dictionary<object, string>();

		public void Clear()
		{
			lock (texts)
				texts.Clear();
		}

		public void AddObject(object objectId, string text)
		{
			lock (texts)
				texts[objectId] = text;
		}

		public string GetObjectText(object objectId)
		{
			string text;
			lock (texts)
				texts.TryGetValue(objectId, out text);
			return text;
		}
	}

	/// <summary>
	/// An object named to a search that the server doesn't have.
	/// </summary>
	public class NotExistedException : Exception
	{
		public NotExistedException(string name)
			: base(string.Format(DbErrorsRes.ObjectNotExists, name))
		{
		}
	}

	public enum ErrorAction
	{
		Stop,
		Continue
	}

	/// <summary>
	/// An error met while reading an object, and what is done next.
	/// </summary>
	public class DbObjectErrorEventArgs : EventArgs
	{
		public bool Handled { get; set; }
		public ErrorAction Action { get; set; }
	}

	/// <summary>
	/// Reads objects from the server: the objects of one group (a model type) of one schema, those named
	/// in Criteria or all.
	/// </summary>
	public interface IDbObjectDescriber
	{
		IDataConnectionSupport ConnectionSupport { get; set; }
		bool CacheObjects { get; set; }
		ITextCache TextCache { get; set; }
		IList<IDbObject> DescribedObjects { get; }
		string DatabaseName { get; set; }
		string GroupName { get; set; }
		object[] Criteria { get; set; }
		bool ForceRefresh { get; set; }
		bool CancelRequested { get; }
		event EventHandler<AsyncExceptionEventArgs> Failed;
		void Cancel();
		void Invoke();
		void DescribeSingleObject(IDbObject dbObject);
	}

	internal sealed class DbObjectDescriber : IDbObjectDescriber
	{
		private readonly List<IDbObject> described = new List<IDbObject>();
		private volatile bool cancelRequested;

		public IDataConnectionSupport ConnectionSupport { get; set; }

		/// <summary>
		/// Only kept: the objects are made anew each time.
		/// </summary>
		public bool CacheObjects { get; set; }
		public ITextCache TextCache { get; set; }

		public IList<IDbObject> DescribedObjects
		{
			get { return described; }
		}

		public string DatabaseName { get; set; }
		public string GroupName { get; set; }
		public object[] Criteria { get; set; }
		public bool ForceRefresh { get; set; }

		public bool CancelRequested
		{
			get { return cancelRequested; }
		}

		public event EventHandler<AsyncExceptionEventArgs> Failed;

		public void Cancel()
		{
			cancelRequested = true;
		}

		/// <summary>
		/// Describes the group's objects; what fails is reported through Failed.
		/// </summary>
		public void Invoke()
		{
			cancelRequested = false;
			described.Clear();
			try
			{
				HashSet<string> names = Criteria != null ? new HashSet<string>(Criteria.Select(c => Convert.ToString(c))) : null;
				List<KeyValuePair<string, string>> objects = new List<KeyValuePair<string, string>>();
				QueryHelper.Query(ConnectionSupport, "SELECT OBJECT_NAME, OBJECT_TYPE FROM ALL_OBJECTS WHERE OWNER = :p0 ORDER BY OBJECT_NAME", reader =>
				{
					if (names == null || names.Contains(reader.GetString(0)))
						objects.Add(new KeyValuePair<string, string>(reader.GetString(0), reader.GetString(1)));
				}, DatabaseName);
				foreach (KeyValuePair<string, string> entry in objects)
				{
					if (cancelRequested)
						return;
					IDbObject dbObject = DbObjectManager.CreateObject(ConnectionSupport, DatabaseName, entry.Key, entry.Value);
					if (dbObject == null || dbObject.ObjectType != GroupName)
						continue;
					dbObject.Describe(ForceRefresh, null);
					described.Add(dbObject);
				}
			}
			catch (Exception ex)
			{
				Failed?.Invoke(this, new AsyncExceptionEventArgs(ex));
			}
		}

		public void DescribeSingleObject(IDbObject dbObject)
		{
			dbObject.Describe(true, null);
		}
	}

	/// <summary>
	/// Sets a provider's script options for scripting single objects.
	/// </summary>
	public interface IDbObjectScriptGenerationHelper
	{
		void TuneSynchronizationOptions(ISchemaComparisonOptions options);
	}

	internal sealed class OracleScriptGenerationHelper : IDbObjectScriptGenerationHelper
	{
		/// <summary>
		/// Objects are scripted with their schema's name.
		/// </summary>
		public void TuneSynchronizationOptions(ISchemaComparisonOptions options)
		{
			options.SetValue("UseSubSchemaNamePrefix", true);
		}
	}

	public static class ToolWindows
	{
		public static readonly Guid Explorer = CommonModules.ObjectExplorerGuid;
		public static readonly Guid SqlSearch = new Guid("E3C7B1A2-5D4F-4A69-9B8E-2F1D0C3B4A57");
		public static readonly Guid Summary = new Guid("A1F2E3D4-C5B6-4978-8A9B-0C1D2E3F4A68");
	}

	/// <summary>
	/// A column caption that a resource class's string property gives.
	/// </summary>
	public class ResDisplayNameAttribute : DisplayNameAttribute
	{
		private readonly Type resourceType;
		private readonly string key;

		public ResDisplayNameAttribute(Type resourceType, string baseName, string key)
		{
			this.resourceType = resourceType;
			this.key = key;
		}

		public override string DisplayName
		{
			get
			{
				PropertyInfo property = resourceType.GetProperty(key, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
				return property != null ? (string)property.GetValue(null) : key;
			}
		}
	}

	public class ResourceDisplayAttribute : ResDisplayNameAttribute
	{
		public ResourceDisplayAttribute(Type resourceType, string baseName, string key)
			: base(resourceType, baseName, key)
		{
		}
	}

	public interface IDbTable : IDbObject
	{
		/// <summary>
		/// The table's triggers.
		/// </summary>
		IEnumerable Triggers { get; }
		IEnumerable<IDbColumn> Columns { get; }

		/// <summary>
		/// A copy of the described table whose constraints can be changed without changing this one.
		/// </summary>
		object CloneTo(object target);

		/// <summary>
		/// The statements that make the other table like this one; empty when they are alike.
		/// </summary>
		string GetAlterText(IDbTable target, IOptionGroup options);
	}

	public interface IDbColumn
	{
		string Name { get; }
		IDbDataType DataType { get; }
	}

	/// <summary>
	/// The kind of a column's type: numeric, character (String: VARCHAR2 and the like; Text: CLOB,
	/// LONG), binary (RAW) or a large binary object (BLOB, BFILE).
	/// </summary>
	public interface IDbDataType
	{
		string Name { get; }
		bool IsNumeric { get; }
		bool IsString { get; }
		bool IsText { get; }
		bool IsBinary { get; }
		bool IsBlob { get; }
	}

	/// <summary>
	/// Finds an object's node by its path; not part of this program, so the explorer's own paths are used.
	/// </summary>
	public interface IDbObjectPathBuilder
	{
		NavigationPath BuildPath(IDbObject dbObject);
	}

	public interface INavigable
	{
		NavigationResult Navigate(NavigationPath path);
	}

	public enum NavigationStatus
	{
		Succeeded,
		Failed
	}

	public class NavigationResult
	{
		public NavigationStatus Status { get; set; }
		public string Message { get; set; }
	}

	/// <summary>
	/// An object the Summary window can show; that window is not part of this program (the object
	/// editors feature is on, so the search opens editors instead).
	/// </summary>
	public interface ISummaryObject
	{
	}

	public enum SummaryTypes
	{
		Source
	}

	public interface ISummaryWindowControl
	{
		void ShowSummaryObject(ISummaryObject summaryObject, SummaryTypes type);
	}
}
