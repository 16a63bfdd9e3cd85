/*
 * Bundles four values that one runner and the tasks it starts share: the object filter, the item
 * set, the visitor told about task progress and the error provider. Each is a plain field with a
 * get method and a set method of the same name, and none of them checks for null.
 */
using Devart.Shell;
using App.Selection;
using ObjectFiltering;
using Visiting;


namespace App.Context
{
	internal class OperationContext
	{
		private IObjectFilter databaseProvider;

		private CompileItemSet itemSet;

		/// <summary>
		/// Read by DatabaseTaskRunner.Notify; while it is null, progress notices are skipped.
		/// </summary>
		private IObjectVisitor listener;

		private IErrorProvider errorProvider;

		public IObjectFilter DatabaseProvider()
		{
			return this.databaseProvider;
		}

		public void DatabaseProvider(IObjectFilter a)
		{
			this.databaseProvider = a;
		}

		public CompileItemSet ItemSet()
		{
			return this.itemSet;
		}

		public void ItemSet(CompileItemSet a)
		{
			this.itemSet = a;
		}

		public IObjectVisitor Listener()
		{
			return this.listener;
		}

		public void Listener(IObjectVisitor a)
		{
			this.listener = a;
		}

		public IErrorProvider ErrorProvider()
		{
			return this.errorProvider;
		}

		public void ErrorProvider(IErrorProvider a)
		{
			this.errorProvider = a;
		}
	}
}
