/*
 * Gives the program's forms, option pages and explorer and find controls their localized strings,
 * as static read-only string properties. Each property passes its own key and the shared
 * resourceCulture field to one lazily created ResourceManager. That manager reads the
 * "Devart.DbForge.CommonServicesRes" resources embedded in this class's assembly. No call order is
 * needed: the first property read creates the manager. Setting Culture beforehand changes the
 * culture of every later lookup. If Culture is left null, each lookup uses the calling thread's
 * current UI culture.
 */
namespace Devart.DbForge {
    /// <summary>
    /// With this attribute the debugger treats every member below as non-user code, so stepping
    /// into a property getter while Just My Code is on goes straight past the resource lookup.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class CommonServicesRes {
        /// <summary>
        /// Holds the cached manager. It is null until the first read of ResourceManager and is
        /// never cleared by this class, so every property shares one instance and that instance's
        /// per-culture resource cache.
        /// </summary>
        private static System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// The culture passed to every GetString call below. It stays null unless Culture is set.
        /// Null does not mean the invariant culture: ResourceManager then resolves CurrentUICulture
        /// on each call, so two threads with different UI cultures can get different strings from
        /// the same property.
        /// </summary>
        private static System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// The constructor is empty and every member is static, so an instance carries no state and
        /// nothing has to be constructed before the properties are used.
        /// </summary>
        internal CommonServicesRes() {
        }

