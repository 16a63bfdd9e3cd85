using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Devart.DbForge.DbObjects.Oracle
{
	/// <summary>
	/// An Oracle object of the model.
	/// </summary>
	public interface IOracleObject : IDbObject
	{
	}

	public abstract class OracleDbObject : DbObject, IOracleObject
	{
		protected OracleDbObject(IDataConnectionSupport connectionSupport, string owner, string name, string objectType, string serverObjectType)
			: base(connectionSupport, owner, name, objectType, serverObjectType)
		{
		}

	}


	/// <summary>
	/// The data type of a column: NUMBER(7,2), VARCHAR2(14), DATE, ...
	/// </summary>
	public sealed class OracleColumnType : IDbDataType
	{
		internal static readonly string[] KnownTypes =
		{
			"NUMBER", "FLOAT", "INTEGER", "VARCHAR2", "NVARCHAR2", "CHAR", "NCHAR", "DATE", "CLOB", "NCLOB", "BLOB", "BFILE", "RAW",
			"LONG", "LONG RAW", "ROWID", "UROWID", "BINARY_FLOAT", "BINARY_DOUBLE", "XMLTYPE"
		};

		public OracleColumnType(string name, int? length, int? precision, int? scale, bool charSemantics)
		{
			Name = name;
			Length = length ?? 0;
			Precision = precision;
			Scale = scale;
			CharSemantics = charSemantics;
		}

		public string Name { get; private set; }
		/// <summary>
		/// The length of a character or RAW type; 0 for other types.
		/// </summary>
		public int Length { get; private set; }
		public int? Precision { get; private set; }
		public int? Scale { get; private set; }
		public bool CharSemantics { get; private set; }

		public bool IsNumeric
		{
			get { return new[] { "NUMBER", "FLOAT", "INTEGER", "BINARY_FLOAT", "BINARY_DOUBLE" }.Contains(Name); }
		}

		public bool IsString
		{
			get { return new[] { "VARCHAR2", "NVARCHAR2", "CHAR", "NCHAR" }.Contains(Name); }
		}

		public bool IsText
		{
			get { return new[] { "CLOB", "NCLOB", "LONG" }.Contains(Name); }
		}

		public bool IsBinary
		{
			get { return Name == "RAW" || Name == "LONG RAW"; }
		}

		public bool IsBlob
		{
			get { return Name == "BLOB" || Name == "BFILE"; }
		}

		/// <summary>
		/// Whether the type is one of Oracle's own, not a user type.
		/// </summary>
		public bool IsKnownType
		{
			get { return KnownTypes.Contains(Name) || Name.StartsWith("TIMESTAMP", StringComparison.Ordinal) || Name.StartsWith("INTERVAL", StringComparison.Ordinal); }
		}

		/// <summary>
		/// The name of a type: the name given, or without one the type of the provider's type number
		/// (OracleDbType); empty for a number it doesn't know.
		/// </summary>
		public static string GetTypeName(string name, int providerType)
		{
			if (!string.IsNullOrEmpty(name))
				return name;
			switch ((Devart.Data.Oracle.OracleDbType)providerType)
			{
				case Devart.Data.Oracle.OracleDbType.BFile: return "BFILE";
				case Devart.Data.Oracle.OracleDbType.Blob: return "BLOB";
				case Devart.Data.Oracle.OracleDbType.Char: return "CHAR";
				case Devart.Data.Oracle.OracleDbType.Clob: return "CLOB";
				case Devart.Data.Oracle.OracleDbType.Date: return "DATE";
				case Devart.Data.Oracle.OracleDbType.Double: return "BINARY_DOUBLE";
				case Devart.Data.Oracle.OracleDbType.Float: return "BINARY_FLOAT";
				case Devart.Data.Oracle.OracleDbType.Integer: return "INTEGER";
				case Devart.Data.Oracle.OracleDbType.Long: return "LONG";
				case Devart.Data.Oracle.OracleDbType.LongRaw: return "LONG RAW";
				case Devart.Data.Oracle.OracleDbType.NChar: return "NCHAR";
				case Devart.Data.Oracle.OracleDbType.NClob: return "NCLOB";
				case Devart.Data.Oracle.OracleDbType.Number: return "NUMBER";
				case Devart.Data.Oracle.OracleDbType.NVarChar: return "NVARCHAR2";
				case Devart.Data.Oracle.OracleDbType.Raw: return "RAW";
				case Devart.Data.Oracle.OracleDbType.Ref: return "REF";
				case Devart.Data.Oracle.OracleDbType.RowId: return "ROWID";
				case Devart.Data.Oracle.OracleDbType.TimeStamp: return "TIMESTAMP";
				case Devart.Data.Oracle.OracleDbType.VarChar: return "VARCHAR2";
				case Devart.Data.Oracle.OracleDbType.Xml: return "XMLTYPE";
				default: return string.Empty;
			}
		}

		public static explicit operator string(OracleColumnType type)
		{
			switch (type.Name)
			{
				case "NUMBER":
					if (type.Precision == null)
						return type.Scale == 0 ? "INTEGER" : "NUMBER";
					return type.Scale == null || type.Scale == 0 ? string.Format("NUMBER({0})", type.Precision) : string.Format("NUMBER({0},{1})", type.Precision, type.Scale);
				case "FLOAT":
					return type.Precision == null ? "FLOAT" : string.Format("FLOAT({0})", type.Precision);
				case "VARCHAR2":
				case "NVARCHAR2":
				case "CHAR":
				case "NCHAR":
				case "RAW":
					return type.Length == 0 ? type.Name : string.Format("{0}({1}{2})", type.Name, type.Length, type.CharSemantics ? " CHAR" : string.Empty);
				default:
					return type.Name;
			}
		}

		public override string ToString()
		{
			return (string)this;
		}
	}

	public sealed class OracleColumn : IDbColumn
	{
		public OracleColumn(string name, OracleColumnType dataType, bool nullable, string defaultValue)
		{
			Name = name;
			DataType = dataType;
			Nullable = nullable;
			DefaultValue = defaultValue;
		}

		public string Name { get; private set; }
		public OracleColumnType DataType { get; private set; }

		IDbDataType IDbColumn.DataType
		{
			get { return DataType; }
		}

		public bool Nullable { get; private set; }
		public string DefaultValue { get; private set; }
	}

	/// <summary>
	/// A primary key, unique key, foreign key or check of a table.
	/// </summary>
	public interface IOracleConstraint
	{
		string Name { get; }
		bool Enabled { get; set; }
		IList<string> Columns { get; }

		/// <summary>
		/// The constraint as a table's CREATE script states it.
		/// </summary>
		string GetDefinition();
	}

	public abstract class OracleConstraint : IOracleConstraint
	{
		protected OracleConstraint(string name, bool enabled)
		{
			Name = name;
			Enabled = enabled;
			Columns = new List<string>();
		}

		public string Name { get; private set; }
		public bool Enabled { get; set; }
		public IList<string> Columns { get; private set; }

		protected static string Quote(string name)
		{
			return DbObjects.DbObject.QuoteName(name);
		}

		protected static string QuoteList(IEnumerable<string> names)
		{
			return DbObjects.DbObject.QuoteList(names);
		}

		protected abstract string Body { get; }

		public string GetDefinition()
		{
			return "CONSTRAINT " + Quote(Name) + " " + Body + (Enabled ? string.Empty : " DISABLE");
		}

		internal virtual OracleConstraint Clone()
		{
			OracleConstraint copy = (OracleConstraint)MemberwiseClone();
			copy.Columns = new List<string>(Columns);
			return copy;
		}
	}

	public sealed class OraclePrimaryKey : OracleConstraint
	{
		public OraclePrimaryKey(string name, bool enabled) : base(name, enabled) { }

		protected override string Body
		{
			get { return "PRIMARY KEY (" + QuoteList(Columns) + ")"; }
		}
	}

	public sealed class OracleUniqueKey : OracleConstraint
	{
		public OracleUniqueKey(string name, bool enabled) : base(name, enabled) { }

		protected override string Body
		{
			get { return "UNIQUE (" + QuoteList(Columns) + ")"; }
		}
	}

	public sealed class OracleCheckConstraint : OracleConstraint
	{
		public OracleCheckConstraint(string name, bool enabled, string condition)
			: base(name, enabled)
		{
			Condition = condition;
		}

		public string Condition { get; private set; }

		protected override string Body
		{
			get { return "CHECK (" + Condition + ")"; }
		}
	}

	public sealed class OracleForeignKey : OracleConstraint
	{
		public OracleForeignKey(string name, bool enabled, string referencedOwner, string referencedTable, string deleteRule)
			: base(name, enabled)
		{
			ReferencedOwner = referencedOwner;
			ReferencedTable = referencedTable;
			DeleteRule = deleteRule;
			ReferencedColumns = new List<string>();
		}

		public string ReferencedOwner { get; private set; }
		public string ReferencedTable { get; private set; }
		public IList<string> ReferencedColumns { get; private set; }

		/// <summary>
		/// NO ACTION, CASCADE or SET NULL.
		/// </summary>
		public string DeleteRule { get; private set; }

		protected override string Body
		{
			get
			{
				return "FOREIGN KEY (" + QuoteList(Columns) + ") REFERENCES " + DbObjects.DbObject.BuildName(ReferencedOwner, ReferencedTable)
					+ " (" + QuoteList(ReferencedColumns) + ")" + (DeleteRule == "NO ACTION" || DeleteRule == null ? string.Empty : " ON DELETE " + DeleteRule);
			}
		}

		internal override OracleConstraint Clone()
		{
			OracleForeignKey copy = (OracleForeignKey)base.Clone();
			copy.ReferencedColumns = new List<string>(ReferencedColumns);
			return copy;
		}
	}

	/// <summary>
	/// A table: its columns (ALL_TAB_COLUMNS) and constraints (ALL_CONSTRAINTS, ALL_CONS_COLUMNS).
	/// </summary>
	public class OracleTable : OracleDbObject, IDbTable
	{
		private List<OracleColumn> columns = new List<OracleColumn>();
		private List<IOracleConstraint> constraints = new List<IOracleConstraint>();
		private List<OracleTrigger> triggers = new List<OracleTrigger>();

		public OracleTable(IDataConnectionSupport connectionSupport, string owner, string name)
			: base(connectionSupport, owner, name, "Table", "TABLE")
		{
		}

		public IList<OracleColumn> Columns
		{
			get { return columns; }
		}

		IEnumerable<IDbColumn> IDbTable.Columns
		{
			get { return columns; }
		}

		public IEnumerable<IOracleConstraint> Constraints
		{
			get { return constraints; }
		}

		public string Tablespace { get; private set; }

		/// <summary>
		/// The triggers on the table (ALL_TRIGGERS), not described.
		/// </summary>
		public System.Collections.IEnumerable Triggers
		{
			get { return triggers; }
		}

		protected override void DoDescribe()
		{
			columns = ReadColumns(this);
			Tablespace = null;
			Query("SELECT TABLESPACE_NAME FROM ALL_TABLES WHERE OWNER = :p0 AND TABLE_NAME = :p1", reader => Tablespace = ReadText(reader, "TABLESPACE_NAME"), Owner, Name);
			Dictionary<string, OracleConstraint> byName = new Dictionary<string, OracleConstraint>();
			Query(@"SELECT c.CONSTRAINT_NAME, c.CONSTRAINT_TYPE, c.SEARCH_CONDITION, c.STATUS, c.DELETE_RULE, c.GENERATED, r.OWNER R_OWNER, r.TABLE_NAME R_TABLE, c.R_CONSTRAINT_NAME
FROM ALL_CONSTRAINTS c LEFT JOIN ALL_CONSTRAINTS r ON r.OWNER = c.R_OWNER AND r.CONSTRAINT_NAME = c.R_CONSTRAINT_NAME
WHERE c.OWNER = :p0 AND c.TABLE_NAME = :p1 ORDER BY DECODE(c.CONSTRAINT_TYPE, 'P', 1, 'U', 2, 'C', 3, 4), c.CONSTRAINT_NAME", reader =>
			{
				string name = ReadText(reader, "CONSTRAINT_NAME"), condition = ReadText(reader, "SEARCH_CONDITION");
				bool enabled = ReadText(reader, "STATUS") == "ENABLED";
				switch (ReadText(reader, "CONSTRAINT_TYPE"))
				{
					case "P":
						byName[name] = new OraclePrimaryKey(name, enabled);
						break;
					case "U":
						byName[name] = new OracleUniqueKey(name, enabled);
						break;
					case "R":
						OracleForeignKey key = new OracleForeignKey(name, enabled, ReadText(reader, "R_OWNER"), ReadText(reader, "R_TABLE"), ReadText(reader, "DELETE_RULE"));
						Query("SELECT COLUMN_NAME FROM ALL_CONS_COLUMNS WHERE OWNER = :p0 AND CONSTRAINT_NAME = :p1 ORDER BY POSITION", column => key.ReferencedColumns.Add(ReadText(column, "COLUMN_NAME")), ReadText(reader, "R_OWNER"), ReadText(reader, "R_CONSTRAINT_NAME"));
						byName[name] = key;
						break;
					case "C":
						// The NOT NULL checks the server makes are stated by the columns themselves.
						if (!(ReadText(reader, "GENERATED") == "GENERATED NAME" && condition != null && condition.EndsWith("IS NOT NULL", StringComparison.OrdinalIgnoreCase)))
							byName[name] = new OracleCheckConstraint(name, enabled, condition);
						break;
				}
			}, Owner, Name);
			Query("SELECT CONSTRAINT_NAME, COLUMN_NAME FROM ALL_CONS_COLUMNS WHERE OWNER = :p0 AND TABLE_NAME = :p1 ORDER BY CONSTRAINT_NAME, POSITION", reader =>
			{
				OracleConstraint constraint;
				if (byName.TryGetValue(ReadText(reader, "CONSTRAINT_NAME"), out constraint))
					constraint.Columns.Add(ReadText(reader, "COLUMN_NAME"));
			}, Owner, Name);
			constraints = byName.Values.Cast<IOracleConstraint>().ToList();
			List<OracleTrigger> tableTriggers = new List<OracleTrigger>();
			Query("SELECT OWNER, TRIGGER_NAME FROM ALL_TRIGGERS WHERE TABLE_OWNER = :p0 AND TABLE_NAME = :p1 ORDER BY TRIGGER_NAME",
				reader => tableTriggers.Add(new OracleTrigger(ConnectionSupport, ReadText(reader, "OWNER"), ReadText(reader, "TRIGGER_NAME"))), Owner, Name);
			triggers = tableTriggers;
		}

		internal static List<OracleColumn> ReadColumns(DbObject owner)
		{
			List<OracleColumn> columns = new List<OracleColumn>();
			owner.Query(@"SELECT COLUMN_NAME, DATA_TYPE, DATA_TYPE_OWNER, DATA_LENGTH, DATA_PRECISION, DATA_SCALE, NULLABLE, DATA_DEFAULT, CHAR_LENGTH, CHAR_USED
FROM ALL_TAB_COLUMNS WHERE OWNER = :p0 AND TABLE_NAME = :p1 ORDER BY COLUMN_ID", reader =>
			{
				string typeName = ReadText(reader, "DATA_TYPE"), typeOwner = ReadText(reader, "DATA_TYPE_OWNER");
				bool characters = ReadText(reader, "CHAR_USED") == "C";
				int? length = characters ? ReadNumber(reader, "CHAR_LENGTH") : ReadNumber(reader, "DATA_LENGTH");
				OracleColumnType type = new OracleColumnType(typeOwner != null ? typeOwner + "." + typeName : typeName, length, ReadNumber(reader, "DATA_PRECISION"), ReadNumber(reader, "DATA_SCALE"), characters);
				string defaultValue = ReadText(reader, "DATA_DEFAULT");
				columns.Add(new OracleColumn(ReadText(reader, "COLUMN_NAME"), type, ReadText(reader, "NULLABLE") != "N", defaultValue != null ? defaultValue.Trim() : null));
			}, owner.Owner, owner.Name);
			return columns;
		}

		/// <summary>
		/// A copy of the described table, whose constraints can be changed without changing this one.
		/// </summary>
		public object CloneTo(object target)
		{
			OracleTable copy = (OracleTable)MemberwiseClone();
			copy.columns = new List<OracleColumn>(columns);
			copy.constraints = constraints.Select(c => (IOracleConstraint)((OracleConstraint)c).Clone()).ToList();
			return copy;
		}

		/// <summary>
		/// The statements that enable or disable the other table's constraints as this one's are
		/// (no other difference is scripted); the table is named with its schema when the options'
		/// UseSchemaNamePrefix says so.
		/// </summary>
		public string GetAlterText(IDbTable target, Devart.Shell.IOptionGroup options)
		{
			string name = options.GetValue<bool>("UseSchemaNamePrefix") ? FullName : QuoteName(Name);
			StringBuilder text = new StringBuilder();
			foreach (IOracleConstraint constraint in constraints)
			{
				IOracleConstraint other = ((OracleTable)target).Constraints.FirstOrDefault(c => c.Name == constraint.Name);
				if (other != null && other.Enabled != constraint.Enabled)
					text.Append("ALTER TABLE ").Append(name).Append(constraint.Enabled ? " ENABLE" : " DISABLE").Append(" CONSTRAINT ").Append(QuoteName(constraint.Name)).Append(";\n");
			}
			return text.ToString();
		}

		protected override string BuildDdl()
		{
			StringBuilder ddl = new StringBuilder();
			ddl.Append("CREATE TABLE ").Append(ScriptName).Append(" (\n");
			List<string> lines = columns.Select(c => "  " + QuoteName(c.Name) + " " + (string)c.DataType + (c.DefaultValue != null ? " DEFAULT " + c.DefaultValue : string.Empty) + (c.Nullable ? string.Empty : " NOT NULL")).ToList();
			lines.AddRange(constraints.Select(c => "  " + c.GetDefinition()));
			ddl.Append(string.Join(",\n", lines)).Append("\n)");
			if (Tablespace != null)
				ddl.Append("\nTABLESPACE ").Append(QuoteName(Tablespace));
			return ddl.Append(";\n").ToString();
		}
	}

	/// <summary>
	/// A column, index or constraint of a table, which is described, scripted and shown in the
	/// Database Explorer through its table.
	/// </summary>
	public class OracleTableChild : OracleDbObject
	{
		private readonly OracleTable table;

		public OracleTableChild(OracleTable table, string name, string objectType)
			: base(table.ConnectionSupport, table.Owner, name, objectType, table.ServerObjectType)
		{
			this.table = table;
		}

		public override IDbObject OwnerObject
		{
			get { return table; }
		}

		public override string GetPath()
		{
			return table.GetPath();
		}

		protected override void DoDescribe()
		{
			table.Describe();
		}

		protected override string BuildDdl()
		{
			return table.GetDdlText(null);
		}
	}

	/// <summary>
	/// A view: its columns and query (ALL_VIEWS).
	/// </summary>
	public class OracleView : OracleDbObject
	{
		private List<OracleColumn> columns = new List<OracleColumn>();

		public OracleView(IDataConnectionSupport connectionSupport, string owner, string name)
			: base(connectionSupport, owner, name, "View", "VIEW")
		{
		}

		public IList<OracleColumn> Columns
		{
			get { return columns; }
		}

		public string Text { get; private set; }

		protected override void DoDescribe()
		{
			columns = OracleTable.ReadColumns(this);
			Text = null;
			Query("SELECT TEXT FROM ALL_VIEWS WHERE OWNER = :p0 AND VIEW_NAME = :p1", reader => Text = DbObject.ReadText(reader, "TEXT"), Owner, Name);
		}

		protected override string BuildDdl()
		{
			return "CREATE OR REPLACE VIEW " + ScriptName + (columns.Count > 0 ? " (" + QuoteList(columns.Select(c => c.Name)) + ")" : string.Empty) + " AS\n" + (Text ?? string.Empty).TrimEnd() + ";\n";
		}
	}

	/// <summary>
	/// A materialized view: its query and refresh (ALL_MVIEWS).
	/// </summary>
	public class OracleMaterializedView : OracleDbObject
	{
		public OracleMaterializedView(IDataConnectionSupport connectionSupport, string owner, string name)
			: base(connectionSupport, owner, name, "MaterializedView", "MATERIALIZED VIEW")
		{
		}

		public string QueryText { get; private set; }
		public string RefreshMode { get; private set; }
		public string RefreshMethod { get; private set; }
		public string BuildMode { get; private set; }

		protected override void DoDescribe()
		{
			QueryText = null;
			Query("SELECT QUERY, REFRESH_MODE, REFRESH_METHOD, BUILD_MODE FROM ALL_MVIEWS WHERE OWNER = :p0 AND MVIEW_NAME = :p1", reader =>
			{
				QueryText = ReadText(reader, "QUERY");
				RefreshMode = ReadText(reader, "REFRESH_MODE");
				RefreshMethod = ReadText(reader, "REFRESH_METHOD");
				BuildMode = ReadText(reader, "BUILD_MODE");
			}, Owner, Name);
		}

		protected override string BuildDdl()
		{
			return "CREATE MATERIALIZED VIEW " + ScriptName + "\nBUILD " + BuildMode + "\nREFRESH " + RefreshMethod + " ON " + RefreshMode + "\nAS\n" + (QueryText ?? string.Empty).TrimEnd() + ";\n";
		}
	}
}

namespace Devart.DbForge.DbObjects
{
	/// <summary>
	/// An object whose DDL is the source text the server keeps, as it was written.
	/// </summary>
	public abstract class DbSourceObject : Oracle.OracleDbObject
	{
		protected DbSourceObject(IDataConnectionSupport connectionSupport, string owner, string name, string objectType, string serverObjectType)
			: base(connectionSupport, owner, name, objectType, serverObjectType)
		{
		}
	}
}
