/*
 * Wraps one find result from a search by object name or by object body as a row in the results
 * grid. The search mode is kept from construction and passed to Edit and NavigateToSource, and it
 * also picks the caption of the Found In column. Two items count as the same object when their
 * object type and full name match. The DDL text and the DDL match list come straight from the
 * wrapped result, and the details table is refused because it applies only to data results.
 */
using Devart.DbForge;
using Devart.DbForge.SqlSearch.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;

namespace Devart.DbForge.SqlSearch.ViewModel
{
	internal class SearchResultByObjectItem : ISearchResultItem
	{
		/// <summary>
		/// Mode fixed at construction; it drives FoundIn and is forwarded to the editing and source
		/// navigation calls.
		/// </summary>
		private ObjectSearchMode searchMode;

		private IFindObjectResult findResult;

		private ObjectName name;

		private string foundIn;

		[ResDisplayNameAttribute(typeof(CommonServicesSR), "CommonServicesSR", "SqlSearchColumnName")]
		public ObjectName Name
		{
			get
			{
				return name;
			}
			private set
			{
				name = value;
			}
		}

		[ResDisplayNameAttribute(typeof(CommonServicesSR), "CommonServicesSR", "SqlSearchColumnSchema")]
		public string Schema => findResult.Schema;

		[ResourceDisplayAttribute(typeof(CommonServicesSR), "CommonServicesSR", "SqlSearchColumnDatabase")]
		public string Database => findResult.Owner;

		[ResDisplayNameAttribute(typeof(CommonServicesSR), "CommonServicesSR", "SqlSearchColumnObjectType")]
		public string ObjectType => DbForgeUtils.GetStringResourceByType(findResult.ObjectType, false);

		[ResDisplayNameAttribute(typeof(CommonServicesSR), "CommonServicesSR", "SqlSearchColumnFoundIn")]
		public string FoundIn
		{
			get
			{
				return foundIn;
			}
			private set
			{
				foundIn = value;
			}
		}

		[BrowsableAttribute(false)]
		public bool CanBeDropped => findResult.OwnerObject == null;

		[BrowsableAttribute(false)]
		public int Position
		{
			get
			{
				return findResult.Position;
			}
			set
			{
				findResult.Position = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public SearchResultByObjectItem(IFindObjectResult result, ObjectSearchMode mode)
		{
			searchMode = mode;
			findResult = result;
			Name = new ObjectName(result.ImageIndex, result.Name);
			// Mode ObjectName gives the SqlSearchName caption; any other mode, such as Data, gives
			// SqlSearchBody.
			FoundIn = ((mode != ObjectSearchMode.ObjectName) ? CommonServicesSR.SqlSearchBody : CommonServicesSR.SqlSearchName);
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsSameItem(ISearchResultItem item)
		{
			// A null item or an item of another class, such as a data result, never matches.
			if (!(item is SearchResultByObjectItem searchResultByObjectItem))
			{
				return false;
			}
			// Both comparisons are ordinal and case-sensitive, and two null values count as equal.
			if (string.Equals(searchResultByObjectItem.findResult.ObjectType, findResult.ObjectType) && string.Equals(searchResultByObjectItem.findResult.FullName, findResult.FullName))
			{
				return true;
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void Navigate()
		{
			findResult.Navigate();
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void Edit()
		{
			findResult.Edit(searchMode);
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public bool Drop()
		{
			return findResult.Drop();
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public string GetQualifiedName()
		{
			// Returns the DDL generated by the wrapped result rather than a plain qualified name.
			return findResult.GenerateDDL();
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable<Tuple<int, string>> GetDDLMatches()
		{
			// Returns the result's DDL match sequence as it stands; each tuple pairs an int with a
			// string.
			return findResult.DDLMatches;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void NavigateToSource()
		{
			findResult.NavigateToSource(searchMode);
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public IDbObject GetDbObject()
		{
			return findResult.CreateDbObject();
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		DataTable ISearchResultItem.GetDetailsTable()
		{
			// Object results carry no tabular match data, so callers must request details only
			// from data items.
			throw new NotSupportedException();
		}
	}
}
