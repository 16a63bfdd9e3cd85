using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Devart.DbForge.Data;
using Devart.Shell;

namespace Devart.DbForge.Common
{
	/// <summary>
	/// What a backup scripts: the objects of a schema (Database) on a connection (all of them, or
	/// those in Objects), with the options of a data option group, into a file.
	/// </summary>
	public class BackupTemplate
	{
		public IDataConnectionSupport ConnectionSupport { get; set; }
		public string Database { get; set; }

		/// <summary>
		/// The objects of the schema to script; null for all.
		/// </summary>
		public IList<IDbObject> Objects { get; set; }
		public IOptionGroup Options { get; set; }
		public string FileName { get; set; }
	}

	/// <summary>
	/// The objects whose DDL a backup writes, by schema, type and name, in the order their types are
	/// created (users first, bodies and indexes with their objects).
	/// </summary>
	public class DdlGenerator
	{
		private static readonly string[] typeOrder =
		{
			"User", "Sequence", "ObjectType", "ArrayType", "TableType", "Table", "View", "MaterializedView", "Function", "Procedure",
			"Package", "Trigger", "Synonym"
		};

		private readonly List<Tuple<string, string, string>> objects = new List<Tuple<string, string, string>>();

		public void AddObjectInfo(string database, string objectType, string[] names)
		{
			foreach (string name in names)
				objects.Add(Tuple.Create(database, objectType, name));
		}

		/// <summary>
		/// Whether objects of the model's type are scripted on their own.
		/// </summary>
		internal static bool IsScripted(string objectType)
		{
			return typeOrder.Contains(objectType);
		}

		/// <summary>
		/// The objects as (schema, type, name), in the order they are scripted.
		/// </summary>
		internal IEnumerable<Tuple<string, string, string>> Objects
		{
			get { return objects.Where(o => IsScripted(o.Item2)).OrderBy(o => Array.IndexOf(typeOrder, o.Item2)); }
		}
	}

	public class ObjectDdlGeneratedEventArgs : EventArgs
	{
		public ObjectDdlGeneratedEventArgs(string objectType)
		{
			ObjectType = objectType;
		}

		/// <summary>
		/// The model's type of the object scripted, or "UseStatement" for the statement that makes its
		/// schema the current one.
		/// </summary>
		public string ObjectType { get; private set; }
	}

	/// <summary>
	/// A table whose rows a backup writes.
	/// </summary>
	public class BackupReaderItem
	{
		public BackupReaderItem(IDbTable table)
		{
			Table = table;
		}

		public IDbTable Table { get; private set; }
	}

	/// <summary>
	/// The text of a table's rows, written out as one block.
	/// </summary>
	public class CharList
	{
		private readonly StringBuilder text = new StringBuilder();

		public int Length
		{
			get { return text.Length; }
		}

		public void Append(string value)
		{
			text.Append(value);
		}

		public void Clear()
		{
			text.Clear();
		}

		public override string ToString()
		{
			return text.ToString();
		}
	}

	/// <summary>
	/// A BFILE value: the directory object and the file name it points at.
	/// </summary>
	public class BFileName
	{
		public BFileName(Devart.Data.Oracle.OracleBFile file)
		{
			DirectoryName = file.DirectoryName;
			FileName = file.FileName;
		}

		public string DirectoryName { get; private set; }
		public string FileName { get; private set; }

		public override string ToString()
		{
			return string.Format("BFILENAME('{0}', '{1}')", DirectoryName.Replace("'", "''"), FileName.Replace("'", "''"));
		}
	}

	/// <summary>
	/// Writes a script that makes a schema's objects again and fills its tables: the DDL of the
	/// objects (the model's scripts), then each table's rows as INSERT statements. A provider's
	/// backup says how values are read and what is written around a table's rows.
	/// Options read: IncludeUseDatabase (ALTER SESSION SET CURRENT_SCHEMA first), UseSchemaNamePrefix
	/// (tables named with their schema), FormatDdlText, IncludeColumnNames (INSERTs name the
	/// columns), InsertCommit and InsertCommitAfter (a COMMIT after that many rows, and after each
	/// table), ErrorHandlingMode (Skip: an object or table that fails is left out and the error kept
	/// and shown after the export; Abort: the backup stops).
	/// </summary>
	public abstract class Backup
	{
		/// <summary>
		/// The size a table's block of rows reaches before it is written out.
		/// </summary>
		private const long BlockSize = 1 << 20;

		private readonly Guid providerId;
		private readonly List<string> errors = new List<string>();
		private TextWriter writer;
		protected List<Func<DbDataReader, int, object>> retrieveDataMethods = new List<Func<DbDataReader, int, object>>();
		protected List<bool> isVarLengthColumn = new List<bool>();
		protected long currentBufferSize;

		protected Backup(Guid providerId)
		{
			this.providerId = providerId;
		}

		public BackupTemplate BackupTemplate { get; set; }
		protected DdlGenerator DdlGenerator { get; private set; }

