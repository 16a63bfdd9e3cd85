/*
 * Backs a WPF start page with live lists of database connections and recent files plus colour
 * resources taken from the current shell style. The constructor subscribes to connection,
 * explorer, recent-file and visual-style events, fills the connection list, syncs the selection
 * and applies the current style, and Dispose removes the same handlers. Connection events rebuild
 * Connections and restore the selection by reference, while SelectedConnection and the explorer's
 * current connection mirror each other. Recent-file changes rebuild RecentItems, each item
 * carrying a command name that RecentItemCommand later looks up. Style changes rewrite the colour
 * and brush entries in SkinResources and publish IsDark and Skin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using ConnectionCommands;
using ConnectionModels;
using Conversion;
using Devart.DbForge;
using Devart.Shell;
using ProductUpdates;
using RssTicker;
using StartPageCommands;
using StartPageItems;
using ViewModels;
using WebLinks;
using ICommand = System.Windows.Input.ICommand;

namespace StartPage
{
    internal class StartPageViewModel : ViewModelBase
    {
        public static readonly string SkinPropertyName = "Skin";

        private ObservableCollection<RecentItem> recentItems;

        /// <summary>
        /// Starts empty and is filled only through the lazy Updates getter; nothing in this class
        /// adds to it.
        /// </summary>
        private List<Update> updates;

        private ObservableCollection<ConnectionItem> connections;

        private ConnectionItem selectedConnection;

        private string skin;

        private IRecentFileProvider recentFileProvider;

        private IDataConnectionService dataConnectionService;

        /// <summary>
        /// Upper bound on shown recent files, read from the Shell option MruItemsCount; 20 is used
        /// when that gives zero or less.
        /// </summary>
        private int maxRecentItems;

        private RecentFilesHelper iconHelper;

        private bool isDark;

        private RssTickerViewModel ticker;

        private ICommand newConnectionCommand;

        private ICommand supportCommand;

        private ICommand helpCommand;

        private ICommand blogCommand;

        private ICommand forumCommand;

        private ICommand additionalCommand;

        private ICommand openRecentItemCommand;

        private ICommand feedbackCommand;

        private ICommand buyCommand;

        private ICommand tourCommand;

        /// <summary>
        /// Created once and never replaced, since SkinResources has no setter; OnStyleChanged only
        /// overwrites its entries, so anything holding this dictionary sees the new colours.
        /// </summary>
        private ResourceDictionary skinResources = new ResourceDictionary();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartPageViewModel()
        {
            NewConnectionCommand = new CreateCommand();
            OpenRecentItemCommand = new RecentItemCommand();
            Ticker = new RssTickerViewModel();
            Ticker.RequestNavigate = new LinkNavigator("www.toolvendor.example");
            // Handlers are attached before the first fill below, so a connection added or moved
            // after this point is still reflected.
            dataConnectionService = ServiceManager.GetService<IDataConnectionService>();
            IExplorerService explorerService = ServiceManager.Container.Resolve<IExplorerService>();
            explorerService.CurrentConnectionChanged += OnCurrentConnectionChanged;
            dataConnectionService.ConnectionAdded += OnConnectionAddedOrRemoved;
            dataConnectionService.ConnectionRemoved += OnConnectionAddedOrRemoved;
            ((IHierarchy)dataConnectionService).NodeMoved += OnNodeMoved;
            ((IHierarchy)dataConnectionService).NodeChanged += OnNodeChanged;
            // Fills Connections first so the selection sync on the next line can find a matching
            // item.
            RefreshConnections();
            // Applies the explorer's current connection as the initial selection; the null sender
            // is fine because OnCurrentConnectionChanged ignores it.
            OnCurrentConnectionChanged(null, ServiceManager.Container.Resolve<IExplorerService>().CurrentConnection);
            recentFileProvider = ServiceManager.Documents as IRecentFileProvider;
            IOptionGroup iOptionGroup = ServiceManager.Options.GetOptionGroup("Shell");
            if (iOptionGroup != null)
            {
                maxRecentItems = (int)iOptionGroup.GetValue("MruItemsCount");
            }
            // Covers both a missing Shell group and a zero or negative option value; for example
            // MruItemsCount 0 leaves the limit at 20.
            if (maxRecentItems <= 0)
            {
                maxRecentItems = 20;
            }
            // RecentItems is not filled here; it is built on the next list change or when
            // IconHelper is assigned, because each entry needs the helper for its icon.
            recentFileProvider.ListChanged += OnRecentListChanged;
            ServiceManager.VisualStyle.StyleChanged += OnStyleChanged;
            // Passes the style service as sender because OnStyleChanged casts sender to
            // IVisualStyleService to read colours.
            OnStyleChanged(ServiceManager.VisualStyle, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            // Clearing the provider after unhooking marks this subscription as already released.
            if (recentFileProvider != null)
            {
                recentFileProvider.ListChanged -= OnRecentListChanged;
                recentFileProvider = null;
            }
            // TryGetService is used so disposal continues when the style service is no longer
            // registered.
            IVisualStyleService visualStyleService = ServiceManager.TryGetService<IVisualStyleService>();
            if (visualStyleService != null)
            {
                visualStyleService.StyleChanged -= OnStyleChanged;
            }
            IExplorerService explorerService = ServiceManager.Container.Resolve<IExplorerService>();
            if (explorerService != null)
            {
                explorerService.CurrentConnectionChanged -= OnCurrentConnectionChanged;
            }
            if (dataConnectionService != null)
            {
                dataConnectionService.ConnectionAdded -= OnConnectionAddedOrRemoved;
                dataConnectionService.ConnectionRemoved -= OnConnectionAddedOrRemoved;
                ((IHierarchy)dataConnectionService).NodeMoved -= OnNodeMoved;
                ((IHierarchy)dataConnectionService).NodeChanged -= OnNodeChanged;
            }
            // The ticker is disposed and dropped so a repeated Dispose skips it.
            if (Ticker != null)
            {
                Ticker.Dispose();
                Ticker = null;
            }
            // Base disposal runs last, after every external handler that could call back into this
            // object is detached.
            base.Dispose();
        }

        public RecentFilesHelper IconHelper
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return iconHelper;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning the helper rebuilds the recent list at once, since icon indices come
                // from this helper.
                iconHelper = value;
                UpdateRecentItems();
            }
        }

        public ResourceDictionary SkinResources
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return skinResources;
            }
        }

        public bool IsDark
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isDark;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                isDark = value;
            }
        }

        public string Skin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return skin;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Notifies only on a real change; for example the same style name twice raises
                // PropertyChanged once.
                if (skin != value)
                {
                    skin = value;
                    OnPropertyChanged(SkinPropertyName);
                }
            }
        }

        public ObservableCollection<RecentItem> RecentItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Created lazily and then kept, so a bound view keeps one collection and receives
                // its Clear and Add notifications.
                if (recentItems == null)
                {
                    recentItems = new ObservableCollection<RecentItem>();
                }
                return recentItems;
            }
        }

        public List<Update> Updates
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (updates == null)
                {
                    updates = new List<Update>();
                }
                return updates;
            }
        }

        public Visibility TourVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Hidden rather than Collapsed, so the tour element keeps its layout space even
                // when no tour command is set.
                if (TourCommand == null)
                {
                    return Visibility.Hidden;
                }
                return Visibility.Visible;
            }
        }

        public Visibility ShopingCartVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Always hidden; no code here makes the shopping cart visible.
                return Visibility.Hidden;
            }
        }

        public RssTickerViewModel Ticker
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ticker;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                ticker = value;
            }
        }

        public ObservableCollection<ConnectionItem> Connections
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (connections == null)
                {
                    connections = new ObservableCollection<ConnectionItem>();
                }
                return connections;
            }
        }

        public ConnectionItem SelectedConnection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return selectedConnection;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The inequality check also ends the round trip if setting CurrentConnection
                // raises CurrentConnectionChanged: the handler resolves the same item and the
                // setter returns without acting.
                if (selectedConnection != value)
                {
                    selectedConnection = value;
                    // Pushes the selection back to the explorer, so choosing a connection on the
                    // start page changes the shell's current connection; null clears it.
                    ServiceManager.Container.Resolve<IExplorerService>().CurrentConnection = ((value == null) ? null : value.Connection);
                    OnPropertyChanged("SelectedConnection");
                }
            }
        }

        public ICommand NewConnectionCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return newConnectionCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                newConnectionCommand = value;
            }
        }

        public ICommand SupportCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return supportCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                supportCommand = value;
            }
        }

        public ICommand HelpCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return helpCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                helpCommand = value;
            }
        }

        public ICommand BlogCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return blogCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                blogCommand = value;
            }
        }

        public ICommand ForumCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return forumCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                forumCommand = value;
            }
        }

        public ICommand AdditionalCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return additionalCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                additionalCommand = value;
            }
        }

        public ICommand OpenRecentItemCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return openRecentItemCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                openRecentItemCommand = value;
            }
        }

        public ICommand FeedbackCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return feedbackCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                feedbackCommand = value;
            }
        }

        public ICommand BuyCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return buyCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                buyCommand = value;
            }
        }

        public ICommand TourCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return tourCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                tourCommand = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshConnections()
        {
            // The list is rebuilt from scratch; the previous selection is not kept here, which is
            // why ReloadConnections saves and restores it.
            Connections.Clear();
            // The count comes through the ICollection view of the service; a missing service
            // counts as zero and leaves the list empty.
            int connectionCount = ((dataConnectionService == null) ? 0 : ((ICollection)dataConnectionService).Count);
            if (connectionCount <= 0)
            {
                return;
            }
            for (int i = 0; i < connectionCount; i++)
            {
                IDataConnection connection = dataConnectionService[i];
                Guid categoryId = connection.CategoryId;
                Bitmap image = null;
                // Only connections with a non-empty category id and an available category service
                // get an image; others show none.
                if (categoryId != Guid.Empty)
                {
                    ICategoryService categoryService = ServiceManager.TryGetService<ICategoryService>();
                    if (categoryService != null)
                    {
                        // The image provider is chosen per connection provider, so two connections
                        // with the same category id but different providers may show different
                        // images.
                        image = (Bitmap)categoryService.GetCategoryImageProvider(connection.Provider).GetImage(categoryId);
                    }
                }
                Connections.Add(new ConnectionItem(connection)
                {
                    Name = connection.Name,
                    Image = ((image != null) ? WpfConverter.ToImageSource(image) : null)
                });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReloadConnections()
        {
            // Remembers the underlying connection, not the list item, because RefreshConnections
            // replaces every item.
            IDataConnection selected = ((SelectedConnection == null) ? null : SelectedConnection.Connection);
            try
            {
                RefreshConnections();
            }
            finally
            {
                // Runs in finally so the selection is re-resolved even if the refresh throws
                // partway; if the connection was removed the selection becomes null, which also
                // clears the explorer's current connection.
                SelectedConnection = Connections.FirstOrDefault((ConnectionItem e) => e.Connection == selected);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnConnectionAddedOrRemoved(object sender, IDataConnection connection)
        {
            ReloadConnections();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNodeMoved(object sender, NodeAddedEventArgs e)
        {
            ReloadConnections();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNodeChanged(object sender, NodeEventArgs e)
        {
            // Updates the existing item in place instead of rebuilding, so the selection and item
            // identity survive a rename or category change.
            ConnectionItem connection = Connections.FirstOrDefault((ConnectionItem item) => item.Connection == e.Node);
            if (connection == null)
            {
                return;
            }
            IDataConnection iDataConnection = (IDataConnection)e.Node;
            connection.Name = iDataConnection.Name;
            ICategoryService iCategoryService = ServiceManager.TryGetService<ICategoryService>();
            // Same image rule as RefreshConnections; a connection whose category was cleared has
            // its image reset to null.
            if (iCategoryService != null && iDataConnection.CategoryId != Guid.Empty)
            {
                ICategoryImageProvider categoryImageProvider = iCategoryService.GetCategoryImageProvider(iDataConnection.Provider);
                connection.Image = WpfConverter.ToImageSource((Bitmap)categoryImageProvider.GetImage(iDataConnection.CategoryId));
            }
            else
            {
                connection.Image = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCurrentConnectionChanged(object sender, IDataConnection dataConnection)
        {
            if (dataConnection == null)
            {
                SelectedConnection = null;
            }
            else
            {
                // Matching is by connection reference, so connections that share a name are told
                // apart. If none matches, the selection becomes null.
                SelectedConnection = Connections.FirstOrDefault((ConnectionItem el) => el.Connection == dataConnection);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateRecentItems()
        {
            RecentItems.Clear();
            // Shows at most maxRecentItems entries; for example 30 recent files and a limit of 20
            // give 20 items, indices 0 to 19.
            int shownCount = Math.Min(recentFileProvider.RecentFiles.Length, maxRecentItems);
            for (int i = 0; i < shownCount; i++)
            {
                string text = recentFileProvider.RecentFiles[i];
                int iconIndexByFileName = IconHelper.GetIconIndexByFileName(text);
                RecentItem recentItem = new RecentItem
                {
                    FilePath = text,
                    Image = WpfConverter.ToImageSource((Bitmap)ServiceManager.Images.GetImage(iconIndexByFileName)),
                    Name = Path.GetFileName(text)
                };
                recentItem.CommandCategory = "Standard";
                // The index ties each item to the shell command named RecentFile plus index in
                // category Standard, which RecentItemCommand looks up; item 3 maps to RecentFile3.
                recentItem.CommandName = "RecentFile" + i.ToString();
                RecentItems.Add(recentItem);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRecentListChanged(object sender, EventArgs e)
        {
            UpdateRecentItems();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStyleChanged(object sender, EventArgs e)
        {
            IVisualStyleService visualStyleService = (IVisualStyleService)sender;
            // Each colour is stored both as a colour and, below, as a brush; RssBackground reuses
            // the window colour.
            skinResources["WindowColor"] = WpfConverter.ToMediaColor(visualStyleService.GetColor(SkinColors.Window));
            skinResources["ForeColor"] = WpfConverter.ToMediaColor(visualStyleService.GetColor(SkinColors.WindowText));
            skinResources["TextHighLight"] = WpfConverter.ToMediaColor(visualStyleService.GetColor(SkinColors.Highlight));
            skinResources["BorderColor"] = WpfConverter.ToMediaColor(visualStyleService.GetColor(SkinColors.Edge));
            skinResources["RssForeColor"] = WpfConverter.ToMediaColor(visualStyleService.GetColor(SkinColors.NodeClosedText));
            skinResources["RssBackground"] = WpfConverter.ToMediaColor(visualStyleService.GetColor(SkinColors.Window));
            skinResources["WindowColorBrush"] = new System.Windows.Media.SolidColorBrush(WpfConverter.ToMediaColor(visualStyleService.GetColor(SkinColors.Window)));
            skinResources["ForeColorBrush"] = new System.Windows.Media.SolidColorBrush(WpfConverter.ToMediaColor(visualStyleService.GetColor(SkinColors.WindowText)));
            skinResources["TextHighLightBrush"] = new System.Windows.Media.SolidColorBrush(WpfConverter.ToMediaColor(visualStyleService.GetColor(SkinColors.Highlight)));
            skinResources["BorderColorBrush"] = new System.Windows.Media.SolidColorBrush(WpfConverter.ToMediaColor(visualStyleService.GetColor(SkinColors.Edge)));
            // IsDark is assigned before Skin, so a handler of the Skin change notification already
            // reads the new value.
            IsDark = visualStyleService.IsDark;
            Skin = visualStyleService.Style.ToString();
        }
    }
}
