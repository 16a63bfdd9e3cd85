/*
 * Holds one database object's schema, name, type and compile status as string properties. Its
 * ObjectKind sits in a private field reached only through the Kind and SetKind methods, so
 * reflection over CompileItem's public properties sees the four strings but not the kind.
 */
using System;


namespace App.Compile.Items
{
	internal class CompileItem
	{
		private ObjectKind kind;

		[Devart.Shell.StringResourceAttribute(typeof(Devart.DbForge.Oracle.OracleCompileManagerSR), "ColumnOwner")]
		[Annotations.Order(30)]
		public string Schema { get; set; }

		[Devart.Shell.StringResourceAttribute(typeof(Devart.DbForge.Oracle.OracleCompileManagerSR), "ColumnName")]
		[Annotations.Order(30)]
		public string Name { get; set; }

		[Devart.Shell.StringResourceAttribute(typeof(Devart.DbForge.Oracle.OracleCompileManagerSR), "ColumnType")]
		[Annotations.Order(19)]
		public string Type { get; set; }

		[Annotations.Order(7)]
		[Devart.Shell.StringResourceAttribute(typeof(Devart.DbForge.Oracle.OracleCompileManagerSR), "ColumnCompiled")]
		public string Status { get; set; }

		public ObjectKind Kind()
		{
			return this.kind;
		}

		public void SetKind(ObjectKind a)
		{
			this.kind = a;
		}
	}
}
