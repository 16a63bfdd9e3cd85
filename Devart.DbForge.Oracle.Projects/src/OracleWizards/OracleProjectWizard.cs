/*
 * Sets up the wizard that creates an Oracle database project, marking it with the Oracle provider
 * id and its own option group. Object types are mapped to project folder paths, and user-defined
 * types are nested under a shared user types folder. The wizard also supplies the Oracle import
 * page and help keyword, exposes a StructureHierarchy for the import connection, and after import
 * writes the server version and target database into the active configuration.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using Devart.Shell;
using Devart.Shell.Resources;
using Devart.Shell.Help;
using Devart.Shell.Service;
using Devart.Shell.Utils;
using Devart.Shell.Common;

using Devart.DbForge;
using Devart.DbForge.VsIntegration;
using Devart.DbForge.Data;
using Devart.DbForge.Projects;
using Devart.DbForge.Projects.UI;
using Devart.DbForge.Navigators;
using Devart.DbForge.Resources;
using Devart.DbForge.Forms;
using Devart.DbForge.Actions;
using Devart.DbForge.Wizards;

using Devart.DbForge.DbObjects;
using Devart.DbForge.Oracle;
using Devart.DbForge.Oracle.DbObjects;

using OracleProjectImport;
using DataHierarchy;
using ProjectConfigurations;


namespace OracleWizards {
	/// <summary>
	/// The creator of new Oracle databse project.
	/// </summary>
	internal class OracleProjectWizard : Devart.DbForge.Wizards.ProjectWizard {

		/// <summary>
		/// The constructor of the wizard.
		/// </summary>
		/// <param name="container">The container where the wizard object is located.</param>
		public OracleProjectWizard(Devart.Shell.IIocContainer container) : base(container) {
			base.Provider = Constants.OracleProviderId;
			optionGroupName = "OracleProjectWizard";
		}

		protected override void InitObjectTypes(IServerInformation info) {
			objectDirectories = CreateObjectDirectories();
			// Package bodies share the Package folder, so specs and bodies end up in the same
			// directory.
			objectDirectories["PackageBody"] = objectDirectories["Package"];
			// The user-defined types nest under one folder with a backslash separator, so
			// ArrayType maps to UserTypes\ArrayTypes.
			objectDirectories["ArrayType"] = GlossaryRes.UserTypes + "\\" + GlossaryRes.ArrayTypes;
			objectDirectories["ObjectType"] = GlossaryRes.UserTypes + "\\" + GlossaryRes.ObjectTypes;
			// This must follow the ObjectType line, because it copies the nested path set there
			// rather than the flat name.
			objectDirectories["TypeBody"] = objectDirectories["ObjectType"];
			objectDirectories["TableType"] = GlossaryRes.UserTypes + "\\" + GlossaryRes.TableTypes;

			// objectTypes takes all 17 keys. The order follows Hashtable enumeration and is not
			// the insertion order.
			objectTypes = new string[objectDirectories.Keys.Count];
			objectDirectories.Keys.CopyTo(objectTypes, 0);
        }

		/// <summary>
		/// Returns the flat mapping, with each type in its own top-level folder. InitObjectTypes
		/// overrides five of these entries after calling it.
		/// </summary>
		public static Hashtable CreateObjectDirectories() {
			return new Hashtable {
				{"Table", GlossaryRes.Tables},
				{"View", GlossaryRes.Views},
				{"Package", GlossaryRes.Packages},
				{"Procedure", GlossaryRes.Procedures},
				{"Function", GlossaryRes.Functions},
				{"Trigger", GlossaryRes.Triggers},
				{"Sequence", GlossaryRes.Sequences},
				{"MaterializedView", GlossaryRes.MaterializedViews},
				{"MaterializedViewLog", GlossaryRes.MaterializedViewLogs},
				{"Synonym", GlossaryRes.Synonyms},
				{"DatabaseLink", GlossaryRes.DbLinks},
				{"Cluster", GlossaryRes.Clusters},

				{"PackageBody", GlossaryRes.PackageBodies},

				{"ArrayType", GlossaryRes.ArrayTypes},
				{"ObjectType", GlossaryRes.ObjectTypes},
				{"TypeBody", DbForgeUtils.GetStringResourceByType("TypeBody", true)},
				{"TableType", GlossaryRes.TableTypes}
			};
		}

		protected override System.Type ProjectImportPageType { get { return typeof(OracleProjectImportPage); } }
		protected override string ProjectOptionsPageKeyword { get { return HelpKeywords.OracleProjectOptionsPage; } }

		public override bool IsPropertySupported(string name) {
			if (name == "StructureHierarchy")
				return true;
			return base.IsPropertySupported(name);
		}
		public override object GetProperty(string name) {
			// Each request builds a new StructureHierarchy over the import connection and the
			// selected database.
			if (name == "StructureHierarchy")
				return new StructureHierarchy(ImportConnection.ConnectionSupport, ImportDatabase);
			return base.GetProperty(name);
		}

		protected override void ConfigureProject() {
			OracleProjectConfiguration configuration = (OracleProjectConfiguration)((IProject)Project).Configurations.ActiveConfiguration;
			// The target database is ImportDatabase when that is set, otherwise the connection's
			// current database. If both are null or empty, the value is left unchanged.
			configuration.ServerVersion = ImportConnection.ConnectionSupport.ServerVersion;
			if (!String.IsNullOrEmpty(ImportDatabase))
				configuration.TargetDatabaseName = ImportDatabase;
			else if (!String.IsNullOrEmpty(ImportConnection.ConnectionSupport.Database))
				configuration.TargetDatabaseName = ImportConnection.ConnectionSupport.Database;
		}
	}
}
