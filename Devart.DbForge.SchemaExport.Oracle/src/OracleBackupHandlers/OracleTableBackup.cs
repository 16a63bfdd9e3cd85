/*
 * Adds Oracle-specific steps to the generic table backup. It can add user DDL, and it can wrap
 * each table's data in ALTER statements that switch foreign keys off and back on when
 * DisableConstraints is set. It can also end the script with a block that resets the session
 * schema. PrepareForTable and FinishTableDataBlock share the fields table and alterSchemaTable:
 * the first builds the clone and writes the ALTER before the data, and the second writes the
 * reverse ALTER after it. AnalyzeRowSize fills isVarLengthColumn, which
 * RetrieveProviderSpecificValue then reads. retrieveDataMethods keeps one read strategy per column
 * index.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

using Devart.DbForge;
using Devart.DbForge.Common;
using Devart.DbForge.Data;
using Devart.DbForge.DbObjectControllers.Oracle;
using Devart.DbForge.DbObjects;
using Devart.DbForge.DbObjects.Oracle;
using Devart.DbForge.Oracle;
using Devart.DbForge.UI;
using Devart.DbForge.Utils;

namespace OracleBackupHandlers
{
	internal class OracleTableBackup: Backup
	{
		public OracleTableBackup(): 
			base(Constants.OracleProviderId)
		{
		}

		/// <summary>
		/// Copy of the current table with its foreign keys disabled. It is only built when
		/// DisableConstraints is on.
		/// </summary>
		OracleTable alterSchemaTable;
		int fetchRows = 0;
		IDbTable table;

		/// <summary>
		/// Set when the base generator emits a "UseStatement" item. PostBackup adds the
		/// schema-reset block only when this is true.
		/// </summary>
		private bool isUseStatementGenerated;

		protected override void OnObjectDdlGenerated(ObjectDdlGeneratedEventArgs e)
		{
			if (e.ObjectType == "UseStatement")
				isUseStatementGenerated = true;

			base.OnObjectDdlGenerated(e);
		}

		protected override void InitializeDdlGenerator()
		{
			base.InitializeDdlGenerator();
			if (BackupTemplate.Options.GetValue<bool>("IncludeUserInfo"))
			{
				// Registers the backup's database under object type "User" so the generator adds
				// user DDL.
				DdlGenerator.AddObjectInfo(string.Empty, "User", new[] { BackupTemplate.Database });
			}
		}

		protected override void FinishTableDataBlock(CharList stackItem)
		{
			base.FinishTableDataBlock(stackItem);
			if (BackupTemplate.Options.GetValue<bool>("DisableConstraints"))
			{
				string schemaName = (BackupTemplate.Options.GetValue<bool>("UseSchemaNamePrefix")) ? table.FullName : NameConverter.Validate(table.Name, ValidateOptions.QuoteAlways);
				// The ALTER direction here is the reverse of the one in PrepareForTable, and it is
				// written after the table's data. Empty text writes nothing.
				string alterTableText = table.GetAlterText(alterSchemaTable, BackupTemplate.Options);
				if (!string.IsNullOrEmpty(alterTableText))
				{
					WriteOutputBuffer(Environment.NewLine);
					WriteOutputBuffer(alterTableText, BackupTemplate.Options.GetValue<bool>("FormatDdlText"));
				}
			}
		}

		protected override void PrepareForTable(BackupReaderItem item)
		{
			base.PrepareForTable(item);
			table = item.Table;
			string schemaName = null;
			if (BackupTemplate.Options.GetValue<bool>("DisableConstraints"))
			{
				// Only foreign keys are disabled on the clone; other constraints keep their state,
				// so the ALTER text touches foreign keys alone.
				alterSchemaTable = (OracleTable)table.CloneTo(null);
				foreach (IOracleConstraint constraint in alterSchemaTable.Constraints)
					if (constraint is OracleForeignKey)
						constraint.Enabled = false;
				schemaName = (BackupTemplate.Options.GetValue<bool>("UseSchemaNamePrefix")) ? table.FullName : NameConverter.Validate(table.Name, ValidateOptions.QuoteAlways);
				// Written before the table's data and preceded by a newline; FormatDdlText decides
				// whether the DDL is formatted.
				string alterTableText = alterSchemaTable.GetAlterText(table, BackupTemplate.Options);
				if (!string.IsNullOrEmpty(alterTableText))
				{
					WriteOutputBuffer(Environment.NewLine);
					WriteOutputBuffer(alterTableText, BackupTemplate.Options.GetValue<bool>("FormatDdlText"));
				}
			}
		}

		protected override void PostBackup()
		{
			base.PostBackup();
			// Needs both the IncludeUseDatabase option and a generated use statement. The block
			// reads the session user from DUAL, sets CURRENT_SCHEMA to it, and ends with the "/"
			// line that runs the PL/SQL block.
			if ((bool)BackupTemplate.Options.GetValue("IncludeUseDatabase") && isUseStatementGenerated)
			{
				WriteBackupBuffer(Environment.NewLine, false);
				WriteBackupBuffer(OracleSR.CommentUse + "DECLARE\r\n" +
					"  p VARCHAR2(255);\r\n" +
					"BEGIN \r\n" +
					"  SELECT USER INTO p FROM DUAL;\r\n" +
					"  EXECUTE IMMEDIATE 'ALTER SESSION SET CURRENT_SCHEMA = ' || p;\r\n" +
					"END;\r\n" +
					"/", false);
			}
		}

		protected override object RetrieveProviderSpecificValue(IList<IDbColumn> supportedColumns, DbDataReader reader, int i)
		{
			// Strategies are added lazily. Add appends at position Count, so the entry lands at
			// index i only when columns are first visited in ascending order.
			if (retrieveDataMethods.Count <= i)
			{
				// Checks run in order. Numeric non-binary, text, string, ROWID and UROWID columns
				// are read as strings. Blob or binary columns other than BFILE are read as binary.
				// BFILE is wrapped in BFileName, and unknown types always yield DBNull. A null
				// entry falls back to GetProviderSpecificValue.
				if (supportedColumns[i].DataType.IsNumeric && !supportedColumns[i].DataType.IsBinary ||
					supportedColumns[i].DataType.IsText || supportedColumns[i].DataType.IsString || supportedColumns[i].DataType.Name == "ROWID" || supportedColumns[i].DataType.Name == "UROWID")
					retrieveDataMethods.Add(RetrieveAsString);
				else if ((supportedColumns[i].DataType.IsBlob || supportedColumns[i].DataType.IsBinary) && supportedColumns[i].DataType.Name != "BFILE")
					retrieveDataMethods.Add(RetrieveAsBinGetVal);
				else if (supportedColumns[i].DataType.Name == "BFILE")
					retrieveDataMethods.Add((locReader, locField) => new BFileName((Devart.Data.Oracle.OracleBFile)locReader.GetProviderSpecificValue(locField)));
				else if (!((OracleColumnType)supportedColumns[i].DataType).IsKnownType) // Value for unknown type can't be read via GetProviderSpecificValue and GetValue
					retrieveDataMethods.Add((locReader, locField) => DBNull.Value);
				else
					retrieveDataMethods.Add(null);
			}

			// A null in a variable-length column still adds 4 bytes to currentBufferSize for its
			// length value.
			if (reader.IsDBNull(i))
			{
				if (isVarLengthColumn[i])
					currentBufferSize += 4; //variable length columnt has length value in buffer
				return DBNull.Value;
			}
			else
			{
				if (retrieveDataMethods[i] != null)
					return retrieveDataMethods[i](reader, i);
				else
					return reader.GetProviderSpecificValue(i);
			}
		}		

		/// <summary>
		/// Estimates bytes per row by summing a size per column type. For example, CHAR(5) gives
		/// 10, NUMBER(10) gives 10*2+4=24, and FLOAT with precision 126 gives (126+2)*2=256. A
		/// missing precision counts as 0, so an unsized NUMBER adds 4.
		/// </summary>
		protected override long AnalyzeRowSize(IList<IDbColumn> supportedColumns)
		{
			long ret = 0;
			isVarLengthColumn.Clear();
			for (int i = 0; i < supportedColumns.Count; i++)
			{
				OracleColumn column = (OracleColumn)supportedColumns[i];
				OracleColumnType dataType = ((OracleColumnType)column.DataType);
				if (dataType.IsKnownType) //for unknown types: raw, object, array values will not retrived
					isVarLengthColumn.Add(false);
				else
				{
					isVarLengthColumn.Add(true);
					// Unknown types get only 4 bytes for the length value and skip the switch.
					ret += 4;
					continue;
				}

				// for other columns it's better not to retrieve fetched rows size in bytes, since its calculation doesn't work
				switch ((string)dataType)
				{
					case "CHAR":
					case "NCHAR":
						ret += dataType.Length * 2;
						break;
					case "NUMBER":
						ret += (dataType.Precision.GetValueOrDefault() * 2 + 4);
						break;
					case "DATE":
						ret += System.Runtime.InteropServices.Marshal.SizeOf(typeof(Devart.Data.Oracle.OracleDate));
						break;
					case "FLOAT":
					case "BINARY_FLOAT":
					case "BINARY_DOUBLE":
						ret += ((dataType.Precision.GetValueOrDefault() + 2) * 2);
						break;
					case "RAW":
						ret += dataType.Length;
						break;
					case "TIMESTAMP":
					case "TIMESTAMP WITH TIME ZONE":
					case "TIMESTAMP WITH LOCAL TIME ZONE":
						ret += System.Runtime.InteropServices.Marshal.SizeOf(typeof(Devart.Data.Oracle.OracleTimeStamp));
						break;
					case "INTERVAL YEAR TO MONTH":
						ret += System.Runtime.InteropServices.Marshal.SizeOf(typeof(Devart.Data.Oracle.OracleIntervalYM));
						break;
					case "INTERVAL DAY TO SECOND":
						ret += System.Runtime.InteropServices.Marshal.SizeOf(typeof(Devart.Data.Oracle.OracleIntervalDS));
						break;
					case "ROWID":
						ret += 20;
						break;
					case "UROWID":
						ret += 4000; //any number enough for buffer
						break;
					case "BFILE":
						ret += 500; //any number enough for buffer
						break;
					default:
						// Unlisted known types are marked variable-length but, unlike unknown
						// types, add no bytes here.
						isVarLengthColumn[i] = true;
						break;
				}
			}
			return ret;
		}

		protected override void AbortReader(IDataReader reader, IDbCommandExtension command)
		{
			// Cancel runs first. The finally block still closes an open reader if Cancel throws,
			// and a reader that is already closed is left alone.
			try
			{
				if (command != null)
					command.Cancel();
			}
			finally
			{
				if (reader != null && !reader.IsClosed)
					reader.Close();
			}
		}
	}
}
