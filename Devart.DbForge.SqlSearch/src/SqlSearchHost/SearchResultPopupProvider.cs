using System.Collections.Generic;
using Devart.DbForge.SqlSearch.Interfaces;
using Devart.Shell;

namespace Devart.DbForge.SqlSearch.ViewModel
{
	/// <summary>
	/// The result grid's popup menu: navigate to the object, drop it and clear the results, each
	/// run and enabled by the grid's command handler for the objects the menu is shown on.
	/// </summary>
	internal class SearchResultPopupProvider : PopupProvider
	{
		private const string Category = "SqlSearch";

		private readonly ISearchResultCommandHandler handler;

		public SearchResultPopupProvider(ISearchResultCommandHandler handler)
		{
			this.handler = handler;
		}

		protected override void Initialize(string commandGroup, string commandPrefix)
		{
			Register("SqlSearchNavigate", SqlSearchRes.SearchResultPopup_Navigate, 1100, 10,
				(ICommand command, ref CommandStatus status, object param) => handler.NavigateToExplorer(Objects(param)),
				(ICommand command, ref CommandStatus status, object param) => command.Enabled = handler.CanNavigateToSource());
			Register("SqlSearchDrop", SqlSearchRes.SearchResultPopup_Drop, 9, 20,
				(ICommand command, ref CommandStatus status, object param) => handler.DeleteObjects(Objects(param)),
				(ICommand command, ref CommandStatus status, object param) => command.Enabled = handler.CanDeleteObjects(Objects(param)));
			Register("SqlSearchClearAll", SqlSearchRes.SearchResultPopup_ClearAll, -1, 30,
				(ICommand command, ref CommandStatus status, object param) => handler.Clear(),
				(ICommand command, ref CommandStatus status, object param) => command.Enabled = handler.CanClearAll());
		}

		private void Register(string name, string text, int imageId, int position, CommandHandler click, CommandHandler update)
		{
			if (ServiceManager.Commands.FindCommand(name, Category) == null)
				ServiceManager.Commands.AddCommand(name, Category, null, text, text, ServiceManager.Images.GetImageIndex(imageId), CommandBehaviour.None);
			RegisterCommandInfo(name, Category, position, CommandBarControlType.Button);
			RegisterCommandHandlers(name, Category, click, update);
		}

		private static IEnumerable<IDbObject> Objects(object param)
		{
			return param as IEnumerable<IDbObject>;
		}
	}
}
