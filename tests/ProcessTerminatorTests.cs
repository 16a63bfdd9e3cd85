using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	public class ProcessTerminatorTests
	{
		[Fact]
		public void ProcessIdEndsThatProcess()
		{
			using (var sleeper = Programs.Sleeper("ptkill"))
			{
				Assert.Equal(0, Programs.Run("ProcessTerminator.exe", "/ProcessId", sleeper.Id.ToString()).ExitCode);
				Assert.True(sleeper.WaitForExit(5000));
			}
		}

		[Fact]
		public void MissingOrBadValueShowsMessageAndEndsNothing()
		{
			using (var sleeper = Programs.Sleeper("ptkeep"))
			{
				MethodInfo main = Assembly.Load("ProcessTerminator").GetType("ProcessTerminator.Program")
					.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
				foreach (var args in new[] { new[] { "/ProcessId" }, new[] { "/ProcessId", "x" + sleeper.Id } })
				{
					var run = new Thread(() => main.Invoke(null, new object[] { args }));
					run.Start();
					Form box = null;
					for (int i = 0; i < 200 && box == null; i++)
					{
						Thread.Sleep(50);
						if (Application.OpenForms.Count > 0)
							box = Application.OpenForms[0];
					}
					Assert.NotNull(box);
					box.Invoke((Action)box.Close);
					Assert.True(run.Join(5000));
				}
				Assert.False(sleeper.HasExited);
				sleeper.Kill();
			}
		}
	}
}
