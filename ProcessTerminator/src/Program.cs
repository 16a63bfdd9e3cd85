/*
 * Kills each process whose ID follows a "/ProcessId" argument, showing a message box and stopping
 * at a missing or non-numeric ID.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ProcessTerminator
{
    class Program
    {
        static void Main(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];

                // This is a substring match, so an argument such as "-/ProcessId" also counts.
                if (arg.Contains("/ProcessId"))
                {
                    // The pre-increment takes the next argument as the ID, so the loop skips over
                    // it afterwards.
                    if (++i >= args.Length)
                    {
                        MessageBox.Show("Invalid arguments");
                        return;
                    }

                    string pidText = args[i];
                    int pid = 0;
                    bool parsed = int.TryParse(pidText, out pid);

                    if (!parsed)
                    {
                        MessageBox.Show(string.Format("Invalid ProcessId = {0}", pidText));
                        return;
                    }

                    // Any exception from the lookup or the kill is ignored, and later arguments
                    // are still handled.
                    try
                    {
                        Process proc = Process.GetProcessById(pid);

                        if (proc != null)
                            proc.Kill();
                    }
                    catch { }
                }
            }
        }
    }
}
