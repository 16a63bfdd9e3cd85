/*
 * Builds one script from a connection header, two line breaks and the generated SQL of each item.
 * Each statement ends with a semicolon and a line break.
 */
using System.Threading;
using System.Collections.Generic;
using System.Text;

using App.Compile.Items;
using App.Context;
using Devart.DbForge;

internal class ScriptGenerationTask : ScriptTaskBase
{
	private SqlGenerator scriptGenerator = new SqlGenerator();
	private readonly IList<CompileItem> toScript;
	private string script;

	#region Constructors
	public ScriptGenerationTask(OperationContext context, IList<CompileItem> toScript)
		: base(context)
	{
		this.toScript = toScript;
	}
	#endregion

	#region Properties
	public string Script()
	{
		return this.script;
	}
	#endregion
	
	#region Protected
	protected override void RunCore(CancellationToken token)
	{
		StringBuilder builder = new StringBuilder(DbForgeUtils.GenerateScriptHeader(this.context.DatabaseProvider().DataConnection(), false));
		builder.AppendLine().AppendLine();
		foreach (CompileItem item in this.toScript)
		{
			token.ThrowIfCancellationRequested();
			builder.Append(this.scriptGenerator.GenerateSetSql(item)).AppendLine(";");
		}
		// Script returns null until a run completes; a cancellation throws before this assignment.
		this.script = builder.ToString();
	}
	#endregion
}
