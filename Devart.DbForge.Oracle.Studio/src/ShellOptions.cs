/*
 * Shell option group that adds studio-specific options and changes several inherited defaults.
 */
using Devart.Shell;
using Devart.Shell.Studio;

[OptionGroup(Name = "Shell")]
internal class ShellOptions : StudioShellOptionGroup
{
	public ShellOptions()
	{
		AddOption("Environment.ToolWindowTab", OptionValueKind.ShowText);
		AddOption("Connections.PersistConsoleConnection", true);
		// This option exists only when the LimitedMode feature is available.
		if (ServiceManager.Features.IsAvailable("DbForgeStudio.LimitedMode"))
			AddOption("DbForgeStudio.LimitedMode", true);
		ChangeDefaultValue("Connections.Persist", true);
		ChangeDefaultValue("Connections.Reestablish", true);
	}

	public override void SetDefaults()
	{
		base.SetDefaults();
		// Applied after the base defaults, so this value is the one that holds.
		SetValue("DbForgeStudio.LicenseInformationDisabled", true);
	}
}
