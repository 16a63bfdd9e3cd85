/*
 * Reports by exit code whether a named process is running and, optionally, whether it has one of a
 * set of files loaded as a module. Main parses the process command line with '/' as the option
 * sign and ':' as the attribute sign: the first bare argument is the process name, /d gives a
 * directory and /f a comma-separated file list. The first running process whose name matches goes
 * to CheckAssemblies. The exit code becomes 100 only if that check passes, and stays 0 when there
 * are no arguments, no name, no match or any exception.
 */
using System;
using System.Diagnostics;
using System.IO;

using Devart.Shell;

namespace CheckProcess {
  class Program {
    static void Main(string[] args) {
      if (args.Length == 0)
        return;

      // processName comes from the unnamed option that Parse keeps for arguments before the first
      // option, e.g. "CheckProcess notepad.exe /f:x.dll" gives "notepad.exe".
      string processName = null;
      string workingPath = null;
      string assemblyName = null;

      CommandLine cmd = new CommandLine('/', ':');
      cmd.Parse(Environment.CommandLine);

      // Parse keeps options with no parameters too, so "/d" with nothing after it is skipped here
      // rather than read as an empty value; "/d:dir" carries its value as the attribute.
      foreach (CommandLineOption option in cmd.Options) {
        if (option.ParametersCount == 0 && option.Attribute == null)
          continue;

        if (string.IsNullOrEmpty(option.Name)) {
          processName = option.Parameters[0];
          continue;
        }

        switch (option.Name) {
          case "d": // directory
            workingPath = option.Attribute ?? option.Parameters[0];
            break;
          case "f": // file
            assemblyName = option.Attribute ?? option.Parameters[0];
            break;
        }
      }

      if (string.IsNullOrEmpty(processName))
        return;

      try {
        // Only the first process whose name matches is examined, because both branches below
        // break; later processes with the same name are never checked.
        Process[] processes = Process.GetProcesses();
        foreach (Process p in processes) {
          if (IsSameProcess(p, processName)) {
            if (!CheckAssemblies(p, workingPath, assemblyName))
              break;

            Environment.ExitCode = 100;
            break;
          }
        }
      }
      catch {
      }
    }

    /// <summary>
    /// ProcessName carries no extension, so both "notepad" and "NOTEPAD.exe" match a process named
    /// notepad.
    /// </summary>
    static bool IsSameProcess(Process process, string processName) {
      StringComparison cmpType = StringComparison.OrdinalIgnoreCase;
      return string.Equals(process.ProcessName, processName, cmpType) ||
        string.Equals(process.ProcessName + ".exe", processName, cmpType);
    }

    /// <summary>
    /// Returns true when no file list is given or when anything below throws, such as reading
    /// another process's modules. Otherwise it returns true only if some listed file exists on disk
    /// and its full path equals a loaded module's FileName. Names resolve against workingDirectory,
    /// or against the current directory when it is null or absent, since Path.Combine with an empty
    /// string returns the name unchanged.
    /// </summary>
    static bool CheckAssemblies(Process process, string workingDirectory, string assemblies) {
      if (string.IsNullOrEmpty(assemblies))
        return true;
      
      try {
        if (workingDirectory == null || !Directory.Exists(workingDirectory))
          workingDirectory = string.Empty;

        bool hasAssembly = false;
        string[] asmList = assemblies.Split(new char[] { ',' });
        foreach (string name in asmList) {
          string path = Path.GetFullPath(Path.Combine(workingDirectory, name));
          if (File.Exists(path)) {
            foreach (ProcessModule module in process.Modules) {
              // Ordinal, case-insensitive compare: the full path must match the module's FileName,
              // ignoring case.
              if (string.Equals(module.FileName, path, StringComparison.OrdinalIgnoreCase)) {
                hasAssembly = true;
                break;
              }
            }
          }
        }
        return hasAssembly;
      }
      catch {
      }
      return true;
    }
  }
}
