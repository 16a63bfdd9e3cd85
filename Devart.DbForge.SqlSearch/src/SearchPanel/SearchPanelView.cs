/*
 * A search bar made of two mode toggle buttons, a lookup editor with history suggestions and a
 * busy spinner. User actions flow one way into the model: Enter or the editor button calls
 * ExecuteSearch with the editor's value, the mode buttons set ObjectSearchMode, and typed text
 * that is not in the list goes to AddToHistory. Visual state flows back only through the model's
 * PropertyChanged, which drives the spinner, editor lock, button glyph, placeholder text and which
 * toggle is pushed. Every handler calls Model() with no null check, so SetModel has to run before
 * the user can interact. RefreshObjectList and UpdateButtonsEnabled are not triggered by any event
 * here, so callers must invoke them to keep the list and buttons current.
 */
using DevExpress.XtraEditors;
using Devart.DbForge.SqlSearch.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.DbForge.SqlSearch;
using ObjectSearchHistory;
using SearchBindings;

namespace SearchPanel
{
    /// <summary>
    /// Search bar view: mirrors a SearchModel through PropertyChanged and forwards user input
    /// (search text, mode switches, new values) back to it.
    /// </summary>
    internal class SearchPanelView : ScalableControl
    {
        /// <summary>
        /// Null until SetModel is first called, and replaced only through SetModel.
        /// </summary>
        private SearchBindings.SearchModel model;

        public SearchBindings.SearchModel Model() { return model; }

        /// <summary>
        /// Unhooks the previous model before hooking the new one, so an old model no longer drives
        /// this view. The argument must not be null, since the handler is attached to it
        /// unconditionally.
        /// </summary>
        public void SetModel(SearchBindings.SearchModel e)
        {
            if (model != null)
            {
                model.PropertyChanged -= OnModelPropertyChanged;
            }
            model = e;
            model.PropertyChanged += OnModelPropertyChanged;
        }

        /// <summary>
        /// Replaces the whole suggestion source with the model's current history. Nothing in this
        /// class calls it, including after AddToHistory, so a new entry appears only once a caller
        /// refreshes.
        /// </summary>
        public void RefreshObjectList()
        {
            sugSearch.Properties.DataSource = Model().GetHistoryItem();
        }
        /// <summary>
        /// Both mode buttons share one enabled state, which is off while a search runs. The
        /// SearchProcessing branch of OnModelPropertyChanged does not call this, so callers keep it
        /// in step.
        /// </summary>
        public void UpdateButtonsEnabled()
        {
            btnSearchByObjects.Enabled = btnSearchByData.Enabled = !Model().SearchProcessing;
        }

        public SearchPanelView()
        {
            // Must run first, because the lines below set properties on the controls it creates.
            InitializeComponent();

            this.btnSearchByData.ToolTip = CommonServicesSR.SqlSearchDataModeTooltip;
            this.btnSearchByData.ImageList = ServiceManager.Images.ImageList;
            this.btnSearchByData.ImageIndex = ServiceManager.Images.GetImageIndex(3500);

            this.btnSearchByObjects.ToolTip = CommonServicesSR.SqlSearchNameSourceTooltip;
            this.btnSearchByObjects.ImageList = ServiceManager.Images.ImageList;
            this.btnSearchByObjects.ImageIndex = ServiceManager.Images.GetImageIndex(3501);

            // Styling runs once the visual style service exists, whether that is now or later, and
            // then again on every StyleChanged.
            ServiceManager.DoWhenServiceCreated<IVisualStyleService>(c => SetStyle(c), null);

            // 
            // sugSearch
            // 
            this.sugSearch.Properties.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            this.sugSearch.Properties.Buttons[0].Image = ServiceManager.Images.GetImage(12);
            this.sugSearch.ToolTip = DbStringsRes.EnterSearchTextTooltip;
            this.sugSearch.Properties.Buttons[0].ToolTip = DbStringsRes.StartSearchTooltip;
            // The display member and the single lookup column use the same property name, so each
            // history item must expose that property for text to show.
            this.sugSearch.Properties.DisplayMember = SearchHistoryStore.ValuePropertyName;
            // The popup is sized from the editor width at construction time. It does not follow
            // later resizes of the panel.
            this.sugSearch.Properties.PopupFormMinSize = new System.Drawing.Size(this.sugSearch.Width, 20);
            this.sugSearch.Properties.PopupWidth = this.sugSearch.Width;
            this.sugSearch.Properties.Columns.Add(new LookUpColumnInfo(SearchHistoryStore.ValuePropertyName));
            this.sugSearch.Properties.ProcessNewValue += OnProcessNewValue;
            // This overrides the CaseSensitiveSearch = false set in InitializeComponent, so true
            // is the value in effect.
            this.sugSearch.Properties.CaseSensitiveSearch = true;
        }

