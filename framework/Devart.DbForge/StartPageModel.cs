using System;
using System.Drawing;
using Devart.Shell;

namespace Devart.DbForge.Shell.StartPage.Model
{
	/// <summary>
	/// The start page's links and lists.
	/// </summary>
	public class StudioStartPageModel : IDisposable
	{
		public void Dispose()
		{
		}
	}

	/// <summary>
	/// A start-page link that runs a command; a link whose edition lacks the feature is disabled
	/// and names the edition that has it.
	/// </summary>
	public class CommandLinkModel
	{
		public CommandLinkModel(string id, string text, string toolTip, Image image, string commandCategory, string commandName, string edition, string disabledEdition)
		{
			Id = id;
			Text = text;
			ToolTip = toolTip;
			Image = image;
			CommandCategory = commandCategory;
			CommandName = commandName;
			Edition = edition;
			DisabledEdition = disabledEdition;
		}

		public string Id { get; private set; }
		public string Text { get; private set; }
		public string ToolTip { get; private set; }
		public Image Image { get; private set; }
		public string CommandCategory { get; private set; }
		public string CommandName { get; private set; }
		public string Edition { get; private set; }
		public string DisabledEdition { get; private set; }

		public static Image CreateImage(int imageId)
		{
			return ServiceManager.Images.GetImage(imageId);
		}
	}
}
