using Devart.Shell.Common;
using Devart.Shell.Resources;
using Devart.DbForge.IO;
using Devart.DbForge.DbObjects;
using Devart.DbForge.Forms;
using Devart.DbForge.Resources;
using Devart.DbForge.Navigators;

namespace OracleProjectImport {
	/// <summary>
    /// The second page of wizard being used when a new project is being created as a result of project importing operation.
	/// </summary>
	internal class OracleProjectImportPage : Devart.DbForge.Wizards.ProjectImportPage {

		/// <summary>
		/// The constructor of the wizard page.
		/// </summary>
		/// <param name="container">The parent wizard object.</param>
		public OracleProjectImportPage(Devart.Shell.IWizard container) : base(container) {
			// Runs before the label is set, so the text set next is not overwritten by the
			// designer setup.
			InitializeComponent();
			// Replaces the base label text with the Oracle schema wording.
			DatabaseDestinationControl.SchemaLabelText = Devart.DbForge.Oracle.OracleSR.SchemaLabelText;
		}

		/// <summary>
		/// Sets only the control name. All the page's controls come from the base import page.
		/// </summary>
		private void InitializeComponent() {
			Name = "OracleProjectImportPage";
		}
	}
}
