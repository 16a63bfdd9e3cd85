/*
 * Holds one parsed option: its name, the attribute joined to it by the attribute sign, and the
 * plain arguments that followed it. GetArgumentsLine turns it back into command-line text, quoting
 * the attribute and each parameter through CommandLine.AddQuotes.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Devart.Shell {
  public sealed class CommandLineOption {
    public string Name;
    /// <summary>
    /// Stays null until the first AddParameter call; ParametersCount reports 0 in that case.
    /// </summary>
    public List<string> Parameters;
    public string Attribute;

    private char optionSign;
    private char attributeSign;

    public CommandLineOption(string name, char optionSign, char attributeSign) {
      this.optionSign = optionSign;
      this.attributeSign = attributeSign;
      ParseOptionName(name);
    }

    public int ParametersCount {
      get { return Parameters != null ? Parameters.Count : 0; }
    }

    public void AddParameter(string parameter) {
      if (Parameters == null)
        Parameters = new List<string>();
      Parameters.Add(parameter);
    }

    public string GetArgumentsLine() {
      StringBuilder sb = new StringBuilder();

      sb.AppendFormat(optionSign + Name);
      if (!string.IsNullOrEmpty(Attribute))
        sb.Append(attributeSign + CommandLine.AddQuotes(Attribute));

      if (ParametersCount > 0) {
        foreach (string p in Parameters) {
          sb.Append(" ").Append(CommandLine.AddQuotes(p));
        }
      }
      return sb.ToString();
    }

    private void ParseOptionName(string optionName) {
      // Splits at the first attribute sign only, so d:C:\dir gives name d and attribute C:\dir,
      // with surrounding quotes cleared; without the sign Attribute stays null.
      int pos = optionName.IndexOf(attributeSign);
      if (pos != -1) {
        Name = optionName.Substring(0, pos);
        Attribute = CommandLine.ClearQuotes(optionName.Substring(pos + 1, optionName.Length - pos - 1));
      }
      else {
        Name = optionName;
      }
    }
  }
}
