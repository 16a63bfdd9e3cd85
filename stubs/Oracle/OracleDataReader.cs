// Stand-in for the Oracle server and its ADO.NET provider (Devart.Data.Oracle), which can't be had here.
// The reader reads SQLite's rows and types the values the way Oracle does, from the columns' declared types:
// NUMBER as decimal, VARCHAR2 as string, DATE as DateTime, CLOB as OracleLob.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Devart.Data.Oracle
{
	public class OracleDataReader : DbDataReader
	{
		static readonly Regex isoDate = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$");
		readonly SqliteCommand command;
		readonly SqliteDataReader reader;
		readonly OracleConnection connection;
		readonly CommandBehavior behavior;
		Type[] declaredTypes;
		bool closed;

		/// <summary>
		/// A reader over SQLite's reader; with no SQLite reader, an empty one (a statement that was recorded).
		/// </summary>
		internal OracleDataReader(SqliteCommand command, SqliteDataReader reader, OracleConnection connection, CommandBehavior behavior)
		{
			this.command = command;
			this.reader = reader;
			this.connection = connection;
			this.behavior = behavior;
			ReadDeclaredTypes();
		}

		public override int Depth
		{
			get { return 0; }
		}

		public override int FieldCount
		{
			get { return reader == null ? 0 : reader.FieldCount; }
		}

		public override bool HasRows
		{
			get { return reader != null && reader.HasRows; }
		}

		public override bool IsClosed
		{
			get { return closed; }
		}

		public override int RecordsAffected
		{
			get { return reader == null ? 0 : reader.RecordsAffected; }
		}

		public override object this[int ordinal]
		{
			get { return GetValue(ordinal); }
		}

		public override object this[string name]
		{
			get { return GetValue(GetOrdinal(name)); }
		}

		public override bool Read()
		{
			try
			{
				return reader != null && reader.Read();
			}
			catch (SqliteException e)
			{
				throw OracleException.FromSqlite(e);
			}
		}

		public override bool NextResult()
		{
			try
			{
				if (reader == null || !reader.NextResult())
					return false;
			}
			catch (SqliteException e)
			{
				throw OracleException.FromSqlite(e);
			}
			ReadDeclaredTypes();
			return true;
		}

		public override void Close()
		{
			if (closed)
				return;
			closed = true;
			if (reader != null)
				reader.Close();
			if (command != null)
				command.Dispose();
			if ((behavior & CommandBehavior.CloseConnection) != 0 && connection != null)
				connection.Close();
		}

		/// <summary>
		/// In upper case, as Oracle names unquoted aliases and expressions.
		/// </summary>
		public override string GetName(int ordinal)
		{
			return Sqlite.GetName(ordinal).ToUpperInvariant();
		}

		public override int GetOrdinal(string name)
		{
			for (int i = 0; i < FieldCount; i++)
				if (string.Equals(GetName(i), name, StringComparison.OrdinalIgnoreCase))
					return i;
			throw new IndexOutOfRangeException("No column is named " + name + ".");
		}

		public override string GetDataTypeName(int ordinal)
		{
			return Sqlite.GetDataTypeName(ordinal);
		}

		/// <summary>
		/// The type of the declared column, or for an expression the type of its SQLite value in the current
		/// (or first) row: numbers as decimal, date text as DateTime.
		/// </summary>
		public override Type GetFieldType(int ordinal)
		{
			if (declaredTypes[ordinal] != null)
				return declaredTypes[ordinal];
			Type type = Sqlite.GetFieldType(ordinal);
			TypeCode code = Type.GetTypeCode(type);
			if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
				return typeof(decimal);
			try
			{
				return type == typeof(string) && GetValue(ordinal) is DateTime ? typeof(DateTime) : type;
			}
			catch (InvalidOperationException)
			{
				return type;
			}
		}

		/// <summary>
		/// The value typed as Oracle types it: NUMBER (and numeric expressions) as decimal, DATE as DateTime,
		/// CLOB as OracleLob, NULL as DBNull.
		/// </summary>
		public override object GetValue(int ordinal)
		{
			object value;
			try
			{
				value = Sqlite.GetValue(ordinal);
			}
			catch (FormatException)
			{
				value = Sqlite.GetString(ordinal);
			}
			if (value == null || value is DBNull)
				return DBNull.Value;
			Type declared = declaredTypes[ordinal];
			if (declared == typeof(OracleLob))
				return new OracleLob(Convert.ToString(value, CultureInfo.InvariantCulture));
			if (declared == typeof(string) || value is byte[])
				return value is byte[] ? value : Convert.ToString(value, CultureInfo.InvariantCulture);
			if (value is string)
			{
				DateTime date;
				if ((declared == typeof(DateTime) || declared == null && isoDate.IsMatch((string)value))
					&& DateTime.TryParse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
					return date;
				return value;
			}
			if (value is DateTime)
				return value;
			try
			{
				return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
			}
			catch (OverflowException)
			{
				return value;
			}
		}

		public override int GetValues(object[] values)
		{
			int count = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < count; i++)
				values[i] = GetValue(i);
			return count;
		}

		public override bool IsDBNull(int ordinal)
		{
			return Sqlite.IsDBNull(ordinal);
		}

		/// <summary>
		/// The text of the value; NULL has none (ADO.NET's rule: IsDBNull tells it first).
		/// </summary>
		public override string GetString(int ordinal)
		{
			object value = GetValue(ordinal);
			if (value is DBNull)
				throw new InvalidCastException("Column contains NULL data.");
			return value is OracleLob ? ((OracleLob)value).Value : (string)Convert.ChangeType(value, typeof(string), CultureInfo.InvariantCulture);
		}

		public override decimal GetDecimal(int ordinal)
		{
			return Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override double GetDouble(int ordinal)
		{
			return Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override float GetFloat(int ordinal)
		{
			return Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override short GetInt16(int ordinal)
		{
			return Convert.ToInt16(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override int GetInt32(int ordinal)
		{
			return Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override long GetInt64(int ordinal)
		{
			return Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override byte GetByte(int ordinal)
		{
			return Convert.ToByte(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override bool GetBoolean(int ordinal)
		{
			return Convert.ToBoolean(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override char GetChar(int ordinal)
		{
			return GetString(ordinal)[0];
		}

		public override DateTime GetDateTime(int ordinal)
		{
			return Convert.ToDateTime(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override Guid GetGuid(int ordinal)
		{
			object value = GetValue(ordinal);
			return value is byte[] ? new Guid((byte[])value) : new Guid(GetString(ordinal));
		}

		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
		{
			byte[] bytes = (byte[])GetValue(ordinal);
			if (buffer == null)
				return bytes.Length;
			int count = (int)Math.Max(0, Math.Min(length, bytes.Length - dataOffset));
			Array.Copy(bytes, dataOffset, buffer, bufferOffset, count);
			return count;
		}

		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
		{
			string text = GetString(ordinal);
			if (buffer == null)
				return text.Length;
			int count = (int)Math.Max(0, Math.Min(length, text.Length - dataOffset));
			text.CopyTo((int)dataOffset, buffer, bufferOffset, count);
			return count;
		}

		public override IEnumerator GetEnumerator()
		{
			return new DbEnumerator(this, (behavior & CommandBehavior.CloseConnection) != 0);
		}

		/// <summary>
		/// SQLite's schema of the result, with Oracle's names (upper case), the types this reader gives
		/// (DataType) and the OracleDbType of each declared type (ProviderType; VarChar for an expression).
		/// </summary>
		public override DataTable GetSchemaTable()
		{
			DataTable table = Sqlite.GetSchemaTable();
			table.Columns["DataType"].ReadOnly = table.Columns["ProviderType"].ReadOnly = table.Columns["ColumnName"].ReadOnly = false;
			for (int i = 0; i < FieldCount; i++)
			{
				OracleDbType type;
				if (!Enum.TryParse(TypeName(i).TrimEnd('2'), true, out type))
					type = declaredTypes[i] == typeof(decimal) ? OracleDbType.Number : OracleDbType.VarChar;
				table.Rows[i]["ColumnName"] = GetName(i);
				table.Rows[i]["DataType"] = GetFieldType(i);
				table.Rows[i]["ProviderType"] = (int)type;
			}
			return table;
		}

		/// <summary>
		/// The declared type of a column without its size, in upper case.
		/// </summary>
		string TypeName(int ordinal)
		{
			string name = (reader.GetDataTypeName(ordinal) ?? string.Empty).ToUpperInvariant();
			int end = name.IndexOfAny(new[] { '(', ' ' });
			return end < 0 ? name : name.Substring(0, end);
		}

		SqliteDataReader Sqlite
		{
			get
			{
				if (reader == null || closed)
					throw new InvalidOperationException("The reader has no result to read.");
				return reader;
			}
		}

		void ReadDeclaredTypes()
		{
			declaredTypes = new Type[FieldCount];
			for (int i = 0; i < declaredTypes.Length; i++)
			{
				switch (TypeName(i))
				{
					case "NUMBER":
					case "INTEGER":
					case "NUMERIC":
					case "INT":
					case "FLOAT":
					case "DECIMAL":
					case "REAL":
					case "DOUBLE":
						declaredTypes[i] = typeof(decimal);
						break;
					case "VARCHAR2":
					case "NVARCHAR2":
					case "VARCHAR":
					case "CHAR":
					case "NCHAR":
					case "TEXT":
						declaredTypes[i] = typeof(string);
						break;
					case "DATE":
					case "TIMESTAMP":
						declaredTypes[i] = typeof(DateTime);
						break;
					case "CLOB":
					case "NCLOB":
						declaredTypes[i] = typeof(OracleLob);
						break;
					case "BLOB":
					case "RAW":
						declaredTypes[i] = typeof(byte[]);
						break;
				}
			}
		}
	}

	/// <summary>
	/// The provider's DATE, TIMESTAMP and INTERVAL values; this reader gives DATE columns as DateTime and
	/// the server has no other of these types, so no value is of these types.
	/// </summary>
	public struct OracleDate
	{
	}

	public struct OracleTimeStamp
	{
	}

	public struct OracleIntervalYM
	{
	}

	public struct OracleIntervalDS
	{
	}

	/// <summary>
	/// A BFILE value: a file of a directory object on the server. The server has no BFILE columns, so
	/// no value is of this type.
	/// </summary>
	public class OracleBFile
	{
		public string DirectoryName { get; set; }
		public string FileName { get; set; }
	}

	/// <summary>
	/// The text of a CLOB column.
	/// </summary>
	public class OracleLob
	{
		readonly string value;

		public OracleLob(string value)
		{
			this.value = value;
		}

		public string Value
		{
			get { return value; }
		}

		public bool IsNull
		{
			get { return value == null; }
		}

		public override string ToString()
		{
			return value ?? string.Empty;
		}
	}
}
