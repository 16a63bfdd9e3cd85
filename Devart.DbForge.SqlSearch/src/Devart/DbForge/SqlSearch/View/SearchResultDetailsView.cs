/*
 * Shows the details of the selected search result: a header row holding a toolbar, a match-count
 * label and an expand/collapse button, with one of two viewers below it chosen by the view model's
 * search mode. A view model is attached through ViewModel. OnReady must run after that because it
 * reads ViewModel without a null check and picks currentViewer. Later PropertyChanged
 * notifications refresh the button states, hand the selected item to the viewer and rewrite the
 * count label. Expanding or collapsing raises ExpandCollapseChanged with a target height, and
 * OnSizeChanged then works out the collapsed state from the new size.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using Devart.DbForge.SqlSearch.Interfaces;
using Devart.DbForge.SqlSearch.ViewModel;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Extensibility;
using SqlSearchViewer;

#endregion

namespace Devart.DbForge.SqlSearch.View
{
    internal class SearchResultDetailsView : ScalableControl
    {
        /// <summary>
        /// Set only through ViewModel, which keeps this view subscribed to exactly one model's
        /// PropertyChanged.
        /// </summary>
        private SearchResultDetailsViewModel viewModel;

        /// <summary>
        /// Stays null until OnReady picks a viewer, and is null again for search modes with no
        /// viewer. Both toolbar extension and item forwarding read it.
        /// </summary>
        private ISearchResultDetailsViewer currentViewer;

        /// <summary>
        /// Last height the panel had while expanded.
        /// </summary>
        private int height;

        #region Constructor

        /// <summary>
        /// InitializeComponent has to come first because the next two calls set hints, text and
        /// images on controls it creates.
        /// </summary>
        public SearchResultDetailsView()
        {
            InitializeComponent();
            InitializeStrings();
            InitializeToolBar();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Assigning null only detaches. OnReady and the handlers below dereference ViewModel and
        /// need it non-null.
        /// </summary>
        public SearchResultDetailsViewModel ViewModel
        {
            get { return viewModel; }
            set
            {
                // Detaching from the previous view model keeps its changes from updating this view
                // after replacement.
                if (viewModel != null)
                    viewModel.PropertyChanged -= viewModel_PropertyChanged;

                viewModel = value;

                if (viewModel != null)
                    viewModel.PropertyChanged += viewModel_PropertyChanged;
            }
        }

        #endregion

        /// <summary>
        /// Forwards to dataViewer whether or not it is the viewer currently shown.
        /// </summary>
        public void UpdateFilter(string filter, bool matchCase, bool wholeWords, bool useWildCards)
        {
            dataViewer.UpdateFilter(filter, matchCase, wholeWords, useWildCards);
        }

        public void OnReady()
        {
            // The match count label is refreshed from viewModel_PropertyChanged when
            // FoundObjectsCount changes.
            ViewModel.FoundObjectsCount = 0;
        
            if (ViewModel.Container != null)
            {
                // With an explorer window the Navigate hint points there. Without one, Edit and
                // Delete are hidden with Never, and nothing shown here makes them visible again.
                if (ViewModel.Container.Resolve<IExplorerService>().Window != null)
                {
                    btnNavigate.Hint = DbStringsRes.FindInDbExplorerCmdTooltip;
                }
                else
                {
                    btnNavigate.Hint = DbStringsRes.FindInObjectExplorerCmdTooltip;
                    btnEditObject.Visibility = BarItemVisibility.Never;
                    btnDelete.Visibility = BarItemVisibility.Never;
                }
            }

            // Object search modes get the editor hint only when the "DbObjectEditors" feature is
            // registered. Without it they, and any unlisted mode, fall through to the
            // navigate-to-source hint.
            if (ServiceManager.Container.IsRegistered<IFeature>("DbObjectEditors") &&
                (viewModel.ObjectSearchMode == ObjectSearchMode.DatabaseObjectDeepSearch || viewModel.ObjectSearchMode == ObjectSearchMode.DatabaseObjectSearch))
            {
                btnEditObject.Hint = DbStringsRes.ButtonEdit_Hint;
            }
            else if (viewModel.ObjectSearchMode == ObjectSearchMode.DataSearch)
            {
                btnEditObject.Hint = CommonServicesSR.NavigateToDataHint;
            }
            else
            {
                btnEditObject.Hint = CommonServicesSR.NavigateToSourceHint;
            }

            // Modes other than the two object searches and data search leave viewer null.
            ISearchResultDetailsViewer viewer = null;
            if (viewModel.ObjectSearchMode == ObjectSearchMode.DatabaseObjectDeepSearch || viewModel.ObjectSearchMode == ObjectSearchMode.DatabaseObjectSearch)
            {
                // Runs on every OnReady in object modes, before the same-viewer check, so
                // sqlViewer gets the current container even when it is already shown.
                sqlViewer.SetContainer(viewModel.Container);
                viewer = sqlViewer;
            }
            else if (viewModel.ObjectSearchMode == ObjectSearchMode.DataSearch)
                viewer = dataViewer;

            // Choosing the same viewer again skips showing it, the button refresh and the toolbar
            // rebuild.
            if (viewer == currentViewer)
                return;

            // Both viewers occupy the same layout cell, so the old one is hidden before the new
            // one is shown.
            if (currentViewer != null)
                (currentViewer as Control).Hide();

            if (viewer != null)
                (viewer as Control).Show();

            UpdateButtonsState();

            currentViewer = viewer;

            // Must follow the assignment above, since the toolbar is rebuilt from currentViewer's
            // items.
            UpdateToolbarItems();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Collapsed is derived from size, not stored: the panel counts as collapsed when its
            // height equals the fixed header row. With the designer's 36-pixel row, a height of 36
            // means collapsed and 37 or more means expanded.
            btnExpandCollapse.Collapsed = (Height == (int) tlpLayoutPanel.RowStyles[0].Height);
            // While collapsed, the viewer is hidden so only the header row shows.
            if (currentViewer != null)
              (currentViewer as Control).Visible = !btnExpandCollapse.Collapsed;

            // Only expanded heights are kept, so expanding later restores the last open size. The
            // field stays 0 until the first expanded resize.
            if (!btnExpandCollapse.Collapsed)
                height = Height;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Syncs the toolbar again once the control exists, so a viewer chosen earlier gets its
            // items appended.
            UpdateToolbarItems();
        }

        /// <summary>
        /// Rebuilds the viewer-specific part of the toolbar. For example, with three fixed links
        /// and a viewer returning two items, the toolbar ends up with five links and a separator
        /// before the fourth. The next call trims back to three before adding again.
        /// </summary>
        private void UpdateToolbarItems()
        {
            // The first three links are always Navigate, Edit and Delete. Anything after index 2
            // came from a viewer and is removed before the current viewer's items are added.
            while (toolBar.ItemLinks.Count > 3)
                toolBar.ItemLinks.RemoveAt(3);

            // Extra items are added only when exactly the three fixed links are present. With
            // none, or without a current viewer, the toolbar keeps only what the trim left.
            if (toolBar.ItemLinks.Count > 0 && currentViewer != null)
            {
                var additionalItems = currentViewer.GetToolBarItems();

                if (additionalItems.Length > 0 && toolBar.ItemLinks.Count == 3)
                {
                    toolBar.ItemLinks.AddRange(additionalItems);
                    // BeginGroup draws a separator between the fixed buttons and the viewer's own
                    // items.
                    toolBar.ItemLinks[3].BeginGroup = true;
                }
            }
        }

        /// <summary>
        /// Assigns images from the shared image list. barManager.Images is set first so the
        /// ImageIndex values on the bar items resolve against that list. Layout is suspended so the
        /// changes apply in one pass.
        /// </summary>
        private void InitializeToolBar()
        {
            tlpLayoutPanel.SuspendLayout();

            barManager.Images = ServiceManager.Images.ImageList;

            btnNavigate.ImageIndex = ServiceManager.Images.GetImageIndex(1100);
            btnEditObject.ImageIndex = ServiceManager.Images.GetImageIndex(1015);
            btnDelete.ImageIndex = ServiceManager.Images.GetImageIndex(9);

            btnSeparateWindows.ToolTip = "Separate windows";
            btnSeparateWindows.ImageList = ServiceManager.Images.ImageList;
            btnSeparateWindows.ImageIndex = ServiceManager.Images.GetImageIndex(2142);

            tlpLayoutPanel.ResumeLayout(true);
            tlpLayoutPanel.PerformLayout();
        }

        #region Handlers

        /// <summary>
        /// Reacts to only two property names; any other change is ignored.
        /// </summary>
        private void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "SearchResultItem"))
            {
                UpdateButtonsState();
                // currentViewer is assigned only in OnReady, so OnReady must have chosen a viewer
                // before the selected item changes.
                currentViewer.OnReady(ViewModel.SearchResultItem);
            }
            else if (string.Equals(e.PropertyName, "FoundObjectsCount"))
            {
                // The count is inserted into a format pattern, and the label allows HTML strings.
                lbTotalObjects.Text = string.Format(CommonServicesSR.SqlSearchFoundMatchesPattern, ViewModel.FoundObjectsCount);
            }
        }

        /// <summary>
        /// With no selected item all three buttons are disabled. This keeps the click handlers
        /// below from running against a null SearchResultItem.
        /// </summary>
        private void UpdateButtonsState()
        {
            if (ViewModel.SearchResultItem != null)
            {
                // Navigate and Edit follow the model's command flag alone.
                btnNavigate.Enabled = btnEditObject.Enabled = ViewModel.IsCommandEnable;
                // Drop needs both enabled commands and an item that reports it can be dropped.
                btnDelete.Enabled = ViewModel.IsCommandEnable && ViewModel.SearchResultItem.CanBeDropped;
            }
            else
                btnNavigate.Enabled = btnEditObject.Enabled = btnDelete.Enabled = false;
        }

        /// <summary>
        /// Navigation is left entirely to the view model.
        /// </summary>
        private void btnNavigate_ItemClick(object sender, ItemClickEventArgs e)
        {
            ViewModel.Navigate();
        }

        /// <summary>
        /// The viewer's position is updated before navigating to the item's source.
        /// </summary>
        private void btnEditObject_ItemClick(object sender, ItemClickEventArgs e)
        {
            currentViewer.UpdatePosition();
            ViewModel.SearchResultItem.NavigateToSource();
        }

        private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Listeners are told only when Drop returns true.
            if (ViewModel.SearchResultItem.Drop())
            {
                if(SelectedObjectRemoved != null)
                    SelectedObjectRemoved.Invoke(this, EventArgs.Empty);
            }
        }

        private void btnExpandCollapse_ItemClick(object sender, HandledEventArgs e)
        {
            // Asks the host for a target height rather than toggling state: the remembered
            // expanded height when collapsed, the header row height when expanded. Collapsed then
            // follows from the resize in OnSizeChanged.
            if (ExpandCollapseChanged != null)
                ExpandCollapseChanged(this, new EventArgs<int>(btnExpandCollapse.Collapsed ? height : (int) tlpLayoutPanel.RowStyles[0].Height));

            // Marks the click as handled even when no listener is attached.
            e.Handled = true;
        }

        #endregion Handlers

        /// <summary>
        /// The argument is a target height in pixels. This view does not resize itself.
        /// </summary>
        public event EventHandler<EventArgs<int>> ExpandCollapseChanged;

        /// <summary>
        /// Raised after a drop that succeeded.
        /// </summary>
        public event EventHandler SelectedObjectRemoved;

        #region Disposing

        /// <summary>
        /// components owns the bar manager and the bar/docking controller, so disposing it releases
        /// both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion Disposing

        #region Component Designer generated code

        private IContainer components;
        private TableLayoutPanel tlpLayoutPanel;
        private BarManager barManager;
        private StyledBarAndDockingController barAndDockingController;
        private StandaloneBarDockControl barDockControlTop;
        private Bar toolBar;
        private BarButtonItem btnNavigate;
        private BarButtonItem btnEditObject;
        private BarButtonItem btnDelete;
        private LabelControl lbTotalObjects;
        private TransparentButton btnSeparateWindows;
        private PanelWithCollapseButton btnExpandCollapse;
        private SearchResultViewer sqlViewer;
        private ObjectGridViewer dataViewer;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;

        /// <summary>
        /// The header row is 36 pixels high, absolute, and the second row takes the rest. Both
        /// viewers start hidden in the same cell. The toolbar's links are created in the order
        /// Navigate, Edit, Delete, which UpdateToolbarItems relies on when it keeps the first
        /// three. All three buttons start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tlpLayoutPanel = new TableLayoutPanel();
            barDockControlTop = new StandaloneBarDockControl();
            lbTotalObjects = new LabelControl();
            btnSeparateWindows = new TransparentButton();
            btnExpandCollapse = new PanelWithCollapseButton();
            sqlViewer = new SearchResultViewer();
            dataViewer = new ObjectGridViewer();
            barManager = new BarManager(components);
            toolBar = new Bar();
            btnNavigate = new BarButtonItem();
            btnEditObject = new BarButtonItem();
            btnDelete = new BarButtonItem();
            barAndDockingController = new StyledBarAndDockingController(components);
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            tlpLayoutPanel.SuspendLayout();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)barAndDockingController).BeginInit();
            SuspendLayout();
            // 
            // tlpLayoutPanel
            // 
            tlpLayoutPanel.AutoSize = true;
            tlpLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlpLayoutPanel.ColumnCount = 3;
            tlpLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tlpLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tlpLayoutPanel.Controls.Add(barDockControlTop, 0, 0);
            tlpLayoutPanel.Controls.Add(lbTotalObjects, 1, 0);
            tlpLayoutPanel.Controls.Add(btnExpandCollapse, 2, 0);
            tlpLayoutPanel.Controls.Add(sqlViewer, 0, 1);
            tlpLayoutPanel.Controls.Add(dataViewer, 0, 1);
            tlpLayoutPanel.Dock = DockStyle.Fill;
            tlpLayoutPanel.Location = new Point(0, 0);
            tlpLayoutPanel.Margin = new Padding(4);
            tlpLayoutPanel.Name = "tlpLayoutPanel";
            tlpLayoutPanel.RowCount = 2;
            tlpLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            tlpLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpLayoutPanel.Size = new Size(486, 251);
            tlpLayoutPanel.TabIndex = 0;
            // 
            // barDockControlTop
            // 
            barDockControlTop.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            barDockControlTop.AutoSize = true;
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Location = new Point(0, 4);
            barDockControlTop.Margin = new Padding(0, 4, 4, 4);
            barDockControlTop.Name = "barDockControlTop";
            barDockControlTop.Size = new Size(422, 28);
            // 
            // lbTotalObjects
            // 
            lbTotalObjects.AllowHtmlString = true;
            lbTotalObjects.Anchor = AnchorStyles.Right;
            lbTotalObjects.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            lbTotalObjects.Location = new Point(431, 11);
            lbTotalObjects.Margin = new Padding(4);
            lbTotalObjects.Name = "lbTotalObjects";
            lbTotalObjects.Size = new Size(0, 13);
            lbTotalObjects.TabIndex = 0;
            // 
            // btnSeparateWindows
            // 
            btnSeparateWindows.AllowFocus = false;
            btnSeparateWindows.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btnSeparateWindows.ButtonType = CalcButtonType.None;
            btnSeparateWindows.ImageLocation = ImageLocation.MiddleCenter;
            btnSeparateWindows.Kind = ButtonPredefines.Glyph;
            btnSeparateWindows.Location = new Point(434, 0);
            btnSeparateWindows.Margin = new Padding(4);
            btnSeparateWindows.Name = "btnSeparateWindows";
            btnSeparateWindows.Pushed = false;
            btnSeparateWindows.Size = new Size(24, 24);
            btnSeparateWindows.TabIndex = 1;
            btnSeparateWindows.TabStop = false;
            btnSeparateWindows.TextColor = Color.Empty;
            btnSeparateWindows.Transparent = true;
            // 
            // btnExpandCollapse
            // 
            btnExpandCollapse.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btnExpandCollapse.Collapsed = false;
            btnExpandCollapse.Location = new Point(458, 0);
            btnExpandCollapse.Margin = new Padding(4);
            btnExpandCollapse.Name = "btnExpandCollapse";
            btnExpandCollapse.Size = new Size(26, 24);
            btnExpandCollapse.TabIndex = 2;
            btnExpandCollapse.TabStop = false;
            btnExpandCollapse.ExpandCollapseClick += new HandledEventHandler(btnExpandCollapse_ItemClick);
            // 
            // sqlViewer
            // 
            sqlViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tlpLayoutPanel.SetColumnSpan(sqlViewer, 4);
            sqlViewer.SetContainer(null);
            sqlViewer.Font = new Font("Tahoma", 8.25F);
            sqlViewer.Location = new Point(3, 39);
            sqlViewer.Name = "sqlViewer";
            sqlViewer.ScaleControls = true;
            sqlViewer.Size = new Size(480, 209);
            sqlViewer.TabIndex = 2;
            sqlViewer.UseCustomActiveControlTracking = false;
            sqlViewer.Visible = false;
            // 
            // dataViewer
            // 
            dataViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tlpLayoutPanel.SetColumnSpan(dataViewer, 4);
            dataViewer.Font = new Font("Tahoma", 8.25F);
            dataViewer.Location = new Point(3, 39);
            dataViewer.Name = "dataViewer";
            dataViewer.ScaleControls = true;
            dataViewer.Size = new Size(480, 209);
            dataViewer.TabIndex = 2;
            dataViewer.UseCustomActiveControlTracking = false;
            dataViewer.Visible = false;
            // 
            // barManager
            // 
            barManager.AllowCustomization = false;
            barManager.AllowQuickCustomization = false;
            barManager.AllowShowToolbarsPopup = false;
            barManager.Bars.AddRange(new Bar[] { toolBar });
            barManager.Controller = barAndDockingController;
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] { btnNavigate, btnEditObject, btnDelete });
            barManager.MaxItemId = 20;
            // 
            // toolBar
            // 
            toolBar.BarName = "toolBar";
            toolBar.DockCol = 0;
            toolBar.DockRow = 0;
            toolBar.DockStyle = BarDockStyle.Standalone;
            toolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(btnNavigate),
                new LinkPersistInfo(btnEditObject),
                new LinkPersistInfo(btnDelete)});
            toolBar.OptionsBar.AllowQuickCustomization = false;
            toolBar.OptionsBar.DisableClose = true;
            toolBar.OptionsBar.DisableCustomization = true;
            toolBar.OptionsBar.DrawBorder = false;
            toolBar.OptionsBar.DrawDragBorder = false;
            toolBar.OptionsBar.UseWholeRow = true;
            toolBar.StandaloneBarDockControl = barDockControlTop;
            toolBar.Text = "Tool Bar";
            // 
            // btnNavigate
            // 
            btnNavigate.Enabled = false;
            btnNavigate.Id = 1;
            btnNavigate.Name = "btnNavigate";
            btnNavigate.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnNavigate.ItemClick += new ItemClickEventHandler(btnNavigate_ItemClick);
            // 
            // btnEditObject
            // 
            btnEditObject.Enabled = false;
            btnEditObject.Id = 2;
            btnEditObject.Name = "btnEditObject";
            btnEditObject.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnEditObject.ItemClick += new ItemClickEventHandler(btnEditObject_ItemClick);
            // 
            // btnDelete
            // 
            btnDelete.Enabled = false;
            btnDelete.Hint = "Drop Object";
            btnDelete.Id = 3;
            btnDelete.Name = "btnDelete";
            btnDelete.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnDelete.ItemClick += new ItemClickEventHandler(btnDelete_ItemClick);
            // 
            // barAndDockingController
            // 
            barAndDockingController.PropertiesBar.AllowLinkLighting = false;
            barAndDockingController.PropertiesBar.DefaultGlyphSize = new Size(16, 16);
            barAndDockingController.PropertiesBar.DefaultLargeGlyphSize = new Size(32, 32);
            barAndDockingController.PropertiesBar.MenuAnimationType = AnimationType.None;
            barAndDockingController.PropertiesBar.ScaleIcons = false;
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 251);
            barDockControlBottom.Size = new Size(486, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Size = new Size(0, 251);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(486, 0);
            barDockControlRight.Size = new Size(0, 251);
            // 
            // SearchResultDetailsView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpLayoutPanel);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Name = "SearchResultDetailsView";
            Size = new Size(486, 251);
            tlpLayoutPanel.ResumeLayout(false);
            tlpLayoutPanel.PerformLayout();
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)barAndDockingController).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        /// <summary>
        /// Runs after InitializeComponent, so these resource strings replace the designer's delete
        /// hint and toolbar text.
        /// </summary>
        private void InitializeStrings()
        {
            btnDelete.Hint = SqlSearchRes.SearchResultDetailsView_btnDelete_Hint;
            toolBar.Text = SqlSearchRes.SearchResultDetailsView_toolBar_Text;
        }

    }
}
