/*
 * Exception types for command-line usage errors; CommandLineUsageException has the usual
 * constructor set, including the private one the runtime uses when an instance is deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace Devart.Shell {
  [Serializable]
  public class CommandLineUsageException : Exception {
    public CommandLineUsageException()
      : base() {
    }
    public CommandLineUsageException(string message)
      : base(message) {
    }
    public CommandLineUsageException(string message, Exception innerException)
      : base(message, innerException) {
    }
    private CommandLineUsageException(SerializationInfo info, StreamingContext context)
      : base(info, context) {
    }
  }

  /// <summary>
  /// Carries a list of option names with an empty message, so a handler reads Options rather than
  /// Message.
  /// </summary>
  public class CommandLineOptionHelpException : CommandLineUsageException {
    private System.Collections.Generic.IList<string> options;

    public CommandLineOptionHelpException(System.Collections.Generic.IList<string> options)
      : base(string.Empty, null) {
      this.options = options;
    }

    public System.Collections.Generic.IList<string> Options {
      get { return options; }
    }
  }
}
