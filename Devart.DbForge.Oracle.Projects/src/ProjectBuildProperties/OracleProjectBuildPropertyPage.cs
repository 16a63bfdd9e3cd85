/*
 * Disables the error controls on the build settings page when the configuration has no parser
 * support, which is always the case for OracleProjectConfiguration.
 */
using System.Windows.Forms;


using Devart.Shell;
using Devart.Shell.Resources;
using Devart.Shell.Service;
using Devart.Shell.Help;
using Devart.Shell.Common;
using Devart.Shell.VisualComponents;

using Devart.DbForge.Resources;
using Devart.DbForge.Projects;
using Devart.DbForge.Oracle;

namespace ProjectBuildProperties {
    /// <summary>
    /// Database project build settings page.
    /// </summary>
    internal class OracleProjectBuildPropertyPage : ProjectBuildPropertyPage {
        public override void LoadControls(IProjectConfiguration config, bool configIsDefault) {
            base.LoadControls(config, configIsDefault);
            // This runs after the base class loads the controls, so the disabled state set here
            // overrides whatever the base set.
            if (!base.Configuration.IsParserSupported) {
                lbErrors.Enabled = false;
                chkIgnoreErrors.Enabled = false;
            }
        }
    }
}
