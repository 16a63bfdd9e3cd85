using System.Linq;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.Shell;
using Xunit;

namespace Tests
{
	public class OptionsTests
	{
		private static T Find<T>(Form dialog, string name) where T : Control
		{
			return (T)dialog.Controls.Find(name, true)[0];
		}

		private static void Options(Studio studio, System.Action<OptionsForm> test)
		{
			studio.WithDialog<OptionsForm>(() => studio.Item("CRToolsMenu", "Options").PerformClick(), test);
		}

		[Fact]
		public void ChangedOptionsAreStillThereAfterARestart()
		{
			string home = Studio.NewConfigHome();
			using (Studio studio = new Studio(home))
			{
				Assert.Equal(false, studio.Invoke(() => ServiceManager.Options.GetValue("Shell", "DbSelectorEnabled")));
				Assert.Equal(StartupAction.ShowHomePage, studio.Invoke(() => ServiceManager.Options.GetValue("Shell", "StartupAction")));
				Options(studio, dialog =>
				{
					Find<CheckBox>(dialog, "chkShowStatusBar").Checked = false;
					Find<TextBox>(dialog, "edMruItemsCount").Text = "5";
					Find<ComboBox>(dialog, "cbStart").SelectedIndex = 1;
					Find<Button>(dialog, "ok").PerformClick();
				});
			}
			using (Studio studio = new Studio(home))
			{
				Assert.Equal(false, studio.Invoke(() => ServiceManager.Options.GetValue("Shell", "ShowStatusBar")));
				Assert.Equal(5, studio.Invoke(() => ServiceManager.Options.GetValue("Shell", "MruItemsCount")));
				Assert.Equal(StartupAction.CreateSql, studio.Invoke(() => ServiceManager.Options.GetValue("Shell", "StartupAction")));
				Assert.Equal(true, studio.Invoke(() => ServiceManager.Options.GetValue("RestoreDocuments", "RestoreOpenDocuments")));
				Assert.Equal("sql|xml|txt|scomp", studio.Invoke(() => ServiceManager.Options.GetValue("RestoreDocuments", "RestorableFileTypes")));
				Options(studio, dialog =>
				{
					Assert.False(Find<CheckBox>(dialog, "chkShowStatusBar").Checked);
					Find<Button>(dialog, "cancel").PerformClick();
				});
			}
		}

		[Fact]
		public void TheStartOpensASqlDocumentOnlyWhenTheStartupActionSaysSo()
		{
			string home = Studio.NewConfigHome();
			foreach (StartupAction action in new[] { StartupAction.CreateSql, StartupAction.ShowEmpty })
			{
				using (Studio studio = new Studio(home))
					studio.Invoke(() => ServiceManager.Options.SetValue("Shell", "StartupAction", action));
				using (Studio studio = new Studio(home))
				{
					IDocument[] documents = studio.Invoke(() => ServiceManager.Documents.Documents.ToArray());
					Assert.Equal(action == StartupAction.CreateSql ? 1 : 0, documents.Length);
					Assert.All(documents, d => Assert.IsAssignableFrom<ISqlDocument>(d));
				}
			}
		}

		[Fact]
		public void AnInvalidCountIsRefusedAndCancelKeepsTheOldValues()
		{
			using (Studio studio = new Studio())
			{
				Options(studio, dialog =>
				{
					Find<TextBox>(dialog, "edWindowMenuItemsCount").Text = "25";
					Find<CheckBox>(dialog, "chkShowSplash").Checked = false;
					Find<Button>(dialog, "ok").PerformClick();
					Assert.True(dialog.Visible);
					Find<Button>(dialog, "cancel").PerformClick();
				});
				Assert.Equal(new[] { StudioSR.InvalidMruCount }, studio.Messages.Shown);
				Assert.Equal(true, studio.Invoke(() => ServiceManager.Options.GetValue("Shell", "ShowSplash")));
				Assert.Equal(10, studio.Invoke(() => ServiceManager.Options.GetValue("Shell", "WindowMenuItemsCount")));
			}
		}
	}
}
