using System;
using System.Text;
using System.Globalization;

using Devart.Shell;
using Devart.Shell.Resources;
using Devart.Shell.Common;
using Devart.Shell.Service;

using Devart.DbForge;
using Devart.DbForge.Data;
using Devart.DbForge.Projects;
using Devart.DbForge.Oracle;
using Devart.DbForge.Interfaces;
using Devart.DbForge.Resources;

namespace ProjectConfigurations {
	/// <summary>
	/// Represents the 'Oracle' project configuration.
	/// </summary>
	internal class OracleProjectConfiguration : ProjectConfiguration {
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="OracleProjectConfiguration" /> class with the specified parameters.
		/// </summary>
		/// <param name="name">The project configuration name.</param>
		/// <param name="project">The project containing the configuration.</param>
		public OracleProjectConfiguration(string name, ProjectHierarchy project) : base(name, project) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="OracleProjectConfiguration" /> class with the specified parameters.
		/// </summary>
		/// <param name="name">The project configuration name.</param>
		/// <param name="sample">The sample object for the project configuration.</param>
		public OracleProjectConfiguration(string name, OracleProjectConfiguration sample) : base(name, sample) {
			// Clones the server information so that the two configurations do not share one
			// object. The sample's ServerInformation must implement ICloneable.
			ServerInformation = (IServerInformation)((ICloneable)sample.ServerInformation).Clone();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Converts the stored server version string into a number by means of ServerInformation.
		/// </summary>
		public override int ServerVersionNumber { get {
			return ServerInformation.GetServerVersionNumber(ServerVersion);
		}}

		/// <summary>
		/// Always false. This turns off the features that depend on the parser, such as the
		/// ignore-errors build option.
		/// </summary>
		public override bool IsParserSupported { get { return false; }}
		/// <summary>
		/// An empty target database name is accepted for Oracle projects.
		/// </summary>
		protected override bool IsEmptyTargetDatabaseAllowed { get { return true; }}
		#endregion

		/// <summary>
		/// Refactoring is never supported. All other operations are decided by the base class.
		/// </summary>
		public override bool SupportsOperation(ProjectUpdateOperation operation, ref bool useSchemaFilter) {
			bool supported = base.SupportsOperation(operation, ref useSchemaFilter);
			if (supported && operation == ProjectUpdateOperation.Refactoring)
				supported = false;
			return supported;
		}
		public override ProjectUpdateResult Build(ProjectUpdateSettings settings) {
			// Clears these three flags whatever the caller passed, so an Oracle build never
			// applies them.
			settings = settings & ~ProjectUpdateSettings.CommentOutDataLoss & ~ProjectUpdateSettings.AddRecompileToStatements & ~ProjectUpdateSettings.UseForceOptionForInvalidReferences;
			// Looks up the provider's product information to fill the header of the build script.
			IProductInfo appProductInfo = (IProductInfo)((IFactory)ServiceManager.GetService<IDatabaseProviderService>()[project.ProviderId]).CreateObject("ProductInfo");
			this.scriptHeader = String.Format(CultureInfo.CurrentCulture, OracleSR.BuildOutputHeader,
				appProductInfo.GetString(ProductInfoString.Title) + ", " + GlossaryRes.Version + " " + appProductInfo.Version.ToString(),
				appProductInfo.GetString(ProductInfoString.Copyright), DateTime.Now, base.ServerVersion);

			return base.Build(settings);
		}
	}
}
