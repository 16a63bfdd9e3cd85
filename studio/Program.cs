using System;
using System.Linq;
using Devart.Shell.Studio;
using ProductInfo;
using Shell;

internal static class Program
{
	/// <summary>
	/// The arguments are those given, or (started by the console launcher, which gives none) those of
	/// the process.
	/// </summary>
	[STAThread]
	private static void Main(string[] args)
	{
		if (args.Length == 0)
			args = Environment.GetCommandLineArgs().Skip(1).ToArray();
		using (DbForgeShellHost shell = new DbForgeShellHost(new StudioInitParameters(new StudioProductInfo(), args)))
			shell.Run();
	}
}
