using System;
using System.Linq;
using Devart.DbForge;
using Devart.DbForge.SchemaExport;
using Devart.Shell;
using OracleBackupHandlers;

namespace OracleCommandLine
{
	/// <summary>
	/// The schema export without its wizard: "/schemaexport /connection:&lt;name&gt; /schema:&lt;schema&gt;
	/// /outputfile:&lt;file&gt;" writes the script of the schema of the saved connection of that name into
	/// the file, with the export wizard's options.
	/// </summary>
	internal class OracleCommandLineProvider : ICommandLineProvider
	{
		private const string Usage = "Usage: /schemaexport /connection:<name> /schema:<schema> /outputfile:<file>";
		private static readonly string[] optionNames = { "schemaexport", "connection", "schema", "outputfile" };

		public void Execute(CommandLine commandLine)
		{
			CommandLineOption unknown = commandLine.Options.FirstOrDefault(o => !optionNames.Contains(o.Name.ToLowerInvariant()));
			if (unknown != null)
				throw new CommandLineUsageException(string.Format("Unknown option '{0}'. {1}", unknown.Name, Usage));
			string connectionName = Value(commandLine, "connection");
			IDataConnectionService connections = ServiceManager.GetService<IDataConnectionService>();
			IDataConnection connection = Enumerable.Range(0, connections.Count).Select(i => connections[i])
				.FirstOrDefault(c => c.Provider == Constants.OracleProviderId && string.Equals(c.Name, connectionName, StringComparison.OrdinalIgnoreCase));
			if (connection == null)
				throw new CommandLineUsageException(string.Format("No connection is named '{0}'.", connectionName));
			string schema = ServiceManager.GetContainer(Constants.OracleProviderId).Resolve<ISchemaObjectNameConverter>().Split(Value(commandLine, "schema"))[0];
			new OracleTableBackup().Export(connection.ConnectionSupport, schema, null, ServiceManager.Modules.Modules.OfType<SchemaExportModule>().First().GetOptionGroup("OracleSchemaExportWizard"),
				Value(commandLine, "outputfile"), null);
		}

		private static string Value(CommandLine commandLine, string name)
		{
			string value = commandLine.GetOptionAtribute(name);
			if (string.IsNullOrEmpty(value))
				throw new CommandLineUsageException(string.Format("The option /{0} is missing. {1}", name, Usage));
			return value;
		}
	}
}
