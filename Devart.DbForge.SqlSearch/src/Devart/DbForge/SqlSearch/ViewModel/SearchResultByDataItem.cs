/*
 * Wraps one find result from a data search as a row in the search results grid, with column
 * captions taken from string resources through the display attributes. The name and match count
 * are captured once in the constructor, while schema, database, type, drop eligibility and
 * position are read from the wrapped result on every access. Every action delegates to that result
 * and passes the Data search mode. The details table is built by parsing the result's XML match
 * data into a DataTable.
 */
using Devart.DbForge;
using Devart.DbForge.SqlSearch.Interfaces;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Serialization;

namespace Devart.DbForge.SqlSearch.ViewModel
{
	internal class SearchResultByDataItem : ISearchResultItem
	{
		/// <summary>
		/// Single backing source for the live properties and for every action; it is set once in
		/// the constructor.
		/// </summary>
		private IFindObjectResult findResult;

		private ObjectName name;

		/// <summary>
		/// Snapshot of the result's count taken at construction, so later changes on the result are
		/// not reflected here.
		/// </summary>
		private int matchesCount;

		[ResDisplayNameAttribute(typeof(CommonServicesSR), "CommonServicesSR", "SqlSearchColumnName")]
		public ObjectName Name => name;

		[ResDisplayNameAttribute(typeof(CommonServicesSR), "CommonServicesSR", "SqlSearchColumnSchema")]
		public string Schema => findResult.Schema;

		[ResourceDisplayAttribute(typeof(CommonServicesSR), "CommonServicesSR", "SqlSearchColumnDatabase")]
		public string Database => findResult.Owner;

		[ResDisplayNameAttribute(typeof(CommonServicesSR), "CommonServicesSR", "SqlSearchColumnObjectType")]
		public string ObjectType => DbForgeUtils.GetStringResourceByType(findResult.ObjectType, false);

		[ResDisplayNameAttribute(typeof(CommonServicesSR), "CommonServicesSR", "SqlSearchColumnMatchesCount")]
		public int MatchesCount
		{
			get
			{
				return matchesCount;
			}
			private set
			{
				matchesCount = value;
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
			// Writes through to the wrapped result, so the position is shared with anything else
			// holding that result.
			set
			{
				findResult.Position = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public SearchResultByDataItem(IFindObjectResult result)
		{
			findResult = result;
			name = new ObjectName(result.ImageIndex, result.Name);
			MatchesCount = findResult.MatchesCount;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void Navigate()
		{
			findResult.Navigate();
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void Edit()
		{
			findResult.Edit(ObjectSearchMode.Data);
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public bool Drop()
		{
			return findResult.Drop();
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public string GetQualifiedName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Always returns false, so no data result is treated as a duplicate of another item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsSameItem(ISearchResultItem item)
		{
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void NavigateToSource()
		{
			findResult.NavigateToSource(ObjectSearchMode.Data);
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public IDbObject GetDbObject()
		{
			return findResult.CreateDbObject();
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetDetailsTable()
		{
			// MatchData must hold XML in the form DataTable reads through IXmlSerializable; a null
			// string makes the StringReader constructor throw ArgumentNullException.
			DataTable dataTable = new DataTable();
			using (StringReader input = new StringReader(findResult.MatchData))
			{
				using (XmlTextReader reader = new XmlTextReader(input))
				{
					// A DTD in the match data causes an XmlException instead of being processed.
					reader.DtdProcessing = DtdProcessing.Prohibit;
					dataTable.TableName = "CacheTable";
					((IXmlSerializable)dataTable).ReadXml(reader);
					reader.Close();
					input.Close();
					return dataTable;
				}
			}
		}
	}
}
