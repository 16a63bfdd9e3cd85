// Stand-in for the Oracle server and its ADO.NET provider (Devart.Data.Oracle), which can't be had here.
// Parameters are bound by name to the SQL's :name variables; a name may be given with or without the colon.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Devart.Data.Oracle
{
	/// <summary>
	/// The server's types of a parameter.
	/// </summary>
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

		public OracleParameter()
		{
			DbType = DbType.String;
			Direction = ParameterDirection.Input;
			SourceVersion = DataRowVersion.Current;
		}

		public OracleParameter(string name, object value)
			: this()
		{
			ParameterName = name;
			Value = value;
		}

		/// <summary>
		/// Not read, nor is OracleDbType: the value is bound as it is.
		/// </summary>
		public override DbType DbType { get; set; }

		public OracleDbType OracleDbType { get; set; } = OracleDbType.VarChar;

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
			DbType = DbType.String;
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