        /// <summary>
        /// EditorBrowsableState.Advanced hides this member from IntelliSense under default editor
        /// settings. It stays fully callable from code.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                // Only the first read builds a manager; later reads reuse it. There is no lock, so
                // two threads arriving first at the same moment may each build one, and whichever
                // assignment lands last stays. Both use the same base name and assembly, so
                // lookups give the same strings either way.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the manifest name of the embedded neutral
                    // resources. The ResourceManager constructor does not open them, so a mismatch
                    // shows up at the first GetString as MissingManifestResourceException. Passing
                    // this class's assembly also anchors where culture satellite assemblies are
                    // probed for.
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Devart.DbForge.CommonServicesRes", typeof(CommonServicesRes).Assembly);
                    // Storing the manager here is what lets every later read skip creation and
                    // reuse the resource sets already loaded by earlier lookups.
                    resourceMan = temp;
                }
                // The returned instance can also be used directly, for example with GetString or
                // GetObject for keys that no property wraps. Those calls follow the same culture
                // fallback but do not pick up resourceCulture unless the caller passes it.
                return resourceMan;
            }
        }

        /// <summary>
        /// The setter writes a static field, so the change applies across the whole process, not
        /// just to the calling thread. For example, after Culture is set to fr-FR,
        /// ConnectionEditorForm_btOK_Text is looked up in fr-FR, then fr, then the neutral embedded
        /// resources.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                // Returns null until a value is set, which means every lookup is currently
                // following the thread's UI culture.
                return resourceCulture;
            }
            set {
                // Null is accepted and restores the per-thread UI culture behavior. Changing the
                // value does not rebuild resourceMan; the manager caches resource sets per
                // culture, so switching back and forth only loads each culture once.
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each property calls GetString with a key equal to its own name, shaped as owner, control
        /// and property joined by underscores. For example, reading this one with Culture null and
        /// a de-DE UI culture searches de-DE, then de, then the neutral resources for
        /// "ConnectionEditorForm_btCancel_Text".
        /// </summary>
        internal static string ConnectionEditorForm_btCancel_Text {
            get {
                // GetString returns null, not an exception, when no culture in the fallback chain
                // holds the key. Any caller that assigns the result straight to a control's text
                // should allow for a null value after a key is renamed.
                return ResourceManager.GetString("ConnectionEditorForm_btCancel_Text", resourceCulture);
            }
        }

        internal static string ConnectionEditorForm_btOK_Text {
            get {
                return ResourceManager.GetString("ConnectionEditorForm_btOK_Text", resourceCulture);
            }
        }

        /// <summary>
        /// Only the string literal decides which entry is read. Renaming the property alone keeps
        /// the old lookup working, but editing the literal without renaming the matching resource
        /// entry makes the getter return null.
        /// </summary>
        internal static string ConnectionEditorForm_btTestConnection_Text {
            get {
                return ResourceManager.GetString("ConnectionEditorForm_btTestConnection_Text", resourceCulture);
            }
        }

        internal static string ConnectionEditorForm_lbProvider_Text {
            get {
                return ResourceManager.GetString("ConnectionEditorForm_lbProvider_Text", resourceCulture);
            }
        }

        /// <summary>
        /// Keys are matched case-sensitively, because IgnoreCase on this manager is left at its
        /// false default. A resource entry that differs from this literal only in letter case is
        /// therefore not found.
        /// </summary>
        internal static string ConnectionEditorForm_propertyGrid_Text {
            get {
                return ResourceManager.GetString("ConnectionEditorForm_propertyGrid_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The middle segment "this" is an ordinary part of the key string with no special meaning
        /// to the lookup; the entry must carry exactly the same text.
        /// </summary>
        internal static string ConnectionEditorForm_this_Text {
            get {
                return ResourceManager.GetString("ConnectionEditorForm_this_Text", resourceCulture);
            }
        }

        /// <summary>
        /// These three keys end in "_Title" rather than "_Text". The suffix is part of the key, so
        /// the entry has to use it too.
        /// </summary>
        internal static string ConnectionEditorForm_tpAll_Title {
            get {
                return ResourceManager.GetString("ConnectionEditorForm_tpAll_Title", resourceCulture);
            }
        }

        internal static string ConnectionEditorForm_tpConnection_Title {
            get {
                return ResourceManager.GetString("ConnectionEditorForm_tpConnection_Title", resourceCulture);
            }
        }

        internal static string ConnectionEditorForm_tpDataSource_Title {
            get {
                return ResourceManager.GetString("ConnectionEditorForm_tpDataSource_Title", resourceCulture);
            }
        }

        /// <summary>
        /// The ConnectionManagerForm keys use the segment "btn", while the ConnectionEditorForm
        /// keys above use "bt". Each key is only checked against its own resource entry, so the two
        /// groups do not have to follow the same spelling.
        /// </summary>
        internal static string ConnectionManagerForm_btnDelete_Text {
            get {
                return ResourceManager.GetString("ConnectionManagerForm_btnDelete_Text", resourceCulture);
            }
        }

        internal static string ConnectionManagerForm_btnEdit_Text {
            get {
                return ResourceManager.GetString("ConnectionManagerForm_btnEdit_Text", resourceCulture);
            }
        }

        internal static string ConnectionManagerForm_btnNew_Text {
            get {
                return ResourceManager.GetString("ConnectionManagerForm_btnNew_Text", resourceCulture);
            }
        }

        /// <summary>
        /// "btnOk" here and "btOK" in ConnectionEditorForm_btOK_Text are separate keys under the
        /// case-sensitive match, so translating one leaves the other unchanged.
        /// </summary>
        internal static string ConnectionManagerForm_btnOk_Text {
            get {
                return ResourceManager.GetString("ConnectionManagerForm_btnOk_Text", resourceCulture);
            }
        }

        internal static string ConnectionManagerForm_lbConnections_Text {
            get {
                return ResourceManager.GetString("ConnectionManagerForm_lbConnections_Text", resourceCulture);
            }
        }

        /// <summary>
        /// Like every getter here, this one reads from the shared manager. After the first load of
        /// a culture, a lookup is served from the cached resource set and does not read the
        /// assembly again.
        /// </summary>
        internal static string ConnectionManagerForm_lbConnStr_Text {
            get {
                return ResourceManager.GetString("ConnectionManagerForm_lbConnStr_Text", resourceCulture);
            }
        }

        internal static string ConnectionManagerForm_this_Text {
            get {
                return ResourceManager.GetString("ConnectionManagerForm_this_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The DataComparisonGeneralOptions keys follow the same owner_control_suffix form, so
        /// their entries sort together in the resource file and a translator can find every string
        /// for that options page in one place.
        /// </summary>
        internal static string DataComparisonGeneralOptions_btnBrowse_Text {
            get {
                return ResourceManager.GetString("DataComparisonGeneralOptions_btnBrowse_Text", resourceCulture);
            }
        }

        internal static string DataComparisonGeneralOptions_lbCacheFolder_Text {
            get {
                return ResourceManager.GetString("DataComparisonGeneralOptions_lbCacheFolder_Text", resourceCulture);
            }
        }

        internal static string DataComparisonGeneralOptions_lbSettings_Text {
            get {
                return ResourceManager.GetString("DataComparisonGeneralOptions_lbSettings_Text", resourceCulture);
            }
        }

        /// <summary>
        /// rbCustom and rbTemp are separate keys. A satellite culture may translate only one of
        /// them, and the other then falls back to the neutral string independently.
        /// </summary>
        internal static string DataComparisonGeneralOptions_rbCustom_Text {
            get {
                return ResourceManager.GetString("DataComparisonGeneralOptions_rbCustom_Text", resourceCulture);
            }
        }

        internal static string DataComparisonGeneralOptions_rbTemp_Text {
            get {
                return ResourceManager.GetString("DataComparisonGeneralOptions_rbTemp_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The same control segment can appear under several owners, for example lbSettings here
        /// and under DataComparisonGeneralOptions. The full key includes the owner, so each owner's
        /// entry is separate.
        /// </summary>
        internal static string DbExplorerGeneralOptions_chkShowColumnDetails_Text {
            get {
                return ResourceManager.GetString("DbExplorerGeneralOptions_chkShowColumnDetails_Text", resourceCulture);
            }
        }

        internal static string DbExplorerGeneralOptions_gbProcedureFunction_Text {
            get {
                return ResourceManager.GetString("DbExplorerGeneralOptions_gbProcedureFunction_Text", resourceCulture);
            }
        }

        internal static string DbExplorerGeneralOptions_gbTableView_Text {
            get {
                return ResourceManager.GetString("DbExplorerGeneralOptions_gbTableView_Text", resourceCulture);
            }
        }

        internal static string DbExplorerGeneralOptions_lbDefaultAction_Text {
            get {
                return ResourceManager.GetString("DbExplorerGeneralOptions_lbDefaultAction_Text", resourceCulture);
            }
        }

        internal static string DbExplorerGeneralOptions_lbSettings_Text {
            get {
                return ResourceManager.GetString("DbExplorerGeneralOptions_lbSettings_Text", resourceCulture);
            }
        }

        /// <summary>
        /// These four keys share the prefix "rbProcedureFunction" but are looked up independently.
        /// A missing entry for one of them yields null only for that property.
        /// </summary>
        internal static string DbExplorerGeneralOptions_rbProcedureFunctionExecute_Text {
            get {
                return ResourceManager.GetString("DbExplorerGeneralOptions_rbProcedureFunctionExecute_Text", resourceCulture);
            }
        }

        internal static string DbExplorerGeneralOptions_rbProcedureFunctionOpenObjectEditor_Text {
            get {
                return ResourceManager.GetString("DbExplorerGeneralOptions_rbProcedureFunctionOpenObjectEditor_Text", resourceCulture);
            }
        }

        internal static string DbExplorerGeneralOptions_rbProcedureFunctionOpenObjectEditorDesign_Text {
            get {
                return ResourceManager.GetString("DbExplorerGeneralOptions_rbProcedureFunctionOpenObjectEditorDesign_Text", resourceCulture);
            }
        }

        internal static string DbExplorerGeneralOptions_rbProcedureFunctionOpenObjectEditorText_Text {
            get {
                return ResourceManager.GetString("DbExplorerGeneralOptions_rbProcedureFunctionOpenObjectEditorText_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The TableView keys are resolved with the same culture as every other property. Setting
        /// Culture between two reads can make neighboring properties return strings from different
        /// cultures.
        /// </summary>
        internal static string DbExplorerGeneralOptions_rbTableViewNewSql_Text {
            get {
                return ResourceManager.GetString("DbExplorerGeneralOptions_rbTableViewNewSql_Text", resourceCulture);
            }
        }

        internal static string DbExplorerGeneralOptions_rbTableViewOpenObjectEditor_Text {
            get {
                return ResourceManager.GetString("DbExplorerGeneralOptions_rbTableViewOpenObjectEditor_Text", resourceCulture);
            }
        }

        internal static string DbExplorerGeneralOptions_rbTableViewRetrieveData_Text {
            get {
                return ResourceManager.GetString("DbExplorerGeneralOptions_rbTableViewRetrieveData_Text", resourceCulture);
            }
        }

        /// <summary>
        /// For the EnvDocumentsOptions keys, as everywhere else, resolution happens on each read
        /// and the result is not cached in a field. Reading the property again after a UI culture
        /// change gives the string for the new culture.
        /// </summary>
        internal static string EnvDocumentsOptions_chkActivateData_Text {
            get {
                return ResourceManager.GetString("EnvDocumentsOptions_chkActivateData_Text", resourceCulture);
            }
        }

        internal static string EnvDocumentsOptions_chkRedirectData_Text {
            get {
                return ResourceManager.GetString("EnvDocumentsOptions_chkRedirectData_Text", resourceCulture);
            }
        }

        internal static string EnvDocumentsOptions_chkShowDataView_Text {
            get {
                return ResourceManager.GetString("EnvDocumentsOptions_chkShowDataView_Text", resourceCulture);
            }
        }

        internal static string EnvDocumentsOptions_chkShowTableDataView_Text {
            get {
                return ResourceManager.GetString("EnvDocumentsOptions_chkShowTableDataView_Text", resourceCulture);
            }
        }

        internal static string EnvDocumentsOptions_lbObjectEditors_Text {
            get {
                return ResourceManager.GetString("EnvDocumentsOptions_lbObjectEditors_Text", resourceCulture);
            }
        }

        internal static string EnvDocumentsOptions_lbSqlDocument_Text {
            get {
                return ResourceManager.GetString("EnvDocumentsOptions_lbSqlDocument_Text", resourceCulture);
            }
        }

        /// <summary>
        /// rbClassic and rbMainView are separate entries. Nothing here ties their values together,
        /// so the form code that shows them must handle each one on its own.
        /// </summary>
        internal static string EnvDocumentsOptions_rbClassic_Text {
            get {
                return ResourceManager.GetString("EnvDocumentsOptions_rbClassic_Text", resourceCulture);
            }
        }

        internal static string EnvDocumentsOptions_rbMainView_Text {
            get {
                return ResourceManager.GetString("EnvDocumentsOptions_rbMainView_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The EnvGeneralOptions keys use the same lookup path: the shared manager, with
        /// resourceCulture or, if that is null, the current UI culture.
        /// </summary>
        internal static string EnvGeneralOptions_chkCheckUpdatesOnStartup_Text {
            get {
                return ResourceManager.GetString("EnvGeneralOptions_chkCheckUpdatesOnStartup_Text", resourceCulture);
            }
        }

        internal static string EnvGeneralOptions_chkPinDocumentsByDefault_Text {
            get {
                return ResourceManager.GetString("EnvGeneralOptions_chkPinDocumentsByDefault_Text", resourceCulture);
            }
        }

        internal static string EnvGeneralOptions_chkPinDocumentsDbSourceObject_Text {
            get {
                return ResourceManager.GetString("EnvGeneralOptions_chkPinDocumentsDbSourceObject_Text", resourceCulture);
            }
        }

        internal static string EnvGeneralOptions_chkStopOnError_Text {
            get {
                return ResourceManager.GetString("EnvGeneralOptions_chkStopOnError_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The key keeps the control segment "label6" exactly as written. A resource entry renamed
        /// to anything else would no longer match this literal.
        /// </summary>
        internal static string EnvGeneralOptions_label6_Text {
            get {
                return ResourceManager.GetString("EnvGeneralOptions_label6_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The EnvOutputOptions keys are independent entries. Adding a new one needs both a
        /// resource entry with the exact key and a property whose literal matches it.
        /// </summary>
        internal static string EnvOutputOptions_chkEnableLogging_Text {
            get {
                return ResourceManager.GetString("EnvOutputOptions_chkEnableLogging_Text", resourceCulture);
            }
        }

        internal static string EnvOutputOptions_chkShowEventTime_Text {
            get {
                return ResourceManager.GetString("EnvOutputOptions_chkShowEventTime_Text", resourceCulture);
            }
        }

        internal static string EnvOutputOptions_chkTextDataView_Text {
            get {
                return ResourceManager.GetString("EnvOutputOptions_chkTextDataView_Text", resourceCulture);
            }
        }

        internal static string EnvOutputOptions_chkWriteToSqlLog_Text {
            get {
                return ResourceManager.GetString("EnvOutputOptions_chkWriteToSqlLog_Text", resourceCulture);
            }
        }

        internal static string EnvOutputOptions_lbErrorTracing_Text {
            get {
                return ResourceManager.GetString("EnvOutputOptions_lbErrorTracing_Text", resourceCulture);
            }
        }

        internal static string EnvOutputOptions_lbSettings_Text {
            get {
                return ResourceManager.GetString("EnvOutputOptions_lbSettings_Text", resourceCulture);
            }
        }

        internal static string EnvOutputOptions_lbSqlLog_Text {
            get {
                return ResourceManager.GetString("EnvOutputOptions_lbSqlLog_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The ExplorerControl keys use the suffixes "_Hint" and "_Caption". The suffix is part of
        /// each key, so the same control segment can own two different strings.
        /// </summary>
        internal static string ExplorerControl_btAddConnection_Hint {
            get {
                return ResourceManager.GetString("ExplorerControl_btAddConnection_Hint", resourceCulture);
            }
        }

        internal static string ExplorerControl_btBack_Caption {
            get {
                return ResourceManager.GetString("ExplorerControl_btBack_Caption", resourceCulture);
            }
        }

        /// <summary>
        /// btCancel has both a Caption key and, on the next property, a Hint key. These are two
        /// entries, and a translation of one does not supply the other.
        /// </summary>
        internal static string ExplorerControl_btCancel_Caption {
            get {
                return ResourceManager.GetString("ExplorerControl_btCancel_Caption", resourceCulture);
            }
        }

        internal static string ExplorerControl_btCancel_Hint {
            get {
                return ResourceManager.GetString("ExplorerControl_btCancel_Hint", resourceCulture);
            }
        }

        internal static string ExplorerControl_btCloseConnection_Hint {
            get {
                return ResourceManager.GetString("ExplorerControl_btCloseConnection_Hint", resourceCulture);
            }
        }

        /// <summary>
        /// Like btCancel, btFilter has a Caption key and a Hint key, each resolved and falling back
        /// through the cultures separately.
        /// </summary>
        internal static string ExplorerControl_btFilter_Caption {
            get {
                return ResourceManager.GetString("ExplorerControl_btFilter_Caption", resourceCulture);
            }
        }

        internal static string ExplorerControl_btFilter_Hint {
            get {
                return ResourceManager.GetString("ExplorerControl_btFilter_Hint", resourceCulture);
            }
        }

        internal static string ExplorerControl_btForward_Caption {
            get {
                return ResourceManager.GetString("ExplorerControl_btForward_Caption", resourceCulture);
            }
        }

        internal static string ExplorerControl_btOpenConnection_Hint {
            get {
                return ResourceManager.GetString("ExplorerControl_btOpenConnection_Hint", resourceCulture);
            }
        }

        /// <summary>
        /// btRefresh repeats the paired Caption and Hint form. Removing either resource entry makes
        /// only that one property return null.
        /// </summary>
        internal static string ExplorerControl_btRefresh_Caption {
            get {
                return ResourceManager.GetString("ExplorerControl_btRefresh_Caption", resourceCulture);
            }
        }

        internal static string ExplorerControl_btRefresh_Hint {
            get {
                return ResourceManager.GetString("ExplorerControl_btRefresh_Hint", resourceCulture);
            }
        }

        internal static string ExplorerControl_btShowSummary_Caption {
            get {
                return ResourceManager.GetString("ExplorerControl_btShowSummary_Caption", resourceCulture);
            }
        }

        internal static string ExplorerControl_btShowSummary_Hint {
            get {
                return ResourceManager.GetString("ExplorerControl_btShowSummary_Hint", resourceCulture);
            }
        }

        /// <summary>
        /// The toolBar key ends in "_Text" like the form keys, not in "_Caption", so its entry has
        /// to use the "_Text" suffix.
        /// </summary>
        internal static string ExplorerControl_toolBar_Text {
            get {
                return ResourceManager.GetString("ExplorerControl_toolBar_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The key segment "btSourseObjects" is spelled as in the resource entry and must stay
        /// identical to it, since matching is exact.
        /// </summary>
        internal static string FindObjectControl_btSourseObjects_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_btSourseObjects_Text", resourceCulture);
            }
        }

        internal static string FindObjectControl_btStart_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_btStart_Text", resourceCulture);
            }
        }

        internal static string FindObjectControl_chkAllDatabases_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_chkAllDatabases_Text", resourceCulture);
            }
        }

        internal static string FindObjectControl_chkCase_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_chkCase_Text", resourceCulture);
            }
        }

        internal static string FindObjectControl_chkSelectAll_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_chkSelectAll_Text", resourceCulture);
            }
        }

        internal static string FindObjectControl_chkTextOutput_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_chkTextOutput_Text", resourceCulture);
            }
        }

        internal static string FindObjectControl_chkWholeWord_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_chkWholeWord_Text", resourceCulture);
            }
        }

        internal static string FindObjectControl_chkWildCards_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_chkWildCards_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The keys with the "ex" control segment follow the same form and suffix rules as the rest
        /// of the FindObjectControl keys.
        /// </summary>
        internal static string FindObjectControl_exFindOptions_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_exFindOptions_Text", resourceCulture);
            }
        }

        internal static string FindObjectControl_exLookIn_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_exLookIn_Text", resourceCulture);
            }
        }

        internal static string FindObjectControl_lbConnection_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_lbConnection_Text", resourceCulture);
            }
        }

        internal static string FindObjectControl_lbFindWhat_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_lbFindWhat_Text", resourceCulture);
            }
        }

        internal static string FindObjectControl_lbName_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_lbName_Text", resourceCulture);
            }
        }

        internal static string FindObjectControl_lbObjectType_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_lbObjectType_Text", resourceCulture);
            }
        }

        internal static string FindObjectControl_lbOwner_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_lbOwner_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The three rb search keys are looked up separately, each with the same culture and
        /// fallback as every other property.
        /// </summary>
        internal static string FindObjectControl_rbDataSearch_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_rbDataSearch_Text", resourceCulture);
            }
        }

        internal static string FindObjectControl_rbFullTextSearch_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_rbFullTextSearch_Text", resourceCulture);
            }
        }

        internal static string FindObjectControl_rbSimpleSearch_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_rbSimpleSearch_Text", resourceCulture);
            }
        }

        /// <summary>
        /// As with the other forms, the "this" segment is plain key text, and the
        /// FindObjectControl_this_Text entry must match it character for character.
        /// </summary>
        internal static string FindObjectControl_this_Text {
            get {
                return ResourceManager.GetString("FindObjectControl_this_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The FindObjectResultsControl keys end in "_Hint" for the bt controls. A "_Text" entry
        /// with the same control name would not be found by these getters.
        /// </summary>
        internal static string FindObjectResultsControl_btClearAll_Hint {
            get {
                return ResourceManager.GetString("FindObjectResultsControl_btClearAll_Hint", resourceCulture);
            }
        }

        internal static string FindObjectResultsControl_btDrop_Hint {
            get {
                return ResourceManager.GetString("FindObjectResultsControl_btDrop_Hint", resourceCulture);
            }
        }

        internal static string FindObjectResultsControl_btEdit_Hint {
            get {
                return ResourceManager.GetString("FindObjectResultsControl_btEdit_Hint", resourceCulture);
            }
        }

        internal static string FindObjectResultsControl_btSearchCancel_Hint {
            get {
                return ResourceManager.GetString("FindObjectResultsControl_btSearchCancel_Hint", resourceCulture);
            }
        }

        /// <summary>
        /// The col keys end in "_ColumnName", which is again part of the key. For example, colName
        /// resolves "FindObjectResultsControl_colName_ColumnName" through the same culture chain as
        /// every other key.
        /// </summary>
        internal static string FindObjectResultsControl_colIcon_ColumnName {
            get {
                return ResourceManager.GetString("FindObjectResultsControl_colIcon_ColumnName", resourceCulture);
            }
        }

        internal static string FindObjectResultsControl_colMatchValue_ColumnName {
            get {
                return ResourceManager.GetString("FindObjectResultsControl_colMatchValue_ColumnName", resourceCulture);
            }
        }

        internal static string FindObjectResultsControl_colName_ColumnName {
            get {
                return ResourceManager.GetString("FindObjectResultsControl_colName_ColumnName", resourceCulture);
            }
        }

        internal static string FindObjectResultsControl_colOwner_ColumnName {
            get {
                return ResourceManager.GetString("FindObjectResultsControl_colOwner_ColumnName", resourceCulture);
            }
        }

        /// <summary>
        /// This owner has a single key in this class. It follows the same rules: the literal
        /// decides the entry, and a missing entry returns null.
        /// </summary>
        internal static string GenerateDdlGeneralOptions_lbSettings_Text {
            get {
                return ResourceManager.GetString("GenerateDdlGeneralOptions_lbSettings_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The SchemaComparisonGeneralOptions keys are resolved like the others. Their owner prefix
        /// keeps them apart from the lbSettings keys of other owners that share the same control
        /// segment.
        /// </summary>
        internal static string SchemaComparisonGeneralOptions_btnBrowseForComparer_Text {
            get {
                return ResourceManager.GetString("SchemaComparisonGeneralOptions_btnBrowseForComparer_Text", resourceCulture);
            }
        }

        internal static string SchemaComparisonGeneralOptions_lbCommandLineArgs_Text {
            get {
                return ResourceManager.GetString("SchemaComparisonGeneralOptions_lbCommandLineArgs_Text", resourceCulture);
            }
        }

        internal static string SchemaComparisonGeneralOptions_lbComment_Text {
            get {
                return ResourceManager.GetString("SchemaComparisonGeneralOptions_lbComment_Text", resourceCulture);
            }
        }

        internal static string SchemaComparisonGeneralOptions_lbComparerLocation_Text {
            get {
                return ResourceManager.GetString("SchemaComparisonGeneralOptions_lbComparerLocation_Text", resourceCulture);
            }
        }

        internal static string SchemaComparisonGeneralOptions_lbSettings_Text {
            get {
                return ResourceManager.GetString("SchemaComparisonGeneralOptions_lbSettings_Text", resourceCulture);
            }
        }

        internal static string SchemaComparisonGeneralOptions_lbUseComparer_Text {
            get {
                return ResourceManager.GetString("SchemaComparisonGeneralOptions_lbUseComparer_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The SqlProfilerOptions keys follow the owner_control_suffix form. Each read resolves the
        /// culture again unless Culture has been set.
        /// </summary>
        internal static string SqlProfilerOptions_chkPrintSqlQuery_Text {
            get {
                return ResourceManager.GetString("SqlProfilerOptions_chkPrintSqlQuery_Text", resourceCulture);
            }
        }

        internal static string SqlProfilerOptions_lbMaxHistorySize_Text {
            get {
                return ResourceManager.GetString("SqlProfilerOptions_lbMaxHistorySize_Text", resourceCulture);
            }
        }

        internal static string SqlProfilerOptions_lbProfilerDelta_Text {
            get {
                return ResourceManager.GetString("SqlProfilerOptions_lbProfilerDelta_Text", resourceCulture);
            }
        }

        /// <summary>
        /// lbSeconds is an independent entry. Its value is not combined with any other key here, so
        /// any joining with numbers happens in the calling form code.
        /// </summary>
        internal static string SqlProfilerOptions_lbSeconds_Text {
            get {
                return ResourceManager.GetString("SqlProfilerOptions_lbSeconds_Text", resourceCulture);
            }
        }

        internal static string SqlProfilerOptions_lbSettings_Text {
            get {
                return ResourceManager.GetString("SqlProfilerOptions_lbSettings_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The TextEditorAdvancedOptions keys use the "cb" and "lb" control segments with the
        /// "_Text" suffix, matched exactly against the resource entries.
        /// </summary>
        internal static string TextEditorAdvancedOptions_cbCodeCompletion_Text {
            get {
                return ResourceManager.GetString("TextEditorAdvancedOptions_cbCodeCompletion_Text", resourceCulture);
            }
        }

        internal static string TextEditorAdvancedOptions_cbCollapseRegionsOnOpen_Text {
            get {
                return ResourceManager.GetString("TextEditorAdvancedOptions_cbCollapseRegionsOnOpen_Text", resourceCulture);
            }
        }

        internal static string TextEditorAdvancedOptions_cbHighlightSelects_Text {
            get {
                return ResourceManager.GetString("TextEditorAdvancedOptions_cbHighlightSelects_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The key segment "cbOuliningOnOpen" is kept as written. The resource entry must carry the
        /// identical spelling or this getter returns null.
        /// </summary>
        internal static string TextEditorAdvancedOptions_cbOuliningOnOpen_Text {
            get {
                return ResourceManager.GetString("TextEditorAdvancedOptions_cbOuliningOnOpen_Text", resourceCulture);
            }
        }

        internal static string TextEditorAdvancedOptions_cbSyntaxHighlight_Text {
            get {
                return ResourceManager.GetString("TextEditorAdvancedOptions_cbSyntaxHighlight_Text", resourceCulture);
            }
        }

        internal static string TextEditorAdvancedOptions_cbUnderlineSyntaxErrors_Text {
            get {
                return ResourceManager.GetString("TextEditorAdvancedOptions_cbUnderlineSyntaxErrors_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The MaxSize keys are plain string lookups like every other property. Nothing here parses
        /// or checks their content.
        /// </summary>
        internal static string TextEditorAdvancedOptions_lbCodeCompletionMaxSize_Text {
            get {
                return ResourceManager.GetString("TextEditorAdvancedOptions_lbCodeCompletionMaxSize_Text", resourceCulture);
            }
        }

        internal static string TextEditorAdvancedOptions_lbEditPerformance_Text {
            get {
                return ResourceManager.GetString("TextEditorAdvancedOptions_lbEditPerformance_Text", resourceCulture);
            }
        }

        internal static string TextEditorAdvancedOptions_lbOutlining_Text {
            get {
                return ResourceManager.GetString("TextEditorAdvancedOptions_lbOutlining_Text", resourceCulture);
            }
        }

        internal static string TextEditorAdvancedOptions_lbSyntax_Text {
            get {
                return ResourceManager.GetString("TextEditorAdvancedOptions_lbSyntax_Text", resourceCulture);
            }
        }

        internal static string TextEditorAdvancedOptions_lbSyntaxMaxSize_Text {
            get {
                return ResourceManager.GetString("TextEditorAdvancedOptions_lbSyntaxMaxSize_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The TextEditorCompletionOptions keys use the "chk" and "lb" segments and are looked up
        /// one by one through the shared manager.
        /// </summary>
        internal static string TextEditorCompletionOptions_chkBreakLine_Text {
            get {
                return ResourceManager.GetString("TextEditorCompletionOptions_chkBreakLine_Text", resourceCulture);
            }
        }

        internal static string TextEditorCompletionOptions_chkLoadDbCompletions_Text {
            get {
                return ResourceManager.GetString("TextEditorCompletionOptions_chkLoadDbCompletions_Text", resourceCulture);
            }
        }

        internal static string TextEditorCompletionOptions_chkSmartBuiltIns_Text {
            get {
                return ResourceManager.GetString("TextEditorCompletionOptions_chkSmartBuiltIns_Text", resourceCulture);
            }
        }

        internal static string TextEditorCompletionOptions_chkSmartIdentifiers_Text {
            get {
                return ResourceManager.GetString("TextEditorCompletionOptions_chkSmartIdentifiers_Text", resourceCulture);
            }
        }

        internal static string TextEditorCompletionOptions_chkSmartKeywords_Text {
            get {
                return ResourceManager.GetString("TextEditorCompletionOptions_chkSmartKeywords_Text", resourceCulture);
            }
        }

        internal static string TextEditorCompletionOptions_chkSmartVarParams_Text {
            get {
                return ResourceManager.GetString("TextEditorCompletionOptions_chkSmartVarParams_Text", resourceCulture);
            }
        }

        internal static string TextEditorCompletionOptions_chkSortColumns_Text {
            get {
                return ResourceManager.GetString("TextEditorCompletionOptions_chkSortColumns_Text", resourceCulture);
            }
        }

        internal static string TextEditorCompletionOptions_chkSpaceCommit_Text {
            get {
                return ResourceManager.GetString("TextEditorCompletionOptions_chkSpaceCommit_Text", resourceCulture);
            }
        }

        /// <summary>
        /// lbInsertOptions and lbSmartFormatting are separate entries. A satellite culture missing
        /// one of them falls back to the neutral value for that key alone.
        /// </summary>
        internal static string TextEditorCompletionOptions_lbInsertOptions_Text {
            get {
                return ResourceManager.GetString("TextEditorCompletionOptions_lbInsertOptions_Text", resourceCulture);
            }
        }

        internal static string TextEditorCompletionOptions_lbSettings_Text {
            get {
                return ResourceManager.GetString("TextEditorCompletionOptions_lbSettings_Text", resourceCulture);
            }
        }

        /// <summary>
        /// This is the last wrapped key. Adding another resource string needs both a new resource
        /// entry and a matching property in the same pattern, because the class never enumerates
        /// entries.
        /// </summary>
        internal static string TextEditorCompletionOptions_lbSmartFormatting_Text {
            get {
                return ResourceManager.GetString("TextEditorCompletionOptions_lbSmartFormatting_Text", resourceCulture);
            }
        }
    }
}
