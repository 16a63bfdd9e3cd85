/*
 * Shell option group for this studio. Its constructor only changes the DbSelectorEnabled default
 * to false.
 */
using Devart.DbForge.Shell;
using Devart.DbForge.Studio;
using Devart.Shell;

namespace Options
{
	[OptionGroup(Name = "Shell")]
	internal class ShellOptionGroup : DbForgeShellOptionGroup
	{
		public ShellOptionGroup()
		{
			ChangeDefaultValue("DbSelectorEnabled", false); 
		}
	}
}
