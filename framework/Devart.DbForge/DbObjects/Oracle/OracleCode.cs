using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Devart.Shell;
using Devart.Shell.Common.AsyncOperation;

namespace Devart.DbForge.DbObjects.Oracle
{
	/// <summary>
	/// An object whose text the server keeps in ALL_SOURCE: routine, package, trigger, type.
	/// </summary>
	public abstract class OracleSourceObject : DbSourceObject
	{
		private static readonly Regex head = new Regex(@"^\s*(PROCEDURE|FUNCTION|PACKAGE\s+BODY|PACKAGE|TRIGGER|TYPE\s+BODY|TYPE)\s+(""[^""]+""|[\w$#]+)(\s*\.\s*(""[^""]+""|[\w$#]+))?", RegexOptions.IgnoreCase);

		protected OracleSourceObject(IDataConnectionSupport connectionSupport, string owner, string name, string objectType, string serverObjectType)
			: base(connectionSupport, owner, name, objectType, serverObjectType)
		{
		}

		/// <summary>
		/// The text as the server keeps it, from its kind and name on.
		/// </summary>
		public string Source { get; private set; }

		protected override void DoDescribe()
		{
			Source = ReadSource(ServerObjectType);
		}

		/// <summary>
		/// CREATE OR REPLACE and the text, its name as ScriptName gives it.
		/// </summary>
		protected override string BuildDdl()
		{
			if (string.IsNullOrEmpty(Source))
				return string.Empty;
			string text = head.Replace(Source, m => m.Groups[1].Value.ToUpperInvariant() + " " + ScriptName, 1);
			return "CREATE OR REPLACE " + text.TrimEnd() + "\n/\n";
		}
	}

	/// <summary>
	/// A procedure or function: standalone, or a routine of a package (with its overload number).
	/// </summary>
	public class OracleProcedure : OracleSourceObject
	{
		public OracleProcedure(IDataConnectionSupport connectionSupport, string owner, string name, string typeName)
			: base(connectionSupport, owner, name, typeName == "FUNCTION" ? "Function" : "Procedure", typeName)
		{
		}

		internal OracleProcedure(OraclePackage package, string name, string typeName, string overload)
			: base(package.ConnectionSupport, package.Owner, name, typeName == "FUNCTION" ? "Function" : "Procedure", typeName)
		{
			Package = package;
			Overload = overload;
		}

		/// <summary>
		/// The package of a packaged routine; null for a standalone one.
		/// </summary>
		public OraclePackage Package { get; private set; }

		/// <summary>
		/// Which of the package's routines of this name it is ("1", "2", ...); null when the name is
		/// not overloaded.
		/// </summary>
		public string Overload { get; private set; }

		/// <summary>
		/// PROCEDURE or FUNCTION.
		/// </summary>
		public string TypeName
		{
			get { return ServerObjectType; }
		}

		public override IDbObject OwnerObject
		{
			get { return Package; }
		}

		protected override void DoDescribe()
		{
			if (Package == null)
				base.DoDescribe();
		}

		/// <summary>
		/// A packaged routine is scripted with its package.
		/// </summary>
		protected override string BuildDdl()
		{
			return Package != null ? Package.GetDdlText(ScriptOptions) : base.BuildDdl();
		}
	}

	/// <summary>
	/// A package: its specification, its routines (ALL_PROCEDURES, ALL_ARGUMENTS) and its body.
	/// </summary>
	public class OraclePackage : OracleSourceObject
	{
		private List<OracleProcedure> procAndFunc = new List<OracleProcedure>();

		public OraclePackage(IDataConnectionSupport connectionSupport, string owner, string name)
			: base(connectionSupport, owner, name, "Package", "PACKAGE")
		{
		}

		public IEnumerable<OracleProcedure> ProcAndFunc
		{
			get { return procAndFunc; }
		}

		/// <summary>
		/// The body; null while the package has none.
		/// </summary>
		public OraclePackageBody Body { get; private set; }

