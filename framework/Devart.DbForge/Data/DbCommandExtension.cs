using System.Data;

namespace Devart.DbForge.Data
{
	/// <summary>
	/// A command of a connection's session.
	/// </summary>
	public interface IDbCommandExtension : IDbCommand
	{
	}

	/// <summary>
	/// The provider's command, as a command of the session.
	/// </summary>
	internal sealed class DbCommandExtension : IDbCommandExtension
	{
		private readonly IDbCommand command;

		public DbCommandExtension(IDbCommand command)
		{
			this.command = command;
		}

		public string CommandText
		{
			get { return command.CommandText; }
			set { command.CommandText = value; }
		}

		public int CommandTimeout
		{
			get { return command.CommandTimeout; }
			set { command.CommandTimeout = value; }
		}

		public CommandType CommandType
		{
			get { return command.CommandType; }
			set { command.CommandType = value; }
		}

		public IDbConnection Connection
		{
			get { return command.Connection; }
			set { command.Connection = value; }
		}

		public IDataParameterCollection Parameters
		{
			get { return command.Parameters; }
		}

		public IDbTransaction Transaction
		{
			get { return command.Transaction; }
			set { command.Transaction = value; }
		}

		public UpdateRowSource UpdatedRowSource
		{
			get { return command.UpdatedRowSource; }
			set { command.UpdatedRowSource = value; }
		}

		public void Cancel()
		{
			command.Cancel();
		}

		public IDbDataParameter CreateParameter()
		{
			return command.CreateParameter();
		}

		public int ExecuteNonQuery()
		{
			return command.ExecuteNonQuery();
		}

		public IDataReader ExecuteReader()
		{
			return command.ExecuteReader();
		}

		public IDataReader ExecuteReader(CommandBehavior behavior)
		{
			return command.ExecuteReader(behavior);
		}

		public object ExecuteScalar()
		{
			return command.ExecuteScalar();
		}

		public void Prepare()
		{
			command.Prepare();
		}

		public void Dispose()
		{
			command.Dispose();
		}
	}
}
