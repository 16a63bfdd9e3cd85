namespace Devart.Shell.Integration.Interfaces
{
	/// <summary>
	/// What the shell hands the application while commands are registered.
	/// </summary>
	public interface ICommandsIntegration
	{
		ICommandService Commands { get; }
		ICommandBarService CommandBars { get; }
	}
}

namespace Devart.Shell.Integration
{
	using Devart.Shell.Integration.Interfaces;

	internal sealed class CommandsIntegration : ICommandsIntegration
	{
		public ICommandService Commands
		{
			get { return ServiceManager.Commands; }
		}

		public ICommandBarService CommandBars
		{
			get { return ServiceManager.CommandBars; }
		}
	}
}
