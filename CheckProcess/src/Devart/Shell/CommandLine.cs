/*
 * Splits a raw Windows-style command line into the executable path, a flat list of arguments and a
 * list of options, each option owning the plain arguments that follow it. Parse must run before
 * the accessors are read; it resets all state, then walks the text, treating double quotes as
 * grouping and a doubled quote inside them as a literal quote. CommandLineOption splits each
 * option's name and attribute using the sign characters given to the constructor. ClearQuotes and
 * AddQuotes remove and apply that quoting, and FindEndQuote finds where a quoted run ends.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Devart.Shell {
  public sealed class CommandLine {
    private char optionSign;
    private char attributeSign;
    private string commandLine;
    private string executablePath;
    private List<string> arguments = new List<string>();
    private List<CommandLineOption> options = new List<CommandLineOption>();
    /// <summary>
    /// When true, Parse stops at the first argument beginning with '&gt;', so a redirect and
    /// everything after it is not recorded.
    /// </summary>
    private bool ignoreOutputRedirect = true;

    // Public members

    public CommandLine(char optionSign, char attributeSign) {
      this.optionSign = optionSign;
      this.attributeSign = attributeSign;
    }

    public CommandLine(char optionSign)
      : this(optionSign, '\0') {
    }

    /// <summary>
    /// With '\0' as the option sign no argument starts with it, so every argument lands on the
    /// unnamed option.
    /// </summary>
    public CommandLine()
      : this('\0', '\0') {
    }

    public char OptionSign {
      get { return optionSign; }
    }

    public char AttributeSign {
      get { return attributeSign; }
    }

    public bool Parse(string commandLine) {
      Reset();
      // Placeholder with an empty name collects the arguments that come before the first option;
      // it is removed at the end if it got none.
      options.Add(new CommandLineOption(string.Empty, optionSign, attributeSign));

      this.commandLine = commandLine;
      // i stops at the closing quote of a quoted executable or at the first space; the -1 from a
      // failed IndexOf becomes 0 after the increment, which means the whole line is the
      // executable, as with "app.exe" alone.
      int i = commandLine.StartsWith("\"") ?
        commandLine.IndexOf('"', 1) : commandLine.IndexOf(' ');
      i++;

      if (i <= 0)
        i = commandLine.Length; // Empty commandliner (No arguments)

      executablePath = commandLine.Substring(0, i).Trim('"').TrimEnd(' ');
      if (i >= 0) {
        while (true) {
          // Skip spaces
          while (i < commandLine.Length && commandLine[i] == ' ')
            i++;

          if (i >= commandLine.Length)
            break;

          int eoa;
          if (commandLine[i] == '"')
            eoa = FindEndQuote(ref commandLine, i);
          else {
            // An unquoted token ends at the next space unless a quote opens inside it and closes
            // past that space, as in /c"a b.exe", which stays one argument. A quote that never
            // closes leaves the token ending at the space, while one closing at the very end of
            // the line still extends it.
            eoa = commandLine.IndexOf(' ', i);
            if (eoa < 0)
              eoa = commandLine.Length;
            else {
              int q = FindEndQuote(ref commandLine, i);

              if (q < eoa) {
                q = FindEndQuote(ref commandLine, q);
                if (q > eoa) {
                  // "command.exe xxx /c"bla bla.exe" p2 p3
                  // current position is "command.exe (i)

                  if (q != commandLine.Length || commandLine[q - 1] == '"')
                    eoa = q;
                }
              }
            }
          }

          // Get the new argument
          string arg = ClearQuotes(commandLine.Substring(i, eoa - i));

          // Empty quotes ("") give an empty argument, which is dropped and not recorded in
          // Arguments.
          if (String.IsNullOrEmpty(arg)) {
            i = eoa + 1;
            continue;
          }

          if (ignoreOutputRedirect && arg[0] == '>') {
            // Ignore command line and readline parameter like "ls -l > mydir.txt"
            // i - space before '>'
            break;
          }

          // A token starting with the option sign opens a new option; any other token becomes a
          // parameter of the most recent option, or of the placeholder before any option.
          if (arg[0] == optionSign) {
            options.Add(new CommandLineOption(arg.Substring(1), optionSign, attributeSign));
          }
          else {
            options[options.Count - 1].AddParameter(arg);
          }

          // Advance to next argument if any;
          i = eoa;
          arguments.Add(arg);
          if (i >= commandLine.Length)
            break;
        }
      }

      if (options[0].ParametersCount == 0)
        options.RemoveAt(0);

      // The result is always true.
      return true;
    }

    public void Reset() {
      commandLine = String.Empty;
      executablePath = String.Empty;
      arguments.Clear();
      options.Clear();
    }

    public string Text {
      get { return commandLine; }
    }

    public string ExecutablePath {
      get { return executablePath; }
    }

    /// <summary>
    /// Rejoins the recorded arguments with single spaces; quotes removed by Parse are not put back,
    /// so the text may not parse back to the same arguments.
    /// </summary>
    public string ArgumentLine {
      get {
        StringBuilder sb = new StringBuilder();

        foreach (string s in arguments) {
          if (sb.Length > 0)
            sb.Append(' ');
          sb.Append(s);
        }
        return sb.ToString();
      }
    }

    public IList<string> Arguments {
      get { return arguments; }
    }

    public IList<CommandLineOption> Options {
      get { return options; }
    }

    /// <summary>
    /// Lookups by name ignore case and use the first option with that name.
    /// </summary>
    public bool HasOption(string optionName) {
      foreach (CommandLineOption option in options) {
        if (String.Compare(option.Name, optionName, StringComparison.OrdinalIgnoreCase) == 0)
          return true;
      }
      return false;
    }

    /// <summary>
    /// Null means either that no option has this name or that the option was written without an
    /// attribute sign.
    /// </summary>
    public string GetOptionAtribute(string optionName) {
      foreach (CommandLineOption option in options) {
        if (String.Compare(option.Name, optionName, StringComparison.OrdinalIgnoreCase) == 0)
          return option.Attribute;
      }
      return null;
    }

    /// <summary>
    /// Returns null both when no option has the name and when it has no parameters, since
    /// Parameters stays null until one is added.
    /// </summary>
    public IList<string> GetOptionParameters(string optionName) {
      foreach (CommandLineOption option in options) {
        if (String.Compare(option.Name, optionName, StringComparison.OrdinalIgnoreCase) == 0)
          return option.Parameters;
      }
      return null;
    }
    // Static members

    public static string ClearQuotes(string argument) {
      if (string.IsNullOrEmpty(argument))
        return argument;
      if (argument[0] != '"')
        return argument;
      if (argument[argument.Length - 1] != '"')
        return argument;
      if (argument.Length == 2)
        return string.Empty;

      StringBuilder sb = new StringBuilder(argument);
      sb.Remove(0, 1).Remove(sb.Length - 1, 1);
      sb.Replace("\"\"", "\"");
      return sb.ToString();
    }

    /// <summary>
    /// Reverses ClearQuotes: text with a space or quote is wrapped in quotes with its inner quotes
    /// doubled, so a "b becomes "a ""b""; other text is returned unchanged, and null or empty input
    /// throws.
    /// </summary>
    public static string AddQuotes(string argument) {
      if (String.IsNullOrEmpty(argument))
        throw new ArgumentException("argument");

      if (argument.IndexOf(' ') < 0 && argument.IndexOf('\"') < 0)
        return argument;

      StringBuilder sb = new StringBuilder(argument, argument.Length + 10);
      sb.Replace("\"", "\"\"");
      sb.Insert(0, '\"').Append('\"');
      return sb.ToString();
    }

    // Private members

    private static int FindEndQuote(ref string commandLine, int startIndex) {
      if (string.IsNullOrEmpty(commandLine) || startIndex < 0 || startIndex > commandLine.Length - 2)
        return -1;

      do {
        startIndex = commandLine.IndexOf('"', startIndex + 1);

        if (startIndex < 0) {
          startIndex = commandLine.Length;
          break;
        }
        startIndex++;
      } while (startIndex != commandLine.Length && commandLine[startIndex] == '"');

      return startIndex;
    }
  }
}
