using Devart.Shell;
using Devart.Shell.Resources;
using Devart.DbForge.Data;
using Devart.DbForge.Projects;
using Devart.DbForge.Oracle;
using Devart.DbForge.Resources;

using CompileProject;
using ProjectConfigurations;

namespace ConfigurationProviders {
	/// <summary>
	/// Represents the 'Oracle' project configuration provider.
	/// </summary>
	internal class OracleProjectConfigurationProvider : ProjectConfigurationProvider {
		/// <summary>
		/// Initializes a new instance of the <see cref="OracleProjectConfigurationProvider" /> class with the specified parameters.
		/// </summary>
		/// <param name="project">The project containing the configuration provider.</param>
		public OracleProjectConfigurationProvider(OracleBuildProject project) : base(project) {}

		/// <summary>
		/// Creates the project configuration object.
		/// </summary>
		/// <param name="name">The name of the project configuration.</param>
		/// <param name="sample">The sample object for the project configuration.</param>
		/// <returns>The new project configuration.</returns>
		protected override IProjectConfiguration CreateConfiguration(string name, IProjectConfiguration sample) {
                  // With a sample, the new configuration copies it, and the sample must be an
                  // OracleProjectConfiguration or the cast throws. Without one, it starts from the
                  // project's defaults.
                  if (sample != null)
                          return new OracleProjectConfiguration(name, (OracleProjectConfiguration)sample);
                  else
                          return new OracleProjectConfiguration(name, Project);
		}

        /// <summary>
        /// Creates the project configuration provider.
        /// </summary>
        /// <param name="project">The project containing the configuration provider.</param>
        /// <returns>The new project configuration provider.</returns>
        protected override ProjectConfigurationProvider CreateInstance(ProjectHierarchy project) {
            // The cast requires the project to be an OracleBuildProject.
            return new OracleProjectConfigurationProvider((OracleBuildProject)project);
        }
	}
}
