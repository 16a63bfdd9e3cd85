/*
 * A read-only code editor control that shows the text of one selected search result and highlights
 * where the current find text occurs in it. OnReady clears the editor, then starts a 500 ms timer
 * and a BackgroundWorker; the worker's DoWork fetches the text through GetQualifiedName, and
 * RunWorkerCompleted either restarts the worker for a newer selection or loads the text and adds
 * icon-line markers. The timer shows the wait control only if loading is still running when it
 * fires. SetContainer must be called before a result completes, because the highlighting step
 * resolves the find provider from that container. Two toolbar check items toggle word wrap and
 * line numbers, and a popup menu offers Copy and Select All.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Devart.DbForge.SqlSearch.ViewModel;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;

namespace SqlSearchViewer
{
    using System.Drawing;
    using System.Linq;
    using Devart.DbForge;
    using Devart.DbForge.SqlSearch.Interfaces;

    /// <summary>
    /// SQLCodeViewer
    /// </summary>
    internal class SearchResultViewer : ScalableControl, ISearchResultDetailsViewer
    {
        /// <summary>
        /// Created by the shell as a text editor and cast to ITextEditor, ICommandTarget and
        /// Control where each view is needed.
        /// </summary>
        private ICodeEditor editor;
        private BarCheckItem miWordWrap;
        private BarCheckItem miShowLineNumbers;
        /// <summary>
        /// The most recently requested item; the completion handler compares it with the item the
        /// worker actually loaded to detect a stale result.
        /// </summary>
        private ISearchResultItem currentSearchResultItem;
        private BackgroundWorker sourceLoadingWorker;
        /// <summary>
        /// Delays the wait indicator so that quick loads finish without showing it.
        /// </summary>
        private Timer backroungWorkerTimer;
        private Control editorControl;
        private IContainer components;
        private BarManager barManager;
        private PopupMenu editorPopupMenu;
        private BarButtonItem buttonItemCopy;
        private BarButtonItem buttonItemSelectAll;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        /// <summary>
        /// Splits the loaded text into lines when searching for the object name; the line counter
        /// built from it becomes the marker's line index.
        /// </summary>
        private char[] rowSplitter = new[] { '\n' };
        /// <summary>
        /// Marks where the name token found on a line ends: at the next space or tab.
        /// </summary>
        private char[] wordSplitter = new[] { ' ', '\t' };
        private WaitControl waitControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchResultViewer"/> class.
        /// </summary>
        public SearchResultViewer()
        {
            // Order matters: InitializeComponent creates the wait control, bar manager and popup
            // that the next two calls use, and AttachCommands writes editor properties, so it must
            // run after InitializeEditor.
            this.InitializeComponent();
            this.InitializeResources();
            InitializeWorker();
            InitializeToolBarItems();
            InitializeEditor();
            AttachCommands();
        }

        #region Interface implementation

        private void backroungWorkerTimer_Tick(Object sender, EventArgs e)
        {
            // Stopping here makes the timer fire once per load instead of repeatedly.
            backroungWorkerTimer.Stop();

            if (this.sourceLoadingWorker.IsBusy)
            {
                editorControl.Enabled = false;
                this.waitControl.Visible = true;
                // Update forces the wait control to paint at once instead of waiting for the next
                // paint message.
                this.waitControl.Update();
            }
        }

        /// <summary>
        /// Stays null until SetContainer runs; the completion handler resolves the find provider
        /// through it.
        /// </summary>
        IIocContainer serviceContainer;

        /// <summary>
        /// Получает ServiceContainer для плагина
        /// </summary>
        public IIocContainer GetContainer()
        {
            return serviceContainer;
        }

        /// <summary>
        /// Устанавливает ServiceContainer для плагина
        /// </summary>
        public void SetContainer(IIocContainer value)
        {
            // The editor source is rebuilt only when a different container arrives, from that
            // container's language service, and gets a fixed moniker.
            if (serviceContainer != value)
            {
                var languageService = value.ResolveDbLanguage();
                this.editor.Source = languageService.CreateSource();
                this.editor.Source.Moniker = "FF7474C8-BF82-43FD-8350-FD93500328B5";
            }

            serviceContainer = value;
        }

        public void OnReady(ISearchResultItem item)
        {
            // Stored before any check so that a running worker, on completion, sees this newer
            // item and reloads it.
            this.currentSearchResultItem = item;

            if (item == null)
            {
                ((ITextEditor)this.editor).Text = string.Empty;
            }
            else
            {
                // RunWorkerAsync throws InvalidOperationException while the worker is busy. The
                // busy case is left to the completion handler, which restarts the worker for
                // currentSearchResultItem.
                if (this.sourceLoadingWorker.IsBusy == false)
                {
                    ((ITextEditor)this.editor).Text = string.Empty;
                    this.backroungWorkerTimer.Start();
                    this.sourceLoadingWorker.RunWorkerAsync(item);
                }
            }
        }

        /// <summary>
        /// Обработка события завершения выполнения асинхронной операции
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sourceLoadingWorker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            Tuple<ISearchResultItem, string> userState = null;

            try
            {
                // Reading Result rethrows when DoWork failed. The catch returns the UI to its idle
                // state and leaves the editor empty.
                userState = e.Result as Tuple<ISearchResultItem, string>;
            }
            catch (Exception)
            {
                this.backroungWorkerTimer.Stop();
                this.editorControl.Enabled = true;
                this.waitControl.Visible = false;
                return;
            }

            // The selection changed during loading, so the result is discarded and loading
            // restarts for the current item. The timer and wait state stay as they are, and IsBusy
            // is already false inside this handler, so the restart is allowed.
            if (this.currentSearchResultItem != userState.Item1 && currentSearchResultItem != null)
            {
                sourceLoadingWorker.RunWorkerAsync(this.currentSearchResultItem);
                return;
            }

            this.backroungWorkerTimer.Stop();
            this.editorControl.Enabled = true;
            this.waitControl.Visible = false;

            // Old markers are removed before the new text goes in, so no highlights from a
            // previous item remain.
            this.editor.Markers.RemoveAll();
            ((ITextEditor)this.editor).Text = userState.Item2;

            // Match highlighting is done only for SearchResultByObjectItem results; any other item
            // just gets its text.
            var searchResultItem = this.currentSearchResultItem as SearchResultByObjectItem;

            if (searchResultItem != null)
            {
                // Each row's Item1 is used as a one-based line number and Item2 as that line's
                // text.
                var rows = searchResultItem.GetDDLMatches();

                var queryFindOptions = IocContainerExtentions.Resolve<IDbObjectFindProvider>(GetContainer());

                RegexOptions regexOptions = RegexOptions.None;

                if (!queryFindOptions.FindOptions.MatchCase)
                    regexOptions |= RegexOptions.IgnoreCase;

                // The wildcard option is what GetRegexpPattern receives as its regular-expression
                // flag.
                bool useRegularExpression = queryFindOptions.FindOptions.UseWildCards;

                string pattern = MiscUtils.GetRegexpPattern(queryFindOptions.FindWhat, useRegularExpression,
                    queryFindOptions.FindOptions.MatchWholeWord, false);

                // Only the first match found moves the caret.
                bool selectFirstOnly = true;

                if (rows != null && rows.Count() > 0)
                {
                    foreach (var row in rows)
                    {
                        MatchCollection matchCollection = Regex.Matches(row.Item2, pattern, regexOptions);

                        foreach (Match match in matchCollection)
                        {
                            // Spans and caret are (column, zero-based line). For example, row (5,
                            // "select foo") with find text foo matches at index 7 with length 3,
                            // giving the span (7,4)-(10,4) and the caret (7,4).
                            editor.Markers.Add(TextMarkerType.IconLine,
                                new TextSpan(match.Index, row.Item1 - 1, match.Index + match.Length, row.Item1 - 1));

                            if (selectFirstOnly)
                            {
                                editor.CaretPosition = new Point(match.Index, row.Item1 - 1);
                                selectFirstOnly = false;
                            }
                        }
                    }
                }
                else
                {
                    // Without DDL matches, the object's own name is located in the loaded text
                    // instead. A null object leaves the text without markers.
                    IDbObject dbObject = searchResultItem.GetDbObject();
                    if (dbObject == null) return;

                    // The pattern matches the escaped object name, optionally preceded by
                    // non-space text and a dot or bracket, after "create <word>" or after
                    // whitespace-separated tokens, and followed by a dot, closing bracket, comma
                    // or whitespace.
                    string dbObjectPattern = string.Format(@"(?<=(create\s+\w+\s+)|(?<=\s+,?([\w\.\[\]]+\s+)*))\S*[\.\[]?{0}[\.\],\s]", Regex.Escape(dbObject.Name));

                    string[] rows1 = userState.Item2.Split(this.rowSplitter);
                    int i = 0;

                    foreach (string row in rows1)
                    {
                        // Incremented before matching, so i is one-based and i - 1 is the editor's
                        // line index.
                        i++;

                        Match dbObjectNameMatch = Regex.Match(row, dbObjectPattern, regexOptions);

                        if (dbObjectNameMatch.Success)
                        {
                            // The token runs from the match start to the next space or tab. For
                            // example, a match at 17 with the next space at 28 gives the 11
                            // characters from 17. When there is no later space (-1), the rest of
                            // the row is used.
                            int nextSpacePosition = row.IndexOfAny(this.wordSplitter, dbObjectNameMatch.Index);

                            var rowForMatch = row;
                            if (nextSpacePosition > dbObjectNameMatch.Index)
                            {
                                rowForMatch = row.Substring(dbObjectNameMatch.Index,
                                    nextSpacePosition - dbObjectNameMatch.Index);
                            }
                            else
                            {
                                rowForMatch = rowForMatch.Substring(dbObjectNameMatch.Index);
                            }

                            // The find pattern is applied only inside the name token, so its match
                            // indexes are relative to the token start.
                            var matches = Regex.Matches(rowForMatch, pattern, regexOptions);

                            if (matches.Count != 0)
                            {
                                foreach (Match match in matches)
                                {
                                    // The token's start offset is added back to turn the
                                    // token-relative indexes into columns of the full line.
                                    editor.Markers.Add(TextMarkerType.IconLine, new TextSpan(dbObjectNameMatch.Index + match.Index, i - 1, dbObjectNameMatch.Index + match.Index + match.Length, i - 1));

                                    // An empty point is (0,0), the caret position after the text
                                    // was replaced. Only the first marker placed here moves the
                                    // caret.
                                    if (editor.CaretPosition.IsEmpty)
                                    {
                                        editor.CaretPosition = new Point(dbObjectNameMatch.Index + match.Index, i - 1);
                                    }
                                }

                                // Stops at the first line whose name token contains a match; later
                                // lines are not searched.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Обработка события пуска асинхронной операции
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sourceLoadingWorker_DoWork(Object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. The item is returned together with its text so that the
            // completion handler can tell whether the result is stale.
            var item = e.Argument as ISearchResultItem;

            try
            {
                var source = item.GetQualifiedName();

                e.Result = new Tuple<ISearchResultItem, string>(item, source);
            }
            catch (OperationAbortedException)
            {
                // An aborted fetch yields empty text instead of an error. Any other exception
                // surfaces when the completion handler reads e.Result.
                e.Result = new Tuple<ISearchResultItem, string>(item, string.Empty);
            }
        }

        /// <summary>
        /// Returns the check items created in AttachCommands, so it is meaningful only after
        /// construction.
        /// </summary>
        public BarItem[] GetToolBarItems()
        {
            return new BarItem[] { this.miWordWrap, this.miShowLineNumbers };
        }

        public void UpdatePosition()
        {
        }
        #endregion

        #region InitializeComponent

        /// <summary>
        /// Устанавливает рабочие элементы редактора
        /// </summary>
        private void InitializeWorker()
        {
            // The null guard stops repeated calls from creating a second worker or subscribing the
            // handlers twice.
            if (this.sourceLoadingWorker == null)
            {
                this.sourceLoadingWorker = new System.ComponentModel.BackgroundWorker();
                this.sourceLoadingWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.sourceLoadingWorker_DoWork);
                this.sourceLoadingWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.sourceLoadingWorker_RunWorkerCompleted);
            }
        }

        /// <summary>
        /// Устанавливает ресурсные строки плагина
        /// </summary>
        private void InitializeResources()
        {
            this.waitControl.Caption = SqlSearchRes.SqlViewer_waitControl_Caption;
        }

        /// <summary>
        /// Устанавливает кнопки ToolBar'a
        /// </summary>
        private void InitializeToolBarItems()
        {
            // Caption, hint, icon and shortcut text come from the shell's Standard SelectAll and
            // Copy commands. The items are added to components so that they are disposed with it.
            this.barManager.Images = ServiceManager.Images.ImageList;

            ICommand command = ServiceManager.Commands.FindCommand("SelectAll", "Standard");

            this.buttonItemSelectAll.Caption = command.Text;
            this.buttonItemSelectAll.Hint = command.ToolTip;
            this.buttonItemSelectAll.ImageIndex = ServiceManager.Images.GetImageIndex(command.ImageId);
            this.buttonItemSelectAll.ShortcutKeyDisplayString = DbForgeUtils.GetShortcut("Global", command);

            editorPopupMenu.AddItem(this.buttonItemSelectAll);
            this.components.Add(this.buttonItemSelectAll);

            command = ServiceManager.Commands.FindCommand("Copy", "Standard");

            this.buttonItemCopy.Caption = command.Text;
            this.buttonItemCopy.Hint = command.ToolTip;
            this.buttonItemCopy.ImageIndex = ServiceManager.Images.GetImageIndex(command.ImageId);
            this.buttonItemCopy.ShortcutKeyDisplayString = DbForgeUtils.GetShortcut("Global", command);

            editorPopupMenu.AddItem(this.buttonItemCopy);
            this.components.Add(this.buttonItemCopy);
        }

        private void InitializeEditor()
        {
            // Guard so that the editor is created and added to Controls only once.
            if (this.editor != null)
                return;

            this.editor = (ICodeEditor)(object)ServiceManager.TextEditors.CreateEditor(TextEditorType.Text);
            this.editor.SetProperty("Inplaced", true);
            this.editor.SetProperty("GutterVisible", true);
            this.editor.SetProperty("AllowOutlining", true);
            this.editor.SetProperty("DrawLineModifiers", false);
            this.editor.SetProperty("DrawStatementContours", false);
            this.editor.SetProperty("BorderVisible", true);
            this.editor.SetProperty("AllowSplit", false);

            // Clears the editor's PopupMenuBar setting. The context menu here is shown by
            // MouseActionHandler and editor_KeyUp.
            this.editor.SetProperty("PopupMenuBar", null);

            ITextEditor textEditor = (ITextEditor)this.editor;
            // Read-only, so only copying and selecting are offered.
            textEditor.ReadOnly = true;

            textEditor.MouseAction += MouseActionHandler;
            textEditor.KeyUp += this.editor_KeyUp;
            textEditor.KeyDown += this.editor_KeyDown;
            // Kept as a Control so that it can be docked, added to Controls and disabled while
            // loading.
            this.editorControl = this.editor as Control;

            this.editorControl.Dock = DockStyle.Fill;

            // The wait control is recentred whenever the editor resizes.
            this.editorControl.SizeChanged += editorControl_SizeChanged;

            this.Controls.Add(this.editorControl);
        }

        /// <summary>
        /// Обработчик события SizeChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void editorControl_SizeChanged(object sender, EventArgs e)
        {
            // Centred on this control's own size. With the designer sizes, (486 - 148) / 2 = 169
            // and (251 - 40) / 2 = 105 after integer division.
            this.waitControl.Left = (Width - this.waitControl.Width) / 2;
            this.waitControl.Top = (Height - this.waitControl.Height) / 2;
        }

        /// <summary>
        /// Отображает PopupMenu на тексте редактора, если он не было отображено
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="sourcePoint"></param>
        private void ShowPopupMenu(ITextEditor sender, Point sourcePoint)
        {
            // The menu is not reshown while already open. Copy is enabled only when text is
            // selected, and Select All only when the editor has content.
            if (this.editorPopupMenu.Opened == false)
            {
                this.buttonItemCopy.Enabled = !string.IsNullOrEmpty(sender.SelectedText);
                this.buttonItemSelectAll.Enabled = !sender.IsEmpty;
                this.editorPopupMenu.ShowPopup(sourcePoint);
            }
        }

        /// <summary>
        /// Обработчик события клика на мышке
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MouseActionHandler(object sender, TextMouseEventArgs e)
        {
            // Only the right button opens the menu, at the screen mouse position.
            if (e.Button == MouseButtons.Right)
                this.ShowPopupMenu((ITextEditor)sender, Control.MousePosition);
        }

        /// <summary>
        /// Обработка события нажатия кнопки на клавиатуре
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editor_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C copies the selection directly as plain text, and Ctrl+A routes to the shell's
            // SelectAll command. Marking the key as handled keeps the editor's own handling of it
            // from running.
            if (e.KeyCode == Keys.C && e.Control)
            {
                e.Handled = true;
                MiscUtils.SetDataToClipboard(this.editor.SelectedText, DataFormats.Text);
            }
            else if (e.KeyCode == Keys.A && e.Control)
            {
                e.Handled = true;
                var command = ServiceManager.Commands.FindCommand("SelectAll", "Standard");
                (this.editor as ICommandTarget).InvokeCommand(command, null);
            }
        }

        /// <summary>
        /// Обработка отпускания кнопки на клавиатуре
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editor_KeyUp(object sender, KeyEventArgs e)
        {
            // The context-menu key opens the menu at the caret. The caret is converted to client
            // and then screen coordinates.
            if (e.KeyCode == Keys.Apps)
            {
                ITextEditor editor = sender as ITextEditor;
                Point point = editor.CaretPosition;
                this.ShowPopupMenu(editor, (sender as Control).PointToScreen(editor.PosToClient(point.X, point.Y)));
            }
        }

        /// <summary>
        /// Обработчик события смены чекового значения кнопки WordWrap
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miWordWrap_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Pushes the item's Checked state to the editor's WordWrap property.
            this.editor.SetProperty("WordWrap", this.miWordWrap.Checked);
        }

        private void miShowLineNumbers_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Pushes the item's Checked state to the editor's ShowLineNumbers property.
            this.editor.SetProperty("ShowLineNumbers", this.miShowLineNumbers.Checked);
        }

        /// <summary>
        /// Инициализирует интерфейсы BarItem'ов
        /// </summary>
        private void AttachCommands()
        {
            // Created here, not in the designer, and given icons from the shell image list;
            // CheckBoxVisibility None hides the check box.
            this.miWordWrap = new DevExpress.XtraBars.BarCheckItem();
            this.miWordWrap.Name = "barButtonItemWrap";
            this.miWordWrap.ImageIndex = ServiceManager.Images.GetImageIndex(212);
            this.miWordWrap.Hint = TextCompareSR.WordWrapCmdTooltip;
            this.miWordWrap.Enabled = true;
            this.miWordWrap.CheckBoxVisibility = CheckBoxVisibility.None;
            this.miWordWrap.ItemClick += miWordWrap_ItemClick;

            // Syncs the editor with the item's initial state, which is unchecked by default, so
            // wrapping starts off.
            this.editor.SetProperty("WordWrap", this.miWordWrap.Checked);

            this.miShowLineNumbers = new DevExpress.XtraBars.BarCheckItem();
            this.miShowLineNumbers.Name = "barButtonItemShowNumbers";
            this.miShowLineNumbers.ImageIndex = ServiceManager.Images.GetImageIndex(219);
            this.miShowLineNumbers.Hint = TextCompareSR.ShowLineNumbersCmdTooltip;
            this.miShowLineNumbers.Enabled = true;
            this.miShowLineNumbers.CheckBoxVisibility = CheckBoxVisibility.None;
            this.miShowLineNumbers.ItemClick += miShowLineNumbers_ItemClick;

            // Likewise, line numbers start hidden.
            this.editor.SetProperty("ShowLineNumbers", this.miShowLineNumbers.Checked);
        }

        #endregion

        #region Auto-generated code

        /// <summary>
        /// The worker's handlers are detached before it is disposed, so a load still running cannot
        /// update a disposed control. The worker, wait control and timer are released whatever the
        /// flag; components only when disposing is true.
        /// </summary>
        protected override void Dispose(bool e)
        {
            if (this.sourceLoadingWorker != null)
            {
                this.sourceLoadingWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(this.sourceLoadingWorker_DoWork);
                this.sourceLoadingWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(this.sourceLoadingWorker_RunWorkerCompleted);
                this.sourceLoadingWorker.Dispose();
                this.sourceLoadingWorker = null;
            }

            if (this.waitControl != null)
            {
                this.waitControl.Dispose();
                this.waitControl = null;
            }

            if (this.backroungWorkerTimer != null)
            {
                this.backroungWorkerTimer.Dispose();
                this.backroungWorkerTimer = null;
            }

            if (e && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(e);
        }

        /// <summary>
        /// Designer-built layout: bar manager with its four dock controls, the popup menu and its
        /// two buttons, a hidden wait control, and the timer with a 500 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
      this.components = new System.ComponentModel.Container();
      this.barManager = new DevExpress.XtraBars.BarManager(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.editorPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
      this.buttonItemCopy = new DevExpress.XtraBars.BarButtonItem();
      this.buttonItemSelectAll = new DevExpress.XtraBars.BarButtonItem();
      this.waitControl = new Devart.Shell.Controls.WaitControl();
      this.backroungWorkerTimer = new System.Windows.Forms.Timer(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.editorPopupMenu)).BeginInit();
      this.SuspendLayout();
      // 
      // barManager
      // 
      this.barManager.AllowCustomization = false;
      this.barManager.AllowQuickCustomization = false;
      this.barManager.AllowShowToolbarsPopup = false;
      this.barManager.DockControls.Add(this.barDockControlTop);
      this.barManager.DockControls.Add(this.barDockControlBottom);
      this.barManager.DockControls.Add(this.barDockControlLeft);
      this.barManager.DockControls.Add(this.barDockControlRight);
      this.barManager.Form = this;
      this.barManager.MaxItemId = 0;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTop.Size = new System.Drawing.Size(486, 0);
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 251);
      this.barDockControlBottom.Size = new System.Drawing.Size(486, 0);
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
      this.barDockControlLeft.Size = new System.Drawing.Size(0, 251);
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point(486, 0);
      this.barDockControlRight.Size = new System.Drawing.Size(0, 251);
      // 
      // editorPopupMenu
      // 
      this.editorPopupMenu.Manager = this.barManager;
      this.editorPopupMenu.Name = "editorPopupMenu";
      // 
      // buttonItemCopy
      // 
      this.buttonItemCopy.Id = 1;
      this.buttonItemCopy.Name = "buttonItemCopy";
      this.buttonItemCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonItemCopy_ItemClick);
      // 
      // buttonItemSelectAll
      // 
      this.buttonItemSelectAll.Id = 2;
      this.buttonItemSelectAll.Name = "buttonItemSelectAll";
      this.buttonItemSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonItemSelectAll_ItemClick);
      // 
      // waitControl
      // 
      this.waitControl.Active = false;
      this.waitControl.AutoSize = true;
      this.waitControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.waitControl.Caption = "Please Wait";
      this.waitControl.Cursor = System.Windows.Forms.Cursors.WaitCursor;
      this.waitControl.Description = "";
      this.waitControl.DrawBorder = true;
      this.waitControl.Location = new System.Drawing.Point(0, 0);
      this.waitControl.Margin = new System.Windows.Forms.Padding(0);
      this.waitControl.Name = "waitControl";
      this.waitControl.Padding = new System.Windows.Forms.Padding(1);
      this.waitControl.Size = new System.Drawing.Size(148, 40);
      this.waitControl.TabIndex = 1;
      this.waitControl.Visible = false;
      this.Controls.Add(this.waitControl);
      // 
      // backroungWorkerTimer
      // 
      this.backroungWorkerTimer.Interval = 500;
      this.backroungWorkerTimer.Tick += new System.EventHandler(this.backroungWorkerTimer_Tick);
      // 
      // SqlViewer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "SqlViewer";
      this.Size = new System.Drawing.Size(486, 251);
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.editorPopupMenu)).EndInit();
      this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Handles the Click event of the buttonItemCopy control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItemCopy_ItemClick(Object sender, ItemClickEventArgs e)
        {
            // Copies the current selection as plain text.
            MiscUtils.SetDataToClipboard(this.editor.SelectedText, DataFormats.Text);
        }

        /// <summary>
        /// Handles the Click event of the buttonItemSelectAll control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItemSelectAll_ItemClick(Object sender, ItemClickEventArgs e)
        {
            // Select All goes through the shell command, the same path as Ctrl+A.
            var command = ServiceManager.Commands.FindCommand("SelectAll", "Standard");
            (this.editor as ICommandTarget).InvokeCommand(command, null);
        }
    }
}
