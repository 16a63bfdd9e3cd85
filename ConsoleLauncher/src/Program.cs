namespace ConsoleLauncher
{
    using System;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Program.
    /// </summary>
    public class Program
    {
        #region Public Methods

        /// <summary>
        /// Defines the entry point of the application.
        /// </summary>
        /// <param name="args">The arguments.</param>
        public static void Main(string[] args)
        {
            // Argument zero is the path this process was started with; swapping its extension for
            // "exe" names the program file beside it, so a launcher started as "Tool.dll" or
            // "Tool" looks for "Tool.exe".
            var file = Path.GetFullPath(Path.ChangeExtension(Environment.GetCommandLineArgs()[0], "exe"));

            if (File.Exists(file))
            {
                var assemblyName = AssemblyName.GetAssemblyName(file);
                var assembly = AppDomain.CurrentDomain.Load(assemblyName);
                if (assembly.EntryPoint == null)
                {
                    Console.Write($"The assembly \"{assemblyName.FullName}\" has no entry point.");
                    // Exit code 101 means the file loaded but has no entry point; 100 means the
                    // file is missing.
                    Environment.ExitCode = 101;
                    return;
                }

                // The entry point is handed an empty argument array when it takes one, never this
                // launcher's own arguments.
                assembly.EntryPoint.Invoke(null, assembly.EntryPoint.GetParameters().Length == 0 ? null : new object[] { new string[0] });
                return;
            }

            Console.Write($"The file \"{file}\" does not exist.");
            Environment.ExitCode = 100;
        }
        #endregion
    }
}
