/*
 * Writes the rows of the context's current item set to a CSV file. There is one column per
 * CompileItem property that carries a StringResourceAttribute, and each column is headed by that
 * attribute's text.
 */
using System;
using System.Threading;
using System.Linq;
using System.IO;

using App.Compile.Items;
using App.Context;
using Devart.Shell;
using Devart.DbForge;
using Devart.DbForge.DataExport;
using Devart.DbForge.DataExport.Csv;

internal class CsvExportTask : ScriptTaskBase
{
	private readonly string fileName;

	public CsvExportTask(OperationContext context, string fileName)
		: base(context)
	{
		this.fileName = fileName;
	}

	#region Protected
	protected override void RunCore(CancellationToken token)
	{
		using (DataSourceReader view = new DataSourceReader(context.ItemSet().GetDataView()))
		{
			CsvExport export = new CsvExport();
			export.DataSource = view;
			export.Columns = CreateExportColumns();
			export.RowExporting += 
				(sender, e) =>
				{
					// Checked once per row: a cancelled token sets the row's action to Cancel
					// instead of throwing.
					if (token.IsCancellationRequested)
						e.Action = RowExportAction.Cancel;
				};

			// FileMode.Create replaces any existing file at fileName.
			using (var stream = new FileStream(this.fileName, FileMode.Create))
				export.Export(stream);
		}
	}
	#endregion

	#region Private
	private DataExportTableMap CreateExportColumns()
	{
		var map = new DataExportTableMap(FileFormats.Csv);
		var properties = typeof(CompileItem).GetProperties();
		for (int i = 0; i < properties.Length; i++)
		{
			// Properties without the attribute are skipped, so they never become columns.
			StringResourceAttribute resource = properties[i].GetCustomAttributes(true).FirstOrDefault(a => a is StringResourceAttribute) as StringResourceAttribute;

			if (resource != null)
				map.Add(
					new DataColumnMapping()
					{
						ExportColumn = true,
						SourceColumnName = properties[i].Name,
						ExportColumnName = resource.GetValue(),
					});
		}
		return map;
	}
	#endregion
}
