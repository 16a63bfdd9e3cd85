using System;
using Devart.Shell;

namespace Devart.DbForge.Oracle
{
	/// <summary>
	/// The Oracle provider's module: the base of the studio's provider module, which adds the New
	/// Object commands.
	/// </summary>
	public abstract class OracleProviderModule : IModule, ICommandTarget
	{
		private readonly CommandTargetHelper handlers = new CommandTargetHelper();

		protected IProductInfo productInfo;

		public virtual void Attach()
		{
			RegisterCommandHandlers();
		}

		public virtual void Detach()
		{
		}

		/// <summary>
		/// Adds the New Object menu that the object commands go into.
		/// </summary>
		public virtual void SetupUI()
		{
			ServiceManager.CommandBars.AddCommandBar(CommandBarType.PopupMenu, "PopupNewObject", "New &Object", "CRDatabaseMenu", 200, true);
		}

		public virtual IToolWindowControl CreateToolWindowControl(Guid windowId)
		{
			return null;
		}

		public virtual object GetService(Guid serviceId)
		{
			return null;
		}

		protected virtual void RegisterCommandHandlers()
		{
		}

		public void RegisterCommandHandlers(string name, string category, CommandHandler handler, CommandHandler updateHandler)
		{
			handlers.RegisterCommandHandlers(name, category, handler, updateHandler);
		}

		public string ShortcutContext
		{
			get { return string.Empty; }
		}

		public CommandStatus UpdateCommand(ICommand command, object parameter)
		{
			return handlers.UpdateCommand(command, parameter);
		}

		public CommandStatus InvokeCommand(ICommand command, object parameter)
		{
			return handlers.InvokeCommand(command, parameter);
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
