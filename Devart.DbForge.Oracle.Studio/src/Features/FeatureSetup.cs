/*
 * Builds the set of enabled feature names for the running edition. ApplyEditionFeatures reads the
 * edition code from the product info and hands the container to one of four Configure methods. It
 * then adds Analytics again for three of the editions. Each Configure method is a flat list of
 * AddFeature calls with no conditions, so an edition's feature set is exactly its list.
 * Professional and Standard are cut-down copies of the Enterprise list, while Express is a
 * separate, shorter list that also carries limit and Advertisement entries. Other code here checks
 * names such as Documenter and ExportImportUtility through ServiceManager.Features.IsAvailable.
 */
using System;
using Devart.DbForge.Core;
using Devart.Shell;

namespace Features
{
	/// <summary>
	/// Initializes product features.
	/// </summary>
	internal class FeatureSetup
	{
		/// <summary>
		/// DbForgeShellHost.InitializeFeatures calls this after the base feature setup, so the
		/// edition list is added on top of whatever the base added. The container is used for every
		/// supported edition; an unsupported edition throws before touching it.
		/// </summary>
		public static void ApplyEditionFeatures(IProductInfo info, IFeaturesContainer container)
		{
			// The edition code is matched exactly as GetString returns it. A switch on a string is
			// ordinal and case-sensitive, so "ent" or "Ent " lands in the default branch.
			string edition = info.GetString("ProductEditionSite");

			// Five codes are accepted and map to four lists: Ent and Ru share the Enterprise list,
			// and Pro, Std and Exp each have their own.
			switch (edition)
			{
				case "Ent":
					{
						ConfigureEnterprice(container);
						break;
					}
				// Ru gets the same feature list as Ent. The only place they differ in this method
				// is the condition after the switch.
				case "Ru":
					{
						ConfigureEnterprice(container);
						break;
					}
				case "Pro":
					{
						ConfigureProfessional(container);
						break;
					}
				case "Std":
					{
						ConfigureStandard(container);
						break;
					}
				case "Exp":
					{
						ConfigureExpress(container);
						break;
					}
				// Any other value, including null, throws InvalidOperationException with the value
				// appended, for example "Unsupported edition: Pro2", and no features are added.
				default :
					{
						throw new InvalidOperationException("Unsupported edition: " + edition);
					}
			}

			// Ru and Exp skip this step, but ConfigureEnterprice and ConfigureExpress add
			// Analytics themselves, so all five editions end up with it. For Ent, Pro and Std this
			// is a second AddFeature call for the same name; how a repeated name is handled is up
			// to the container.
			if (edition != "Ru" && edition != "Exp")
			{
				container.AddFeature("Analytics");
			}
		}

