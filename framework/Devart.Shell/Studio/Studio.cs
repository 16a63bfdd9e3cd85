using System;
using Devart.Shell.Utils;

namespace Devart.Shell.Studio
{
	/// <summary>
	/// What the studio's Main hands the application class: its product (the command line is not
	/// kept).
	/// </summary>
	public class StudioInitParameters
	{
		public StudioInitParameters(IProductInfo productInfo, string[] arguments)
		{
			ProductInfo = productInfo;
			Arguments = arguments ?? new string[0];
		}

		public IProductInfo ProductInfo { get; private set; }

		/// <summary>
		/// The command line's arguments, the program's name left out.
		/// </summary>
		public string[] Arguments { get; private set; }
	}

	/// <summary>
	/// The "Shell" options of the studio.
	/// </summary>
	public class StudioShellOptionGroup : OptionGroup
	{
		public StudioShellOptionGroup()
		{
			AddOption("ShowStatusBar", true);
			AddOption("ShowSplash", true);
			AddOption("WindowMenuItemsCount", 10);
			AddOption("MruItemsCount", 10);
			AddOption("CheckUpdatesOnStartup", false);
			AddOption("DefaultHelpType", HelpType.Local);
			AddOption("UseEncodingFileDialog", false);
		}
	}
}

namespace Devart.Shell.Utils
{
	public enum HelpType
	{
		Local,
		Online
	}
}
