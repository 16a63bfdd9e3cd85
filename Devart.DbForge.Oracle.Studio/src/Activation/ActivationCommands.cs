/*
 * Turns activation and deactivation requests into the shell's activate and deactivate commands,
 * creating a new command object for each call.
 */
using Devart.DbForge.Core.Trial;
using Devart.DbForge.Trial;
using Devart.Shell;

namespace Activation
{
	internal class ActivationCommands: IActivationCommands
	{
		public void Activate(IProductInfo info)
		{
			new ActivateCommand().Execute(info, false);
		}

		public void Deactivate(IProductInfo info)
		{
			new DeactivateCommand().Execute(info);
		}
	}
}
