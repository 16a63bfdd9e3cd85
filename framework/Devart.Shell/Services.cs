using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell.Common;

namespace Devart.Shell
{
	public enum IdeType
	{
		Standalone,
		DbForgeStudio = Standalone,
		VisualStudio,
		Visual = VisualStudio
	}

	public interface IShell
	{
		IProductInfo ProductInfo { get; }
		IdeType IdeType { get; }
		CultureInfo LocaleInfo { get; }

		/// <summary>
		/// The folder of the user's settings.
		/// </summary>
		string ConfigFolder { get; }
	}

	public interface IFeaturesContainer
	{
		void AddFeature(string name);
	}

	public interface IFeatureService
	{
		bool IsAvailable(string name);
	}

	/// <summary>
	/// A feature of the edition, registered in the shell's container under its name.
	/// </summary>
	public interface IFeature
	{
	}

	internal sealed class Feature : IFeature
	{
	}

	internal sealed class FeatureService : IFeaturesContainer, IFeatureService
	{
		private readonly HashSet<string> features = new HashSet<string>();

		public void AddFeature(string name)
		{
			features.Add(name);
			((IIocContainerBuilder)ServiceManager.Container).Register(typeof(Feature), typeof(IFeature), name, true);
		}

		public bool IsAvailable(string name)
		{
			return features.Contains(name);
		}
	}

	public interface IModule
	{
		void Attach();
		void Detach();
		void SetupUI();
		IToolWindowControl CreateToolWindowControl(Guid windowId);
		object GetService(Guid serviceId);
	}

	/// <summary>
	/// A module that runs its commands with the handlers it registers; it has no tool windows or
	/// services unless it says so.
	/// </summary>
	public abstract class CommandTargetModule : CommandTargetHelper, IModule
	{
		public virtual void Attach()
		{
		}

		public virtual void Detach()
		{
		}

		public virtual void SetupUI()
		{
		}

		public virtual IToolWindowControl CreateToolWindowControl(Guid windowId)
		{
			return null;
		}

		public virtual object GetService(Guid serviceId)
		{
			return null;
		}
	}

	/// <summary>
	/// The module of a tool window (such as a provider's Session or Security Manager): registered under
	/// its ModuleId, it makes the tool window of its ToolWindowId.
	/// </summary>
	public abstract class ToolWindowModule : CommandTargetModule, IModuleIdentity
	{
		protected virtual string ContextPrefix
		{
			get { return string.Empty; }
		}

		protected abstract Guid ModuleId { get; }
		protected abstract Guid ToolWindowId { get; }

		Guid IModuleIdentity.ModuleId
		{
			get { return ModuleId; }
		}
	}

	/// <summary>
	/// A module whose id its class gives (a tool's module base), which the shell registers it under
	/// instead of its class's GUID.
	/// </summary>
	public interface IModuleIdentity
	{
		Guid ModuleId { get; }
	}

	/// <summary>
	/// Marks a module class; the shell registers a module under its class's GUID and reads nothing
	/// of this.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ModuleAttribute : Attribute
	{
		public ModuleAttribute(string id, bool isApplication)
		{
		}
	}

	public interface IModuleService
	{
		bool IsModuleRegistered(Guid id);
		IEnumerable<IModule> Modules { get; }
	}

	internal sealed class ModuleService : IModuleService
	{
		private readonly List<KeyValuePair<Guid, IModule>> modules = new List<KeyValuePair<Guid, IModule>>();

		public void Add(Guid id, IModule module)
		{
			modules.Add(new KeyValuePair<Guid, IModule>(id, module));
		}

		public bool IsModuleRegistered(Guid id)
		{
			return modules.Any(m => m.Key == id);
		}

		public IEnumerable<IModule> Modules
		{
			get { return modules.Select(m => m.Value).ToArray(); }
		}
	}

	/// <summary>
	/// A project file type: its name, extension and database provider.
	/// </summary>
	public class ProjectFileInfo
	{
		public ProjectFileInfo(string name, string extension, Guid providerId)
		{
			Name = name;
			Extension = extension;
			ProviderId = providerId;
		}

		public string Name { get; private set; }
		public string Extension { get; private set; }
		public Guid ProviderId { get; private set; }
	}

	public interface IProjectService
	{
		void RegisterProjectInfo(ProjectFileInfo info);
	}

	public interface IImageService
	{
		/// <summary>
		/// The image of an id; ids without art get a blank placeholder.
		/// </summary>
		Image GetImage(int imageId);
		int GetImageIndex(int imageId);

		/// <summary>
		/// The index of an image drawn with an overlay image on it (-1 for none).
		/// </summary>
		int GetImageIndex(int imageId, int overlayId);
		ImageList ImageList { get; }
	}

	internal sealed class ImageService : IImageService
	{
		private readonly ImageList imageList = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
		private readonly Dictionary<int, int> indexes = new Dictionary<int, int>();

		public ImageList ImageList
		{
			get { return imageList; }
		}

		public int GetImageIndex(int imageId)
		{
			if (imageId < 0)
				return -1;
			int index;
			if (!indexes.TryGetValue(imageId, out index))
			{
				imageList.Images.Add(new Bitmap(16, 16));
				indexes[imageId] = index = imageList.Images.Count - 1;
			}
			return index;
		}

		public int GetImageIndex(int imageId, int overlayId)
		{
			return overlayId < 0 ? GetImageIndex(imageId) : GetImageIndex(imageId * 1000 + overlayId);
		}

		public Image GetImage(int imageId)
		{
			int index = GetImageIndex(imageId);
			return index < 0 ? null : imageList.Images[index];
		}
	}

