namespace Devart.DbForge
{
	using System.Globalization;
	using System.Resources;
	
	
    /// <summary>
    ///   Provides access to the culture-specific, strongly typed resource classes.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class RepositorySR {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
		internal RepositorySR() {
		}
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Devart.DbForge.RepositorySR", typeof(RepositorySR).Assembly);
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
        
        internal static string DeclarationTypeAliasText {
            get {
                return ResourceManager.GetString("DeclarationTypeAliasText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeAssemblyText {
            get {
                return ResourceManager.GetString("DeclarationTypeAssemblyText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeCollationText {
            get {
                return ResourceManager.GetString("DeclarationTypeCollationText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeColumnAliasText {
            get {
                return ResourceManager.GetString("DeclarationTypeColumnAliasText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeColumnText {
            get {
                return ResourceManager.GetString("DeclarationTypeColumnText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeCteTableText {
            get {
                return ResourceManager.GetString("DeclarationTypeCteTableText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeCursorText {
            get {
                return ResourceManager.GetString("DeclarationTypeCursorText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeDatabaseText {
            get {
                return ResourceManager.GetString("DeclarationTypeDatabaseText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeDataTypeText {
            get {
                return ResourceManager.GetString("DeclarationTypeDataTypeText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeEventText {
            get {
                return ResourceManager.GetString("DeclarationTypeEventText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeFunctionText {
            get {
                return ResourceManager.GetString("DeclarationTypeFunctionText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeIndexText {
            get {
                return ResourceManager.GetString("DeclarationTypeIndexText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeLabelText {
            get {
                return ResourceManager.GetString("DeclarationTypeLabelText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeLanguageText {
            get {
                return ResourceManager.GetString("DeclarationTypeLanguageText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeMViewLogText {
            get {
                return ResourceManager.GetString("DeclarationTypeMViewLogText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeMViewText {
            get {
                return ResourceManager.GetString("DeclarationTypeMViewText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeObjectTypeBodyText {
            get {
                return ResourceManager.GetString("DeclarationTypeObjectTypeBodyText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypePackageBodyText {
            get {
                return ResourceManager.GetString("DeclarationTypePackageBodyText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypePackageText {
            get {
                return ResourceManager.GetString("DeclarationTypePackageText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeParameterText {
            get {
                return ResourceManager.GetString("DeclarationTypeParameterText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeProcedureText {
            get {
                return ResourceManager.GetString("DeclarationTypeProcedureText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeSchemaText {
            get {
                return ResourceManager.GetString("DeclarationTypeSchemaText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeSequenceText {
            get {
                return ResourceManager.GetString("DeclarationTypeSequenceText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeSynonymText {
            get {
                return ResourceManager.GetString("DeclarationTypeSynonymText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeTableText {
            get {
                return ResourceManager.GetString("DeclarationTypeTableText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeTriggerText {
            get {
                return ResourceManager.GetString("DeclarationTypeTriggerText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeTypeBodyText {
            get {
                return ResourceManager.GetString("DeclarationTypeTypeBodyText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeTypeText {
            get {
                return ResourceManager.GetString("DeclarationTypeTypeText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeUserText {
            get {
                return ResourceManager.GetString("DeclarationTypeUserText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeVariableText {
            get {
                return ResourceManager.GetString("DeclarationTypeVariableText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeViewText {
            get {
                return ResourceManager.GetString("DeclarationTypeViewText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeXmlSchemaCollectionText {
            get {
                return ResourceManager.GetString("DeclarationTypeXmlSchemaCollectionText", resourceCulture);
            }
        }
        
        internal static string DeclarationTypeXmlSchemaText {
            get {
                return ResourceManager.GetString("DeclarationTypeXmlSchemaText", resourceCulture);
            }
        }

        internal static string DescribeCommonErrorMessage {
            get {
                return ResourceManager.GetString("DescribeCommonErrorMessage", resourceCulture);
            }
        }
        
        internal static string DescribeProgressMessage {
            get {
                return ResourceManager.GetString("DescribeProgressMessage", resourceCulture);
            }
        }
        
        internal static string DescribeQueryErrorMessage {
            get {
                return ResourceManager.GetString("DescribeQueryErrorMessage", resourceCulture);
            }
        }
    }
}
