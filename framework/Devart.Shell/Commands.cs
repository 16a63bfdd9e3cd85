using System;
using System.Collections.Generic;
using Devart.Shell.Common;
using Devart.Shell.Core.Interfaces.Services.Command;

namespace Devart.Shell
{
	public enum CommandStatus
	{
		NotImplemented,
		Handled,
		SetSupported
	}

	public enum CommandBehaviour
	{
		None
	}

	public delegate void CommandHandler(ICommand command, ref CommandStatus status, object parameter);

	public interface ICommand
	{
		string Name { get; }
		string Category { get; }
		string Text { get; }
		string ToolTip { get; }
		int ImageIndex { get; }

		/// <summary>
		/// The same image as ImageIndex.
		/// </summary>
		int ImageId { get; }

		/// <summary>
		/// The keys that run the command, e.g. "Ctrl+C"; null for none.
		/// </summary>
		string KeyBinding { get; }
		bool Visible { get; set; }
		bool Enabled { get; set; }
	}

	/// <summary>
	/// Something that answers commands: the shell, a module or a document.
	/// </summary>
	public interface ICommandTarget : ICommandHandlerRegistrator
	{
		string ShortcutContext { get; }
		CommandStatus UpdateCommand(ICommand command, object parameter);
		CommandStatus InvokeCommand(ICommand command, object parameter);
	}

	public interface ICommandService
	{
		ICommand AddCommand(string name, string category, string keyBinding, string text, string toolTip, int imageIndex, CommandBehaviour behaviour);
		ICommand FindCommand(string name, string category);
		void RegisterCommandGroup(string name, Guid groupId);

		/// <summary>
		/// Asks the command targets, the active document first, to update the command's state.
		/// </summary>
		void UpdateCommand(ICommand command);
		CommandStatus InvokeCommand(ICommand command, object parameter);
	}

	internal sealed class Command : ICommand
	{
		public Command(string name, string category, string text, string toolTip, int imageIndex)
		{
			Name = name;
			Category = category;
			Text = text;
			ToolTip = toolTip;
			ImageIndex = imageIndex;
			Visible = true;
			Enabled = true;
		}

		public string Name { get; private set; }
		public string Category { get; private set; }
		public string Text { get; private set; }
		public string ToolTip { get; private set; }
		public int ImageIndex { get; private set; }

		public int ImageId
		{
			get { return ImageIndex; }
		}

		public string KeyBinding { get; set; }

		public bool Visible { get; set; }
		public bool Enabled { get; set; }
	}

	/// <summary>
	/// The command table. Commands are routed to the active document, the modules and the shell,
	/// in that order; the first target that knows a command answers it.
	/// </summary>
	internal sealed class CommandService : ICommandService, ICommandTarget
	{
		private readonly Dictionary<string, ICommand> commands = new Dictionary<string, ICommand>();
		private readonly Func<IEnumerable<ICommandTarget>> targets;

		public CommandService(Func<IEnumerable<ICommandTarget>> targets)
		{
			this.targets = targets;
		}

		public ICommand AddCommand(string name, string category, string keyBinding, string text, string toolTip, int imageIndex, CommandBehaviour behaviour)
		{
			ICommand command = new Command(name, category, text, toolTip, imageIndex) { KeyBinding = keyBinding };
			commands[CommandTargetHelper.Key(name, category)] = command;
			return command;
		}

		public ICommand FindCommand(string name, string category)
		{
			ICommand command;
			commands.TryGetValue(CommandTargetHelper.Key(name, category), out command);
			return command;
		}

		/// <summary>
		/// Commands are found by name and category, so the group is not kept.
		/// </summary>
		public void RegisterCommandGroup(string name, Guid groupId)
		{
		}

		public string ShortcutContext
		{
			get { return string.Empty; }
		}

		public void RegisterCommandHandlers(string name, string category, CommandHandler handler, CommandHandler updateHandler)
		{
			throw new NotSupportedException();
		}

		public void UpdateCommand(ICommand command)
		{
			UpdateCommand(command, null);
		}

		public CommandStatus UpdateCommand(ICommand command, object parameter)
		{
			foreach (ICommandTarget target in targets())
			{
				CommandStatus status = target.UpdateCommand(command, parameter);
				if (status != CommandStatus.NotImplemented)
					return status;
			}
			command.Enabled = false;
			return CommandStatus.NotImplemented;
		}

		public CommandStatus InvokeCommand(ICommand command, object parameter)
		{
			foreach (ICommandTarget target in targets())
			{
				CommandStatus status = target.InvokeCommand(command, parameter);
				if (status != CommandStatus.NotImplemented)
					return status;
			}
			return CommandStatus.NotImplemented;
		}
	}
}

namespace Devart.Shell.Common
{
	/// <summary>
	/// Keeps execute and update handlers by command name and category.
	/// </summary>
	public class CommandTargetHelper : ICommandTarget
	{
		private readonly Dictionary<string, CommandHandler[]> handlers = new Dictionary<string, CommandHandler[]>();

		internal static string Key(string name, string category)
		{
			return category + "\n" + name;
		}

		public virtual string ShortcutContext
		{
			get { return string.Empty; }
		}

		public void RegisterCommandHandlers(string name, string category, CommandHandler handler, CommandHandler updateHandler)
		{
			handlers[Key(name, category)] = new CommandHandler[] { handler, updateHandler };
		}

		public CommandStatus UpdateCommand(ICommand command, object parameter)
		{
			CommandHandler[] pair;
			if (!handlers.TryGetValue(Key(command.Name, command.Category), out pair))
				return CommandStatus.NotImplemented;
			CommandStatus status = CommandStatus.Handled;
			command.Visible = true;
			command.Enabled = pair[0] != null;
			if (pair[1] != null)
				pair[1](command, ref status, parameter);
			return status;
		}

		public CommandStatus InvokeCommand(ICommand command, object parameter)
		{
			CommandHandler[] pair;
			if (!handlers.TryGetValue(Key(command.Name, command.Category), out pair) || pair[0] == null)
				return CommandStatus.NotImplemented;
			CommandStatus status = CommandStatus.Handled;
			pair[0](command, ref status, parameter);
			return status;
		}
	}
}
