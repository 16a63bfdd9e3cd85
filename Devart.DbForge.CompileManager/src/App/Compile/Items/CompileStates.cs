namespace App.Compile.Items
{
	/// <summary>
	/// Whether an object was listed as valid or invalid, or was sent to the server since.
	/// </summary>
	internal enum ObjectKind
	{
		Valid,
		Invalid,
		StoredInBase
	}

	/// <summary>
	/// The job a task reports on.
	/// </summary>
	internal enum OperationKind
	{
		RunCompile,
		RemoveObjects,
		GetDDLToRemoveObjects,
		GenerateScriptOfObject,
		Compile
	}

	/// <summary>
	/// A task's state (Running, Completed, Canceled) or a compiled item's result: None while pending,
	/// Valid, Invalid (compiled with errors) or Failed (the statement failed).
	/// </summary>
	internal enum CompileResultCode
	{
		None,
		Running,
		Completed,
		Canceled,
		Valid,
		Invalid,
		Failed
	}
}
