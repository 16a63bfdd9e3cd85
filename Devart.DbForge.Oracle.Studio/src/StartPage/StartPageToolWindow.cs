/*
 * Start page tool window for the studio, declared through the ToolWindow and ToolWindowLayout
 * attributes. It holds a start page model that it disposes along with itself. Static helpers build
 * command link models for the import and export utilities, for finding invalid objects, and for
 * the events monitor.
 */
using Devart.DbForge;
using Devart.DbForge.Shell.StartPage.Model;
using Devart.Shell;
using Devart.Shell.Controls;

namespace StartPage
{
	[ToolWindow(
		Id = "22FAD0BA-CC6D-49EE-9C0C-0A12BA977E93",
		Name = "StartPageCaption",
		ImageId = 23,
		Resource = typeof(StudioSR)), ToolWindowLayout(RestoreVisibility = false, Pinned = true)]
	internal class StartPageToolWindow : ToolWindowControl
	{
		/// <summary>
		/// Disposed only on the disposing path of Dispose, before the base control is disposed.
		/// </summary>
		private readonly StudioStartPageModel _model;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this._model.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The seventh argument is null while ExportImportUtility is available and "Std" otherwise,
		/// and the last is fixed at "Ent". CreateSchemaExportItem follows the same pattern with the
		/// export text, image and command.
		/// </summary>
		private static Devart.DbForge.Shell.StartPage.Model.CommandLinkModel CreateSchemaImportItem()
		{
			return new Devart.DbForge.Shell.StartPage.Model.CommandLinkModel("liImportUtility", Devart.DbForge.Oracle.OracleSR.UtilityImportMenuText, Devart.DbForge.Oracle.OracleSR.UtilityImportMenuTooltip, Devart.DbForge.Shell.StartPage.Model.CommandLinkModel.CreateImage(1301), "SchemaExport", "ImportUtility", Devart.Shell.ServiceManager.Features.IsAvailable("ExportImportUtility") ? null : "Std", "Ent");
		}

		private static Devart.DbForge.Shell.StartPage.Model.CommandLinkModel CreateSchemaExportItem()
		{
			return new Devart.DbForge.Shell.StartPage.Model.CommandLinkModel("liExportUtility", Devart.DbForge.Oracle.OracleSR.UtilityExportMenuText, Devart.DbForge.Oracle.OracleSR.UtilityExportMenuTooltip, Devart.DbForge.Shell.StartPage.Model.CommandLinkModel.CreateImage(1302), "SchemaExport", "ExportUtility", Devart.Shell.ServiceManager.Features.IsAvailable("ExportImportUtility") ? null : "Std", "Ent");
		}

		/// <summary>
		/// Public, unlike the other helpers. disabledEdition is passed through as the last argument
		/// and defaults to "Ent", and the argument before it depends on the FindInvalidObjects
		/// feature in the same way.
		/// </summary>
		public static Devart.DbForge.Shell.StartPage.Model.CommandLinkModel CreateFindInvalidObjectsLink(string disabledEdition = "Ent")
		{
			Devart.DbForge.Shell.StartPage.Model.CommandLinkModel commandLinkModel = new Devart.DbForge.Shell.StartPage.Model.CommandLinkModel("liFindInvalidObjects", Devart.DbForge.StudioSR.StartPage_FindInvalidObjectsName, Devart.DbForge.Oracle.OracleSR.StartPage_InvalidObjectManagerDescription, Devart.DbForge.Shell.StartPage.Model.CommandLinkModel.CreateImage(4300), "FindInvalidObjects", "FindInvalidObjects", Devart.Shell.ServiceManager.Features.IsAvailable("FindInvalidObjects") ? null : "Std", disabledEdition);
			return commandLinkModel;
		}

		private static Devart.DbForge.Shell.StartPage.Model.CommandLinkModel CreateEventsMonitorItem()
		{
			// Passes null for both edition arguments, so this link involves no feature check.
			Devart.DbForge.Shell.StartPage.Model.CommandLinkModel commandLinkModel = new Devart.DbForge.Shell.StartPage.Model.CommandLinkModel("liEventMonitor", Devart.DbForge.Oracle.OracleSR.EventMonitorCmdText, Devart.DbForge.Oracle.OracleSR.EventMonitorCmdToolTip, Devart.DbForge.Shell.StartPage.Model.CommandLinkModel.CreateImage(20003), "SchemaTools", "EventMonitor", null, null);
			return commandLinkModel;
		}
	}
}
