using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
	public class ConsoleLauncherTests
	{
		static (int ExitCode, string Output) Launch(string name, string target = null)
		{
			string folder = Programs.NewFolder();
			File.Copy(Path.Combine(Programs.Folder, "ConsoleLauncher.exe"), Path.Combine(folder, name + ".com"));
			if (target != null)
				File.Copy(Path.Combine(Programs.Folder, target), Path.Combine(folder, name + ".exe"));
			return Programs.Run(Path.Combine(folder, name + ".com"));
		}

		[Fact]
		public void RunsTheEntryPointOfTheExeNamedLikeItself()
		{
			var result = Launch("Devart.Shell.Utils", "Devart.Shell.Utils.exe");
			// 007's Main reads args[0] first: it fails only because it was handed no arguments.
			Assert.Contains("IndexOutOfRangeException", result.Output);
			Assert.Contains("Devart.Shell.Utils.Program.Main", result.Output);

			// A Main that takes no arguments runs too.
			string source = Path.Combine(Programs.NewFolder(), "Plain.cs");
			File.WriteAllText(source, "class Plain { static void Main() { System.Console.Write(\"Plain ran\"); } }");
			Process.Start("mcs", "-out:" + Path.ChangeExtension(source, "exe") + " " + source).WaitForExit();
			Assert.Equal((0, "Plain ran"), Launch("Plain", Path.ChangeExtension(source, "exe")));
		}

		[Fact]
		public void MissingFileOrEntryPointExitCodes()
		{
			Assert.Equal(100, Launch("Missing").ExitCode);
			Assert.Equal(101, Launch("DevExpress.CodeParser", "DevExpress.CodeParser.dll").ExitCode);
		}
	}
}
