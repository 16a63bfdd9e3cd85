/*
 * Drives a compile-manager view for database program objects: it keeps two DataTables bound to the
 * view's grids, one for items that need action and one for items that don't. Loading, fixing,
 * scripting and CSV export run as background tasks through a task runner that ChangeLink creates.
 * ChangeLink must be called first, because every operation reaches the runner through the Manager
 * property, which throws while none is set. RunTask allows one task at a time and sends results,
 * errors and completion back to the UI synchronization context. During a fix the runner calls
 * Visit with progress for each item, and Visit updates the matching row's Result and Exception
 * cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Compile.Items;
using App.Operations;
using CompileManager;
using Devart.DbForge;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using ObjectFiltering;
using Visiting;
namespace CompileObjectsView {
internal class CompileObjectsPresenter : IObjectVisitor {
	private DatabaseTaskRunner manager;
	private CompileManagerView view;
	/// <summary>
	/// The task started by the last RunTask call. It is kept after it completes so that IsBusy can
	/// check IsCompleted.
	/// </summary>
	private Task currentTask;
	/// <summary>
	/// A new source is created for each RunTask call. The last continuation of that task disposes
	/// it and sets it to null, so the field is null between operations.
	/// </summary>
	private CancellationTokenSource cancellationSource;
	/// <summary>
	/// Holds the runner's primary items, with a check box and a result column. Fix, script and
	/// export act only on the checked rows of this table.
	/// </summary>
	private DataTable actionRequiredTable = new System.Data.DataTable("dtActionRequired");
	private DataTable noActionRequiredTable = new System.Data.DataTable("dtNoActionRequired");
	/// <summary>
	/// Keyed by column name, because ApplyColumnCaptions receives it once the tables are bound.
	/// </summary>
	private Dictionary<string, string> columnCaptions = new System.Collections.Generic.Dictionary<System.String, System.String> {
		{
			"Checked",
			Devart.DbForge.Oracle.OracleCompileManagerSR.ColumnChecked
		},
		{
			"Type",
			Devart.DbForge.Oracle.OracleCompileManagerSR.ColumnType
		},
		{
			"Name",
			Devart.DbForge.Oracle.OracleCompileManagerSR.ColumnName
		},
		{
			"Owner",
			Devart.DbForge.Oracle.OracleCompileManagerSR.ColumnOwner
		},
		{
			"IndexType",
			Devart.DbForge.Oracle.OracleCompileManagerSR.ColumnCompiled
		},
		{
			"Result",
			Devart.DbForge.Oracle.OracleCompileManagerSR.ColumnResult
		}
	};
	/// <summary>
	/// These are the same seven type strings that the switches in GetObjectTypeImageIndex and
	/// GetObjectTypeDisplayName accept. Any other string makes both methods throw
	/// ArgumentException.
	/// </summary>
	public static string[] ObjectTypeNames = new System.String[] {
		"FUNCTION",
		"PROCEDURE",
		"TRIGGER",
		"PACKAGE",
		"PACKAGE BODY",
		"TYPE",
		"TYPE BODY"
	};
	[MethodImpl(MethodImplOptions.NoInlining)]
	public CompileObjectsPresenter(CompileManagerView view) {
		Devart.Guard.ArgumentNotNull<CompileManagerView>(view, "view");
		this.view = view;
		this.InitializeTables();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsBusy() {
		return this.currentTask != null && this.currentTask.IsCompleted == false;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int ActionRequiredCount() {
		return this.actionRequiredTable.Rows.Count;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int NoActionRequiredCount() {
		return this.noActionRequiredTable.Rows.Count;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int CheckedCount() {
		return this.GetCheckedItems().Count;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public IObjectFilter CurrentLink() {
		return Manager.Provider;
	}
	private DatabaseTaskRunner Manager {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			// Throws until ChangeLink has assigned a runner. RefreshObjects and FixObjects hit
			// this through ClearErrors before any task starts.
			Devart.Guard.ArgumentNotNull<DatabaseTaskRunner>(this.manager, "manager");
			return this.manager;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ChangeLink(IObjectFilter link, IErrorProvider errorProvider) {
		Devart.Guard.ArgumentNotNull<IObjectFilter>(link, "link");
		// Stops any running task and clears the old runner's errors before that runner is disposed
		// and replaced.
		this.CancelOperation();
		if (this.manager != null) {
			ClearErrors();
			Devart.DbForge.ObjectExtensions.TryDispose(this.manager);
		}
		this.manager = new DatabaseTaskRunner(link);
		// The presenter registers itself as the visitor, so the new runner reports per-item
		// results back through Visit.
		this.manager.Listener = this;
		this.manager.ErrorProvider = errorProvider;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SelectObjectRow(CompileItem item) {
		if (this.view == null || this.view.IsDisposed) {
			return;
		} //if..
		// Rows are matched by reference to the stored CompileItem, and the first match is selected
		// by its index in the table.
		for (int index = 0; index < this.actionRequiredTable.Rows.Count; index++) {
			if (this.actionRequiredTable.Rows[index]["CompileObjectInstance"] == (object) item) {
				this.view.SelectRow2(index);
				return;
			} //if..
		} //for..
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshObjects() {
		this.ClearErrors();
		// LoadObjects runs in the background. FillTables runs on the UI thread only if loading ran
		// to completion, and OnRefreshFinished runs however the task ended.
		this.RunTask(this.LoadObjects, this.FillTables, this.OnRefreshFinished);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetAllChecked(bool isChecked) {
		foreach (DataRow row in this.actionRequiredTable.Rows) {
			row["Checked"] = isChecked;
		} //foreach..
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ExportToCsv() {
		// Runs on the calling thread before any task starts. If the dialog is cancelled, the
		// OperationCanceledException reaches the caller and no export task is created.
		string fileName = this.AskCsvFileName();
		this.RunTask(
			delegate() {
				this.ValidateLicense();
				// The token is read inside the task, after RunTask has created the source for this
				// run.
				this.Manager.RunNamedOperation(fileName, this.cancellationSource.Token);
			});
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FixObjects() {
		IList<CompileItem> itemsToFix = this.GetCheckedItems();
		this.ClearErrors();
		// Checked rows are shown as InProgress and all other rows are reset to None. Exceptions
		// from an earlier run are cleared, so only this run's results remain when Visit updates
		// the rows.
		foreach (DataRow row in this.actionRequiredTable.Rows) {
			row["Result"] = (itemsToFix.Contains<object>(row["CompileObjectInstance"]) ? OperationStatus.InProgress : OperationStatus.None);
			row["Exception"] = null;
		} //foreach..
		this.RunTask(
			delegate() {
				this.ValidateLicense();
				// itemsToFix was captured on the UI thread before the task started, so check
				// changes made while the task runs don't affect it.
				this.Manager.RunListOperation(itemsToFix, this.cancellationSource.Token);
			}, 
			null, 
			this.OnFixFinished);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OpenScript() {
		IList<CompileItem> itemsToScript = this.GetCheckedItems();
		string script = string.Empty;
		this.RunTask(
			delegate(){
				this.ValidateLicense();
				script = this.Manager.RunQueryOperation(itemsToScript, this.cancellationSource.Token);
			}, 
			delegate(Task t){
				// Opens the script in the SQL document service registered under the provider's
				// container key, using the provider's data connection.
				ServiceManager.Container[this.Manager.Provider.GetContainerKey()].Resolve<IOpenSqlDocumentProvider>(new object[0]).OpenSqlDocument(script, this.Manager.Provider.DataConnection(), null);
			}, 
			null);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CopyScript() {
		IList<CompileItem> itemsToScript = this.GetCheckedItems();
		string script = string.Empty;
		this.RunTask(
			delegate(){
				this.ValidateLicense();
				script = this.Manager.RunQueryOperation(itemsToScript, this.cancellationSource.Token);
			}, 
			delegate(Task t){
				// Runs only if script generation ran to completion, so a failed or cancelled run
				// leaves the clipboard unchanged.
				MiscUtils.SetDataToClipboard(script, DataFormats.Text);
			}, 
			null);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CancelOperation() {
		// Only signals the token. The running operation stops only when it observes the token.
		if (this.IsBusy()) {
			this.cancellationSource.Cancel();
		} //if..
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetData() {
		this.actionRequiredTable.Clear();
		this.noActionRequiredTable.Clear();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetObjectTypeImageIndex(string objectType, bool showOverlay) {
		string imageType = string.Empty;
		// Maps each type to an image name, for example "PACKAGE BODY" to "PackageBody" and "TYPE"
		// to "ObjectType".
		switch (objectType) {
			case "FUNCTION":
				imageType = "Function";
				break;
			case "PROCEDURE":
				imageType = "Procedure";
				break;
			case "TRIGGER":
				imageType = "Trigger";
				break;
			case "PACKAGE":
				imageType = "Package";
				break;
			case "PACKAGE BODY":
				imageType = "PackageBody";
				break;
			case "TYPE":
				imageType = "ObjectType";
				break;
			case "TYPE BODY":
				imageType = "TypeBody";
				break;
			default:
				throw new ArgumentException(objectType);
		} //Select..
		// The second argument is 57 when an overlay is wanted and -1 otherwise.
		return ServiceManager.Images.GetImageIndex(DbForgeUtils.GetImageByType(imageType), (showOverlay ? 57 : -1));
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetObjectTypeDisplayName(string objectType) {
		switch (objectType) {
			case "FUNCTION":
				return GlossaryRes.Functions;
			case "PROCEDURE":
				return GlossaryRes.Procedures;
			case "TRIGGER":
				return GlossaryRes.Triggers;
			case "PACKAGE":
				return GlossaryRes.Packages;
			case "PACKAGE BODY":
				return GlossaryRes.PackageBodies;
			case "TYPE":
				return GlossaryRes.Types;
			case "TYPE BODY":
				return GlossaryRes.TypeBodies;
			default:
				throw new ArgumentException(objectType);
		} //Select..
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ShowViewReady() {
		if (this.view == null || this.view.IsDisposed) {
			return;
		} //if..
		this.view.ShowReady();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ShowViewDefault() {
		if (this.view == null || this.view.IsDisposed) {
			return;
		} //if..
		this.view.ShowDefault();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UncheckViewRow(int rowIndex) {
		if (this.view == null || this.view.IsDisposed) {
			return;
		} //if..
		this.view.UncheckRow(rowIndex);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private IList<CompileItem> GetCheckedItems() {
		IList<CompileItem> items = new System.Collections.Generic.List<CompileItem>();
		foreach (DataRow row in this.actionRequiredTable.Rows) {
			// The cast assumes every row's Checked cell holds a bool. FillTable writes false into
			// each new row, so it is never DBNull.
			if ((bool) (row["Checked"])) {
				items.Add((CompileItem) (row["CompileObjectInstance"]));
			} //if..
		} //foreach..
		return items;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RunTask(Action action = null, Action<Task> successAction = null, Action<Task> finishAction = null) {
		// Only one task may run at a time. A call while busy throws instead of replacing
		// currentTask and cancellationSource.
		if (this.IsBusy()) {
			throw new System.InvalidOperationException("Is busy");
		} //if..
		this.cancellationSource = new System.Threading.CancellationTokenSource();
		// An absent action is replaced by an empty one, so the continuations still run.
		this.currentTask = new System.Threading.Tasks.Task(action ?? delegate() {
		});
		if (successAction != null) {
			// Every continuation uses the synchronization context current at this call, so RunTask
			// must be called from the UI thread. This continuation is bound to the token, so after
			// Cancel it does not run.
			this.currentTask.ContinueWith(successAction, this.cancellationSource.Token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
		} //if..
		this.currentTask.ContinueWith(
			delegate(Task t) {
				// Handle marks every inner exception as handled after reporting it. This keeps the
				// faulted task's exception from being unobserved.
				t.Exception.Handle(
					delegate(Exception exception) {
						this.ReportException(exception);
						return true;
					});
			}, 
			this.cancellationSource.Token, 
			TaskContinuationOptions.OnlyOnFaulted, 
			TaskScheduler.FromCurrentSynchronizationContext());
		if (finishAction != null) {
			// Not bound to the token, so it runs on success, fault or cancellation. It is used to
			// reset the view state.
			this.currentTask.ContinueWith(finishAction, TaskScheduler.FromCurrentSynchronizationContext());
		} //if..
		// Registered last, so it disposes the source after the other continuations have been
		// scheduled. A later RunTask creates a fresh one.
		this.currentTask.ContinueWith(
			delegate(Task t) {
				if (this.cancellationSource != null) {
					this.cancellationSource.Dispose();
					this.cancellationSource = null;
				} //if..
			}, 
			TaskScheduler.FromCurrentSynchronizationContext());
		this.currentTask.Start();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ReportException(Exception exception) {
		AggregateException aggregateException = exception as AggregateException;
		if (aggregateException == null) {
			// If there is no error provider, or the error service doesn't treat the exception as a
			// message exception, it goes to the general thread-safe handler instead of the error
			// list.
			if ((this.Manager.ErrorProvider == null) || ServiceManager.GetService<IErrorReportService>().IsMessageException(this, exception) == false) {
				ServiceManager.HandleExceptionThreadSafe(this, exception);
				return;
			} //if..
			// ReportException can run off the UI thread, so adding to the error provider is
			// marshalled when required.
			if (ServiceManager.SyncInvoke.InvokeRequired) {
				ServiceManager.SyncInvoke.Invoke(new Action(delegate() {
					this.Manager.ErrorProvider.AddError(ErrorCategory.Error, exception.Message, null, null);
				}), null);
			} else {
				this.Manager.ErrorProvider.AddError(ErrorCategory.Error, exception.Message, null, null);
			} //if..
			return;
		} //if..
		// Flattens nested AggregateExceptions by recursing until only plain exceptions are
		// reported.
		foreach (Exception innerException in aggregateException.InnerExceptions) {
			this.ReportException(innerException);
		} //foreach..
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void FillTable(DataTable table, IEnumerable<CompileItem> items) {
		table.Clear();
		foreach (CompileItem item in items) {
			DataRow row = table.NewRow();
			// The column checks let one method fill both tables. The no-action table has no
			// Checked or Result column, so those cells are skipped there.
			if (table.Columns.Contains("Checked")) {
				row["Checked"] = false;
			} //if..
			row["Type"] = item.Type;
			row["Name"] = item.Name;
			row["Owner"] = item.Schema;
			// The item's Status goes into the column named IndexType.
			row["IndexType"] = item.Status;
			if (table.Columns.Contains("Result")) {
				row["Result"] = OperationStatus.None;
			} //if..
			if (table.Columns.Contains("CompileObjectInstance")) {
				row["CompileObjectInstance"] = item;
			} //if..
			table.Rows.Add(row);
		} //foreach..
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InitializeTables() {
		this.actionRequiredTable.Columns.Add(new System.Data.DataColumn("Checked", typeof (bool)));
		this.actionRequiredTable.Columns.Add(new System.Data.DataColumn("Type", typeof (string)));
		this.actionRequiredTable.Columns.Add(new System.Data.DataColumn("Name", typeof (string)));
		this.actionRequiredTable.Columns.Add(new System.Data.DataColumn("Owner", typeof (string)));
		this.actionRequiredTable.Columns.Add(new System.Data.DataColumn("IndexType", typeof (string)));
		this.actionRequiredTable.Columns.Add(new System.Data.DataColumn("Result", typeof (Devart.DbForge.OperationStatus)));
		this.actionRequiredTable.Columns.Add(new System.Data.DataColumn("Exception", typeof (System.Exception)));
		this.actionRequiredTable.Columns.Add(new System.Data.DataColumn("CompileObjectInstance", typeof (CompileItem)));
		this.noActionRequiredTable.Columns.Add(new System.Data.DataColumn("Type", typeof (string)));
		this.noActionRequiredTable.Columns.Add(new System.Data.DataColumn("Name", typeof (string)));
		this.noActionRequiredTable.Columns.Add(new System.Data.DataColumn("Owner", typeof (string)));
		this.noActionRequiredTable.Columns.Add(new System.Data.DataColumn("IndexType", typeof (string)));
		this.noActionRequiredTable.Columns.Add(new System.Data.DataColumn("CompileObjectInstance", typeof (CompileItem)));
		// Columns must exist before binding, so the grids and captions see the full schema.
		this.view.BindGrids(this.actionRequiredTable, this.noActionRequiredTable);
		this.view.ApplyColumnCaptions(this.columnCaptions);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private string AskCsvFileName() {
		string directory = RegUtils.GetDocumentDirectoryFromRegistry();
		// The invariant culture keeps the stamp in ASCII digits as year, month, day, then hour and
		// minute after a space, whatever the user's locale.
		string fileName = string.Format("{0} {1}", "Compile", System.DateTime.Now.ToString("yyyyMMdd' 'HHmm", System.Globalization.CultureInfo.InvariantCulture));
		fileName = FileUtils.ValidateDocumentName(fileName) + ".csv";
		using (SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog()) {
			dialog.InitialDirectory = directory;
			dialog.FileName = fileName;
			dialog.Filter = GlossaryRes.CsvFileFilter;
			dialog.FilterIndex = 0;
			dialog.OverwritePrompt = true;
			if (dialog.ShowDialog(this.view) == System.Windows.Forms.DialogResult.OK) {
				return dialog.FileName;
			} else {
				throw new System.OperationCanceledException();
			} //if..
		} //using..
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ValidateLicense() {
		ILaysenseInfo licenseInfo = ServiceManager.Shell.ProductInfo as ILaysenseInfo;
		if (licenseInfo != null) {
			// Called inside each background task before the runner's operation, so an exception
			// thrown here faults the task and is routed through ReportException.
			licenseInfo.ValidateLaysense(10);
		} //if..
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ClearErrors() {
		if (this.Manager.ErrorProvider != null) {
			ServiceManager.ErrorList.RemoveErrors(this.Manager.ErrorProvider);
		} //if..
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Visit(CompileTaskInfo taskInfo) {
		// Rows are matched by reference to the item of the task info. Only the first matching row
		// is updated, and the method then returns.
		for (int index = 0; index < this.actionRequiredTable.Rows.Count; index++) {
			DataRow row = this.actionRequiredTable.Rows[index];
			if (row["CompileObjectInstance"] == (object) taskInfo.GetCompileItem()) {
				OperationStatus? status = default(OperationStatus?);
				// Maps runner codes to row states: None to InProgress, Valid to Success, Failed to
				// Error and Invalid to Warning. Any other code throws.
				switch (taskInfo.GetResultCode()) {
					case CompileResultCode.None:
						status = OperationStatus.InProgress;
						break;
					case CompileResultCode.Valid:
						status = OperationStatus.Success;
						break;
					case CompileResultCode.Failed:
						status = OperationStatus.Error;
						break;
					case CompileResultCode.Invalid:
						status = OperationStatus.Warning;
						break;
					default:
						throw new NotImplementedException(taskInfo.GetResultCode().ToString());
				} //Select..
				if (status.HasValue) {
					// Visit is called by the runner, so row edits are marshalled synchronously
					// through SyncInvoke before the loop returns.
					ServiceManager.SyncInvoke.Invoke(new MethodInvoker(
						delegate() {
							row["Result"] = status.Value;
							if (status.Value == OperationStatus.Error) {
								row["Exception"] = taskInfo.GetError();
								// An error that was already reported is stored on the row but is
								// not added to the error list a second time.
								if (taskInfo.IsErrorReported() == false) {
									if ((this.Manager.ErrorProvider != null) && (ServiceManager.GetService<IErrorReportService>().IsMessageException(this, taskInfo.GetError()) == true)) {
										this.Manager.ErrorProvider.AddError(ErrorCategory.Error, taskInfo.GetError().Message, null, taskInfo.GetCompileItem());
									} else {
										ServiceManager.HandleException(this, taskInfo.GetError());
									} //if..
								} //if..
							} //if..
							if (taskInfo.GetResultCode() == CompileResultCode.Valid) {
								// Passes the row's index in the table. A successfully compiled
								// object is unchecked, so a repeated fix skips it.
								this.UncheckViewRow(index);
							} //if..
						}), 
						null);
					return;
				} //if..
			} //if..
		} //for..
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void LoadObjects() {
		this.Manager.RunSimpleOperation(this.cancellationSource.Token);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void FillTables(Task task) {
		// Called as the refresh success continuation on the UI thread, so the bound tables are
		// rebuilt there. Each FillTable clears its table first.
		this.FillTable(this.actionRequiredTable, this.Manager.ItemSet.PrimaryItems());
		this.FillTable(this.noActionRequiredTable, this.Manager.ItemSet.SecondaryItems());
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnRefreshFinished(Task task) {
		this.ShowViewReady();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnFixFinished(Task task) {
		// Runs after a fix has ended, whether it succeeded, failed or was cancelled.
		this.ShowViewDefault();
	}
} //CompileObjectsPresenter..
}
