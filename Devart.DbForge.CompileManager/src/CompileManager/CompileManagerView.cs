/*
 * Shows schema objects for a chosen connection, schemas and object types in two grids: rows
 * needing action can be checked and then compiled, scripted or exported, and the rest are shown
 * read-only. A CompileObjectsPresenter created in the constructor holds the rows, counts and busy
 * flag and runs the load, compile, script and export work. The view calls it from SetState and
 * from button handlers, and it offers public and internal methods such as BindGrids, UncheckRow
 * and ShowReady to code outside the class. Page changes of the tab control are allowed only while
 * SetState runs, and the current ViewState is kept in a field that SetState writes last. Changes
 * to the connection, schema or type combos rebuild a filter and restart the load, except while the
 * view is Initializing, which SetConnection uses while it fills those combos.
 */
using Devart.DbForge;
using Devart.DbForge.Controls;
using Devart.DbForge.Oracle;
using Devart.Shell;
using Devart.Shell.Controls;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CompileManager
{
#pragma warning disable CS0618

  /// <summary>
  /// Panel that lists schema objects needing recompilation in two grids: gcAction holds checkable
  /// rows that need compiling, gcNoAction holds read-only rows that need nothing. All page
  /// switching and button enabling goes through SetState, and the current state is kept in
  /// compileManagerState.
  /// </summary>
  internal class CompileManagerView : ScalableControl, ICommandTarget
  {
    /// <summary>
    /// UI states handled by SetState. Ready and SelectSource are the only states in which the
    /// header (search, refresh, connection and filters) is enabled.
    /// </summary>
    private enum ViewState
    {
      /// <summary>
      /// Grids page. After construction it is entered only through SetConnection, ShowReady or
      /// ShowDefault.
      /// </summary>
      Ready = 0,
      /// <summary>
      /// Page asking for a connection, schemas and object types. It is entered at construction and
      /// whenever a combo change leaves one of the three selections empty.
      /// </summary>
      SelectSource = 1,
      /// <summary>
      /// Set only by SetConnection while it fills the combos. The three combo change handlers
      /// return early in this state.
      /// </summary>
      Initializing = 2,
      /// <summary>
      /// Set when a load starts. If the state is still Refreshing at the first timer tick, it moves
      /// to Waiting.
      /// </summary>
      Refreshing = 3,
      /// <summary>
      /// Shows the wait page, which holds the cancel button.
      /// </summary>
      Waiting = 4,
      /// <summary>
      /// A compile is running. The Compile button acts as Stop, and both the action grid and the
      /// include-all check box refuse changes.
      /// </summary>
      Working = 5
    }

    /// <summary>
    /// Handle returned by DoWhenServiceCreated. Disposing it in Dispose ends the deferred
    /// subscription to the connection service.
    /// </summary>
    private IDisposable oDataConnectionService;
    /// <summary>
    /// Holds the current state. SetState assigns it only after its switch, so code in that switch
    /// still sees the previous value. Until the constructor's first SetState call it keeps the enum
    /// default, Ready.
    /// </summary>
    private ViewState compileManagerState;
    /// <summary>
    /// Created in the constructor before the first SetState call, because SetState reads
    /// ActionRequiredCount from it.
    /// </summary>
    private CompileObjectsView.CompileObjectsPresenter viewModel;
    /// <summary>
    /// Holds both grids, action first. BestFitGrids falls back to it when given null, and
    /// ExpandCollapseGrid counts its visible members to split the height.
    /// </summary>
    private GridControl[] grids;
    /// <summary>
    /// Stays null until SetErrorProvider is called. ApplyFilter hands the value current at that
    /// moment to the presenter.
    /// </summary>
    private IErrorProvider errorProvider;
    /// <summary>
    /// True only while SetState runs. tcMain_SelectedPageChanging cancels every page change made
    /// while it is false.
    /// </summary>
    private bool mbInDispatchNotification;
    /// <summary>
    /// True only while BestFitGrids runs. The two ColumnWidthChanged handlers ignore width changes
    /// made while it is set.
    /// </summary>
    private bool mbInTabChanging;
    /// <summary>
    /// Backing delegate for the ConnectionSelected event. It is invoked through
    /// OnConnectionSelected with this view as sender.
    /// </summary>
    private Action<object, ObjectFiltering.IObjectFilter> connectionSelected;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tlpAction;
    private System.Windows.Forms.Panel pnActionColor;
    private Devart.Shell.Controls.TransparentButton btExpandCollapseAction;
    private DevExpress.XtraEditors.CheckEdit chkIncludeAllAction;
    private DevExpress.XtraEditors.SimpleButton btFix;
    private DevExpress.XtraEditors.DropDownButton btScriptChanges;
    private DevExpress.XtraEditors.SimpleButton btExportToCsv;
    private Devart.Shell.Controls.CustomGridControl gcAction;
    private Devart.Shell.Controls.CheckColumnGridView gvAction;
    private System.Windows.Forms.TableLayoutPanel tlpNoAction;
    private System.Windows.Forms.Panel pnNoActionColor;
    private Devart.Shell.Controls.TransparentButton btExpandCollapseNoAction;
    private DevExpress.XtraEditors.LabelControl lbNoActionRequired;
    private DevExpress.XtraGrid.GridControl gcNoAction;
    private DevExpress.XtraGrid.Views.Grid.GridView gvNoAction;
    private Devart.Shell.Controls.FilterControl fcSearch;
    private System.Windows.Forms.TableLayoutPanel tlpHeader;
    private DevExpress.XtraEditors.SimpleButton btRefresh;
    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riResult;
    private DevExpress.XtraBars.BarManager pbmMain;
    private DevExpress.XtraBars.PopupMenu cpScriptChanges;
    private DevExpress.XtraBars.BarButtonItem pbtScriptToQuery;
    private DevExpress.XtraBars.BarButtonItem pbtScriptToClipboard;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    /// <summary>
    /// Its interval is 400 ms in InitializeComponent. It is started only in the Refreshing case,
    /// and SetState stops it on every change.
    /// </summary>
    private System.Windows.Forms.Timer oTimerReferesh;
    private Devart.Shell.Controls.WaitControl wcGrids;
    private DevExpress.XtraEditors.SimpleButton btCancelRefresh;
    private DevExpress.Utils.ToolTipController toolTipController;
    private Devart.DbForge.Controls.ConnectionComboBox cbConnection;
    private Devart.DbForge.Controls.CheckDatabasesComboBox cbDatabases;
    private ObjectTypeSelection.ObjectTypePopupEdit cbObjectTypes;
    private DevExpress.XtraTab.XtraTabControl tcMain;
    private DevExpress.XtraTab.XtraTabPage tpGrids;
    private DevExpress.XtraTab.XtraTabPage tpWait;
    private System.Windows.Forms.TableLayoutPanel tlpWait;
    private System.Windows.Forms.TableLayoutPanel tlpGrids;
    /// <summary>
    /// Placeholder label in row 2 of tlpGrids. It is shown instead of the action grid when that
    /// section is expanded but has no rows.
    /// </summary>
    private DevExpress.XtraEditors.LabelControl lbNoFragmentedIndexesFound;
    private Devart.Shell.Controls.RepositoryItemImageTextEdit riObjectName;
    private DevExpress.Utils.ToolTipController toolTipController1;
    /// <summary>
    /// Page selected in the SelectSource state. Leaving it for a refresh goes straight to the wait
    /// page.
    /// </summary>
    private DevExpress.XtraTab.XtraTabPage tpUnableToCreateLink;
    private DevExpress.XtraEditors.LabelControl lbSelectConnectionAndDatabase;
    /// <summary>
    /// Maps each grid to its expand button. ExpandCollapseGrid stores the section state in the
    /// button's Kind, where Down means expanded and Right means collapsed.
    /// </summary>
    private Dictionary<GridControl, TransparentButton> gridControlTransparentButtons = new Dictionary<GridControl, TransparentButton>();
    /// <summary>
    /// Tells, per grid, whether BestFitGrids may change column widths. It is true after
    /// construction and after each refresh, and false once the user resizes a column in that grid.
    /// </summary>
    private Dictionary<GridControl, bool> allowResizeColumns = new Dictionary<GridControl, bool>();

    #region Methods
    /// <summary>
    /// Order matters: controls first, then text, menu images, grid images and appearance. The
    /// presenter and the lookup tables come next, and SetState and ExpandCollapseGrid run last
    /// because they read the presenter and both dictionaries. The view opens on the select-source
    /// page with the action section marked expanded.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CompileManagerView()
    {
      InitializeComponent();
      InitializeResources();
      InitializeScriptMenu();
      InitializeUI();
      UpdateAppearance();
      // A combo drop-down button is added only when the editor has no buttons, so none of the
      // three editors is left without a way to open its list.
      if (((PopupContainerEdit)this.cbDatabases).Properties.Buttons.Count == 0)
        ((PopupContainerEdit)this.cbDatabases).Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
      if (this.cbConnection.Properties.Buttons.Count == 0)
        this.cbConnection.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
      if (this.cbObjectTypes.Properties.Buttons.Count == 0)
        this.cbObjectTypes.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
      // The presenter receives the fully built view.
      this.viewModel = new CompileObjectsView.CompileObjectsPresenter(this);
      // Filled before the first SetState call, which iterates it through ExpandCollapseGrid and
      // BestFitGrids.
      this.grids = new GridControl[] { this.gcAction, this.gcNoAction };
      this.gridControlTransparentButtons.Add(this.gcAction, this.btExpandCollapseAction);
      this.gridControlTransparentButtons.Add(this.gcNoAction, this.btExpandCollapseNoAction);
      // Both keys must exist, since BestFitGrids and the width handlers index these dictionaries
      // directly. Both grids start with automatic fitting allowed.
      this.allowResizeColumns.Add(this.gcAction, true);
      this.allowResizeColumns.Add(this.gcNoAction, true);
      // Captions come from shared resource classes rather than from InitializeResources.
      this.wcGrids.Text = Devart.DbForge.CommonServicesSR.PleaseWait;
      this.btCancelRefresh.Text = Devart.Shell.GlossaryRes.CancelButtonText;
      this.cbDatabases.AllItemsCheckedText = OracleCompileManagerSR.AllSchemas;
      ((PopupContainerEdit)this.cbDatabases).Properties.NullValuePrompt = OracleCompileManagerSR.SelectSchemas;
      // The page tabs are hidden, so the user cannot pick a page and SetState alone chooses it.
      this.tcMain.ShowTabHeader = DefaultBoolean.False;
      this.chkIncludeAllAction.Properties.AutoWidth = false;
      // The four extra characters widen the caption so the minimum width measured next leaves room
      // for the check and total counters. The second InitializeResources call below restores the
      // caption with its format placeholders.
      this.chkIncludeAllAction.Text += "0000";
      // The width is measured from the padded caption, so later counter updates don't make the
      // header row jump.
      this.chkIncludeAllAction.MinimumSize = new System.Drawing.Size(this.chkIncludeAllAction.CalcBestSize().Width, this.chkIncludeAllAction.Height);
      // Resets the captions changed above, including the padded check box text, once the minimum
      // size has been taken from it.
      InitializeResources();
      // Subscribes to the connection service available now. The subscription below also covers a
      // service created later, and it is undone in Dispose.
      ServiceManager.GetService<IDataConnectionService>().ConnectionRemoved += new ConnectionEventHandler(this.DataConnectionService_ConnectionRemoved);
      this.oDataConnectionService = ServiceManager.DoWhenServiceCreated<IDataConnectionService>(new Action<IDataConnectionService>(this.SubscribeConnectionService), new Action<IDataConnectionService>(this.UnsubscribeConnectionService));
      // Opens on the page that asks for a connection, schemas and object types.
      this.SetState(ViewState.SelectSource);
      // Marks the action section expanded. No rows are bound yet, so the grid itself stays hidden.
      this.ExpandCollapseGrid(this.gcAction, true);
    }

    /// <summary>
    /// Returns the presenter created in the constructor.
    /// </summary>
    public CompileObjectsView.CompileObjectsPresenter GetModel()
    {
      return viewModel;
    }

    public IErrorProvider GetErrorProvider()
    {
      return errorProvider;
    }

    /// <summary>
    /// Affects only filters applied afterwards, because ApplyFilter reads the provider when it
    /// passes a filter to the presenter.
    /// </summary>
    public void SetErrorProvider(IErrorProvider errorProvider)
    {
      this.errorProvider = errorProvider;
    }

    private bool GetInDispatchNotification()
    {
      return mbInDispatchNotification;
    }

    private void SetInDispatchNotification(bool value)
    {
      mbInDispatchNotification = value;
    }

    private bool GetInTabChanging()
    {
      return mbInTabChanging;
    }

    private void SetInTabChanging(bool value)
    {
      mbInTabChanging = value;
    }

    /// <summary>
    /// Goes by the displayed text rather than the edit value, so an empty caption counts as no
    /// connection.
    /// </summary>
    private bool HasConnection()
    {
      return !String.IsNullOrEmpty(this.cbConnection.Text);
    }

    private bool HasSchemas()
    {
      return !String.IsNullOrEmpty(this.cbDatabases.Text);
    }

    /// <summary>
    /// Like HasConnection and HasSchemas, this treats an empty caption as nothing selected.
    /// </summary>
    private bool HasObjectTypes()
    {
      return !String.IsNullOrEmpty(this.cbObjectTypes.Text);
    }

    /// <summary>
    /// All three selections must be non-empty. The combo handlers use this to choose Refreshing or
    /// SelectSource, and SetState uses it to enable Reanalyze.
    /// </summary>
    private bool CanAnalyze()
    {
      return HasConnection() && HasSchemas() && HasObjectTypes();
    }

    /// <summary>
    /// filter.DataConnection() is used twice: its DataConnection selects the combo entry, and the
    /// object itself becomes the schema combo's connection support. If filling the combos throws,
    /// the finally block still leaves Initializing, but the exception then skips ApplyFilter and
    /// the refresh.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetConnection(ObjectFiltering.IObjectFilter filter)
    {
      // Initializing makes the connection, schema and type change handlers return early. Filling
      // the combos here therefore does not start a refresh of its own.
      SetState(ViewState.Initializing);
      try
      {
        this.cbConnection.InitializeConnections();
        this.cbConnection.EditValue = filter.DataConnection().DataConnection;
        this.cbDatabases.ConnectionSupport = filter.DataConnection();
      }
      finally
      {
        // Leaves Initializing before ApplyFilter so the filter and the refresh below run with the
        // event guards lifted.
        SetState(ViewState.Ready);
      }
      ApplyFilter(filter);
      // Refreshing starts loading the objects for the filter just applied.
      SetState(ViewState.Refreshing);
    }

    /// <summary>
    /// Returns to the grids page. The Ready case recomputes the include-all box and counters,
    /// expands the action section, collapses the no-action section and refits columns. When the
    /// previous state was Working, it also repaints the check states.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowReady()
    {
      SetState(ViewState.Ready);
    }

    /// <summary>
    /// Has the same effect as ShowReady.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowDefault()
    {
      SetState(ViewState.Ready);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UncheckRow(int index)
    {
      // The index is converted to a row handle because it may differ from the handle once the rows
      // are sorted or filtered.
      int r = this.gvAction.GetRowHandle(index);
      this.gvAction.SetCellCheckState(this.gvAction.Columns["Checked"], r, CheckState.Unchecked);
      this.gvAction.FocusedRowHandle = r;
    }

    /// <summary>
    /// Both tables must provide the field names looked up here: Checked, Owner, Name, Type,
    /// IndexType, Result, CompileObjectInstance and Exception, though the no-action table needs no
    /// Checked, Result or Exception. Columns are configured after binding because they are found by
    /// field name in the bound data.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void BindGrids(DataTable tlst, DataTable dbtlst)
    {
      this.gcAction.DataSource = tlst;
      this.gcNoAction.DataSource = dbtlst;

      var checkedColumn = this.gvAction.Columns["Checked"];

      this.gvAction.AddCheckColumn(checkedColumn);

      var editCheckedColumn = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      // Posting the editor on every click commits the check at once. That raises CellValueChanged,
      // which keeps the counters in step without waiting for the cell to lose focus.
      editCheckedColumn.EditValueChanged += (s, args) => this.gvAction.PostEditor();
      checkedColumn.ColumnEdit = editCheckedColumn;
      // The check column has a fixed width of 20. ApplyColumnCaptions skips it for the same
      // reason.
      checkedColumn.MaxWidth = checkedColumn.MinWidth = 20;

      var actionName = this.gvAction.Columns["Name"];
      var noActionName = this.gvNoAction.Columns["Name"];
      // Both grids share one repository item, so the Name cells of either grid get their icon from
      // riObjectName_IconSelection.
      var repoObjName = this.riObjectName;
      noActionName.ColumnEdit = repoObjName;
      actionName.ColumnEdit = repoObjName;

      // Visible order in the action grid: check, owner, name, type, index type, result.
      this.gvAction.Columns["Checked"].VisibleIndex = 0;
      this.gvAction.Columns["Owner"].VisibleIndex = 1;
      this.gvAction.Columns["Name"].VisibleIndex = 2;
      this.gvAction.Columns["Type"].VisibleIndex = 3;
      this.gvAction.Columns["IndexType"].VisibleIndex = 4;
      this.gvAction.Columns["Result"].VisibleIndex = 5;
      // These columns carry the compiled object and the compile error for code such as the error
      // tooltip. They are hidden from view.
      this.gvAction.Columns["CompileObjectInstance"].VisibleIndex = this.gvAction.Columns["Exception"].VisibleIndex = -1;
      // Result is drawn by riResult, whose items map the values 0 to 4 to images set in
      // InitializeUI. Filtering on this column is turned off.
      this.gvAction.Columns["Result"].ColumnEdit = this.riResult;
      this.gvAction.Columns["Result"].OptionsFilter.AllowFilter = false;

      // The no-action grid has no check or result column, so its order starts at Owner.
      this.gvNoAction.Columns["Owner"].VisibleIndex = 0;
      this.gvNoAction.Columns["Name"].VisibleIndex = 1;
      this.gvNoAction.Columns["Type"].VisibleIndex = 2;
      this.gvNoAction.Columns["IndexType"].VisibleIndex = 3;
      this.gvNoAction.Columns["CompileObjectInstance"].VisibleIndex = -1;
    }

    /// <summary>
    /// Set columns captions
    /// </summary>
    /// <param name="columnNamesMap">Dictionary with columns names matching</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void ApplyColumnCaptions(Dictionary<string, string> columnNamesMap)
    {
      // Only visible columns are handled, so the hidden CompileObjectInstance and Exception
      // columns keep their defaults. A field missing from the map keeps its caption but is still
      // resized.
      var columns = new List<GridColumn>();
      columns.AddRange(from GridColumn column in this.gvAction.VisibleColumns select column);
      columns.AddRange(from GridColumn column in this.gvNoAction.VisibleColumns select column);
      foreach (var column in columns)
      {
        if (columnNamesMap.ContainsKey(column.FieldName))
        {
          column.Caption = columnNamesMap[column.FieldName];
        }

        // Setting Width to 10 and then MinWidth to the best width leaves each column exactly as
        // wide as its content needs.
        if (column.FieldName != "Checked")
        {
          column.Width = 10;
          column.MinWidth = column.GetBestWidth();
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SelectRow2(int rowIndex)
    {
      int rowHandle = this.gvAction.GetRowHandle(rowIndex);
      this.gvAction.ClearSelection();
      this.gvAction.SelectRow(rowHandle);
    }
    #endregion

    #region Overrides
    /// <summary>
    /// Recomputes button widths, vertical alignment and the skin colors whenever the back color
    /// changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnBackColorChanged(EventArgs e)
    {
      base.OnBackColorChanged(e);

      UpdateAppearance();
    }
    #endregion

    #region InitializeUI
    /// <summary>
    /// When there is no image service, the method returns before anything is set, so riResult gets
    /// no items and the buttons get no images.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeUI()
    {
      if (ServiceManager.Images == null)
        return;

      // The width is taken after the image is assigned, so the button fits both image and caption.
      this.btRefresh.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
      this.btRefresh.Image = ServiceManager.Images.GetImage(4802);
      this.btRefresh.Width = this.btRefresh.CalcBestSize().Width;

      this.btFix.Image = ServiceManager.Images.GetImage(4800);
      this.btFix.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;

      this.btExportToCsv.Image = ServiceManager.Images.GetImage(4803);
      this.btExportToCsv.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;

      this.riResult.SmallImages = ServiceManager.Images.ImageList;
      // Each item maps one integer Result value, from 0 to 4, to an image index. The captions are
      // empty, so only the glyph is drawn.
      this.riResult.Items.Add(new ImageComboBoxItem(string.Empty, 0, ServiceManager.Images.GetImageIndex(-1)));
      this.riResult.Items.Add(new ImageComboBoxItem(string.Empty, 1, ServiceManager.Images.GetImageIndex(3401)));
      this.riResult.Items.Add(new ImageComboBoxItem(string.Empty, 2, ServiceManager.Images.GetImageIndex(3402)));
      this.riResult.Items.Add(new ImageComboBoxItem(string.Empty, 3, ServiceManager.Images.GetImageIndex(3400)));
      this.riResult.Items.Add(new ImageComboBoxItem(string.Empty, 4, ServiceManager.Images.GetImageIndex(3403)));

      this.riObjectName.ImageList = ServiceManager.Images.ImageList;
    }

    /// <summary>
    /// Sets the captions, hints and images of the script drop-down and its two items. Clicking the
    /// button itself opens the script the same way as the first item.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeScriptMenu()
    {
      this.pbmMain.Images = ServiceManager.Images.ImageList;
      this.btScriptChanges.Text = CommonServicesSR.ScriptChangesCmdText;
      this.btScriptChanges.ImageList = ServiceManager.Images.ImageList;
      this.btScriptChanges.ImageIndex = ServiceManager.Images.GetImageIndex(1348);

      this.pbtScriptToClipboard.Caption = CommonServicesSR.ScriptChangesToClipboardCmdText;
      this.pbtScriptToClipboard.Hint = CommonServicesSR.ScriptChangesToClipboardCmdTooltip;
      this.pbtScriptToClipboard.ImageIndex = ServiceManager.Images.GetImageIndex(1349);

      this.pbtScriptToQuery.Caption = CommonServicesSR.ScriptChangesToQueryCmdText;
      this.pbtScriptToQuery.Hint = CommonServicesSR.ScriptChangesToQueryCmdTooltip;
      this.pbtScriptToQuery.ImageIndex = ServiceManager.Images.GetImageIndex(1350);
    }

    /// <summary>
    /// Sizes each action button to its content but never below its MinimumSize. For example, btFix
    /// with a best width of 60 keeps its 75 minimum. Sizing and alignment run even without a visual
    /// style service; only the colors need one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateAppearance()
    {
      this.btFix.Width = Math.Max(this.btFix.CalcBestSize().Width, this.btFix.MinimumSize.Width);
      this.btScriptChanges.Width = Math.Max(this.btScriptChanges.CalcBestSize().Width, this.btScriptChanges.MinimumSize.Width);
      this.btExportToCsv.Width = Math.Max(this.btExportToCsv.CalcBestSize().Width, this.btExportToCsv.MinimumSize.Width);

      AlignVertically(this.tlpHeader.Controls.Cast<Control>());
      AlignVertically(this.tlpAction.Controls.Cast<Control>());
      IVisualStyleService visualStyle = ServiceManager.VisualStyle;
      if (visualStyle == null)
        return;
      // The back color starts as the skin's button color, and three named styles replace it with
      // another skin color.
      Color controlBackColor = visualStyle.GetColor(SkinColors.Button);
      if (visualStyle.Style == VisualStyle.Flat)
        controlBackColor = visualStyle.GetColor(SkinColors.Text);
      else if (visualStyle.Style == VisualStyle.Office2007 || visualStyle.Style == VisualStyle.Office2007Blue)
        controlBackColor = visualStyle.GetColor(SkinColors.ItemText);
      else if (visualStyle.Style == VisualStyle.Office2007Black)
        controlBackColor = visualStyle.GetColor(SkinColors.ColumnHeaderText);

      // The header panels of both sections and the grids page share one back color and one fore
      // color.
      this.tlpAction.BackColor = this.tlpNoAction.BackColor = this.tpGrids.BackColor =
        controlBackColor;
      this.tlpAction.ForeColor = this.tlpNoAction.ForeColor = this.tpGrids.ForeColor =
        visualStyle.GetColor(SkinColors.ButtonText);
    }

    /// <summary>
    /// The sequence must not be empty, because Max throws on an empty sequence. Only the top margin
    /// is changed; left, right and bottom keep their values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AlignVertically(IEnumerable<Control> controls)
    {
      // Every control is pushed down by half its height difference from the tallest one. For
      // example, heights 23 and 20 give the shorter control a top margin of (23 - 20) / 2 = 1,
      // because the division is integer division.
      int maxHeight = controls.Max(control => control.Height);
      foreach (Control cr in controls)
        cr.Margin = new Padding(cr.Margin.Left, (maxHeight - cr.Height) / 2, cr.Margin.Right, cr.Margin.Bottom);
    }

    /// <summary>
    /// Wraps one grid in an array so it goes through the same guards as BestFitGrids.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void BestFitGrid(GridControl gridControl)
    {
      BestFitGrids(new GridControl[] { gridControl });
    }

    /// <summary>
    /// Passing null fits both grids in the grids array. A hidden grid is skipped and keeps its
    /// current widths.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void BestFitGrids(IEnumerable<GridControl> grids = null)
    {
      // Marks the resize as programmatic. The ColumnWidthChanged handlers skip it, so best fitting
      // here does not count as the user resizing a column.
      SetInTabChanging(true);
      try
      {
        foreach (GridControl grid in grids ?? this.grids)
        {
          // A grid the user has resized by hand is left alone until the next refresh sets
          // allowResizeColumns back to true.
          if (grid.Visible && this.allowResizeColumns[grid])
          {
            // Skips a main view that is not a GridView.
            GridView view = grid.MainView as GridView;
            if (view != null)
            {
              view.BestFitColumns();
              // Both widths are read after BestFitColumns, so the comparison uses the fitted
              // total.
              int totalWidth = view.ViewInfo.ViewRects.ColumnTotalWidth;
              int columnPanelWidth = view.ViewInfo.ViewRects.ColumnPanelWidth;
              // Any leftover width in the column panel goes to Name so the columns fill the grid.
              // For example, columns totalling 600 in an 802-wide panel make Name 202 wider.
              if (totalWidth < columnPanelWidth)
              {
                view.Columns["Name"].Width += columnPanelWidth - totalWidth;
              }
            }
          }
        }
      }
      finally
      {
        SetInTabChanging(false);
      }
    }
    #endregion

    #region RefreshUI

    /// <summary>
    /// If the state change below reaches chkIncludeAllAction_CheckStateChanged, no row changes.
    /// Unchecked is set only when no rows are checked and Checked only when all are, so
    /// SetAllChecked would leave every row as it is, and Indeterminate is ignored there.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateIncludeAllCheckState()
    {
      // Grayed is allowed only for this programmatic update so the partly-checked state can be
      // shown. It is switched off again afterwards, so a user click only toggles between checked
      // and unchecked.
      this.chkIncludeAllAction.Properties.AllowGrayed = true;
      this.chkIncludeAllAction.BeginInit();
      try
      {
        // No checked rows shows unchecked, all action rows checked shows checked, and anything in
        // between shows indeterminate. For example, 3 of 5 checked shows indeterminate.
        if (viewModel.CheckedCount() == 0)
          this.chkIncludeAllAction.CheckState = CheckState.Unchecked;
        else
          this.chkIncludeAllAction.CheckState = viewModel.CheckedCount() == viewModel.ActionRequiredCount() ? CheckState.Checked : CheckState.Indeterminate;
      }
      finally
      {
        this.chkIncludeAllAction.EndInit();
        this.chkIncludeAllAction.Properties.AllowGrayed = false;
      }
      // Counters are refreshed after the check state, so the caption shows the same numbers the
      // state was computed from.
      UpdateCounters();
    }

    /// <summary>
    /// Each caption takes two numbers. The action caption shows checked rows of action-required
    /// rows. The no-action caption shows rows left in that grid after the search, out of its total;
    /// for example, a search that leaves 4 of 10 rows gives 4 of 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateCounters()
    {
      this.chkIncludeAllAction.Text = String.Format(
        OracleCompileManagerRes.CompileManagerView_chkIncludeAllAction_Properties_Caption, viewModel.CheckedCount(),
        viewModel.ActionRequiredCount());
      this.lbNoActionRequired.Text = String.Format(
        OracleCompileManagerRes.CompileManagerView_lbNoActionRequired_Text,
        this.gvNoAction.RowCount, viewModel.NoActionRequiredCount());
      this.btFix.Enabled = viewModel.CheckedCount() > 0;
      // Scripting and export also stay disabled while the model is busy. Compile stays enabled
      // then, because during a compile the same button acts as Stop.
      this.btScriptChanges.Enabled = !viewModel.IsBusy() && viewModel.CheckedCount() > 0;
      this.btExportToCsv.Enabled = !viewModel.IsBusy() && viewModel.ActionRequiredCount() > 0;
    }

    /// <summary>
    /// Changes one section's visibility, then recomputes the height of every grid row in tlpGrids.
    /// It must run again after new data is bound for a section's visibility to follow its row
    /// count.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ExpandCollapseGrid(GridControl gridControl, bool expand)
    {
      this.tlpGrids.SuspendLayout();
      try
      {
        // The arrow stores the section state, Down for expanded and Right for collapsed. The click
        // handlers and the placeholder check read it back.
        this.gridControlTransparentButtons[gridControl].Kind = expand ? DevExpress.XtraEditors.Controls.ButtonPredefines.Down : DevExpress.XtraEditors.Controls.ButtonPredefines.Right;
        // A grid is shown only when it is expanded and has at least one source row. An expanded
        // but empty grid stays hidden, which is what lets the placeholder label appear.
        gridControl.Visible = expand && gridControl.MainView.DataControllerCore.ListSourceRowCount > 0;
        // True when the action section is expanded but its grid is hidden for having no rows. In
        // that case the placeholder label takes that grid's share of the height.
        bool requred = !this.gcAction.Visible && this.gridControlTransparentButtons[this.gcAction].Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Down;

        // Splits the grid area equally among the visible rows. For example, both grids visible
        // gives 50 each; the action grid expanded but empty with the no-action grid visible counts
        // the placeholder label too, so 100 / (1 + 1) = 50 each.
        var heightPercent = 100f / (this.grids.Count(grid => grid.Visible) + (requred ? 1 : 0));
        // Each grid's row is found with GetRow, and a hidden grid gets height 0. If nothing is
        // visible, the float division gives infinity, but no row uses that value.
        foreach (GridControl grid in this.grids)
          this.tlpGrids.RowStyles[this.tlpGrids.GetRow(grid)].Height = grid.Visible ? heightPercent : 0;

        this.tlpGrids.RowStyles[this.tlpGrids.GetRow(this.lbNoFragmentedIndexesFound)].Height = requred ? heightPercent : 0;
        this.lbNoFragmentedIndexesFound.Visible = requred;
      }
      finally
      {
        this.tlpGrids.ResumeLayout();
        // Runs in finally, after the layout resumes, so the best fit uses the grid's final size
        // and visibility.
        BestFitGrid(gridControl);
      }
    }
    #endregion

    #region Event handlers
    /// <summary>
    /// Runs one common part, then a switch. The common part stops the timer, enables the header and
    /// buttons for the new state and restores the Compile caption. The switch picks a page and
    /// starts the work the state stands for: Refreshing starts the load and Working starts the
    /// compile. A value outside the enum throws before it is stored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetState(ViewState state)
    {
      // While this flag is set, tcMain_SelectedPageChanging lets page changes through. Every other
      // page change is cancelled, so only SetState can switch pages.
      SetInDispatchNotification(true);
      try
      {
        // Stopping the timer on every state change means a tick can only arrive while the view is
        // still Refreshing, because only the Refreshing case starts it again.
        this.oTimerReferesh.Stop();
        this.tlpHeader.Enabled = state == ViewState.Ready || state == ViewState.SelectSource;
        // Reanalyze needs all three selections and is disabled only in Working, so it stays
        // enabled while Refreshing or Waiting. btRefresh_Click then ignores the click while the
        // presenter reports busy.
        this.btRefresh.Enabled = CanAnalyze() && state != ViewState.Working;
        // These are set from the state alone. In the Ready case, UpdateIncludeAllCheckState calls
        // UpdateCounters, which then narrows them by the counts and the busy flag.
        this.btScriptChanges.Enabled = this.btExportToCsv.Enabled = state == ViewState.Ready;
        // Disabling the grid during a compile keeps row checks from changing while it runs.
        this.gcAction.Enabled = state != ViewState.Working;
        // With no rows needing action, the check box switches to a user-defined style. The blank
        // 3x3 bitmap set next then hides its glyph, leaving only the caption.
        this.chkIncludeAllAction.Properties.CheckStyle = viewModel.ActionRequiredCount() > 0 ? CheckStyles.Standard : CheckStyles.UserDefined;
        this.chkIncludeAllAction.Properties.PictureUnchecked = new Bitmap(3, 3);
        // The Compile caption, tooltip and image are restored on every state change. Only the
        // Working case replaces them with Stop.
        this.btFix.Text = OracleCompileManagerRes.CompileManagerView_btFix_Text;
        this.btFix.ToolTip = OracleCompileManagerRes.CompileManagerView_btFix_ToolTip;
        this.btFix.Image = ServiceManager.Images.GetImage(4800);
        switch (state)
        {
          case ViewState.Ready:
            this.tcMain.SelectedTabPage = this.tpGrids;
            UpdateIncludeAllCheckState();
            ExpandCollapseGrid(this.gcAction, true);
            // The no-action section always starts collapsed on Ready, so its grid stays hidden
            // until the user expands it.
            ExpandCollapseGrid(this.gcNoAction, false);
            BestFitGrids();
            this.fcSearch.UpdateFilter();
            // compileManagerState still holds the previous state here, since it is assigned only
            // after the switch. This branch therefore runs only when a compile has just finished,
            // and it redraws the check states it may have changed.
            if (compileManagerState == ViewState.Working)
            {
              this.gvAction.UpdateAllCheckStates();
              this.gcAction.Refresh();
            }
            break;
          case ViewState.Refreshing:
            foreach (GridControl grid in this.grids)
            {
              // A refresh gives both grids back automatic column fitting, which undoes any manual
              // resize.
              this.allowResizeColumns[grid] = true;
            }

            // Coming from the "select a connection" page, the wait page is shown at once.
            // Otherwise the old grids stay visible until the timer fires, so a quick refresh does
            // not flash the wait page.
            this.tcMain.SelectedTabPage = this.tcMain.SelectedTabPage == this.tpUnableToCreateLink ? this.tpWait : this.tpGrids;
            // If refreshing still runs after the timer interval, the tick switches to Waiting and
            // the wait page.
            this.oTimerReferesh.Start();
            viewModel.RefreshObjects();
            break;
          case ViewState.Waiting:
            this.tcMain.SelectedTabPage = this.tpWait;
            break;
          case ViewState.Working:
            this.tcMain.SelectedTabPage = this.tpGrids;
            this.btFix.Text = Devart.Shell.GlossaryRes.Stop;
            this.btFix.ToolTip = Devart.DbForge.Oracle.OracleCompileManagerSR.CompileManagerView_btStop_ToolTip;
            this.btFix.Image = ServiceManager.Images.GetImage(4801);
            // The compile starts only after the button has been turned into Stop.
            viewModel.FixObjects();
            break;
          case ViewState.Initializing:
            this.tcMain.SelectedTabPage = this.tpGrids;
            break;
          case ViewState.SelectSource:
            this.tcMain.SelectedTabPage = this.tpUnableToCreateLink;
            break;
          default:
            // Reached only for a value outside the six declared states.
            throw new NotSupportedException(state.ToString());
        }
        // Assigned last so the cases above can still compare against the previous state.
        this.compileManagerState = state;
      }
      finally
      {
        SetInDispatchNotification(false);
      }
    }

    /// <summary>
    /// Raises ConnectionSelected with this view as sender. Nothing happens when there are no
    /// subscribers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnConnectionSelected(ObjectFiltering.IObjectFilter filter)
    {
      if (this.connectionSelected != null)
        this.connectionSelected(this, filter);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btExpandCollapseNoAction_Click(object sender, EventArgs e)
    {
      // A Right arrow means collapsed, so the click expands the section; a Down arrow makes it
      // collapse.
      ExpandCollapseGrid(this.gcNoAction, this.btExpandCollapseNoAction.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Right);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btExpandCollapseAction_Click(object sender, EventArgs e)
    {
      ExpandCollapseGrid(this.gcAction, this.btExpandCollapseAction.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Right);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btRefresh_Click(object sender, EventArgs e)
    {
      // Ignored while the presenter reports busy, so a second load cannot start over a running
      // operation.
      if (!viewModel.IsBusy())
        SetState(ViewState.Refreshing);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btFix_Click(object sender, EventArgs e)
    {
      // The same button compiles when the view is Ready and cancels when it is Working. In any
      // other state a click does nothing.
      switch (this.compileManagerState)
      {
        case ViewState.Ready:
          SetState(ViewState.Working);
          break;
        case ViewState.Working:
          viewModel.CancelOperation();
          break;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void pbtScriptToQuery_ItemClick(object sender, ItemClickEventArgs e)
    {
      viewModel.OpenScript();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void pbtScriptToClipboard_ItemClick(object sender, ItemClickEventArgs e)
    {
      viewModel.CopyScript();
    }

    /// <summary>
    /// Clicking the button body does the same as the first menu item: the script opens to a query.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btScriptChanges_Click(object sender, EventArgs e)
    {
      viewModel.OpenScript();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btExportToCsv_Click(object sender, EventArgs e)
    {
      // Its enabled state comes from UpdateCounters and SetState, which require action rows and an
      // idle presenter.
      viewModel.ExportToCsv();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void gvAction_HeaderCheckToggled(object sender, HeaderCheckToggledEventArgs e)
    {
      this.gvAction.CheckChanged += this.gvAction_CheckChanged;
      this.UpdateIncludeAllCheckState();
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private void gvAction_BeforeHeaderCheckToggle(object sender, HeaderCheckToggledEventArgs e)
    {
      // The per-row handler is detached while the header check toggles every row, so counters are
      // not recalculated once per row. gvAction_HeaderCheckToggled attaches it again and updates
      // the counters once.
      this.gvAction.CheckChanged -= this.gvAction_CheckChanged;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void gvAction_CheckChanged(object sender, CheckChangedEventArgs e)
    {
      this.UpdateIncludeAllCheckState();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void chkIncludeAllAction_CheckStateChanged(object sender, EventArgs e)
    {
      // The indeterminate state is set only to show a partial selection, so it must not check or
      // uncheck any rows.
      if (this.chkIncludeAllAction.CheckState == System.Windows.Forms.CheckState.Indeterminate)
        return;
      // Grid updates are batched so checking every row at once redraws the grid a single time.
      this.gvAction.BeginUpdate();
      try
      {
        this.viewModel.SetAllChecked(this.chkIncludeAllAction.Checked);
      }
      finally
      {
        this.gvAction.EndUpdate();
      }
      UpdateCounters();
    }

    /// <summary>
    /// The total counts every loaded row in both grids, and both grids get the same find text. For
    /// example, 7 action rows and 13 no-action rows with 5 matches overall report 5 of 20.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void fcSearch_ApplyFilter(object sender, ApplyFilterEventArgs e)
    {
      e.TotalCount = this.viewModel.ActionRequiredCount() + this.viewModel.NoActionRequiredCount();
      this.gvAction.FindFilterText =
      this.gvNoAction.FindFilterText = e.Value;
      // The search box shows how many rows matched across both grids out of all rows loaded.
      e.FilteredCount = this.gvAction.RowCount + this.gvNoAction.RowCount;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void oTimerReferesh_Tick(object sender, EventArgs e)
    {
      // A tick in any state other than Refreshing throws. SetState stops the timer on every
      // change, so a tick only arrives while still Refreshing.
      ViewState current = this.compileManagerState;
      if (current == ViewState.Refreshing)
        SetState(ViewState.Waiting);
      else
        throw new NotSupportedException(this.compileManagerState.ToString());
    }

    /// <summary>
    /// This button sits on the wait page, and the click asks the presenter to cancel whatever it is
    /// running.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btCancelRefresh_Click(object sender, EventArgs e)
    {
      viewModel.CancelOperation();
    }

    /// <summary>
    /// Prevent changing the check state while objects are being compiled
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void chkIncludeAllAction_EditValueChanging(object sender, ChangingEventArgs e)
    {
      // Also stops the user from changing the selection while a compile is running.
      e.Cancel = this.compileManagerState == ViewState.Working;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
      GridControl grid = e.SelectedControl as GridControl;
      if (grid == null)
        return;
      GridHitInfo hi = grid.MainView.CalcHitInfo(e.ControlMousePosition) as GridHitInfo;
      // A tooltip appears only over a Result cell whose status is Error, and only if that row
      // carries an exception.
      if (hi == null || !hi.IsValid || !hi.InRowCell || hi.Column.FieldName != "Result")
        return;
      if ((OperationStatus)hi.View.GetRowCellValue(hi.RowHandle, hi.Column) != OperationStatus.Error)
        return;
      DataRow row = ((GridView)grid.MainView).GetDataRow(hi.RowHandle);
      Exception exception = (Exception)row["Exception"];
      if (exception == null)
        return;

      // The DataRow serves as the tooltip object, so the tip is tied to the row and shows the
      // exception message under an Error title.
      e.Info = new ToolTipControlInfo(row, exception.Message, GlossaryRes.Error, ToolTipIconType.Asterisk);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
      ComboBoxEdit edit = e.SelectedControl as ComboBoxEdit;
      // The tooltip shows the full text only when the combo is narrower than its text needs.
      if (edit == null || edit.Width >= edit.CalcBestSize().Width)
        return;

      // Uses sender, the controller, as the tooltip object and the combo's full text as the tip.
      e.Info = new ToolTipControlInfo(sender, edit.Text);
    }

    /// <summary>
    /// Clears the search and column filters, pushes the filter's types and owners into the combos,
    /// notifies subscribers, and hands the filter to the presenter last. SetConnection and
    /// ApplySelection both end here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyFilter(ObjectFiltering.IObjectFilter filter)
    {
      this.fcSearch.ClearFilter();
      this.gvAction.ClearColumnsFilter();
      this.cbObjectTypes.SetSelectedTypes(filter.ObjectTypes().ToArray());
      this.cbDatabases.ConnectionSupport = filter.DataConnection();
      this.cbDatabases.InitialDatabases = filter.Owners().ToArray();
      this.OnConnectionSelected(filter);
      this.viewModel.ChangeLink(filter, this.GetErrorProvider());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplySelection()
    {
      // Builds a new options object from the current combo state rather than changing the
      // presenter's link, then applies it like any other filter.
      App.Providers.Oracle.OracleConnectionOptions options = new App.Providers.Oracle.OracleConnectionOptions();
      options.ConnectionSupport(this.cbDatabases.ConnectionSupport);
      options.ObjectTypes().Clear();
      options.ObjectTypes().AddRange(this.cbObjectTypes.GetCheckedTypeTags());
      options.Owners().Clear();
      // Checked schemas come first. When none are checked, the schemas supplied with the initial
      // filter are used, so the owner list is not left empty when something was preselected.
      if (this.cbDatabases.CheckedDatabases.Length > 0)
        options.Owners().AddRange(this.cbDatabases.CheckedDatabases);
      else if (this.cbDatabases.InitialDatabases.Length > 0)
        options.Owners().AddRange(this.cbDatabases.InitialDatabases);
      ApplyFilter(options);
    }

    /// <summary>
    /// Changes made while SetConnection fills the combos are ignored. Otherwise a complete
    /// selection rebuilds the filter and refreshes, and an incomplete one shows the select-source
    /// page.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void cbDatabases_SelectedDatabasesChanged(object sender, EventArgs e)
    {
      // Changes made while SetConnection fills the combos are ignored here. SetConnection applies
      // the filter itself.
      if (this.compileManagerState == ViewState.Initializing)
        return;
      // Missing a connection, a schema or an object type sends the view back to the "select a
      // connection" page instead of starting a refresh.
      if (CanAnalyze())
      {
        this.ApplySelection();
        // Replaces the owners ApplySelection set on the presenter's current link with the checked
        // schemas alone.
        this.viewModel.CurrentLink().Owners().Clear();
        this.viewModel.CurrentLink().Owners().AddRange(this.cbDatabases.CheckedDatabases);
        SetState(ViewState.Refreshing);
      }
      else
        SetState(ViewState.SelectSource);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DataConnectionService_ConnectionRemoved(object sender, IDataConnection connection)
    {
      // Compared by reference, so the combo is cleared only when the removed connection is the
      // very instance it holds.
      if (connection == this.cbConnection.EditValue)
        this.cbConnection.EditValue = null;
    }

    /// <summary>
    /// A new connection drops the current results, rebuilds the schema list and then either
    /// refreshes or asks for the missing selections.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void cbConnection_EditValueChanged(object sender, EventArgs e)
    {
      if (this.compileManagerState == ViewState.Initializing)
        return;
      // Results belong to the previous connection, so they are dropped before the schema list is
      // rebuilt for the new one.
      this.viewModel.ResetData();
      // The schema selection is cleared both before and after the connection support changes, so
      // no schema from the old connection stays selected.
      this.cbDatabases.EditValue = null;
      // A null connection leaves the schema combo without connection support.
      this.cbDatabases.ConnectionSupport = this.cbConnection.EditValue == null ? null : ((IDataConnection)this.cbConnection.EditValue).ConnectionSupport;
      this.cbDatabases.EditValue = null;
      if (CanAnalyze())
      {
        this.ApplySelection();
        SetState(ViewState.Refreshing);
      }
      else
        SetState(ViewState.SelectSource);
    }

    /// <summary>
    /// Same flow as the schema handler, without rewriting the presenter's owners after
    /// ApplySelection.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void cbObjectTypes_SelectionChanged(object sender, EventArgs e)
    {
      if (this.compileManagerState == ViewState.Initializing)
        return;
      if (CanAnalyze())
      {
        this.ApplySelection();
        SetState(ViewState.Refreshing);
      }
      else
        SetState(ViewState.SelectSource);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void gvAction_ShowingEditor(object sender, CancelEventArgs e)
    {
      // Only the check column can be edited. Every other cell in the action grid is read-only.
      e.Cancel = this.gvAction.FocusedColumn.FieldName != "Checked";
    }

    /// <summary>
    /// Each size change refits that grid, unless the user has resized its columns since the last
    /// refresh.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void grid_SizeChanged(object sender, EventArgs e)
    {
      this.BestFitGrid((GridControl)sender);
    }

    /// <summary>
    /// The icon is chosen from the row's Type value. If the view info has no grid cell in its Tag,
    /// the default image is kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void riObjectName_IconSelection(object sender, IconSelectionEventArgs e)
    {
      GridCellInfo cellInfo = e.ViewInfo.Tag as GridCellInfo;
      if (cellInfo == null)
        return;
      var type = Convert.ToString(cellInfo.Column.View.GetRowCellValue(cellInfo.RowHandle, "Type"));
      // The second argument tells the presenter whether the icon is for the action grid or the
      // no-action grid.
      e.ImageIndex = CompileObjectsView.CompileObjectsPresenter.GetObjectTypeImageIndex(type, cellInfo.Column.View == this.gvAction);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void gvAction_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
      // Other columns can never be edited (see gvAction_ShowingEditor), so only check changes need
      // the include-all box and counters updated.
      if (e.Column.FieldName == "Checked")
        UpdateIncludeAllCheckState();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void tcMain_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
    {
      // Page changes are allowed only while SetState is running.
      if (GetInDispatchNotification())
        return;
      e.Cancel = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void gvAction_ColumnWidthChanged(object sender, ColumnEventArgs e)
    {
      if (GetInTabChanging())
        return;
      // From now on BestFitGrids leaves this grid's column widths as the user set them.
      allowResizeColumns[this.gcAction] = false;
    }

    /// <summary>
    /// Does the same as the action grid handler, for the no-action grid.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void gvNoAction_ColumnWidthChanged(object sender, ColumnEventArgs e)
    {
      if (GetInTabChanging())
        return;
      allowResizeColumns[this.gcNoAction] = false;
    }
    #endregion

    #region ICommandHandlers
    public String ShortcutContext
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return "CompileManager"; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterCommandHandlers(string menuName, string barName, CommandHandler handler, CommandHandler updateHandler)
    {
      // Command handlers cannot be registered through this view. Use UpdateCommand and
      // InvokeCommand instead.
      throw new NotSupportedException();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CommandStatus UpdateCommand(ICommand command, object parameter)
    {
      switch (command.Name)
      {
        case "Refresh":
          // Refresh is offered only when the model is idle and the header allows analysis.
          command.Enabled = !viewModel.IsBusy() && this.btRefresh.Enabled;
          return CommandStatus.Handled;
        default:
          return CommandStatus.NotImplemented;
      }
    }

    /// <summary>
    /// Applies the same busy guard as btRefresh_Click. It returns Handled even when that guard
    /// skips the refresh.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CommandStatus InvokeCommand(ICommand command, object parameter)
    {
      switch (command.Name)
      {
        case "Refresh":
          if (!viewModel.IsBusy())
            SetState(ViewState.Refreshing);
          return CommandStatus.Handled;
        default:
          return CommandStatus.NotImplemented;
      }
    }
    #endregion

    /// <summary>
    /// Raised from ApplyFilter, so it fires for SetConnection and for every combo change that leads
    /// to a complete selection.
    /// </summary>
    public event Action<object, ObjectFiltering.IObjectFilter> ConnectionSelected
    {
      add { this.connectionSelected += value; }
      remove { this.connectionSelected -= value; }
    }

    #region Component Designer generated code
    /// <summary>
    /// The cleanup runs only when disposing and the container exists. InitializeComponent always
    /// creates the container, so an explicit dispose after construction always unsubscribes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        // Ends the subscription made by DoWhenServiceCreated in the constructor.
        oDataConnectionService.TryDispose();
        // Ends the direct subscription made in the constructor.
        IDataConnectionService connectionService = ServiceManager.GetService<IDataConnectionService>();
        if (connectionService != null)
          connectionService.ConnectionRemoved -= new ConnectionEventHandler(this.DataConnectionService_ConnectionRemoved);
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates, lays out and wires every control. tlpGrids rows are 0 action header, 1 action grid,
    /// 2 placeholder label, 3 no-action header and 4 no-action grid; ExpandCollapseGrid rewrites
    /// the percentages of rows 1, 2 and 4. tcMain holds the grids, wait and select-source pages,
    /// and InitializeResources replaces much of the text set here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.gcNoAction = new DevExpress.XtraGrid.GridControl();
      this.gvNoAction = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.tlpNoAction = new System.Windows.Forms.TableLayoutPanel();
      this.btExpandCollapseNoAction = new Devart.Shell.Controls.TransparentButton();
      this.pnNoActionColor = new System.Windows.Forms.Panel();
      this.lbNoActionRequired = new DevExpress.XtraEditors.LabelControl();
      this.tlpAction = new System.Windows.Forms.TableLayoutPanel();
      this.pnActionColor = new System.Windows.Forms.Panel();
      this.btExpandCollapseAction = new Devart.Shell.Controls.TransparentButton();
      this.chkIncludeAllAction = new DevExpress.XtraEditors.CheckEdit();
      this.btFix = new DevExpress.XtraEditors.SimpleButton();
      this.btExportToCsv = new DevExpress.XtraEditors.SimpleButton();
      this.btScriptChanges = new DevExpress.XtraEditors.DropDownButton();
      this.cpScriptChanges = new DevExpress.XtraBars.PopupMenu(this.components);
      this.pbtScriptToQuery = new DevExpress.XtraBars.BarButtonItem();
      this.pbtScriptToClipboard = new DevExpress.XtraBars.BarButtonItem();
      this.pbmMain = new DevExpress.XtraBars.BarManager(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.gcAction = new Devart.Shell.Controls.CustomGridControl();
      this.gvAction = new Devart.Shell.Controls.CheckColumnGridView();
      this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
      this.riObjectName = new Devart.Shell.Controls.RepositoryItemImageTextEdit();
      this.btRefresh = new DevExpress.XtraEditors.SimpleButton();
      this.fcSearch = new Devart.Shell.Controls.FilterControl();
      this.wcGrids = new Devart.Shell.Controls.WaitControl();
      this.btCancelRefresh = new DevExpress.XtraEditors.SimpleButton();
      this.riResult = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
      this.oTimerReferesh = new System.Windows.Forms.Timer(this.components);
      this.tlpHeader = new System.Windows.Forms.TableLayoutPanel();
      this.cbObjectTypes = new ObjectTypeSelection.ObjectTypePopupEdit();
      this.cbDatabases = new Devart.DbForge.Controls.CheckDatabasesComboBox();
      this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
      this.cbConnection = new Devart.DbForge.Controls.ConnectionComboBox();
      this.tcMain = new DevExpress.XtraTab.XtraTabControl();
      this.tpGrids = new DevExpress.XtraTab.XtraTabPage();
      this.tlpGrids = new System.Windows.Forms.TableLayoutPanel();
      this.lbNoFragmentedIndexesFound = new DevExpress.XtraEditors.LabelControl();
      this.tpWait = new DevExpress.XtraTab.XtraTabPage();
      this.tlpWait = new System.Windows.Forms.TableLayoutPanel();
      this.tpUnableToCreateLink = new DevExpress.XtraTab.XtraTabPage();
      this.lbSelectConnectionAndDatabase = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.gcNoAction)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvNoAction)).BeginInit();
      this.tlpNoAction.SuspendLayout();
      this.tlpAction.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeAllAction)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeAllAction.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cpScriptChanges)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbmMain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gcAction)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvAction)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.riObjectName)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.riResult)).BeginInit();
      this.tlpHeader.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cbObjectTypes)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbObjectTypes.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbDatabases)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.PopupContainerEdit)this.cbDatabases).Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbConnection)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
      this.tcMain.SuspendLayout();
      this.tpGrids.SuspendLayout();
      this.tlpGrids.SuspendLayout();
      this.tpWait.SuspendLayout();
      this.tlpWait.SuspendLayout();
      this.tpUnableToCreateLink.SuspendLayout();
      this.SuspendLayout();
      // 
      // gcNoAction
      // 
      this.gcNoAction.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gcNoAction.Location = new System.Drawing.Point(0, 378);
      this.gcNoAction.MainView = this.gvNoAction;
      this.gcNoAction.Margin = new System.Windows.Forms.Padding(0);
      this.gcNoAction.Name = "gcNoAction";
      this.gcNoAction.Size = new System.Drawing.Size(802, 202);
      this.gcNoAction.TabIndex = 11;
      this.gcNoAction.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvNoAction});
      this.gcNoAction.SizeChanged += new EventHandler(grid_SizeChanged);
      // 
      // gvNoAction
      // 
      this.gvNoAction.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
      this.gvNoAction.GridControl = this.gcNoAction;
      this.gvNoAction.Name = "gvNoAction";
      this.gvNoAction.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.gvNoAction.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      this.gvNoAction.OptionsBehavior.Editable = false;
      this.gvNoAction.OptionsCustomization.AllowGroup = false;
      this.gvNoAction.OptionsFilter.AllowFilterEditor = false;
      this.gvNoAction.OptionsFind.AllowFindPanel = false;
      this.gvNoAction.OptionsMenu.EnableColumnMenu = false;
      this.gvNoAction.OptionsMenu.EnableFooterMenu = false;
      this.gvNoAction.OptionsMenu.EnableGroupPanelMenu = false;
      this.gvNoAction.OptionsNavigation.UseTabKey = false;
      this.gvNoAction.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gvNoAction.OptionsView.ColumnAutoWidth = false;
      this.gvNoAction.OptionsView.ShowGroupPanel = false;
      this.gvNoAction.OptionsView.ShowIndicator = false;
      this.gvNoAction.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gvNoAction_ColumnWidthChanged);
      // 
      // tlpNoAction
      // 
      this.tlpNoAction.AutoSize = true;
      this.tlpNoAction.ColumnCount = 3;
      this.tlpNoAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpNoAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpNoAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpNoAction.Controls.Add(this.btExpandCollapseNoAction, 1, 0);
      this.tlpNoAction.Controls.Add(this.pnNoActionColor, 0, 0);
      this.tlpNoAction.Controls.Add(this.lbNoActionRequired, 2, 0);
      this.tlpNoAction.Dock = System.Windows.Forms.DockStyle.Top;
      this.tlpNoAction.Location = new System.Drawing.Point(0, 339);
      this.tlpNoAction.Margin = new System.Windows.Forms.Padding(0);
      this.tlpNoAction.Name = "tlpNoAction";
      this.tlpNoAction.RowCount = 1;
      this.tlpNoAction.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpNoAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
      this.tlpNoAction.Size = new System.Drawing.Size(802, 39);
      this.tlpNoAction.TabIndex = 1;
      // 
      // btExpandCollapseNoAction
      // 
      this.btExpandCollapseNoAction.AllowFocus = false;
      this.btExpandCollapseNoAction.ButtonType = DevExpress.XtraEditors.ViewInfo.CalcButtonType.Custom;
      this.btExpandCollapseNoAction.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.btExpandCollapseNoAction.Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Down;
      this.btExpandCollapseNoAction.Location = new System.Drawing.Point(18, 12);
      this.btExpandCollapseNoAction.Margin = new System.Windows.Forms.Padding(8, 12, 0, 0);
      this.btExpandCollapseNoAction.Name = "btExpandCollapseNoAction";
      this.btExpandCollapseNoAction.Pushed = false;
      this.btExpandCollapseNoAction.Size = new System.Drawing.Size(16, 16);
      this.btExpandCollapseNoAction.TabIndex = 9;
      this.btExpandCollapseNoAction.TabStop = false;
      this.btExpandCollapseNoAction.TextColor = System.Drawing.Color.Empty;
      this.btExpandCollapseNoAction.Transparent = true;
      this.btExpandCollapseNoAction.Click += new EventHandler(btExpandCollapseNoAction_Click);
      // 
      // pnNoActionColor
      // 
      this.pnNoActionColor.BackColor = System.Drawing.Color.LimeGreen;
      this.pnNoActionColor.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnNoActionColor.Location = new System.Drawing.Point(0, 0);
      this.pnNoActionColor.Margin = new System.Windows.Forms.Padding(0);
      this.pnNoActionColor.Name = "pnNoActionColor";
      this.pnNoActionColor.Size = new System.Drawing.Size(10, 39);
      this.pnNoActionColor.TabIndex = 0;
      // 
      // lbNoActionRequired
      // 
      this.lbNoActionRequired.AllowHtmlString = true;
      this.lbNoActionRequired.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
      this.lbNoActionRequired.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lbNoActionRequired.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lbNoActionRequired.Location = new System.Drawing.Point(42, 8);
      this.lbNoActionRequired.Margin = new System.Windows.Forms.Padding(8, 8, 0, 8);
      this.lbNoActionRequired.Name = "lbNoActionRequired";
      this.lbNoActionRequired.Size = new System.Drawing.Size(760, 23);
      this.lbNoActionRequired.TabIndex = 10;
      this.lbNoActionRequired.Text = "No action required (<b>{0}</b> of <b>{1}</b>)";
      // 
      // tlpAction
      // 
      this.tlpAction.AutoSize = true;
      this.tlpAction.ColumnCount = 6;
      this.tlpAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpAction.Controls.Add(this.pnActionColor, 0, 0);
      this.tlpAction.Controls.Add(this.btExpandCollapseAction, 1, 0);
      this.tlpAction.Controls.Add(this.chkIncludeAllAction, 2, 0);
      this.tlpAction.Controls.Add(this.btFix, 3, 0);
      this.tlpAction.Controls.Add(this.btExportToCsv, 5, 0);
      this.tlpAction.Controls.Add(this.btScriptChanges, 4, 0);
      this.tlpAction.Dock = System.Windows.Forms.DockStyle.Top;
      this.tlpAction.Location = new System.Drawing.Point(0, 0);
      this.tlpAction.Margin = new System.Windows.Forms.Padding(0);
      this.tlpAction.Name = "tlpAction";
      this.tlpAction.RowCount = 1;
      this.tlpAction.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
      this.tlpAction.Size = new System.Drawing.Size(802, 39);
      this.tlpAction.TabIndex = 0;
      // 
      // pnActionColor
      // 
      this.pnActionColor.BackColor = System.Drawing.Color.Tomato;
      this.pnActionColor.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnActionColor.Location = new System.Drawing.Point(0, 0);
      this.pnActionColor.Margin = new System.Windows.Forms.Padding(0);
      this.pnActionColor.Name = "pnActionColor";
      this.pnActionColor.Size = new System.Drawing.Size(10, 39);
      this.pnActionColor.TabIndex = 0;
      // 
      // btExpandCollapseAction
      // 
      this.btExpandCollapseAction.AllowFocus = false;
      this.btExpandCollapseAction.ButtonType = DevExpress.XtraEditors.ViewInfo.CalcButtonType.Custom;
      this.btExpandCollapseAction.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.btExpandCollapseAction.Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Down;
      this.btExpandCollapseAction.Location = new System.Drawing.Point(18, 12);
      this.btExpandCollapseAction.Margin = new System.Windows.Forms.Padding(8, 12, 0, 0);
      this.btExpandCollapseAction.Name = "btExpandCollapseAction";
      this.btExpandCollapseAction.Pushed = false;
      this.btExpandCollapseAction.Size = new System.Drawing.Size(16, 16);
      this.btExpandCollapseAction.TabIndex = 3;
      this.btExpandCollapseAction.TabStop = false;
      this.btExpandCollapseAction.TextColor = System.Drawing.Color.Empty;
      this.btExpandCollapseAction.Transparent = true;
      this.btExpandCollapseAction.Click += new EventHandler(btExpandCollapseAction_Click);
      // 
      // chkIncludeAllAction
      // 
      this.chkIncludeAllAction.Location = new System.Drawing.Point(34, 9);
      this.chkIncludeAllAction.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
      this.chkIncludeAllAction.Name = "chkIncludeAllAction";
      this.chkIncludeAllAction.Properties.AllowGrayed = true;
      this.chkIncludeAllAction.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
      this.chkIncludeAllAction.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
      this.chkIncludeAllAction.Properties.Appearance.Options.UseFont = true;
      this.chkIncludeAllAction.Properties.AutoWidth = true;
      this.chkIncludeAllAction.Properties.Caption = "&Action required (<b>{0}</b> of <b>{1}</b>)";
      this.chkIncludeAllAction.Size = new System.Drawing.Size(214, 22);
      this.chkIncludeAllAction.TabIndex = 4;
      this.chkIncludeAllAction.CheckStateChanged += new EventHandler(chkIncludeAllAction_CheckStateChanged);
      this.chkIncludeAllAction.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkIncludeAllAction_EditValueChanging);
      // 
      // btFix
      // 
      this.btFix.Location = new System.Drawing.Point(256, 8);
      this.btFix.Margin = new System.Windows.Forms.Padding(8, 8, 0, 8);
      this.btFix.MinimumSize = new System.Drawing.Size(75, 0);
      this.btFix.Name = "btFix";
      this.btFix.Size = new System.Drawing.Size(75, 23);
      this.btFix.TabIndex = 5;
      this.btFix.Text = "&Compile";
      this.btFix.ToolTip = "Compile selected objects";
      this.btFix.Click += new EventHandler(btFix_Click);
      // 
      // btExportToCsv
      // 
      this.btExportToCsv.Location = new System.Drawing.Point(482, 8);
      this.btExportToCsv.Margin = new System.Windows.Forms.Padding(8, 8, 0, 8);
      this.btExportToCsv.MinimumSize = new System.Drawing.Size(75, 0);
      this.btExportToCsv.Name = "btExportToCsv";
      this.btExportToCsv.Size = new System.Drawing.Size(92, 23);
      this.btExportToCsv.TabIndex = 7;
      this.btExportToCsv.Text = "&Export to CSV...";
      this.btExportToCsv.ToolTip = "Export results of analysis to CSV file";
      this.btExportToCsv.Click += new EventHandler(btExportToCsv_Click);
      // 
      // btScriptChanges
      // 
      this.btScriptChanges.DropDownControl = this.cpScriptChanges;
      this.btScriptChanges.Location = new System.Drawing.Point(339, 8);
      this.btScriptChanges.Margin = new System.Windows.Forms.Padding(8, 8, 0, 8);
      this.btScriptChanges.MinimumSize = new System.Drawing.Size(75, 0);
      this.btScriptChanges.Name = "btScriptChanges";
      this.btScriptChanges.Size = new System.Drawing.Size(135, 23);
      this.btScriptChanges.TabIndex = 6;
      this.btScriptChanges.ToolTip = "Generate compile script for selected objects";
      this.btScriptChanges.Click += new EventHandler(btScriptChanges_Click);
      // 
      // cpScriptChanges
      // 
      this.cpScriptChanges.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.pbtScriptToQuery),
            new DevExpress.XtraBars.LinkPersistInfo(this.pbtScriptToClipboard)});
      this.cpScriptChanges.Manager = this.pbmMain;
      this.cpScriptChanges.Name = "cpScriptChanges";
      // 
      // pbtScriptToQuery
      // 
      this.pbtScriptToQuery.Id = 0;
      this.pbtScriptToQuery.Name = "pbtScriptToQuery";
      this.pbtScriptToQuery.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(pbtScriptToQuery_ItemClick);
      // 
      // pbtScriptToClipboard
      // 
      this.pbtScriptToClipboard.Id = 1;
      this.pbtScriptToClipboard.Name = "pbtScriptToClipboard";
      this.pbtScriptToClipboard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(pbtScriptToClipboard_ItemClick);
      // 
      // pbmMain
      // 
      this.pbmMain.DockControls.Add(this.barDockControlTop);
      this.pbmMain.DockControls.Add(this.barDockControlBottom);
      this.pbmMain.DockControls.Add(this.barDockControlLeft);
      this.pbmMain.DockControls.Add(this.barDockControlRight);
      this.pbmMain.Form = this;
      this.pbmMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.pbtScriptToQuery,
            this.pbtScriptToClipboard});
      this.pbmMain.MaxItemId = 2;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTop.Size = new System.Drawing.Size(802, 0);
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 622);
      this.barDockControlBottom.Size = new System.Drawing.Size(802, 0);
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
      this.barDockControlLeft.Size = new System.Drawing.Size(0, 622);
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point(802, 0);
      this.barDockControlRight.Size = new System.Drawing.Size(0, 622);
      // 
      // gcAction
      // 
      this.gcAction.CurrentPageOffset = 0;
      this.gcAction.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gcAction.EditImmediatelly = false;
      this.gcAction.Location = new System.Drawing.Point(0, 39);
      this.gcAction.MainView = this.gvAction;
      this.gcAction.Margin = new System.Windows.Forms.Padding(0);
      this.gcAction.Name = "gcAction";
      this.gcAction.PopupMenu = null;
      this.gcAction.Size = new System.Drawing.Size(802, 200);
      this.gcAction.TabIndex = 8;
      this.gcAction.ToolTipController = this.toolTipController;
      this.gcAction.UseDisabledStatePainter = false;
      this.gcAction.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAction});
      this.gcAction.SizeChanged += new EventHandler(grid_SizeChanged);
      // 
      // gvAction
      // 
      this.gvAction.AllowEditorNullInput = false;
      this.gvAction.AllowReorderingDuringCustomization = false;
      this.gvAction.AlwaysShowHint = true;
      this.gvAction.BestFitMaxColumnsCount = ((ushort)(0));
      this.gvAction.BestFitMaxRowCount = -1;
      this.gvAction.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.gvAction.ColumnPanelRowHeight = 20;
      this.gvAction.CustomizationHelpKeyword = "Devart.Shell.VisibleColumns";
      this.gvAction.DoubleClickSupressesClick = false;
      this.gvAction.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
      this.gvAction.GridControl = this.gcAction;
      this.gvAction.KeepSelection = false;
      this.gvAction.Name = "gvAction";
      this.gvAction.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.gvAction.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      this.gvAction.OptionsCustomization.AllowGroup = false;
      this.gvAction.OptionsFilter.AllowFilterEditor = false;
      this.gvAction.OptionsFind.AllowFindPanel = false;
      this.gvAction.OptionsMenu.EnableColumnMenu = false;
      this.gvAction.OptionsMenu.EnableFooterMenu = false;
      this.gvAction.OptionsMenu.EnableGroupPanelMenu = false;
      this.gvAction.OptionsMenu.ShowGroupSortSummaryItems = false;
      this.gvAction.OptionsNavigation.UseTabKey = false;
      this.gvAction.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gvAction.OptionsSelection.UseIndicatorForSelection = false;
      this.gvAction.OptionsView.ColumnAutoWidth = false;
      this.gvAction.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.gvAction.OptionsView.ShowGroupPanel = false;
      this.gvAction.OptionsView.ShowIndicator = false;
      this.gvAction.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Indicator;
      this.gvAction.RowHeight = 20;
      this.gvAction.SimulateMultiCheck = true;
      this.gvAction.UseGdiPlusPainter = false;
      this.gvAction.CheckChanged += this.gvAction_CheckChanged;
      this.gvAction.BeforeHeaderCheckToggle += this.gvAction_BeforeHeaderCheckToggle;
      this.gvAction.HeaderCheckToggled += this.gvAction_HeaderCheckToggled;
      this.gvAction.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gvAction_ColumnWidthChanged);
      this.gvAction.ShowingEditor += new CancelEventHandler(gvAction_ShowingEditor);
      this.gvAction.CellValueChanged += new CellValueChangedEventHandler(gvAction_CellValueChanged);
      // 
      // toolTipController
      // 
      this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(toolTipController_GetActiveObjectInfo);
      // 
      // riObjectName
      // 
      this.riObjectName.ImageList = null;
      this.riObjectName.Name = "riObjectName";
      this.riObjectName.IconSelection += new IconSelectionEventHandler(riObjectName_IconSelection);
      // 
      // btRefresh
      // 
      this.btRefresh.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.btRefresh.Location = new System.Drawing.Point(141, 0);
      this.btRefresh.Margin = new System.Windows.Forms.Padding(8, 0, 0, 8);
      this.btRefresh.Name = "btRefresh";
      this.btRefresh.Size = new System.Drawing.Size(75, 23);
      this.btRefresh.TabIndex = 3;
      this.btRefresh.Text = "&Reanalyze";
      this.btRefresh.ToolTip = "Reanalyze objects";
      this.btRefresh.Click += new EventHandler(btRefresh_Click);
      // 
      // fcSearch
      // 
      this.fcSearch.DoubleBuffered = true;
      this.fcSearch.EditorBorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
      this.fcSearch.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.fcSearch.Location = new System.Drawing.Point(8, 1);
      this.fcSearch.Margin = new System.Windows.Forms.Padding(8, 1, 0, 0);
      this.fcSearch.Name = "fcSearch";
      this.fcSearch.ShowCount = true;
      this.fcSearch.Size = new System.Drawing.Size(125, 20);
      this.fcSearch.TabIndex = 4;
      this.fcSearch.ApplyFilter += new EventHandler<ApplyFilterEventArgs>(fcSearch_ApplyFilter);
      // 
      // wcGrids
      // 
      this.wcGrids.Active = true;
      this.wcGrids.AutoSize = true;
      this.wcGrids.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.wcGrids.Caption = "";
      this.wcGrids.Cursor = System.Windows.Forms.Cursors.WaitCursor;
      this.wcGrids.Description = "";
      this.wcGrids.Dock = System.Windows.Forms.DockStyle.Top;
      this.wcGrids.DrawBorder = true;
      this.wcGrids.Location = new System.Drawing.Point(363, 250);
      this.wcGrids.Margin = new System.Windows.Forms.Padding(0);
      this.wcGrids.Name = "wcGrids";
      this.wcGrids.Padding = new System.Windows.Forms.Padding(1);
      this.wcGrids.Size = new System.Drawing.Size(75, 40);
      this.wcGrids.TabIndex = 5;
      // 
      // btCancelRefresh
      // 
      this.btCancelRefresh.Dock = System.Windows.Forms.DockStyle.Top;
      this.btCancelRefresh.Location = new System.Drawing.Point(363, 298);
      this.btCancelRefresh.Margin = new System.Windows.Forms.Padding(0, 8, 0, 8);
      this.btCancelRefresh.Name = "btCancelRefresh";
      this.btCancelRefresh.Size = new System.Drawing.Size(75, 23);
      this.btCancelRefresh.TabIndex = 7;
      this.btCancelRefresh.ToolTip = "Cancel refresh";
      this.btCancelRefresh.Click += new EventHandler(btCancelRefresh_Click);
      // 
      // riResult
      // 
      this.riResult.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.riResult.Name = "riResult";
      // 
      // oTimerReferesh
      // 
      this.oTimerReferesh.Interval = 400;
      this.oTimerReferesh.Tick += new EventHandler(oTimerReferesh_Tick);
      // 
      // tlpHeader
      // 
      this.tlpHeader.AutoSize = true;
      this.tlpHeader.ColumnCount = 6;
      this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpHeader.Controls.Add(this.fcSearch, 0, 0);
      this.tlpHeader.Controls.Add(this.btRefresh, 1, 0);
      this.tlpHeader.Controls.Add(this.cbObjectTypes, 2, 0);
      this.tlpHeader.Controls.Add(this.cbDatabases, 3, 0);
      this.tlpHeader.Controls.Add(this.cbConnection, 4, 0);
      this.tlpHeader.Dock = System.Windows.Forms.DockStyle.Top;
      this.tlpHeader.Location = new System.Drawing.Point(0, 0);
      this.tlpHeader.Margin = new System.Windows.Forms.Padding(0);
      this.tlpHeader.Name = "tlpHeader";
      this.tlpHeader.RowCount = 1;
      this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpHeader.Size = new System.Drawing.Size(802, 31);
      this.tlpHeader.TabIndex = 19;
      // 
      // cbObjectTypes
      // 
      this.cbObjectTypes.EditValue = "";
      this.cbObjectTypes.SetSelectedTypes(null);
      this.cbObjectTypes.Location = new System.Drawing.Point(224, 0);
      this.cbObjectTypes.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
      this.cbObjectTypes.Name = "cbObjectTypes";
      this.cbObjectTypes.Size = new System.Drawing.Size(140, 20);
      this.cbObjectTypes.TabIndex = 2;
      this.cbObjectTypes.SelectionChanged += new EventHandler(cbObjectTypes_SelectionChanged);
      // 
      // cbDatabases
      // 
      this.cbDatabases.AllItemsCheckedText = "";
      this.cbDatabases.ConnectionSupport = null;
      this.cbDatabases.EditValue = "";
      this.cbDatabases.InitialDatabases = null;
      this.cbDatabases.Location = new System.Drawing.Point(372, 1);
      this.cbDatabases.Margin = new System.Windows.Forms.Padding(8, 1, 0, 0);
      this.cbDatabases.MenuManager = this.pbmMain;
      this.cbDatabases.Name = "cbDatabases";
      this.cbDatabases.Size = new System.Drawing.Size(140, 20);
      this.cbDatabases.TabIndex = 1;
      this.cbDatabases.ToolTipController = this.toolTipController1;
      this.cbDatabases.SelectedDatabasesChanged += new EventHandler(cbDatabases_SelectedDatabasesChanged);
      // 
      // toolTipController1
      // 
      this.toolTipController1.GetActiveObjectInfo += this.toolTipController1_GetActiveObjectInfo;
      // 
      // cbConnection
      // 
      this.cbConnection.CanBeEmpty = false;
      this.cbConnection.ForceRefresh = true;
      this.cbConnection.Initialized = false;
      this.cbConnection.Location = new System.Drawing.Point(520, 1);
      this.cbConnection.Margin = new System.Windows.Forms.Padding(8, 1, 0, 0);
      this.cbConnection.MenuManager = this.pbmMain;
      this.cbConnection.Name = "cbConnection";
      this.cbConnection.ObjectsGetter = null;
      this.cbConnection.Provider = new System.Guid("00000000-0000-0000-0000-000000000000");
      this.cbConnection.Size = new System.Drawing.Size(180, 20);
      this.cbConnection.TabIndex = 0;
      this.cbConnection.ToolTipController = this.toolTipController1;
      this.cbConnection.EditValueChanged += new EventHandler(cbConnection_EditValueChanged);
      // 
      // tcMain
      // 
      this.tcMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.tcMain.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tcMain.Location = new System.Drawing.Point(0, 31);
      this.tcMain.Margin = new System.Windows.Forms.Padding(0);
      this.tcMain.Name = "tcMain";
      this.tcMain.PaintStyleName = "Standard";
      this.tcMain.SelectedTabPage = this.tpGrids;
      this.tcMain.Size = new System.Drawing.Size(802, 591);
      this.tcMain.TabIndex = 18;
      this.tcMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpGrids,
            this.tpWait,
            this.tpUnableToCreateLink});
      this.tcMain.TabStop = false;
      this.tcMain.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(tcMain_SelectedPageChanging);
      // 
      // tpGrids
      // 
      this.tpGrids.Controls.Add(this.tlpGrids);
      this.tpGrids.Margin = new System.Windows.Forms.Padding(0);
      this.tpGrids.Name = "tpGrids";
      this.tpGrids.Size = new System.Drawing.Size(802, 580);
      // 
      // tlpGrids
      // 
      this.tlpGrids.ColumnCount = 1;
      this.tlpGrids.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpGrids.Controls.Add(this.gcNoAction, 0, 4);
      this.tlpGrids.Controls.Add(this.lbNoFragmentedIndexesFound, 0, 2);
      this.tlpGrids.Controls.Add(this.tlpAction, 0, 0);
      this.tlpGrids.Controls.Add(this.tlpNoAction, 0, 3);
      this.tlpGrids.Controls.Add(this.gcAction, 0, 1);
      this.tlpGrids.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpGrids.Location = new System.Drawing.Point(0, 0);
      this.tlpGrids.Margin = new System.Windows.Forms.Padding(0);
      this.tlpGrids.Name = "tlpGrids";
      this.tlpGrids.RowCount = 5;
      this.tlpGrids.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpGrids.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
      this.tlpGrids.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tlpGrids.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpGrids.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
      this.tlpGrids.Size = new System.Drawing.Size(802, 580);
      this.tlpGrids.TabIndex = 0;
      // 
      // lbNoFragmentedIndexesFound
      // 
      this.lbNoFragmentedIndexesFound.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
      this.lbNoFragmentedIndexesFound.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.lbNoFragmentedIndexesFound.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.lbNoFragmentedIndexesFound.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lbNoFragmentedIndexesFound.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lbNoFragmentedIndexesFound.Location = new System.Drawing.Point(0, 239);
      this.lbNoFragmentedIndexesFound.Margin = new System.Windows.Forms.Padding(0);
      this.lbNoFragmentedIndexesFound.Name = "lbNoFragmentedIndexesFound";
      this.lbNoFragmentedIndexesFound.Size = new System.Drawing.Size(802, 100);
      this.lbNoFragmentedIndexesFound.TabIndex = 11;
      this.lbNoFragmentedIndexesFound.Text = "No objects to compile.";
      // 
      // tpWait
      // 
      this.tpWait.Controls.Add(this.tlpWait);
      this.tpWait.Margin = new System.Windows.Forms.Padding(0);
      this.tpWait.Name = "tpWait";
      this.tpWait.Size = new System.Drawing.Size(802, 580);
      // 
      // tlpWait
      // 
      this.tlpWait.ColumnCount = 3;
      this.tlpWait.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpWait.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpWait.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpWait.Controls.Add(this.wcGrids, 1, 1);
      this.tlpWait.Controls.Add(this.btCancelRefresh, 1, 2);
      this.tlpWait.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpWait.Location = new System.Drawing.Point(0, 0);
      this.tlpWait.Margin = new System.Windows.Forms.Padding(0);
      this.tlpWait.Name = "tlpWait";
      this.tlpWait.RowCount = 4;
      this.tlpWait.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpWait.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpWait.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpWait.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpWait.Size = new System.Drawing.Size(802, 580);
      this.tlpWait.TabIndex = 8;
      // 
      // tpUnableToCreateLink
      // 
      this.tpUnableToCreateLink.Controls.Add(this.lbSelectConnectionAndDatabase);
      this.tpUnableToCreateLink.Margin = new System.Windows.Forms.Padding(0);
      this.tpUnableToCreateLink.Name = "tpUnableToCreateLink";
      this.tpUnableToCreateLink.Size = new System.Drawing.Size(802, 580);
      // 
      // lbSelectConnectionAndDatabase
      // 
      this.lbSelectConnectionAndDatabase.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
      this.lbSelectConnectionAndDatabase.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.lbSelectConnectionAndDatabase.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.lbSelectConnectionAndDatabase.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lbSelectConnectionAndDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lbSelectConnectionAndDatabase.Location = new System.Drawing.Point(0, 0);
      this.lbSelectConnectionAndDatabase.Margin = new System.Windows.Forms.Padding(0);
      this.lbSelectConnectionAndDatabase.Name = "lbSelectConnectionAndDatabase";
      this.lbSelectConnectionAndDatabase.Size = new System.Drawing.Size(802, 580);
      this.lbSelectConnectionAndDatabase.TabIndex = 12;
      this.lbSelectConnectionAndDatabase.Text = "Select a connection, a schema and object types.";
      // 
      // CompileManagerView
      // 
      this.Controls.Add(this.tcMain);
      this.Controls.Add(this.tlpHeader);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "CompileManagerView";
      this.Size = new System.Drawing.Size(802, 622);
      ((System.ComponentModel.ISupportInitialize)(this.gcNoAction)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvNoAction)).EndInit();
      this.tlpNoAction.ResumeLayout(false);
      this.tlpAction.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeAllAction.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeAllAction)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cpScriptChanges)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbmMain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gcAction)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvAction)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.riObjectName)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.riResult)).EndInit();
      this.tlpHeader.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.cbObjectTypes.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbObjectTypes)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.PopupContainerEdit)this.cbDatabases).Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbDatabases)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbConnection)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
      this.tcMain.ResumeLayout(false);
      this.tpGrids.ResumeLayout(false);
      this.tlpGrids.ResumeLayout(false);
      this.tlpGrids.PerformLayout();
      this.tpWait.ResumeLayout(false);
      this.tlpWait.ResumeLayout(false);
      this.tlpWait.PerformLayout();
      this.tpUnableToCreateLink.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Sets localized text and tooltips only. The two section captions keep their format
    /// placeholders until UpdateCounters fills them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeResources()
    {
      this.lbNoActionRequired.Text = OracleCompileManagerRes.CompileManagerView_lbNoActionRequired_Text;
      this.chkIncludeAllAction.Properties.Caption = OracleCompileManagerRes.CompileManagerView_chkIncludeAllAction_Properties_Caption;
      this.btFix.Text = OracleCompileManagerRes.CompileManagerView_btFix_Text;
      this.btFix.ToolTip = OracleCompileManagerRes.CompileManagerView_btFix_ToolTip;
      this.btExportToCsv.Text = OracleCompileManagerRes.CompileManagerView_btExportToCsv_Text;
      this.btExportToCsv.ToolTip = OracleCompileManagerRes.CompileManagerView_btExportToCsv_ToolTip;
      this.btScriptChanges.ToolTip = OracleCompileManagerRes.CompileManagerView_btScriptChanges_ToolTip;
      this.btRefresh.Text = OracleCompileManagerRes.CompileManagerView_btRefresh_Text;
      this.btRefresh.ToolTip = OracleCompileManagerRes.CompileManagerView_btRefresh_ToolTip;
      this.btCancelRefresh.ToolTip = OracleCompileManagerRes.CompileManagerView_btCancelRefresh_ToolTip;
      this.lbNoFragmentedIndexesFound.Text = OracleCompileManagerRes.CompileManagerView_lbNoFragmentedIndexesFound_Text;
      this.lbSelectConnectionAndDatabase.Text = OracleCompileManagerRes.CompileManagerView_lbSelectConnectionAndDatabase_Text;
    }

    /// <summary>
    /// Called by DoWhenServiceCreated once the data connection service exists, so removed
    /// connections clear the connection combo.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SubscribeConnectionService(IDataConnectionService service)
    {
      service.ConnectionRemoved += new ConnectionEventHandler(this.DataConnectionService_ConnectionRemoved);
    }

    /// <summary>
    /// Passed to DoWhenServiceCreated as the counterpart of SubscribeConnectionService. It removes
    /// the same handler that one adds.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UnsubscribeConnectionService(IDataConnectionService service)
    {
      service.ConnectionRemoved -= new ConnectionEventHandler(this.DataConnectionService_ConnectionRemoved);
    }
    #endregion
  }
}
