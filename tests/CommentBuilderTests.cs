using DevExpress.CodeParser;
using Xunit;

namespace Tests
{
	public class CommentBuilderTests
	{
		[Fact]
		public void ReturnsTheTextAsACommentOfTheLanguage()
		{
			Assert.Equal("-- Created: 2026-12-14", new CommentBuilder("SQL").GetComment("Created: ", "2026-12-14"));
			Assert.Equal("// Header", new CommentBuilder("CSharp").GetComment("Header"));
			Assert.Equal("' Header", new CommentBuilder("Basic").GetComment("Header"));
		}
	}
}