		/// <summary>
		/// Enterprise list, used for both Ent and Ru. It is the Professional list plus Documenter,
		/// DocumenterCmd and ExecutionWarnings, and it has none of the Express-only limit or
		/// Advertisement entries.
		/// </summary>
		private static void ConfigureEnterprice(IFeaturesContainer container)
		{
			container.AddFeature("Analytics");
			container.AddFeature("UserSettingsWizard");
			container.AddFeature("DocumentsCategories");
			container.AddFeature("CommonServicesModule");
			container.AddFeature("ConnectionCategoryModule");
			container.AddFeature("Provider");
			container.AddFeature("DocumentOutline");
			container.AddFeature("Autocommit");
			container.AddFeature("QueryProfilerModule");
			container.AddFeature("Diagram");
			container.AddFeature("Diagramming");
			container.AddFeature("VirtualRelationManager");
			container.AddFeature("QueryBuilder");
			container.AddFeature("QueryBuilderSubQueries");
			container.AddFeature("SchemaComparer");
			container.AddFeature("SchemaComparerCmd");
			container.AddFeature("SchemaComparerSnapshot");
			container.AddFeature("VersionedSnapshot");
			container.AddFeature("DataComparer");
			container.AddFeature("DataComparerCommandLine");
			container.AddFeature("TextCompareModule");
			container.AddFeature("DatabaseExplorer");
			container.AddFeature("SummaryWindow");
			container.AddFeature("Dependencies");
			container.AddFeature("DbObjectEditors");
			container.AddFeature("OptionsPage");
			container.AddFeature("Partitioning");
			container.AddFeature("SchemaTools");
			container.AddFeature("SchemaToolsCmd");
			container.AddFeature("SchemaExportImport");
			container.AddFeature("ExecuteScript");
			container.AddFeature("ExecuteScriptCmd");
			container.AddFeature("DataExportImportModule");
			container.AddFeature("DataExport");
			container.AddFeature("DataExportCommandLine");
			container.AddFeature("DataImport");
			container.AddFeature("DataImportCommandLine");
			container.AddFeature("DataEditorGenerateScriptAs");
			container.AddFeature("ScriptGeneratorDdlCommands");
			container.AddFeature("DataEditorModule");
			container.AddFeature("DataGrid");
			container.AddFeature("ExtendedDataEditor");
			container.AddFeature("KeysChecking");
			container.AddFeature("PivotGrid");
			container.AddFeature("MasterDetail");
			container.AddFeature("DataReport");
			container.AddFeature("DataReportCharts");
			container.AddFeature("DataReportCmd");
			container.AddFeature("DataGenerator");
			container.AddFeature("DataGeneratorCmd");
			// Documenter and DocumenterCmd appear in no other Configure list.
			// CommandRegistrar.RegisterDocumenterHandlers checks the Documenter name before wiring
			// DocumenterTool.
			container.AddFeature("Documenter");
			container.AddFeature("DocumenterCmd");
			container.AddFeature("ExecutionHistory");
			container.AddFeature("ExtendedDisplayInterval");
			container.AddFeature("ExportToCsv");
			container.AddFeature("ExecutionListener");
			// ExecutionWarnings is Enterprise-only, while ExecutionWarningsOptionGroup is in all
			// four lists.
			container.AddFeature("ExecutionWarnings");
			container.AddFeature("ExecutionWarningsOptionGroup");
			container.AddFeature("Notifications");
			// Projects is in the Enterprise and Professional lists only. DbForgeShellHost gates
			// the project menu items on the Projects module registration, not on this name.
			container.AddFeature("Projects");
			container.AddFeature("SecurityManager");
			container.AddFeature("Search");
			container.AddFeature("FindInvalidObjects");
			container.AddFeature("AdvancedFormatting");
			container.AddFeature("AdvancedKeywordCompletion");
			container.AddFeature("AutoFormat");
			container.AddFeature("CodeSnippets");
			container.AddFeature("RelevantKeywordSorting");
			container.AddFeature("AliasMapping");
			container.AddFeature("IdentifierQuotation");
			container.AddFeature("ReverseJoins");
			container.AddFeature("InsertingParentheses");
			container.AddFeature("AutoRefreshSuggestionsCache");
			container.AddFeature("ConvertExecToScript");
			container.AddFeature("PhraseCompletion");
			container.AddFeature("SmartTag");
			container.AddFeature("GoToDefinition");
			container.AddFeature("JumpSyntaxPair");
			container.AddFeature("RefactorRename");
			container.AddFeature("HighlightOccurances");
			container.AddFeature("JoinCompletion");
			container.AddFeature("AdvancedTreeBuilder");
			container.AddFeature("ColumnPicker");
			container.AddFeature("SqlCompleteTextEditorAdvanced");
			container.AddFeature("IgnoreDatabaseSuggesions");
			container.AddFeature("SyntaxCheck");
			container.AddFeature("StatementNavigation");
			container.AddFeature("SqlCompleteStandalone");
			container.AddFeature("Debugger");
			container.AddFeature("VersionControl");
			container.AddFeature("CompileManager");
			container.AddFeature("EventMonitor");
			container.AddFeature("DirectConnection");
			container.AddFeature("ExportImportUtility");
			container.AddFeature("SchemaCompareWrapUnwrapObjects");
		}