		protected ISchemaObjectNameConverter NameConverter
		{
			get { return ServiceManager.GetContainer(providerId).Resolve<ISchemaObjectNameConverter>(); }
		}

		/// <summary>
		/// Writes the script.
		/// </summary>
		public void Run()
		{
			errors.Clear();
			IDataConnectionSupport connection = BackupTemplate.ConnectionSupport;
			using (writer = new StreamWriter(BackupTemplate.FileName, false, new UTF8Encoding(false)))
			{
				InitializeDdlGenerator();
				WriteBackupBuffer(DbForgeUtils.GenerateScriptHeader(connection, true), false);
				if (BackupTemplate.Options.GetValue<bool>("IncludeUseDatabase"))
				{
					WriteBackupBuffer(Environment.NewLine + "ALTER SESSION SET CURRENT_SCHEMA = " + NameConverter.Validate(BackupTemplate.Database, ValidateOptions.WithQuoting) + ";" + Environment.NewLine, false);
					OnObjectDdlGenerated(new ObjectDdlGeneratedEventArgs("UseStatement"));
				}
				List<IDbTable> tables = new List<IDbTable>();
				foreach (Tuple<string, string, string> info in DdlGenerator.Objects)
				{
					string name = NameConverter.Build(new[] { info.Item1, info.Item3 });
					Guard(name, () =>
					{
						IDbObject dbObject = connection.CreateObjectByType(name, true, false, true, null, new[] { info.Item2 }) as IDbObject;
						if (dbObject == null)
							return;
						WriteOutputBuffer(Environment.NewLine + dbObject.GetDdlText(BackupTemplate.Options), BackupTemplate.Options.GetValue<bool>("FormatDdlText"));
						OnObjectDdlGenerated(new ObjectDdlGeneratedEventArgs(dbObject.ObjectType));
						if (dbObject is IDbTable)
							tables.Add((IDbTable)dbObject);
					});
				}
				foreach (IDbTable table in tables)
					Guard(table.FullName, () => WriteTableData(table));
				PostBackup();
			}
			writer = null;
		}

		/// <summary>
		/// Writes the script of the schema's objects (all of them when objects is null) into the file,
		/// then shows what failed and where the script is.
		/// </summary>
		public void Export(IDataConnectionSupport connectionSupport, string database, IList<IDbObject> objects, IOptionGroup options, string fileName, IWin32Window owner)
		{
			BackupTemplate = new BackupTemplate { ConnectionSupport = connectionSupport, Database = database, Objects = objects, Options = options, FileName = fileName };
			ServiceManager.Wait.Start();
			try
			{
				Run();
			}
			finally
			{
				ServiceManager.Wait.Stop();
			}
			if (errors.Count > 0)
				ServiceManager.Messages.ShowWarning(owner, string.Join(Environment.NewLine, errors));
			ServiceManager.Messages.ShowMessage(owner, string.Format("The schema {0} is exported to {1}.", database, fileName));
		}

		/// <summary>
		/// Runs a step of an object; its error is kept and the backup goes on, unless errors abort it.
		/// </summary>
		private void Guard(string name, Action step)
		{
			try
			{
				step();
			}
			catch (Exception ex) when (!(ex is IOException) && (ErrorHandlingMode)BackupTemplate.Options.GetValue("ErrorHandlingMode") == ErrorHandlingMode.Skip)
			{
				errors.Add(name + ": " + ex.Message);
			}
		}

		/// <summary>
		/// Adds the objects of the template: those chosen, else every object of the schema.
		/// </summary>
		protected virtual void InitializeDdlGenerator()
		{
			DdlGenerator = new DdlGenerator();
			if (BackupTemplate.Objects != null)
			{
				foreach (IDbObject dbObject in BackupTemplate.Objects)
					DdlGenerator.AddObjectInfo(BackupTemplate.Database, dbObject.ObjectType, new[] { dbObject.Name });
				return;
			}
			QueryHelper.Query(BackupTemplate.ConnectionSupport, "SELECT OBJECT_NAME, OBJECT_TYPE FROM ALL_OBJECTS WHERE OWNER = :p0 ORDER BY OBJECT_NAME", reader =>
			{
				IDbObject dbObject = DbObjects.DbObjectManager.CreateObject(BackupTemplate.ConnectionSupport, BackupTemplate.Database, reader.GetString(0), reader.GetString(1));
				if (dbObject != null)
					DdlGenerator.AddObjectInfo(BackupTemplate.Database, dbObject.ObjectType, new[] { dbObject.Name });
			}, BackupTemplate.Database);
		}

		protected virtual void OnObjectDdlGenerated(ObjectDdlGeneratedEventArgs e)
		{
		}

		/// <summary>
		/// Before a table's rows are read.
		/// </summary>
		protected virtual void PrepareForTable(BackupReaderItem item)
		{
		}

