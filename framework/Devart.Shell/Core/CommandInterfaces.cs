using Devart.Shell;

namespace Devart.Shell.Core.Interfaces.Services.Command
{
	public interface ICommandHandlerRegistrator
	{
		void RegisterCommandHandlers(string name, string category, CommandHandler handler, CommandHandler updateHandler);
	}

	/// <summary>
	/// Binds a command bar to a UI context (for example an active diagram).
	/// </summary>
	public interface IUIContextsService
	{
		void BindCommandBar(string barName, string uiContext);
	}
}