        /// <summary>
        /// Only the spinner's background follows the skin color. The other controls are left to
        /// their own styling.
        /// </summary>
        private void ApplyStyle(IVisualStyleService e)
        {
            this.waitControl.BackColor = e.GetColor(SkinColors.Control);
        }

        #region Events
        /// <summary>
        /// The sender is cast to the style service, which works because SetStyle subscribes on the
        /// service itself.
        /// </summary>
        private void OnStyleChanged(object e, EventArgs s)
        {
            ApplyStyle((IVisualStyleService)e);
        }

        /// <summary>
        /// The handler does not check which editor button was pressed. Only one button is defined,
        /// and it serves as both start and stop. The edit value is passed as an object and may be
        /// null.
        /// </summary>
        private void OnSearchButtonClick(object e, ButtonPressedEventArgs s)
        {
            Model().ExecuteSearch(this.sugSearch.EditValue);
        }

        private void OnSearchKeyPress(object e, KeyPressEventArgs s)
        {
            // Enter starts a search just like the editor button. Marking it handled keeps the key
            // from reaching the editor.
            if (s.KeyChar == '\r')
            {
                s.Handled = true;

                Model().ExecuteSearch(this.sugSearch.EditValue);
            }
        }

        private void OnProcessNewValue(object e, ProcessNewValueEventArgs s)
        {
            // Typed text that is not in the history list is passed to the model as a string, and
            // the editor's own handling of new values is suppressed.
            s.Handled = true;
 
            Model().AddToHistory(s.DisplayValue.ToString());
        }

        private void OnModelPropertyChanged(object e, PropertyChangedEventArgs s)
        {
            // Other property names fall through without effect. Each branch returns after handling
            // its one property.
            if (string.Equals(s.PropertyName, "SearchProcessing"))
            {
                if (Model().SearchProcessing)
                {
                    this.waitControl.Visible = true;
                    // The text is locked while a search runs, and the same glyph button turns into
                    // a stop button (image 16 instead of 12). So ExecuteSearch is reached from both
                    // the start and the stop state.
                    this.sugSearch.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                    this.sugSearch.Properties.Buttons[0].Image = ServiceManager.Images.GetImage(16);
                    this.sugSearch.Properties.Buttons[0].ToolTip = DbStringsRes.StopSearchTooltip;
                }
                else
                {
                    this.waitControl.Visible = false;
                    this.sugSearch.Properties.TextEditStyle = TextEditStyles.Standard;
                    this.sugSearch.Properties.Buttons[0].Image = ServiceManager.Images.GetImage(12);
                    this.sugSearch.Properties.Buttons[0].ToolTip = DbStringsRes.StartSearchTooltip;
                }

                return;
            }

            if (string.Equals(s.PropertyName, "ObjectSearchMode"))
            {
                // Both buttons are pushed here explicitly, so they always show the model's mode,
                // including when the mode changes outside this view.
                if (Model().ObjectSearchMode == ObjectSearchMode.DataSearch)
                {
                    this.sugSearch.Properties.NullText = CommonServicesSR.SqlSearchDefaultDataValue;

                    this.btnSearchByData.Pushed = true;
                    this.btnSearchByObjects.Pushed = false;
                }
                else
                {
                    this.sugSearch.Properties.NullText = CommonServicesSR.SqlSearchDefaultObjectValue;

                    this.btnSearchByData.Pushed = false;
                    this.btnSearchByObjects.Pushed = true;
                }

                return;
            }
        }

