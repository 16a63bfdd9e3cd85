using System;
using System.Linq;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.Shell;
using Devart.Shell.Common.Document;
using Xunit;

namespace Tests
{
	public class StudioTests
	{
		[Fact]
		public void StartOpensTheMainWindowAndClosingItEndsTheProgram()
		{
			Studio studio = new Studio();
			string[] menus = studio.Invoke(() => studio.Window.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text.Replace("&", "")).ToArray());
			Assert.Equal(new[] { "File", "View", "Database", "Tools", "Help" }, menus);
			Assert.NotNull(studio.Item("CRFileNew", "NewSql"));
			Assert.NotNull(studio.Item("ToolbarStandard", "NewQuery"));
			Assert.Null(studio.Item("ToolbarStandard", "Save"));
			Assert.True(studio.Invoke(() => ServiceManager.Windows.FindToolWindow(ShellToolWindows.ErrorList).Visible));
			Assert.True(studio.Invoke(() => ServiceManager.Windows.FindToolWindow(ShellToolWindows.Output).Visible));
			studio.Close();
			Assert.Null(ServiceManager.Shell);
		}

		[Fact]
		public void NewSqlOpensOneMoreSqlDocumentEachTime()
		{
			using (Studio studio = new Studio())
			{
				studio.Click("CRFileNew", "NewSql");
				studio.Click("ToolbarStandard", "NewSql");
				IDocument[] documents = studio.Invoke(() => ServiceManager.Documents.Documents.ToArray());
				Assert.Equal(2, documents.Length);
				Assert.All(documents, d => Assert.IsAssignableFrom<ISqlDocument>(d));
				Assert.NotEqual(documents[0].Name, documents[1].Name);
				Assert.Same(documents[1], studio.Invoke(() => ServiceManager.Documents.ActiveDocument));
			}
		}

		[Fact]
		public void NewQueryOpensADesignDocument()
		{
			using (Studio studio = new Studio())
			{
				studio.Click("CRFileNew", "NewQuery");
				studio.Invoke(() => ServiceManager.Commands.InvokeCommand(ServiceManager.Commands.FindCommand("NewQueryBuilderTool", "Standard"), null));
				IDocument[] documents = studio.Invoke(() => ServiceManager.Documents.Documents.ToArray());
				Assert.Equal(2, documents.Length);
				Assert.All(documents, d => Assert.Equal("Design", ((Document)d).Views.Single().Name));
				Assert.DoesNotContain(documents, d => d is ISqlDocument);
			}
		}

		[Fact]
		public void UnsupportedFeatureShowsTheNotSupportedMessage()
		{
			using (Studio studio = new Studio())
			{
				studio.Invoke(() => ServiceManager.Commands.InvokeCommand(ServiceManager.Commands.FindCommand("UnsupportedFeature", "Standard"), null));
				Assert.Equal(new[] { ErrorsRes.FeatureNotSupported }, studio.Messages.Shown);
				// The New Object items wait for a current connection.
				ToolStripItem table = studio.Item("PopupNewObject", "CreateNewTable");
				studio.Invoke(() => ((ToolStripMenuItem)table.OwnerItem).ShowDropDown());
				Assert.False(studio.Invoke(() => table.Enabled));
			}
		}

		[Fact]
		public void ActivateAndDeactivateShowTheLicenceServersRefusal()
		{
			using (Studio studio = new Studio())
			{
				studio.Click("CRHelpMenu", "Activate");
				studio.Click("CRHelpMenu", "Deactivate");
				Assert.Equal(2, studio.Messages.Shown.Count);
				Assert.All(studio.Messages.Shown, m => Assert.Contains("refused", m));
				ILaysenseInfo licence = studio.Invoke(() => (ILaysenseInfo)ServiceManager.Shell.ProductInfo);
				Assert.Throws<LicenseRefusedException>(() => licence.ValidateLaysense(10));
			}
		}
	}
}
