using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
	/// <summary>
	/// Runs the programs of the build the way their README lines do: under Mono.
	/// </summary>
	static class Programs
	{
		public static string Folder => AppDomain.CurrentDomain.BaseDirectory;

		public static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		public static (int ExitCode, string Output) Run(string file, params string[] args) => Run(null, file, args);

		public static (int ExitCode, string Output) Run(Action<ProcessStartInfo> setup, string file, params string[] args)
		{
			var info = new ProcessStartInfo("mono", Quote(Path.Combine(Folder, file)))
				{ UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
			foreach (string arg in args)
				info.Arguments += " " + Quote(arg);
			setup?.Invoke(info);
			using (Process process = Process.Start(info))
			{
				string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
				process.WaitForExit();
				return (process.ExitCode, output);
			}
		}

		public static Process Sleeper(string name)
		{
			string file = Path.Combine(NewFolder(), name);
			File.Copy("/bin/sleep", file);
			Process.Start("chmod", "+x " + file).WaitForExit();
			return Process.Start(new ProcessStartInfo(file, "60") { UseShellExecute = false });
		}

		static string Quote(string arg) => "\"" + arg.Replace("\"", "\\\"") + "\"";
	}
}
