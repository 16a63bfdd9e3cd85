using Devart.Shell;

namespace Devart.Shell.Core.Interfaces.Services.Command
{
	public interface ICommandHandlerRegistrator
	{
		void RegisterCommandHandlers(string name, string category, CommandHandler handler, CommandHandler updateHandler);
	}

	/// <summary>
	/// Shows a command bar only while a UI context (for example an active diagram) is on.
	/// </summary>
	public interface IUIContextsService
	{
		void BindCommandBar(string barName, string uiContext);
		void SetContextActive(string uiContext, bool active);
		bool IsContextActive(string uiContext);
	}
}