		/// <summary>
		/// Writes the block of a table's rows (all of them, or those left when it grew too big).
		/// </summary>
		protected virtual void FinishTableDataBlock(CharList stackItem)
		{
			WriteOutputBuffer(stackItem.ToString());
			stackItem.Clear();
		}

		/// <summary>
		/// After the last table.
		/// </summary>
		protected virtual void PostBackup()
		{
		}

		/// <summary>
		/// The value of a column of the reader's row, as the provider reads it.
		/// </summary>
		protected virtual object RetrieveProviderSpecificValue(IList<IDbColumn> supportedColumns, DbDataReader reader, int i)
		{
			return reader.GetValue(i);
		}

		/// <summary>
		/// The bytes a row of these columns takes at least; the values of variable length add theirs.
		/// </summary>
		protected virtual long AnalyzeRowSize(IList<IDbColumn> supportedColumns)
		{
			return 0;
		}

		/// <summary>
		/// Stops reading a table's rows.
		/// </summary>
		protected virtual void AbortReader(IDataReader reader, IDbCommandExtension command)
		{
			reader.Close();
		}

		protected object RetrieveAsString(DbDataReader reader, int i)
		{
			string text = Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
			currentBufferSize += text.Length * 2;
			return text;
		}

		protected object RetrieveAsBinGetVal(DbDataReader reader, int i)
		{
			byte[] bytes = (byte[])reader.GetValue(i);
			currentBufferSize += bytes.Length;
			return bytes;
		}

		/// <summary>
		/// Writes the text into the script, formatted as SQL when format is set.
		/// </summary>
		protected void WriteOutputBuffer(string text, bool format = false)
		{
			writer.Write(format ? ServiceManager.GetContainer(providerId).ResolveDbLanguage().CreateFormatter().FormatText(text) : text);
		}

		protected void WriteBackupBuffer(string text, bool format)
		{
			WriteOutputBuffer(text, format);
		}

		/// <summary>
		/// The table's rows as INSERT statements, written in blocks.
		/// </summary>
		private void WriteTableData(IDbTable table)
		{
			BackupReaderItem item = new BackupReaderItem(table);
			// The readers of the columns are chosen anew for each table's column list.
			retrieveDataMethods.Clear();
			PrepareForTable(item);
			IOptionGroup options = BackupTemplate.Options;
			IList<IDbColumn> columns = table.Columns.ToList();
			string name = options.GetValue<bool>("UseSchemaNamePrefix") ? table.FullName : NameConverter.Validate(table.Name, ValidateOptions.WithQuoting);
			string insert = "INSERT INTO " + name + (options.GetValue<bool>("IncludeColumnNames") ? " (" + string.Join(", ", columns.Select(c => NameConverter.Validate(c.Name, ValidateOptions.WithQuoting))) + ")" : string.Empty) + " VALUES (";
			int commitAfter = options.GetValue<bool>("InsertCommit") ? options.GetValue<int>("InsertCommitAfter") : 0;
			CharList block = new CharList();
			long rowSize = AnalyzeRowSize(columns);
			int rows = 0;
			using (IDbCommandExtension command = BackupTemplate.ConnectionSupport.CreateCommand("SELECT " + string.Join(", ", columns.Select(c => NameConverter.Validate(c.Name, ValidateOptions.WithQuoting))) + " FROM " + table.FullName))
			{
				DbDataReader reader = (DbDataReader)command.ExecuteReader();
				try
				{
					block.Append(Environment.NewLine);
					while (reader.Read())
					{
						currentBufferSize += rowSize;
						block.Append(insert + string.Join(", ", columns.Select((c, i) => Literal(c, RetrieveProviderSpecificValue(columns, reader, i)))) + ");" + Environment.NewLine);
						if (commitAfter > 0 && ++rows % commitAfter == 0)
							block.Append("COMMIT;" + Environment.NewLine);
						if (currentBufferSize >= BlockSize)
						{
							WriteOutputBuffer(block.ToString());
							block.Clear();
							currentBufferSize = 0;
						}
					}
					if (commitAfter > 0 && rows % commitAfter != 0)
						block.Append("COMMIT;" + Environment.NewLine);
				}
				catch
				{
					AbortReader(reader, command);
					throw;
				}
				finally
				{
					reader.Dispose();
					currentBufferSize = 0;
				}
			}
			FinishTableDataBlock(block);
		}

		/// <summary>
		/// A value as a SQL literal: numbers of a numeric column as they are, text quoted, dates by
		/// TO_DATE, bytes by HEXTORAW.
		/// </summary>
		private static string Literal(IDbColumn column, object value)
		{
			if (value == null || value is DBNull)
				return "NULL";
			if (column.DataType.IsNumeric)
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			if (value is DateTime)
				return "TO_DATE('" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "', 'YYYY-MM-DD HH24:MI:SS')";
			if (value is byte[])
				return "HEXTORAW('" + BitConverter.ToString((byte[])value).Replace("-", string.Empty) + "')";
			if (value is BFileName)
				return value.ToString();
			return "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
		}
	}
}
