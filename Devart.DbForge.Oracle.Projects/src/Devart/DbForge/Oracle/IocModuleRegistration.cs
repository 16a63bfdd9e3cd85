/*
 * Registers the Oracle project wizard under the key "ProjectWizard", and OracleBuildProject as the
 * IProject implementation.
 */
using CompileProject;
using Devart.Shell;
using OracleWizards;

namespace Devart.DbForge.Oracle
{
    public class IocModuleRegistration : IIocModuleRegistration
    {
        public void Register(IIocContainerBuilder builder)
        {
            builder.Register<OracleProjectWizard, IWizard>("ProjectWizard");
            builder.Register<OracleBuildProject, IProject>();
        }
    }
}
