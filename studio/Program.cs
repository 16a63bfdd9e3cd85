using System;
using Devart.Shell.Studio;
using ProductInfo;
using Shell;

internal static class Program
{
	[STAThread]
	private static void Main(string[] args)
	{
		using (DbForgeShellHost shell = new DbForgeShellHost(new StudioInitParameters(new StudioProductInfo(), args)))
			shell.Run();
	}
}
