namespace Devart.DbForge {
    using System.Reflection;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class QueryBuilderRes {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal QueryBuilderRes() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(resourceMan, null))) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Devart.DbForge.QueryBuilderRes", typeof(QueryBuilderRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static string GroupEditor_lbColumns_Text {
            get {
                return ResourceManager.GetString("GroupEditor_lbColumns_Text", resourceCulture);
            }
        }
        internal static string GroupEditor_lbExpression_Text {
            get {
                return ResourceManager.GetString("GroupEditor_lbExpression_Text", resourceCulture);
            }
        }
        internal static string GroupEditor_lbGrouping_Text {
            get {
                return ResourceManager.GetString("GroupEditor_lbGrouping_Text", resourceCulture);
            }
        }
        internal static string GroupEditor_toolTip_SetToolTip_btAdd {
            get {
                return ResourceManager.GetString("GroupEditor_toolTip_SetToolTip_btAdd", resourceCulture);
            }
        }
        internal static string GroupEditor_toolTip_SetToolTip_btMoveDown {
            get {
                return ResourceManager.GetString("GroupEditor_toolTip_SetToolTip_btMoveDown", resourceCulture);
            }
        }
        internal static string GroupEditor_toolTip_SetToolTip_btMoveLeft {
            get {
                return ResourceManager.GetString("GroupEditor_toolTip_SetToolTip_btMoveLeft", resourceCulture);
            }
        }
        internal static string GroupEditor_toolTip_SetToolTip_btMoveRight {
            get {
                return ResourceManager.GetString("GroupEditor_toolTip_SetToolTip_btMoveRight", resourceCulture);
            }
        }
        internal static string GroupEditor_toolTip_SetToolTip_btMoveUp {
            get {
                return ResourceManager.GetString("GroupEditor_toolTip_SetToolTip_btMoveUp", resourceCulture);
            }
        }
        internal static string OperandEditorContainerControl_lbFunction_Text {
            get {
                return ResourceManager.GetString("OperandEditorContainerControl_lbFunction_Text", resourceCulture);
            }
        }
        internal static string OperandEditorContainerControl_lbTable_Text {
            get {
                return ResourceManager.GetString("OperandEditorContainerControl_lbTable_Text", resourceCulture);
            }
        }
        internal static string QueryBuilderForm_btCancel_Text {
            get {
                return ResourceManager.GetString("QueryBuilderForm_btCancel_Text", resourceCulture);
            }
        }
        internal static string QueryBuilderForm_btExecute_Text {
            get {
                return ResourceManager.GetString("QueryBuilderForm_btExecute_Text", resourceCulture);
            }
        }
        internal static string QueryBuilderForm_btOK_Text {
            get {
                return ResourceManager.GetString("QueryBuilderForm_btOK_Text", resourceCulture);
            }
        }
        internal static string QueryBuilderForm_this_Text {
            get {
                return ResourceManager.GetString("QueryBuilderForm_this_Text", resourceCulture);
            }
        }
        internal static string QueryBuilderGeneralOptions_btDefaults_Text {
            get {
                return ResourceManager.GetString("QueryBuilderGeneralOptions_btDefaults_Text", resourceCulture);
            }
        }
        internal static string QueryBuilderGeneralOptions_chkEnableGrid_Text {
            get {
                return ResourceManager.GetString("QueryBuilderGeneralOptions_chkEnableGrid_Text", resourceCulture);
            }
        }
        internal static string QueryBuilderGeneralOptions_chkEnableGridSnap_Text {
            get {
                return ResourceManager.GetString("QueryBuilderGeneralOptions_chkEnableGridSnap_Text", resourceCulture);
            }
        }
        internal static string QueryBuilderGeneralOptions_chkEnableShadows_Text {
            get {
                return ResourceManager.GetString("QueryBuilderGeneralOptions_chkEnableShadows_Text", resourceCulture);
            }
        }
        internal static string QueryBuilderGeneralOptions_edGridSize_Text {
            get {
                return ResourceManager.GetString("QueryBuilderGeneralOptions_edGridSize_Text", resourceCulture);
            }
        }
        internal static string QueryBuilderGeneralOptions_lbBackgroundColor_Text {
            get {
                return ResourceManager.GetString("QueryBuilderGeneralOptions_lbBackgroundColor_Text", resourceCulture);
            }
        }
        internal static string QueryBuilderGeneralOptions_lbGridSize_Text {
            get {
                return ResourceManager.GetString("QueryBuilderGeneralOptions_lbGridSize_Text", resourceCulture);
            }
        }
        internal static string QueryBuilderGeneralOptions_lbSettings_Text {
            get {
                return ResourceManager.GetString("QueryBuilderGeneralOptions_lbSettings_Text", resourceCulture);
            }
        }
        internal static string QueryBuilderGeneralOptions_lbSkinType_Text {
            get {
                return ResourceManager.GetString("QueryBuilderGeneralOptions_lbSkinType_Text", resourceCulture);
            }
        }
        internal static string QueryResultsForm_btClose_Text {
            get {
                return ResourceManager.GetString("QueryResultsForm_btClose_Text", resourceCulture);
            }
        }
        internal static string QueryResultsForm_this_Text {
            get {
                return ResourceManager.GetString("QueryResultsForm_this_Text", resourceCulture);
            }
        }
        internal static string SelectionEditor_chkDistinct_Text {
            get {
                return ResourceManager.GetString("SelectionEditor_chkDistinct_Text", resourceCulture);
            }
        }
        internal static string SelectionEditor_colAlias_ColumnName {
            get {
                return ResourceManager.GetString("SelectionEditor_colAlias_ColumnName", resourceCulture);
            }
        }
        internal static string SelectionEditor_colColumn_ColumnName {
            get {
                return ResourceManager.GetString("SelectionEditor_colColumn_ColumnName", resourceCulture);
            }
        }
        internal static string SelectionEditor_colFilterText_ColumnName {
            get {
                return ResourceManager.GetString("SelectionEditor_colFilterText_ColumnName", resourceCulture);
            }
        }
        internal static string SelectionEditor_colFunction_ColumnName {
            get {
                return ResourceManager.GetString("SelectionEditor_colFunction_ColumnName", resourceCulture);
            }
        }
        internal static string SelectionEditor_colSort_ColumnName {
            get {
                return ResourceManager.GetString("SelectionEditor_colSort_ColumnName", resourceCulture);
            }
        }
        internal static string SelectionEditor_colTable_ColumnName {
            get {
                return ResourceManager.GetString("SelectionEditor_colTable_ColumnName", resourceCulture);
            }
        }
        internal static string SelectionEditor_toolTip_SetToolTip_btMoveDown {
            get {
                return ResourceManager.GetString("SelectionEditor_toolTip_SetToolTip_btMoveDown", resourceCulture);
            }
        }
        internal static string SelectionEditor_toolTip_SetToolTip_btMoveUp {
            get {
                return ResourceManager.GetString("SelectionEditor_toolTip_SetToolTip_btMoveUp", resourceCulture);
            }
        }
        internal static string SelectionEditor_toolTip_SetToolTip_btRemove {
            get {
                return ResourceManager.GetString("SelectionEditor_toolTip_SetToolTip_btRemove", resourceCulture);
            }
        }
        internal static string SelectionEditor_toolTip_SetToolTip_chkDistinct {
            get {
                return ResourceManager.GetString("SelectionEditor_toolTip_SetToolTip_chkDistinct", resourceCulture);
            }
        }
        internal static string TabbedQueryEditor_tpGroupBy_Title {
            get {
                return ResourceManager.GetString("TabbedQueryEditor_tpGroupBy_Title", resourceCulture);
            }
        }
        internal static string TabbedQueryEditor_tpHaving_Title {
            get {
                return ResourceManager.GetString("TabbedQueryEditor_tpHaving_Title", resourceCulture);
            }
        }
        internal static string TabbedQueryEditor_tpJoins_Title {
            get {
                return ResourceManager.GetString("TabbedQueryEditor_tpJoins_Title", resourceCulture);
            }
        }
        internal static string TabbedQueryEditor_tpOrderBy_Title {
            get {
                return ResourceManager.GetString("TabbedQueryEditor_tpOrderBy_Title", resourceCulture);
            }
        }
        internal static string TabbedQueryEditor_tpSelection_Title {
            get {
                return ResourceManager.GetString("TabbedQueryEditor_tpSelection_Title", resourceCulture);
            }
        }
        internal static string TabbedQueryEditor_tpWhere_Title {
            get {
                return ResourceManager.GetString("TabbedQueryEditor_tpWhere_Title", resourceCulture);
            }
        }
    }
}
