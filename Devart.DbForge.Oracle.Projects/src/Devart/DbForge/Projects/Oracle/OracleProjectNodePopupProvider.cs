/*
 * Adds Compile, Compile Debug and Cancel Compile commands to an Oracle project node's popup menu
 * and decides when each one is shown. The two compile commands sit in the Debugger group and call
 * CompileObjects with false or true. Cancel uses the provider's own command group. While a compile
 * runs the states are opposite: compile needs IsCompiling to be false and cancel needs it to be
 * true.
 */
using CompileProject;
using Devart.Shell;
using Devart.Shell.Debugger;

namespace Devart.DbForge.Projects.Oracle
{
    public class OracleProjectNodePopupProvider : ProjectNodePopupProvider
    {
        protected override void Initialize(string commandGroup, string commandPrefix)
        {
            base.Initialize(commandGroup, commandPrefix);

            RegisterCommandInfo("CompileObject", "Debugger", 170, CommandBarControlType.Button);
            RegisterCommandHandlers("CompileObject", "Debugger", CompileObject_Click, Projects_QueryStatus);

            RegisterCommandInfo("CompileObjectDebug", "Debugger", 180, CommandBarControlType.Button);
            RegisterCommandHandlers("CompileObjectDebug", "Debugger", CompileObjectDebug_Click, Projects_QueryStatus);

            RegisterCommandInfo("ProjectCancelCompile", commandGroup, 190, CommandBarControlType.Button);
            RegisterCommandHandlers("ProjectCancelCompile", commandGroup, ProjectCancelCompile_Click, ProjectCancelCompile_QueryStatus);
        }

        void Projects_QueryStatus(ICommand command, ref CommandStatus status, object param)
        {
            OracleBuildProject project = param as ProjectNode == null ? null : ((ProjectNode)param).Project as OracleBuildProject;

            // Requires an OracleBuildProject with a connection, no compile in progress, and at
            // least one build-order item.
            bool visible = project != null && project.Connection != null && !project.IsCompiling && project.Configurations.ActiveConfiguration.BuildOrder.Count > 0;

            // IsServiceLoaded is checked first, so the debugger is queried only if already loaded;
            // compiling stays hidden while the project update manager is busy or a debug session
            // runs.
            if (visible)
                visible = !ServiceManager.GetService<IProjectUpdateManager>().IsBusy && (!ServiceManager.IsServiceLoaded(typeof(IDebuggerService)) || !ServiceManager.Debugger.IsDebugging());

            command.Enabled = visible;
            command.Visible = command.Enabled;
        }

        /// <summary>
        /// Casts without null checks and relies on Projects_QueryStatus having enabled the command
        /// only for a node of an OracleBuildProject.
        /// </summary>
        void CompileObject_Click(ICommand command, ref CommandStatus status, object param)
        {
            OracleBuildProject project = (param as ProjectNode).Project as OracleBuildProject;

            project.CompileObjects(false);
        }

        void CompileObjectDebug_Click(ICommand command, ref CommandStatus status, object param)
        {
            OracleBuildProject project = (param as ProjectNode).Project as OracleBuildProject;

            project.CompileObjects(true);
        }

        static void ProjectCancelCompile_Click(ICommand command, ref CommandStatus status, object param)
        {
            OracleBuildProject project = (param as ProjectNode).Project as OracleBuildProject;
            project.CancelCompile();
        }

        static void ProjectCancelCompile_QueryStatus(ICommand command, ref CommandStatus status, object param)
        {
            OracleBuildProject project = param as ProjectNode == null ? null : ((ProjectNode)param).Project as OracleBuildProject;

            command.Visible = command.Enabled = project != null && project.IsCompiling;
        }
    }
}
