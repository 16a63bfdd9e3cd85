using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace Devart.DbForge.DataExport
{
	public enum FileFormats
	{
		Csv
	}

	public enum RowExportAction
	{
		Export,
		Cancel
	}

	public class RowExportingEventArgs : EventArgs
	{
		/// <summary>
		/// Cancel stops the export before this row.
		/// </summary>
		public RowExportAction Action { get; set; }
	}

	/// <summary>
	/// A column of the source and its heading in the exported file.
	/// </summary>
	public class DataColumnMapping
	{
		public bool ExportColumn { get; set; }
		public string SourceColumnName { get; set; }
		public string ExportColumnName { get; set; }
	}

	public class DataExportTableMap : List<DataColumnMapping>
	{
		public DataExportTableMap(FileFormats format)
		{
		}
	}

	/// <summary>
	/// Reads the rows of a data view.
	/// </summary>
	public class DataSourceReader : IDisposable
	{
		private readonly IDataReader reader;

		public DataSourceReader(DataView view)
		{
			reader = view.ToTable().CreateDataReader();
		}

		public IDataReader Reader
		{
			get { return reader; }
		}

		public void Dispose()
		{
			reader.Dispose();
		}
	}
}

namespace Devart.DbForge.DataExport.Csv
{
	/// <summary>
	/// Writes the mapped columns of the source as comma-separated values, a heading line first.
	/// </summary>
	public class CsvExport
	{
		public DataSourceReader DataSource { get; set; }
		public DataExportTableMap Columns { get; set; }
		public event EventHandler<RowExportingEventArgs> RowExporting;

		private static string Field(object value)
		{
			string text = value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
			return text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
		}

		public void Export(Stream stream)
		{
			List<DataColumnMapping> columns = Columns.FindAll(c => c.ExportColumn);
			StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
			writer.WriteLine(string.Join(",", columns.ConvertAll(c => Field(c.ExportColumnName))));
			IDataReader reader = DataSource.Reader;
			while (reader.Read())
			{
				RowExportingEventArgs e = new RowExportingEventArgs();
				RowExporting?.Invoke(this, e);
				if (e.Action == RowExportAction.Cancel)
					break;
				writer.WriteLine(string.Join(",", columns.ConvertAll(c => Field(reader[c.SourceColumnName]))));
			}
			writer.Flush();
		}
	}
}
