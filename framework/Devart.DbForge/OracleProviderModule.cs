using System;
using Devart.Shell;

namespace Devart.DbForge.Oracle
{
	/// <summary>
	/// The Oracle provider's module: the base of the studio's provider module, which adds the New
	/// Object commands.
	/// </summary>
	public abstract class OracleProviderModule : CommandTargetModule
	{
		protected IProductInfo productInfo;

		public override void Attach()
		{
			RegisterCommandHandlers();
		}

		/// <summary>
		/// Adds the New Object menu that the object commands go into.
		/// </summary>
		public override void SetupUI()
		{
			ServiceManager.CommandBars.AddCommandBar(CommandBarType.PopupMenu, "PopupNewObject", "New &Object", "CRDatabaseMenu", 200, true);
		}

		protected virtual void RegisterCommandHandlers()
		{
		}

		/// <summary>
		/// Opens the editor of a new object of the type given. No object editor is part of this
		/// program, so the user is told that the feature is not supported.
		/// </summary>
		public static void CreateDatabaseObject(string objectType, IDataConnectionSupport connectionSupport)
		{
			DbForgeUtils.ShowNotSupportedMessage(ErrorsRes.FeatureNotSupported);
		}
	}
}
