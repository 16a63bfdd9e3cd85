using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.Shell;
using Xunit;
using static Tests.Studio;

namespace Tests
{
	/// <summary>
	/// F1 opens the help topic of the screen in the browser, which a stand-in xdg-open records.
	/// </summary>
	public class HelpTests
	{
		[Fact]
		public void F1OnTheSessionManagerOpensItsTopic()
		{
			string folder = Programs.NewFolder();
			string opened = Path.Combine(folder, "opened.txt");
			File.WriteAllText(Path.Combine(folder, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + opened + "'\n");
			Process.Start("chmod", "+x " + Path.Combine(folder, "xdg-open")).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
			try
			{
				using (Studio studio = Studio.WithConnections(OracleServer.Create(), "Sales/system/manager"))
				{
					studio.Invoke(() => ServiceManager.Help.ShowHelp(CommonHelpKeywords.OptionsEnvironment));
					studio.Invoke(() => ((IHierarchy)ServiceManager.GetService<IDataConnectionService>()).ExpandPath("Sales", true, false, false));
					studio.Click("CRDatabaseMenu", "SessionManager");
					studio.Invoke(() =>
					{
						TextBox text = Field<TextBox>(ServiceManager.Windows.FindToolWindow(Constants.OracleSessionManagerToolWindowId).Control, "edSqlText");
						text.Focus();
						Message key = Message.Create(text.Handle, 0x0100, (IntPtr)Keys.F1, IntPtr.Zero);
						Assert.True(text.PreProcessMessage(ref key));
					});
					for (int i = 0; i < 100 && !File.Exists(opened); i++)
						Thread.Sleep(100);
					Thread.Sleep(300);
					Assert.Empty(studio.Messages.Shown);
				}
				Assert.Equal(new[] { "https://www.example.com/help/Session_Manager.html" }, File.ReadAllLines(opened));
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
			}
		}
	}
}
