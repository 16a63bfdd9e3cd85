/*
 * Finds a "Cef" folder under an x64 or x86 subfolder next to the given assembly's file, and fails
 * early if it is missing.
 */
namespace CefHost
{
    using System;
    using System.IO;
    using System.Reflection;

    internal static class AssemblyExtensions
    {
        public static string GetCefDirectory(this Assembly assembly)
        {
            // The subfolder follows the process bitness, so an assembly in C:\App running as
            // 64-bit yields C:\App\x64\Cef.
            string str = Path.Combine(Path.GetDirectoryName(assembly.Location), Environment.Is64BitProcess ? "x64" : "x86", "Cef");
            if (!Directory.Exists(str))
            {
                throw new DirectoryNotFoundException("CEF directory '" + str + "' does not exists. Ensure that assembly '" + assembly.Location + "' placed in a root directory or use GetEntryAssembly instead.");
            }
            return str;
        }
    }
}
