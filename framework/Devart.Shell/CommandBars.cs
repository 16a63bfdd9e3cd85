using System;
using System.Collections.Generic;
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
