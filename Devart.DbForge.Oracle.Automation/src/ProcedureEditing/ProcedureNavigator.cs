/*
 * Opens an Oracle package editor and places the caret on a procedure or function declaration by
 * scanning the editor's tokens. One entry point opens the package for a given procedure; the other
 * navigates within a package document that is already open. Both end in SelectDeclaration, which
 * finds the nth type keyword directly followed by the routine name.
 */
#region using directives

using System;
using System.Drawing;
using Devart.DbForge;
using Devart.DbForge.DbObjects.Oracle;
using Devart.DbForge.LanguageService;
using Devart.DbForge.LanguageService.Lexer;
using Devart.Shell;

#endregion


namespace ProcedureEditing
{
	internal static class ProcedureNavigator
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool TryOpenPackageBodyEditor(OracleProcedure procedure, bool openBody)
		{
			IDbObject obj = procedure.Package;
			if (obj == null)
				return false;
			// The package is described before Body is read; without openBody, the package
			// specification itself is opened.
			if (openBody)
			{
				procedure.Package.Describe(false, (IOptionGroup)null);
				obj = procedure.Package.Body;
			}
			IDocument document = DocumentUtils.EditObject(null, obj, false);
			return SelectProcedure(document, procedure);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool TryNavigateToPackageProcedure(NavigationPath path, IDbObjectDocument document)
		{
			ISchemaObjectNameConverter converter = ServiceManager.GetContainer(document.DbObject.ConnectionSupport.Provider).Resolve<ISchemaObjectNameConverter>();
			OraclePackageBody pb = document.DbObject as OraclePackageBody;
			// A package body document is mapped to its owning package so ProcAndFunc is searched
			// either way; the document must hold a package or package body.
			OraclePackage package = (pb != null ? pb.Package : (OraclePackage)document.DbObject);
			string name = path.NextPath.PathValue.ToString();
			foreach (OracleProcedure procedure in package.ProcAndFunc)
			{
				// The schema converter compares names using its quoting and case rules; with no
				// match, the path's own value serves as the keyword and the first declaration is
				// taken.
				if (converter.Compare(procedure.Name, name, Devart.DbForge.ValidateOptions.CompareQuoteSettings | Devart.DbForge.ValidateOptions.CompareWordRegister) == 0)
				{
					return SelectProcedure(document, procedure);
				}
			}
			return SelectDeclaration(document, name, 1, (string)path.PathValue);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool SelectProcedure(IDocument document, OracleProcedure procedure)
		{
			int overload;
			// A missing or non-numeric overload means the first declaration.
			if (!int.TryParse(procedure.Overload, out overload))
				overload = 1;
			return SelectDeclaration(document, procedure.Name, overload, procedure.TypeName);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool SelectDeclaration(IDocument document, string name, int overload, string type)
		{
			int declarationNumber = 1;
			ICodeEditor view = document.Views["Code"].Control as ICodeEditor;
			IDbSource source = view.Source as IDbSource;
			// The routine's type name is lowercased and mapped to its keyword token number in the
			// Oracle syntax schema.
			int tokenNumber = ServiceManager.GetContainer(Constants.OracleProviderId).Resolve<ISyntaxSchema>().GetTokenNumber(type.ToLowerInvariant(), 0);
			bool afterTypeKeyword = false;
			ISqlTokenSource tokenSource = source.GetTokenSource();
			while (tokenSource.NextToken())
			{
				IToken currentToken = tokenSource.CurrentToken;
				// Hidden tokens are skipped without clearing afterTypeKeyword, so a comment between the
				// keyword and the name still matches.
				if (TokenInfo.IsHidden(currentToken.Type))
				{
					continue;
				}
				if (currentToken.Type == tokenNumber)
				{
					afterTypeKeyword = true;
					continue;
				}
				if (afterTypeKeyword && string.Equals(currentToken.Text, name, StringComparison.OrdinalIgnoreCase))
				{
					// Each keyword-plus-name match counts as one declaration; with overload 2, the
					// first match only advances the counter and the second is selected.
					if (overload == declarationNumber++)
					{
						view.CaretPosition = currentToken.Start;
						// The selection size is the row and column distance from the token's start
						// to its end.
						view.Selection = new Rectangle(currentToken.Start, new Size(currentToken.End.X - currentToken.Start.X, currentToken.End.Y - currentToken.Start.Y));
						return true;
					}
				}
				// Any other visible token ends the keyword context, so the name must come right
				// after the keyword.
				afterTypeKeyword = false;
			}
			// The method reaches this line when no declaration matched and still returns true.
			return true;
		}
	}
}