	public interface IMessageService
	{
		void ShowMessage(IWin32Window owner, string text);
		void ShowWarning(IWin32Window owner, string text);
		void ShowError(IWin32Window owner, string text);
		bool AskQuestion(IWin32Window owner, string text);
		bool AskQuestion(IWin32Window owner, string text, string caption);
	}

	internal sealed class MessageService : IMessageService
	{
		/// <summary>
		/// Whether the messages are written to the console, as when no window is shown; a question is
		/// then answered no.
		/// </summary>
		internal bool ToConsole { get; set; }

		private static string Caption
		{
			get
			{
				IShell shell = ServiceManager.Shell;
				return shell != null ? shell.ProductInfo.GetString(ProductInfoString.ProductName) : string.Empty;
			}
		}

		private static IWin32Window Owner(IWin32Window owner)
		{
			return owner ?? ServiceManager.MainWindow;
		}

		public void ShowMessage(IWin32Window owner, string text)
		{
			if (ToConsole)
				(Console.Out).WriteLine(text);
			else
				MessageBox.Show(Owner(owner), text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public void ShowWarning(IWin32Window owner, string text)
		{
			if (ToConsole)
				(Console.Error).WriteLine(text);
			else
				MessageBox.Show(Owner(owner), text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public void ShowError(IWin32Window owner, string text)
		{
			if (ToConsole)
				(Console.Error).WriteLine(text);
			else
				MessageBox.Show(Owner(owner), text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public bool AskQuestion(IWin32Window owner, string text)
		{
			return AskQuestion(owner, text, Caption);
		}

		public bool AskQuestion(IWin32Window owner, string text, string caption)
		{
			return !ToConsole && MessageBox.Show(Owner(owner), text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}
	}

	public interface IWaitService
	{
		void Start();
		void Stop();
	}

	internal sealed class WaitService : IWaitService
	{
		private int depth;

		public void Start()
		{
			if (depth++ == 0)
				Cursor.Current = Cursors.WaitCursor;
		}

		public void Stop()
		{
			if (depth > 0 && --depth == 0)
				Cursor.Current = Cursors.Default;
		}
	}

	public enum VisualStyle
	{
		Standard,
		Flat,
		Office2007,
		Office2007Blue,
		Office2007Black
	}

	public enum SkinColors
	{
		Button,
		ButtonText,
		Text,
		ItemText,
		ColumnHeaderText,
		Window,
		WindowText,
		Highlight,
		Edge,
		NodeClosedText,
		Control,
		Edit,
		Label
	}

	public interface IVisualStyleService
	{
		Color GetColor(SkinColors color);
		bool IsDark { get; }
		VisualStyle Style { get; }
		event EventHandler StyleChanged;
	}

	public static class VisualStyleConstants
	{
		/// <summary>
		/// The font of the user interface's text.
		/// </summary>
		public static Font FontUI
		{
			get { return SystemFonts.MessageBoxFont; }
		}
	}

	/// <summary>
	/// The system colours: the shell has one light style.
	/// </summary>
	internal sealed class VisualStyleService : IVisualStyleService
	{
		public event EventHandler StyleChanged
		{
			add { }
			remove { }
		}

		public Color GetColor(SkinColors color)
		{
			switch (color)
			{
				case SkinColors.Window:
				case SkinColors.Edit:
					return SystemColors.Window;
				case SkinColors.WindowText:
				case SkinColors.Label:
				case SkinColors.ButtonText:
				case SkinColors.Text:
				case SkinColors.ItemText:
				case SkinColors.ColumnHeaderText:
					return SystemColors.WindowText;
				case SkinColors.Highlight:
					return SystemColors.Highlight;
				case SkinColors.NodeClosedText:
					return SystemColors.GrayText;
				case SkinColors.Edge:
					return SystemColors.ControlDark;
				default:
					return SystemColors.Control;
			}
		}

		public bool IsDark
		{
			get { return false; }
		}

		public VisualStyle Style
		{
			get { return VisualStyle.Standard; }
		}
	}

	/// <summary>
	/// A tool of a module that runs from the command line, without the main window; a wrong command
	/// line throws CommandLineUsageException.
	/// </summary>
	public interface ICommandLineProvider
	{
		void Execute(CommandLine commandLine);
	}
}

namespace Devart.Shell
{
	/// <summary>
	/// The help keywords of the shell's own pages.
	/// </summary>
	public static class CommonHelpKeywords
	{
		public const string OptionsEnvironment = "OptionsEnvironment";

		/// <summary>
		/// The topics of the web help, by help keyword.
		/// </summary>
		private static readonly Dictionary<string, string> webKeywords = new Dictionary<string, string>();

		public static void AddWebKeywordTable(Dictionary<string, string> table)
		{
			foreach (KeyValuePair<string, string> keyword in table)
				webKeywords[keyword.Key] = keyword.Value;
		}

		/// <summary>
		/// The web help topic of the keyword; null when it has none.
		/// </summary>
		public static string GetWebTopic(string keyword)
		{
			string topic;
			return webKeywords.TryGetValue(keyword, out topic) ? topic : null;
		}
	}
}

namespace Devart.Shell
{
	/// <summary>
	/// A wizard that the user goes through to make something, such as a project.
	/// </summary>
	public interface IWizard
	{
		/// <summary>
		/// Shows the wizard; false when the user cancels it.
		/// </summary>
		bool Run(IWin32Window owner);
	}

	/// <summary>
	/// Makes a provider's objects by their names.
	/// </summary>
	public interface IFactory
	{
		object CreateObject(string name);
	}
}

namespace Devart.Shell.Debugger
{
	/// <summary>
	/// The debugger of a provider's code, when one is loaded.
	/// </summary>
	public interface IDebuggerService
	{
		bool IsDebugging();
	}
}
