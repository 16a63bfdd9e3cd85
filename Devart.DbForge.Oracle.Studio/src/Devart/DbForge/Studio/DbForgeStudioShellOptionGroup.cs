/*
 * Shell option groups: the base group adds three studio options and changes two inherited
 * defaults, and the Oracle variant turns the database selector off by default.
 */
using Devart.Shell.Utils;
using Devart.Shell.Studio;


namespace Devart.DbForge.Studio
{
  internal class DbForgeShellOptionGroup : StudioShellOptionGroup
  {
    public DbForgeShellOptionGroup()
    {
      AddOption("StartupAction", StartupAction.ShowHomePage);
      AddOption("DbSelectorEnabled", true);
      AddOption("ShowProductTourOnStart", true);
      ChangeDefaultValue("CheckUpdatesOnStartup", true);
      ChangeDefaultValue("DefaultHelpType", HelpType.Online);
    }

    public override void SetDefaults()
    {
      base.SetDefaults();
      // Applied after the base defaults, so it overrides any base value for this key.
      SetValue("UseEncodingFileDialog", true);
    }

  }

  internal sealed class OracleStudioShellOptionGroup : DbForgeShellOptionGroup
  {
    public OracleStudioShellOptionGroup()
    {
      ChangeDefaultValue("DbSelectorEnabled", false);
    }
  }

}
