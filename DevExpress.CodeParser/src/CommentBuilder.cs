/*
 * Builds comment text for a fixed language by joining a label and an optional value and passing
 * the result to StructuralParserServicesHolder.GetComment.
 */
namespace DevExpress.CodeParser {
	public class CommentBuilder {
		public CommentBuilder (string language) {
			this.Language = language;		
		}
		public string GetComment(string label) {
			string value = string.Empty;
			return GetComment(label, value);
		}
		public string GetComment(string label, string value) {
			// Label and value are joined with no separator, so GetComment("a", "b") and
			// GetComment("ab") pass the same text.
			return StructuralParserServicesHolder.GetComment(label + value, Language);		
		}
		public string Language { get; private set; }
	}
}
