/*
 * Keeps two CompileItem lists and turns them into a DataView for display. The constructor creates
 * both lists empty and only this class can replace them, so callers add or remove items through
 * the lists that PrimaryItems and SecondaryItems return.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using App.Compile.Items;


namespace App.Selection
{
	internal class CompileItemSet
	{
		private IList<CompileItem> primaryItems;

		private IList<CompileItem> secondaryItems;

		public CompileItemSet()
		{
			SetPrimaryItems(new List<CompileItem>());
			SetSecondaryItems(new List<CompileItem>());
		}

		public IList<CompileItem> PrimaryItems()
		{
			return this.primaryItems;
		}

		private void SetPrimaryItems(IList<CompileItem> value)
		{
			this.primaryItems = value;
		}

		public IList<CompileItem> SecondaryItems()
		{
			return this.secondaryItems;
		}

		private void SetSecondaryItems(IList<CompileItem> value)
		{
			this.secondaryItems = value;
		}

		/// <summary>
		/// All items, primary first, as rows with a column a property.
		/// </summary>
		public DataView GetDataView()
		{
			DataTable table = new DataTable("CompileItems");
			// Makes one column per public property, in the order reflection returns them; Kind is
			// a method, so it gets no column. Row values are read through the same array, so each
			// value lands in its matching column.
			var properties = typeof(CompileItem).GetProperties();
			foreach (var property in properties)
				table.Columns.Add(property.Name, property.PropertyType);
			foreach (CompileItem item in PrimaryItems().Concat(SecondaryItems()))
				table.Rows.Add(properties.Select(p => p.GetValue(item, null)).ToArray());
			return table.DefaultView;
		}
	}
}