		/// <summary>
		/// Express list, written out on its own rather than built from the others. It lacks, among
		/// others, UserSettingsWizard, DocumentsCategories, ConnectionCategoryModule,
		/// QueryProfilerModule, QueryBuilderSubQueries, SchemaComparer, Dependencies, Partitioning,
		/// Search, FindInvalidObjects, Debugger, CompileManager and ExportImportUtility.
		/// </summary>
		private static void ConfigureExpress(IFeaturesContainer container)
		{
			container.AddFeature("Analytics");
			container.AddFeature("CommonServicesModule");
			container.AddFeature("Provider");
			container.AddFeature("DocumentOutline");
			container.AddFeature("Autocommit");
			container.AddFeature("Diagram");
			container.AddFeature("Diagramming");
			container.AddFeature("VirtualRelationManager");
			// DatabaseDiagramObjectNumbersLimit, QueryBuilderObjectNumbersLimit,
			// DataExportLimitedRows, DataImportLimitedRows and Advertisement are added only in
			// this list; every other list omits them.
			container.AddFeature("DatabaseDiagramObjectNumbersLimit");
			container.AddFeature("QueryBuilder");
			container.AddFeature("QueryBuilderObjectNumbersLimit");
			container.AddFeature("SchemaComparerSnapshot");
			container.AddFeature("DatabaseExplorer");
			container.AddFeature("SummaryWindow");
			container.AddFeature("DbObjectEditors");
			container.AddFeature("OptionsPage");
			container.AddFeature("SchemaTools");
			container.AddFeature("ExecuteScript");
			container.AddFeature("DataExportImportModule");
			container.AddFeature("DataExport");
			container.AddFeature("DataExportLimitedRows");
			container.AddFeature("DataImport");
			container.AddFeature("DataImportLimitedRows");
			container.AddFeature("ScriptGeneratorDdlCommands");
			container.AddFeature("DataEditorModule");
			container.AddFeature("DataGrid");
			container.AddFeature("ExtendedDataEditor");
			container.AddFeature("ExecutionHistory");
			container.AddFeature("ExecutionWarningsOptionGroup");
			container.AddFeature("SecurityManager");
			container.AddFeature("AdvancedTreeBuilder");
			container.AddFeature("SqlCompleteTextEditorAdvanced");
			container.AddFeature("SqlCompleteStandalone");
			container.AddFeature("Advertisement");
			container.AddFeature("EventMonitor");
		}