		protected override void DoDescribe()
		{
			base.DoDescribe();
			List<OracleProcedure> routines = new List<OracleProcedure>();
			Query(@"SELECT p.PROCEDURE_NAME, p.OVERLOAD, (SELECT COUNT(*) FROM ALL_ARGUMENTS a WHERE a.OWNER = p.OWNER AND a.PACKAGE_NAME = p.OBJECT_NAME
AND a.OBJECT_NAME = p.PROCEDURE_NAME AND (a.OVERLOAD = p.OVERLOAD OR a.OVERLOAD IS NULL AND p.OVERLOAD IS NULL) AND a.POSITION = 0) RESULTS
FROM ALL_PROCEDURES p WHERE p.OWNER = :p0 AND p.OBJECT_NAME = :p1 AND p.PROCEDURE_NAME IS NOT NULL ORDER BY p.SUBPROGRAM_ID", reader =>
				routines.Add(new OracleProcedure(this, ReadText(reader, "PROCEDURE_NAME"), ReadNumber(reader, "RESULTS") > 0 ? "FUNCTION" : "PROCEDURE", ReadText(reader, "OVERLOAD"))), Owner, Name);
			procAndFunc = routines;
			Body = null;
			Query("SELECT COUNT(*) BODIES FROM ALL_OBJECTS WHERE OWNER = :p0 AND OBJECT_NAME = :p1 AND OBJECT_TYPE = 'PACKAGE BODY'", reader =>
			{
				if (ReadNumber(reader, "BODIES") > 0)
					Body = new OraclePackageBody(this);
			}, Owner, Name);
		}

