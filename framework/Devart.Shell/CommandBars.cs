using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Shell.Common;
using Devart.Shell.Core.Interfaces.Services.Command;

namespace Devart.Shell
{
	public enum CommandBarType
	{
		Menu,
		ToolBar,
		Toolbar = ToolBar,
		PopupMenu
	}

	public enum CommandBarControlType
	{
		Button,
		MenuItem,
		DropDownButton,
		SplitButton
	}

	[Flags]
	public enum CommandBarItemFlags
	{
		None = 0,
		BeginAGroup = 1
	}

	public interface ICommandBarService
	{
		void AddCommandBar(CommandBarType type, string name, string displayName, string parent, int position, bool visible, object reserved1, object reserved2, Guid groupId);
		void AddCommandBar(CommandBarType type, string name, string displayName, string parent, int position, bool visible);
		void AddBarControl(CommandBarControlType type, string command, string category, string bar, int position);
		void AddBarControl(CommandBarControlType type, string command, string category, string bar, int position, object extra);

		/// <summary>
		/// The bars and controls added so far, for the main window to build its menus and toolbars.
		/// </summary>
		IList<CommandBarInfo> Bars { get; }
		IList<BarControlInfo> Controls { get; }

		/// <summary>
		/// Shows the provider's context menu at the screen position, for the instance (the objects it acts on).
		/// </summary>
		void ShowPopup(System.Drawing.Point position, object instance, PopupProvider provider);

		/// <summary>
		/// The context menu of the objects of the type (and of its subclasses).
		/// </summary>
		void RegisterPopupProvider(Type type, PopupProvider provider);

		/// <summary>
		/// The context menu registered for the object's type or its nearest base type; null for none.
		/// </summary>
		PopupProvider GetPopupProvider(object instance);
	}

	/// <summary>
	/// The commands of a context menu, by their positions, with the handlers that run them and update
	/// them (the command's targets, for a command it has no handlers of); both get the objects the
	/// menu was shown for as their parameter.
	/// </summary>
	public abstract class PopupProvider
	{
		private readonly List<KeyValuePair<int, ICommand>> commands = new List<KeyValuePair<int, ICommand>>();
		private readonly CommandTargetHelper handlers = new CommandTargetHelper();
		private bool initialized;

		public string CommandGroup { get; set; }

		/// <summary>
		/// Registers the menu's commands; called before the menu is first shown.
		/// </summary>
		protected virtual void Initialize(string commandGroup, string commandPrefix)
		{
		}

		/// <summary>
		/// Puts the command (which must have been added to the command service) into the menu.
		/// </summary>
		protected void RegisterCommandInfo(string name, string category, int position, CommandBarControlType type)
		{
			ICommand command = ServiceManager.Commands.FindCommand(name, category);
			if (command != null)
				commands.Add(new KeyValuePair<int, ICommand>(position, command));
		}

		protected void RegisterCommandHandlers(string name, string category, CommandHandler handler, CommandHandler updateHandler)
		{
			handlers.RegisterCommandHandlers(name, category, handler, updateHandler);
		}

		internal System.Windows.Forms.ContextMenuStrip CreateMenu(object instance)
		{
			if (!initialized)
			{
				initialized = true;
				Initialize(CommandGroup, string.Empty);
			}
			System.Windows.Forms.ContextMenuStrip menu = new System.Windows.Forms.ContextMenuStrip();
			foreach (KeyValuePair<int, ICommand> entry in commands.OrderBy(c => c.Key))
			{
				ICommand command = entry.Value;
				command.Enabled = command.Visible = true;
				if (handlers.UpdateCommand(command, instance) == CommandStatus.NotImplemented)
					((ICommandTarget)ServiceManager.Commands).UpdateCommand(command, instance);
				System.Windows.Forms.ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem(command.Text, ServiceManager.Images.GetImage(command.ImageIndex))
				{
					Name = command.Name,
					ToolTipText = command.ToolTip,
					Enabled = command.Enabled,
					Visible = command.Visible
				};
				item.Click += (sender, e) =>
				{
					if (handlers.InvokeCommand(command, instance) == CommandStatus.NotImplemented)
						ServiceManager.Commands.InvokeCommand(command, instance);
				};
				menu.Items.Add(item);
			}
			return menu;
		}
	}

	/// <summary>
	/// The context menu of the commands placed on a popup command bar.
	/// </summary>
	public sealed class CommandBarPopupProvider : PopupProvider
	{
		private readonly string bar;

		public CommandBarPopupProvider(string bar)
		{
			this.bar = bar;
		}

		protected override void Initialize(string commandGroup, string commandPrefix)
		{
			foreach (BarControlInfo control in ServiceManager.CommandBars.Controls.Where(c => c.Bar == bar))
				RegisterCommandInfo(control.Command, control.Category, control.Position, CommandBarControlType.Button);
		}
	}

	public sealed class CommandBarInfo
	{
		public CommandBarType Type;
		public string Name;
		public string DisplayName;
		public string Parent;
		public int Position;
		public bool Visible;
	}

	public sealed class BarControlInfo
	{
		public string Command;
		public string Category;
		public string Bar;
		public int Position;
		public bool BeginGroup;
	}

	internal sealed class CommandBarService : ICommandBarService, IUIContextsService
	{
		private readonly List<CommandBarInfo> bars = new List<CommandBarInfo>();
		private readonly List<BarControlInfo> controls = new List<BarControlInfo>();
		private readonly Dictionary<Type, PopupProvider> popupProviders = new Dictionary<Type, PopupProvider>();

		public void RegisterPopupProvider(Type type, PopupProvider provider)
		{
			popupProviders[type] = provider;
		}

		public PopupProvider GetPopupProvider(object instance)
		{
			PopupProvider provider = null;
			for (Type type = instance != null ? instance.GetType() : null; type != null && !popupProviders.TryGetValue(type, out provider); type = type.BaseType)
			{
			}
			return provider;
		}

		public void ShowPopup(System.Drawing.Point position, object instance, PopupProvider provider)
		{
			System.Windows.Forms.ContextMenuStrip menu = provider.CreateMenu(instance);
			menu.Closed += (sender, e) => menu.BeginInvoke((Action)menu.Dispose);
			menu.Show(position);
		}

		public IList<CommandBarInfo> Bars { get { return bars; } }
		public IList<BarControlInfo> Controls { get { return controls; } }

		public void AddCommandBar(CommandBarType type, string name, string displayName, string parent, int position, bool visible, object reserved1, object reserved2, Guid groupId)
		{
			AddCommandBar(type, name, displayName, parent, position, visible);
		}

		public void AddCommandBar(CommandBarType type, string name, string displayName, string parent, int position, bool visible)
		{
			bars.RemoveAll(b => b.Name == name);
			bars.Add(new CommandBarInfo { Type = type, Name = name, DisplayName = displayName, Parent = parent, Position = position, Visible = visible });
		}

		public void AddBarControl(CommandBarControlType type, string command, string category, string bar, int position)
		{
			AddBarControl(type, command, category, bar, position, null);
		}

		public void AddBarControl(CommandBarControlType type, string command, string category, string bar, int position, object extra)
		{
			controls.Add(new BarControlInfo
			{
				Command = command, Category = category, Bar = bar, Position = position,
				BeginGroup = extra is CommandBarItemFlags && ((CommandBarItemFlags)extra & CommandBarItemFlags.BeginAGroup) != 0
			});
		}

		/// <summary>
		/// Nothing turns a UI context on, so the binding is not kept: a bar shows as it was added.
		/// </summary>
		public void BindCommandBar(string barName, string uiContext)
		{
		}
	}
}