		/// <summary>
		/// Professional list: identical to the Enterprise list except that Documenter,
		/// DocumenterCmd and ExecutionWarnings are left out. The lists are separate copies, so a
		/// new name must be added to each list that should have it.
		/// </summary>
		private static void ConfigureProfessional(IFeaturesContainer container)
		{
			container.AddFeature("Analytics");
			container.AddFeature("UserSettingsWizard");
			container.AddFeature("DocumentsCategories");
			container.AddFeature("CommonServicesModule");
			container.AddFeature("ConnectionCategoryModule");
			container.AddFeature("Provider");
			container.AddFeature("DocumentOutline");
			container.AddFeature("Autocommit");
			container.AddFeature("QueryProfilerModule");
			container.AddFeature("Diagram");
			container.AddFeature("Diagramming");
			container.AddFeature("VirtualRelationManager");
			container.AddFeature("QueryBuilder");
			container.AddFeature("QueryBuilderSubQueries");
			container.AddFeature("SchemaComparer");
			container.AddFeature("SchemaComparerCmd");
			container.AddFeature("SchemaComparerSnapshot");
			container.AddFeature("VersionedSnapshot");
			container.AddFeature("DataComparer");
			container.AddFeature("DataComparerCommandLine");
			container.AddFeature("TextCompareModule");
			container.AddFeature("DatabaseExplorer");
			container.AddFeature("SummaryWindow");
			container.AddFeature("Dependencies");
			container.AddFeature("DbObjectEditors");
			container.AddFeature("OptionsPage");
			container.AddFeature("Partitioning");
			container.AddFeature("SchemaTools");
			container.AddFeature("SchemaToolsCmd");
			container.AddFeature("SchemaExportImport");
			container.AddFeature("ExecuteScript");
			container.AddFeature("ExecuteScriptCmd");
			container.AddFeature("DataExportImportModule");
			container.AddFeature("DataExport");
			container.AddFeature("DataExportCommandLine");
			container.AddFeature("DataImport");
			container.AddFeature("DataImportCommandLine");
			container.AddFeature("DataEditorGenerateScriptAs");
			container.AddFeature("ScriptGeneratorDdlCommands");
			container.AddFeature("DataEditorModule");
			container.AddFeature("DataGrid");
			container.AddFeature("ExtendedDataEditor");
			container.AddFeature("KeysChecking");
			container.AddFeature("PivotGrid");
			container.AddFeature("MasterDetail");
			container.AddFeature("DataReport");
			container.AddFeature("DataReportCharts");
			container.AddFeature("DataReportCmd");
			container.AddFeature("DataGenerator");
			container.AddFeature("DataGeneratorCmd");
			container.AddFeature("ExecutionHistory");
			container.AddFeature("ExtendedDisplayInterval");
			container.AddFeature("ExportToCsv");
			container.AddFeature("ExecutionListener");
			container.AddFeature("ExecutionWarningsOptionGroup");
			container.AddFeature("Notifications");
			container.AddFeature("Projects");
			container.AddFeature("SecurityManager");
			container.AddFeature("Search");
			container.AddFeature("FindInvalidObjects");
			container.AddFeature("AdvancedFormatting");
			container.AddFeature("AdvancedKeywordCompletion");
			container.AddFeature("AutoFormat");
			container.AddFeature("CodeSnippets");
			container.AddFeature("RelevantKeywordSorting");
			container.AddFeature("AliasMapping");
			container.AddFeature("IdentifierQuotation");
			container.AddFeature("ReverseJoins");
			container.AddFeature("InsertingParentheses");
			container.AddFeature("AutoRefreshSuggestionsCache");
			container.AddFeature("ConvertExecToScript");
			container.AddFeature("PhraseCompletion");
			container.AddFeature("SmartTag");
			container.AddFeature("GoToDefinition");
			container.AddFeature("JumpSyntaxPair");
			container.AddFeature("RefactorRename");
			container.AddFeature("HighlightOccurances");
			container.AddFeature("JoinCompletion");
			container.AddFeature("AdvancedTreeBuilder");
			container.AddFeature("ColumnPicker");
			container.AddFeature("SqlCompleteTextEditorAdvanced");
			container.AddFeature("IgnoreDatabaseSuggesions");
			container.AddFeature("SyntaxCheck");
			container.AddFeature("StatementNavigation");
			container.AddFeature("SqlCompleteStandalone");
			container.AddFeature("Debugger");
			container.AddFeature("VersionControl");
			container.AddFeature("CompileManager");
			container.AddFeature("EventMonitor");
			container.AddFeature("DirectConnection");
			container.AddFeature("ExportImportUtility");
			container.AddFeature("SchemaCompareWrapUnwrapObjects");
		}