		/// <summary>
		/// The specification, then the body.
		/// </summary>
		protected override string BuildDdl()
		{
			return base.BuildDdl() + (Body != null ? "\n" + Body.GetDdlText(ScriptOptions) : string.Empty);
		}
	}

	public class OraclePackageBody : OracleSourceObject
	{
		private OraclePackage package;

		public OraclePackageBody(IDataConnectionSupport connectionSupport, string owner, string name)
			: base(connectionSupport, owner, name, "PackageBody", "PACKAGE BODY")
		{
		}

		internal OraclePackageBody(OraclePackage package)
			: this(package.ConnectionSupport, package.Owner, package.Name)
		{
			this.package = package;
		}

		public OraclePackage Package
		{
			get { return package ?? (package = new OraclePackage(ConnectionSupport, Owner, Name)); }
		}
	}

	/// <summary>
	/// A trigger: its state (ALL_TRIGGERS) and its text.
	/// </summary>
	public class OracleTrigger : OracleSourceObject
	{
		public OracleTrigger(IDataConnectionSupport connectionSupport, string owner, string name)
			: base(connectionSupport, owner, name, "Trigger", "TRIGGER")
		{
		}

		public bool Enabled { get; private set; }

		protected override void DoDescribe()
		{
			base.DoDescribe();
			Query("SELECT STATUS FROM ALL_TRIGGERS WHERE OWNER = :p0 AND TRIGGER_NAME = :p1", reader =>
			{
				Enabled = ReadText(reader, "STATUS") == "ENABLED";
			}, Owner, Name);
		}

		protected override string BuildDdl()
		{
			return base.BuildDdl() + (Enabled ? string.Empty : "ALTER TRIGGER " + ScriptName + " DISABLE;\n");
		}
	}

	/// <summary>
	/// An object type: its specification and its body.
	/// </summary>
	public class OracleObjectType : OracleSourceObject
	{
		public OracleObjectType(IDataConnectionSupport connectionSupport, string owner, string name)
			: base(connectionSupport, owner, name, "ObjectType", "TYPE")
		{
		}

		/// <summary>
		/// The body; null while the type has none.
		/// </summary>
		public OracleTypeBody Body { get; private set; }

		protected override void DoDescribe()
		{
			base.DoDescribe();
			Body = null;
			Query("SELECT COUNT(*) BODIES FROM ALL_OBJECTS WHERE OWNER = :p0 AND OBJECT_NAME = :p1 AND OBJECT_TYPE = 'TYPE BODY'", reader =>
			{
				if (ReadNumber(reader, "BODIES") > 0)
					Body = new OracleTypeBody(ConnectionSupport, Owner, Name);
			}, Owner, Name);
		}

		protected override string BuildDdl()
		{
			return base.BuildDdl() + (Body != null ? "\n" + Body.GetDdlText(ScriptOptions) : string.Empty);
		}
	}

	public class OracleTypeBody : OracleSourceObject
	{
		public OracleTypeBody(IDataConnectionSupport connectionSupport, string owner, string name)
			: base(connectionSupport, owner, name, "TypeBody", "TYPE BODY")
		{
		}
	}

	/// <summary>
	/// A collection type (ALL_COLL_TYPES): a VARRAY or a nested table of its element type.
	/// </summary>
	public abstract class OracleCollectionType : OracleDbObject
	{
		protected OracleCollectionType(IDataConnectionSupport connectionSupport, string owner, string name, string objectType)
			: base(connectionSupport, owner, name, objectType, "TYPE")
		{
		}

		public OracleColumnType ElementType { get; private set; }
		public int? UpperBound { get; private set; }

		protected override void DoDescribe()
		{
			Query("SELECT UPPER_BOUND, ELEM_TYPE_OWNER, ELEM_TYPE_NAME, LENGTH, PRECISION, SCALE FROM ALL_COLL_TYPES WHERE OWNER = :p0 AND TYPE_NAME = :p1", reader =>
			{
				string owner = ReadText(reader, "ELEM_TYPE_OWNER"), name = ReadText(reader, "ELEM_TYPE_NAME");
				ElementType = new OracleColumnType(owner != null ? BuildName(owner, name) : name, ReadNumber(reader, "LENGTH"), ReadNumber(reader, "PRECISION"), ReadNumber(reader, "SCALE"), false);
				UpperBound = ReadNumber(reader, "UPPER_BOUND");
			}, Owner, Name);
		}

		protected abstract string Collection { get; }

		protected override string BuildDdl()
		{
			return "CREATE OR REPLACE TYPE " + ScriptName + " AS " + Collection + " OF " + (ElementType != null ? (string)ElementType : string.Empty) + ";\n/\n";
		}
	}

	public class OracleArrayType : OracleCollectionType
	{
		public OracleArrayType(IDataConnectionSupport connectionSupport, string owner, string name)
			: base(connectionSupport, owner, name, "ArrayType")
		{
		}

		protected override string Collection
		{
			get { return "VARRAY(" + UpperBound + ")"; }
		}
	}

	public class OracleTableType : OracleCollectionType
	{
		public OracleTableType(IDataConnectionSupport connectionSupport, string owner, string name)
			: base(connectionSupport, owner, name, "TableType")
		{
		}

		protected override string Collection
		{
			get { return "TABLE"; }
		}
	}

	/// <summary>
	/// A sequence (ALL_SEQUENCES); it starts with the next number the server would give.
	/// </summary>
	public class OracleSequence : OracleDbObject
	{
		public OracleSequence(IDataConnectionSupport connectionSupport, string owner, string name)
			: base(connectionSupport, owner, name, "Sequence", "SEQUENCE")
		{
		}

		public decimal MinValue { get; private set; }
		public decimal MaxValue { get; private set; }
		public decimal IncrementBy { get; private set; }
		public decimal LastNumber { get; private set; }
		public decimal CacheSize { get; private set; }
		public bool Cycle { get; private set; }
		public bool Order { get; private set; }

		protected override void DoDescribe()
		{
			Query("SELECT MIN_VALUE, MAX_VALUE, INCREMENT_BY, CYCLE_FLAG, ORDER_FLAG, CACHE_SIZE, LAST_NUMBER FROM ALL_SEQUENCES WHERE SEQUENCE_OWNER = :p0 AND SEQUENCE_NAME = :p1", reader =>
			{
				MinValue = Convert.ToDecimal(reader["MIN_VALUE"]);
				MaxValue = Convert.ToDecimal(reader["MAX_VALUE"]);
				IncrementBy = Convert.ToDecimal(reader["INCREMENT_BY"]);
				LastNumber = Convert.ToDecimal(reader["LAST_NUMBER"]);
				CacheSize = Convert.ToDecimal(reader["CACHE_SIZE"]);
				Cycle = ReadText(reader, "CYCLE_FLAG") == "Y";
				Order = ReadText(reader, "ORDER_FLAG") == "Y";
			}, Owner, Name);
		}

		protected override string BuildDdl()
		{
			return string.Format("CREATE SEQUENCE {0}\n  MINVALUE {1}\n  MAXVALUE {2}\n  INCREMENT BY {3}\n  START WITH {4}\n  {5}\n  {6}\n  {7};\n",
				ScriptName, MinValue, MaxValue, IncrementBy, LastNumber, CacheSize > 0 ? "CACHE " + CacheSize : "NOCACHE", Order ? "ORDER" : "NOORDER", Cycle ? "CYCLE" : "NOCYCLE");
		}
	}

	/// <summary>
	/// A synonym (ALL_SYNONYMS); PUBLIC owns the public ones.
	/// </summary>
	public class OracleSynonym : OracleDbObject
	{
		public OracleSynonym(IDataConnectionSupport connectionSupport, string owner, string name)
			: base(connectionSupport, owner, name, "Synonym", "SYNONYM")
		{
		}

		public string TargetOwner { get; private set; }
		public string TargetName { get; private set; }
		public string DbLink { get; private set; }

		protected override void DoDescribe()
		{
			Query("SELECT TABLE_OWNER, TABLE_NAME, DB_LINK FROM ALL_SYNONYMS WHERE OWNER = :p0 AND SYNONYM_NAME = :p1", reader =>
			{
				TargetOwner = ReadText(reader, "TABLE_OWNER");
				TargetName = ReadText(reader, "TABLE_NAME");
				DbLink = ReadText(reader, "DB_LINK");
			}, Owner, Name);
		}

		protected override string BuildDdl()
		{
			string target = BuildName(TargetOwner, TargetName) + (DbLink != null ? "@" + DbLink : string.Empty);
			return Owner == "PUBLIC"
				? "CREATE OR REPLACE PUBLIC SYNONYM " + QuoteName(Name) + " FOR " + target + ";\n"
				: "CREATE OR REPLACE SYNONYM " + ScriptName + " FOR " + target + ";\n";
		}
	}

	/// <summary>
	/// A schema: the objects it owns.
	/// </summary>
	public class OracleSchema : DbObject, IContainerObject, IDatabase
	{
		public OracleSchema(IDataConnectionSupport connectionSupport, string name)
			: base(connectionSupport, name, name, "Database", "USER")
		{
		}

		protected override void DoDescribe()
		{
		}

		protected override string BuildDdl()
		{
			return string.Empty;
		}

		public IList CreateChildren(IList list, object filter, bool ignoreFilter, SchemaType schemaType, IAsyncOperation operation)
		{
			Query("SELECT OBJECT_NAME, OBJECT_TYPE FROM ALL_OBJECTS WHERE OWNER = :p0 ORDER BY OBJECT_TYPE, OBJECT_NAME", reader =>
			{
				if (operation != null && operation.CancelRequested)
					throw new OperationCanceledException();
				IDbObject child = DbObjectManager.CreateObject(ConnectionSupport, Name, ReadText(reader, "OBJECT_NAME"), ReadText(reader, "OBJECT_TYPE"));
				if (child != null)
					list.Add(child);
			}, Name);
			return list;
		}
	}

	/// <summary>
	/// The model's class of each server type.
	/// </summary>
	internal static class OracleObjectFactory
	{
		public static IDbObject Create(IDataConnectionSupport connection, string owner, string name, string objectType)
		{
			switch (objectType)
			{
				case "TABLE": return new OracleTable(connection, owner, name);
				case "VIEW": return new OracleView(connection, owner, name);
				case "MATERIALIZED VIEW": return new OracleMaterializedView(connection, owner, name);
				case "PROCEDURE":
				case "FUNCTION": return new OracleProcedure(connection, owner, name, objectType);
				case "PACKAGE": return new OraclePackage(connection, owner, name);
				case "PACKAGE BODY": return new OraclePackageBody(connection, owner, name);
				case "TRIGGER": return new OracleTrigger(connection, owner, name);
				case "TYPE BODY": return new OracleTypeBody(connection, owner, name);
				case "SEQUENCE": return new OracleSequence(connection, owner, name);
				case "SYNONYM": return new OracleSynonym(connection, owner, name);
				case "TYPE": return CreateType(connection, owner, name);
				default: return null;
			}
		}

		/// <summary>
		/// An object type, or the VARRAY or nested table that ALL_COLL_TYPES says it is.
		/// </summary>
		private static IDbObject CreateType(IDataConnectionSupport connection, string owner, string name)
		{
			string collection = null;
			QueryHelper.Query(connection, "SELECT COLL_TYPE FROM ALL_COLL_TYPES WHERE OWNER = :p0 AND TYPE_NAME = :p1", reader => collection = reader.GetString(0), owner, name);
			if (collection == null)
				return new OracleObjectType(connection, owner, name);
			return collection == "TABLE" ? (IDbObject)new OracleTableType(connection, owner, name) : new OracleArrayType(connection, owner, name);
		}
	}
}
