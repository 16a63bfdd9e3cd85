// Stand-in for the Oracle server and its ADO.NET provider (Devart.Data.Oracle), which can't be had here.
// Parameters are bound by name to the SQL's :name variables; a name may be given with or without the colon.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Devart.Data.Oracle
{
	public enum OracleDbType
	{
		Array,
		BFile,
		Blob,
		Boolean,
		Char,
		Clob,
		Cursor,
		Date,
		Double,
		Float,
		Integer,
		IntervalDS,
		IntervalYM,
		Long,
		LongRaw,
		NChar,
		NClob,
		Number,
		NVarChar,
		Object,
		Raw,
		Ref,
		RowId,
		Table,
		TimeStamp,
		TimeStampLTZ,
		TimeStampTZ,
		VarChar,
		Xml
	}

	public class OracleParameter : DbParameter
	{
		string parameterName = string.Empty;
		string sourceColumn = string.Empty;
		DbType? dbType;
		OracleDbType oracleDbType = OracleDbType.VarChar;

		public OracleParameter()
		{
			Direction = ParameterDirection.Input;
			SourceVersion = DataRowVersion.Current;
		}

		public OracleParameter(string name, object value)
			: this()
		{
			ParameterName = name;
			Value = value;
		}

		public OracleParameter(string name, OracleDbType type)
			: this()
		{
			ParameterName = name;
			OracleDbType = type;
		}

		/// <summary>
		/// Setting it sets DbType to the matching type.
		/// </summary>
		public OracleDbType OracleDbType
		{
			get { return oracleDbType; }
			set
			{
				oracleDbType = value;
				dbType = ToDbType(value);
			}
		}

		/// <summary>
		/// The type set, or else the type of the value.
		/// </summary>
		public override DbType DbType
		{
			get { return dbType ?? FromValue(Value); }
			set { dbType = value; }
		}

		public override ParameterDirection Direction { get; set; }

		public override bool IsNullable { get; set; }

		public override string ParameterName
		{
			get { return parameterName; }
			set { parameterName = value ?? string.Empty; }
		}

		public override int Size { get; set; }

		public override string SourceColumn
		{
			get { return sourceColumn; }
			set { sourceColumn = value ?? string.Empty; }
		}

		public override bool SourceColumnNullMapping { get; set; }

		public override DataRowVersion SourceVersion { get; set; }

		public override object Value { get; set; }

		public override void ResetDbType()
		{
			dbType = null;
			oracleDbType = OracleDbType.VarChar;
		}

		static DbType ToDbType(OracleDbType type)
		{
			switch (type)
			{
				case OracleDbType.BFile:
				case OracleDbType.Blob:
				case OracleDbType.LongRaw:
				case OracleDbType.Raw:
					return DbType.Binary;
				case OracleDbType.Boolean:
					return DbType.Boolean;
				case OracleDbType.Char:
				case OracleDbType.NChar:
					return DbType.StringFixedLength;
				case OracleDbType.Clob:
				case OracleDbType.Long:
				case OracleDbType.NClob:
				case OracleDbType.NVarChar:
				case OracleDbType.RowId:
				case OracleDbType.VarChar:
				case OracleDbType.Xml:
					return DbType.String;
				case OracleDbType.Date:
				case OracleDbType.TimeStamp:
				case OracleDbType.TimeStampLTZ:
					return DbType.DateTime;
				case OracleDbType.TimeStampTZ:
					return DbType.DateTimeOffset;
				case OracleDbType.Double:
					return DbType.Double;
				case OracleDbType.Float:
					return DbType.Single;
				case OracleDbType.Integer:
					return DbType.Int32;
				case OracleDbType.Number:
					return DbType.Decimal;
				case OracleDbType.IntervalDS:
					return DbType.Time;
				default:
					return DbType.Object;
			}
		}

		static DbType FromValue(object value)
		{
			if (value is byte[])
				return DbType.Binary;
			if (value is OracleLob)
				return DbType.String;
			if (value is OracleDate)
				return DbType.DateTime;
			switch (Convert.GetTypeCode(value))
			{
				case TypeCode.Empty:
				case TypeCode.DBNull:
				case TypeCode.String:
				case TypeCode.Char:
					return DbType.String;
				case TypeCode.Boolean:
					return DbType.Boolean;
				case TypeCode.Int16:
				case TypeCode.Byte:
				case TypeCode.SByte:
					return DbType.Int16;
				case TypeCode.Int32:
				case TypeCode.UInt16:
					return DbType.Int32;
				case TypeCode.Int64:
				case TypeCode.UInt32:
				case TypeCode.UInt64:
					return DbType.Int64;
				case TypeCode.Single:
					return DbType.Single;
				case TypeCode.Double:
					return DbType.Double;
				case TypeCode.Decimal:
					return DbType.Decimal;
				case TypeCode.DateTime:
					return DbType.DateTime;
				default:
					return DbType.Object;
			}
		}
	}

	public class OracleParameterCollection : DbParameterCollection
	{
		readonly List<OracleParameter> items = new List<OracleParameter>();

		public override int Count
		{
			get { return items.Count; }
		}

		public override bool IsFixedSize
		{
			get { return false; }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		public override bool IsSynchronized
		{
			get { return false; }
		}

		public override object SyncRoot
		{
			get { return ((ICollection)items).SyncRoot; }
		}

		public new OracleParameter this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public new OracleParameter this[string parameterName]
		{
			get { return (OracleParameter)GetParameter(parameterName); }
			set { SetParameter(parameterName, value); }
		}

		public OracleParameter Add(OracleParameter parameter)
		{
			items.Add(parameter);
			return parameter;
		}

		public OracleParameter Add(string parameterName, object value)
		{
			return Add(new OracleParameter(parameterName, value));
		}

		public override int Add(object value)
		{
			items.Add((OracleParameter)value);
			return items.Count - 1;
		}

		public override void AddRange(Array values)
		{
			foreach (object value in values)
				Add(value);
		}

		public override void Clear()
		{
			items.Clear();
		}

		public override bool Contains(object value)
		{
			return items.Contains(value as OracleParameter);
		}

		public override bool Contains(string value)
		{
			return IndexOf(value) >= 0;
		}

		public override void CopyTo(Array array, int index)
		{
			((ICollection)items).CopyTo(array, index);
		}

		public override IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		public override int IndexOf(object value)
		{
			return items.IndexOf(value as OracleParameter);
		}

		/// <summary>
		/// The index of the parameter of that name, with or without the colon, in any case; else -1.
		/// </summary>
		public override int IndexOf(string parameterName)
		{
			string name = (parameterName ?? string.Empty).TrimStart(':');
			return items.FindIndex(p => string.Equals(p.ParameterName.TrimStart(':'), name, StringComparison.OrdinalIgnoreCase));
		}

		public override void Insert(int index, object value)
		{
			items.Insert(index, (OracleParameter)value);
		}

		public override void Remove(object value)
		{
			items.Remove(value as OracleParameter);
		}

		public override void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public override void RemoveAt(string parameterName)
		{
			items.RemoveAt(Find(parameterName));
		}

		protected override DbParameter GetParameter(int index)
		{
			return items[index];
		}

		protected override DbParameter GetParameter(string parameterName)
		{
			return items[Find(parameterName)];
		}

		protected override void SetParameter(int index, DbParameter value)
		{
			items[index] = (OracleParameter)value;
		}

		protected override void SetParameter(string parameterName, DbParameter value)
		{
			items[Find(parameterName)] = (OracleParameter)value;
		}

		int Find(string parameterName)
		{
			int index = IndexOf(parameterName);
			if (index < 0)
				throw new IndexOutOfRangeException("No parameter is named " + parameterName + ".");
			return index;
		}
	}
}
