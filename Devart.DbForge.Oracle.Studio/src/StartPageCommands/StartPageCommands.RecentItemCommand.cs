/*
 * Runs the shell command behind a start-page recent-file item, looked up by the command name and
 * category stored on the item, while the shell's wait indicator is shown.
 */
using System.Runtime.CompilerServices;
using Devart.Shell;
using Mvvm;
using StartPageItems;

namespace StartPageCommands
{
    internal class RecentItemCommand : CommandBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RecentItemCommand()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Execute(object parameter)
        {
            RecentItem recentItem = (RecentItem)parameter;
            Devart.Shell.ICommand command = ServiceManager.Commands.FindCommand(recentItem.CommandName, recentItem.CommandCategory);
            if (command != null)
            {
                // Stop is in finally so the wait indicator ends even if the command throws; when
                // no command matches, nothing runs.
                ServiceManager.Wait.Start();
                try
                {
                    ((ICommandTarget)ServiceManager.Commands).InvokeCommand(command, null);
                }
                finally
                {
                    ServiceManager.Wait.Stop();
                }
            }
        }
    }
}