		/// <summary>
		/// Standard list: the Professional list minus the comparison and command-line entries
		/// (SchemaComparer, SchemaComparerCmd, VersionedSnapshot, DataComparer,
		/// DataComparerCommandLine, TextCompareModule, SchemaToolsCmd, ExecuteScriptCmd,
		/// DataExportCommandLine, DataImportCommandLine). It also drops DataReport,
		/// DataReportCharts, DataReportCmd, DataGenerator, DataGeneratorCmd, Projects, SyntaxCheck,
		/// VersionControl and SchemaCompareWrapUnwrapObjects.
		/// </summary>
		private static void ConfigureStandard(IFeaturesContainer container)
		{
			container.AddFeature("Analytics");
			container.AddFeature("UserSettingsWizard");
			container.AddFeature("DocumentsCategories");
			container.AddFeature("CommonServicesModule");
			container.AddFeature("ConnectionCategoryModule");
			container.AddFeature("Provider");
			container.AddFeature("DocumentOutline");
			container.AddFeature("Autocommit");
			container.AddFeature("QueryProfilerModule");
			container.AddFeature("Diagram");
			container.AddFeature("Diagramming");
			container.AddFeature("VirtualRelationManager");
			container.AddFeature("QueryBuilder");
			container.AddFeature("QueryBuilderSubQueries");
			// SchemaComparerSnapshot stays in Standard and Express even though SchemaComparer does
			// not. DbForgeShellHost adds the NewSchemaSnapshotMenu entry based on this name.
			container.AddFeature("SchemaComparerSnapshot");
			container.AddFeature("DatabaseExplorer");
			container.AddFeature("SummaryWindow");
			container.AddFeature("Dependencies");
			container.AddFeature("DbObjectEditors");
			container.AddFeature("OptionsPage");
			container.AddFeature("Partitioning");
			container.AddFeature("SchemaTools");
			container.AddFeature("SchemaExportImport");
			container.AddFeature("ExecuteScript");
			container.AddFeature("DataExportImportModule");
			container.AddFeature("DataExport");
			container.AddFeature("DataImport");
			container.AddFeature("DataEditorGenerateScriptAs");
			container.AddFeature("ScriptGeneratorDdlCommands");
			container.AddFeature("DataEditorModule");
			container.AddFeature("DataGrid");
			container.AddFeature("ExtendedDataEditor");
			container.AddFeature("KeysChecking");
			container.AddFeature("PivotGrid");
			container.AddFeature("MasterDetail");
			container.AddFeature("ExecutionHistory");
			container.AddFeature("ExtendedDisplayInterval");
			container.AddFeature("ExportToCsv");
			container.AddFeature("ExecutionListener");
			container.AddFeature("ExecutionWarningsOptionGroup");
			container.AddFeature("Notifications");
			container.AddFeature("SecurityManager");
			container.AddFeature("Search");
			container.AddFeature("FindInvalidObjects");
			container.AddFeature("AdvancedFormatting");
			container.AddFeature("AdvancedKeywordCompletion");
			container.AddFeature("AutoFormat");
			container.AddFeature("CodeSnippets");
			container.AddFeature("RelevantKeywordSorting");
			container.AddFeature("AliasMapping");
			container.AddFeature("IdentifierQuotation");
			container.AddFeature("ReverseJoins");
			container.AddFeature("InsertingParentheses");
			container.AddFeature("AutoRefreshSuggestionsCache");
			container.AddFeature("ConvertExecToScript");
			container.AddFeature("PhraseCompletion");
			container.AddFeature("SmartTag");
			container.AddFeature("GoToDefinition");
			container.AddFeature("JumpSyntaxPair");
			container.AddFeature("RefactorRename");
			container.AddFeature("HighlightOccurances");
			container.AddFeature("JoinCompletion");
			container.AddFeature("AdvancedTreeBuilder");
			container.AddFeature("ColumnPicker");
			container.AddFeature("SqlCompleteTextEditorAdvanced");
			container.AddFeature("IgnoreDatabaseSuggesions");
			container.AddFeature("StatementNavigation");
			container.AddFeature("SqlCompleteStandalone");
			container.AddFeature("Debugger");
			container.AddFeature("CompileManager");
			container.AddFeature("EventMonitor");
			container.AddFeature("DirectConnection");
			// FindInvalidObjects and ExportImportUtility remain in Standard, and the start page
			// links check these two names.
			container.AddFeature("ExportImportUtility");
		}
	}
}
