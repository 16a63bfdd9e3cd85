using System;
using System.IO;
using Xunit;

namespace Tests
{
	public class CheckProcessTests
	{
		[Fact]
		public void ExitsWith100WhileAProcessOfThatNameRuns()
		{
			string name = "ckp" + new Random().Next(100000, 999999);
			Assert.Equal(0, Programs.Run("CheckProcess.exe", name).ExitCode);
			using (var sleeper = Programs.Sleeper(name))
			{
				Assert.Equal(100, Programs.Run("CheckProcess.exe", name).ExitCode);
				Assert.Equal(100, Programs.Run("CheckProcess.exe", name + ".exe").ExitCode);
				sleeper.Kill();
			}
		}

		[Fact]
		public void FileOptionNeedsOneOfTheFilesLoaded()
		{
			string name = "ckf" + new Random().Next(100000, 999999);
			using (var sleeper = Programs.Sleeper(name))
			{
				string folder = Path.GetDirectoryName(sleeper.StartInfo.FileName);
				File.WriteAllText(Path.Combine(folder, "other.dll"), "");
				Assert.Equal(100, Programs.Run("CheckProcess.exe", name, "/d:" + folder, "/f:other.dll," + name).ExitCode);
				Assert.Equal(100, Programs.Run("CheckProcess.exe", name, "/f:" + sleeper.StartInfo.FileName).ExitCode);
				Assert.Equal(100, Programs.Run(info => info.WorkingDirectory = folder, "CheckProcess.exe", name, "/f:" + name).ExitCode);
				Assert.Equal(0, Programs.Run("CheckProcess.exe", name, "/d:" + folder, "/f:other.dll").ExitCode);
				Assert.Equal(0, Programs.Run("CheckProcess.exe", name, "/d:" + folder, "/f:missing.dll").ExitCode);
				sleeper.Kill();
			}
		}
	}
}
