// Stand-in for the DevExpress filter editor's columns (which can't be had): the columns a grid view's
// filter editor would offer, with the kind of conditions each takes. This stand-in has no filter editor
// UI, so nothing shows them. Called members only.
using System;
using System.Collections;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data.Filtering.Helpers
{
	/// <summary>
	/// The kind of conditions a filter column takes: Lookup those of a list of values, String those
	/// of text, DateTime those of dates, Generic the comparisons of any value.
	/// </summary>
	public enum FilterColumnClauseClass
	{
		Generic,
		Lookup,
		String,
		DateTime
	}
}

namespace DevExpress.XtraEditors.Filtering
{
	/// <summary>
	/// A field a filter editor offers.
	/// </summary>
	public abstract class FilterColumn
	{
		public abstract string FieldName { get; }
		public abstract Type ColumnType { get; }
		public abstract FilterColumnClauseClass ClauseClass { get; }
	}

	public class FilterColumnCollection : CollectionBase
	{
		public FilterColumn this[int index]
		{
			get { return (FilterColumn)List[index]; }
		}

		public int Add(FilterColumn column)
		{
			return List.Add(column);
		}
	}
}

namespace DevExpress.XtraGrid.FilterEditor
{
	/// <summary>
	/// A grid column as a filter editor offers it.
	/// </summary>
	public class GridFilterColumn : FilterColumn
	{
		private readonly GridColumn column;

		public GridFilterColumn(GridColumn column)
		{
			this.column = column;
		}

		public override string FieldName
		{
			get { return column.FieldName; }
		}

		public override Type ColumnType
		{
			get { return column.ColumnType; }
		}

		/// <summary>
		/// Lookup for a column shown by a combo box of values, else by its type: String for text,
		/// DateTime for dates, Generic for the rest.
		/// </summary>
		public override FilterColumnClauseClass ClauseClass
		{
			get
			{
				if (column.ColumnEdit is RepositoryItemImageComboBox || column.ColumnEdit is RepositoryItemComboBox || column.ColumnEdit is RepositoryItemLookUpEdit)
					return FilterColumnClauseClass.Lookup;
				Type type = Nullable.GetUnderlyingType(ColumnType) ?? ColumnType;
				if (type == typeof(string))
					return FilterColumnClauseClass.String;
				return type == typeof(DateTime) ? FilterColumnClauseClass.DateTime : FilterColumnClauseClass.Generic;
			}
		}
	}

	/// <summary>
	/// The filter columns of a grid view: one (made by CreateFilterColumn) for each of its columns
	/// that allows filtering.
	/// </summary>
	public class ViewFilterColumnCollection : FilterColumnCollection
	{
		public ViewFilterColumnCollection(GridView view)
		{
			foreach (GridColumn column in view.Columns)
				if (column.OptionsFilter.AllowFilter)
					Add(CreateFilterColumn(column));
		}

		protected virtual FilterColumn CreateFilterColumn(GridColumn column)
		{
			return new GridFilterColumn(column);
		}
	}
}