        /// <summary>
        /// Only the model is changed here. The pushed state of the buttons is updated when the
        /// model raises ObjectSearchMode back through PropertyChanged.
        /// </summary>
        private void OnSearchByDataClick(object e, EventArgs s)
        {
            Model().ObjectSearchMode = ObjectSearchMode.DataSearch;
        }

        private void OnSearchByObjectsClick(object e, EventArgs s)
        {
            Model().ObjectSearchMode = ObjectSearchMode.ObjectSearch;
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// The handler is subscribed before the first ApplyStyle, so a style change that arrives
        /// after this point is not missed.
        /// </summary>
        private void SetStyle(IVisualStyleService e)
        {
            e.StyleChanged += OnStyleChanged;
            ApplyStyle(e);
        }

        /// <summary>
        /// Only the designer container is disposed. The handlers on the model and the style service
        /// are not detached here.
        /// </summary>
        protected override void Dispose(bool e)
        {
            if (e && components != null)
            {
                components.Dispose();
            }
            base.Dispose(e);
        }

        /// <summary>
        /// The layout is a single row of four columns: objects button, data button, editor,
        /// spinner. The editor column takes 100% of the width, and the other three are fixed at 28
        /// pixels. The constructor overrides several values set here, including the first button's
        /// kind and image, case sensitivity and tooltips. The placeholder text set here is replaced
        /// whenever the mode changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.sugSearch = new Devart.DbForge.SqlSearch.Controls.SuggestionLookUpEdit();
            this.btnSearchByData = new Devart.Shell.Controls.TransparentButton();
            this.btnSearchByObjects = new Devart.Shell.Controls.TransparentButton();
            this.waitControl = new Devart.Shell.Controls.LoadingCircle();
            this.tlpLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sugSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sugSearch.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpLayoutPanel
            // 
            this.tlpLayoutPanel.AutoSize = true;
            this.tlpLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpLayoutPanel.ColumnCount = 4;
            this.tlpLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpLayoutPanel.Controls.Add(this.btnSearchByObjects, 0, 0);
            this.tlpLayoutPanel.Controls.Add(this.btnSearchByData, 1, 0);
            this.tlpLayoutPanel.Controls.Add(this.sugSearch, 2, 0);
            this.tlpLayoutPanel.Controls.Add(this.waitControl, 3, 0);
            this.tlpLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tlpLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLayoutPanel.Name = "tlpLayoutPanel";
            this.tlpLayoutPanel.RowCount = 1;
            this.tlpLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayoutPanel.Size = new System.Drawing.Size(204, 32);
            this.tlpLayoutPanel.TabIndex = 0;
            // 
            // btnSearchByObjects
            // 
            this.btnSearchByObjects.AllowFocus = false;
            this.btnSearchByObjects.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSearchByObjects.ButtonType = DevExpress.XtraEditors.ViewInfo.CalcButtonType.RadioGroup;
            this.btnSearchByObjects.ImageLocation = ImageLocation.MiddleCenter;
            this.btnSearchByObjects.Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            this.btnSearchByObjects.Margin = new System.Windows.Forms.Padding(2);
            this.btnSearchByObjects.Name = "btnSearchByObjects";
            this.btnSearchByObjects.Pushed = true;
            this.btnSearchByObjects.Size = new System.Drawing.Size(24, 24);
            this.btnSearchByObjects.TabIndex = 1;
            this.btnSearchByObjects.TabStop = false;
            this.btnSearchByObjects.TextColor = System.Drawing.Color.Empty;
            this.btnSearchByObjects.Transparent = true;
            this.btnSearchByObjects.Click += this.OnSearchByObjectsClick;
            // 
            // btnSearchByData
            // 
            this.btnSearchByData.AllowFocus = false;
            this.btnSearchByData.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSearchByData.ButtonType = DevExpress.XtraEditors.ViewInfo.CalcButtonType.RadioGroup;
            this.btnSearchByData.ImageLocation = ImageLocation.MiddleCenter;
            this.btnSearchByData.Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            this.btnSearchByData.Margin = new System.Windows.Forms.Padding(2);
            this.btnSearchByData.Name = "btnSearchByData";
            this.btnSearchByData.Pushed = false;
            this.btnSearchByData.Size = new System.Drawing.Size(24, 24);
            this.btnSearchByData.TabIndex = 2;
            this.btnSearchByData.TabStop = false;
            this.btnSearchByData.TextColor = System.Drawing.Color.Empty;
            this.btnSearchByData.Transparent = true;
            this.btnSearchByData.Click += this.OnSearchByDataClick;
            // 
            // sugSearch
            // 
            this.sugSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.sugSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", 16, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, true)});
            this.sugSearch.Name = "sugSearch";
            this.sugSearch.Location = new System.Drawing.Point(4, 4);
            this.sugSearch.Margin = new System.Windows.Forms.Padding(4);
            this.sugSearch.Properties.NullText = "Object Search";
            this.sugSearch.Size = new System.Drawing.Size(198, 20);
            this.sugSearch.TabIndex = 1;
            this.sugSearch.Properties.CaseSensitiveSearch = false;
            this.sugSearch.Properties.ShowHeader = false;
            this.sugSearch.Properties.ImmediatePopup = true;
            this.sugSearch.Properties.ShowLines = false;
            this.sugSearch.AllowPopupOnButton = false;
            this.sugSearch.AutoPopupOnEditValueChanged = true;
            this.sugSearch.Properties.DropDownRows = 5;
            this.sugSearch.DropDownVisibleLimit = 5;
            this.sugSearch.Properties.UseDropDownRowsAsMaxCount = true;
            this.sugSearch.Properties.AutoHeight = true;
            this.sugSearch.Properties.PopupSizeable = false;
            this.sugSearch.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.sugSearch.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
            this.sugSearch.ButtonClick += this.OnSearchButtonClick;
            this.sugSearch.KeyPress += this.OnSearchKeyPress;
            // 
            // waitControl
            // 
            this.waitControl.Active = true;
            this.waitControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.waitControl.AutoSize = true;
            this.waitControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.waitControl.InnerCircleRadius = 7;
            this.waitControl.Location = new System.Drawing.Point(256, 4);
            this.waitControl.Margin = new System.Windows.Forms.Padding(0, 4, 4, 4);
            this.waitControl.MaximumSize = new System.Drawing.Size(24, 22);
            this.waitControl.Name = "waitControl";
            this.waitControl.NumberSpoke = 8;
            this.waitControl.OuterCircleRadius = 8;
            this.waitControl.RotationSpeed = 100;
            this.waitControl.Size = new System.Drawing.Size(24, 22);
            this.waitControl.SpokeThickness = 4;
            this.waitControl.TabIndex = 2;
            this.waitControl.Visible = false;
            // 
            // SearchPanelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tlpLayoutPanel);
            this.Name = "SearchPanelView";
            this.Size = new System.Drawing.Size(204, 32);
            this.tlpLayoutPanel.ResumeLayout(false);
            this.tlpLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sugSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sugSearch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private IContainer components;
        private TransparentButton btnSearchByData;
        private TransparentButton btnSearchByObjects;
        private TableLayoutPanel tlpLayoutPanel;
        /// <summary>
        /// Active from the start but hidden. Only Visible is toggled, by the SearchProcessing
        /// branch of OnModelPropertyChanged.
        /// </summary>
        private LoadingCircle waitControl;
        /// <summary>
        /// The lookup editor that shows the history. It filters as the user types and lists up to
        /// five rows, and its first button is both start and stop.
        /// </summary>
        private SuggestionLookUpEdit sugSearch;
    }
}
