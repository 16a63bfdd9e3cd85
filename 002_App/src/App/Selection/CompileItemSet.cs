using System.Collections.Generic;
using App.Compile.Items;


namespace App.Selection
{
	/// <summary>
	/// Holds the two item lists; both are created empty and can be changed in place but never
	/// replaced from outside.
	/// </summary>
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
	}
}
