/*
 * Holds the search result list shown by a SearchResultView and answers the view's commands. The
 * constructor links the view and this model in both directions. PrepareToResult then stores the
 * connection, empties the list and readies the view, OnAddResult appends one row per result, and
 * OnSearchCompleted shows a no-matches text when the list stayed empty. The search mode decides
 * the row type in Items: object rows for ByFieldObject and ByObjectOnly, and data rows for
 * ByObjectData. Whether a data connection is present decides which commands are enabled.
 */
namespace Devart.DbForge.SqlSearch.ViewModel
{
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  
  using Devart.DbForge.Interfaces;
  using Devart.DbForge.SqlSearch.Interfaces;
  using Devart.DbForge.SqlSearch.Properties;
  using Devart.DbForge.SqlSearch.View;
  using Devart.DbForge.Utils;
  using Devart.Shell;
  using Devart.Shell.Controls;
  

  /// <summary>
  /// Модель представления результата поиска
  /// </summary>
  internal class SearchResultViewModel :
    INotifyPropertyChanged,
    ISearchResultCommandHandler
  {
    #region Constructors

    /// <summary>
    /// Инициализирует экземпляр класса <see cref="SearchResultViewModel"/>
    /// </summary>
    public SearchResultViewModel(global::SearchModel searchModel, SearchResultView view)
    {
      this.searchResultView = view;
      // The view gets a back reference so it can read properties and call commands on this model.
      this.searchResultView.ViewModel = this;

      this.searchModel = searchModel;
      this.useGroups = false;
      // Starts as an object-row list. Clear replaces it with a data-row list when the mode is
      // ByObjectData.
      this.Items = new BindingList<SearchResultByObjectItem>();

      popupProvider = new SearchResultPopupProvider(this);

      SelectedItem = null;
    }
    #endregion

    #region Properties

    /// <summary>
    /// Элементы результата поиска
    /// </summary>
    public IBindingList Items { get; set; }

    /// <summary>
    /// Выбранный элемент
    /// </summary>
    public ISearchResultItem SelectedItem
    {
      get
      {
        return selectedItem;
      }
      set
      {
        // PropertyChanged is raised on every assignment, even when the value is the same.
        selectedItem = value;
        if (this.PropertyChanged != null)
          this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedItem"));
      }
    }

    /// <summary>
    /// Включена ли группировка по объектам
    /// </summary>
    public bool UseGroup
    {
      get
      {
        return useGroups;
      }
      set
      {
        useGroups = value;

        // Every assignment asks the view to regroup, whether or not the value changed.
        searchResultView.GroupByType();
      }
    }

    /// <summary>
    /// Режим поиска объектов
    /// </summary>
    public ObjectSearchMode SearchMode { get { return searchModel.ObjectSearchMode; } }

    /// <summary>
    /// Возвращает признак того, что доступен show object objectExplorer или нет
    /// </summary>
    public bool UseObjectExplorer { get { return useObjectExplorer; } }

    /// <summary>
    /// Возвращает признак того, что можно выполнять удаление объектов или сброс результата поиска по объектам
    /// </summary>
    public bool IsCommandEnable
    {
      get
      {
        // Needs both the connection support and its data connection. Before PrepareToResult
        // supplies a connection, this is false, which disables the delete and navigate checks.
        return this.connectionSupport != null && this.connectionSupport.DataConnection != null;
      }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Возвращает признак того, что колонка с указанным именем отображается
    /// </summary>
    public bool IsColumnVisible(string name)
    {
      // Every column counts as visible when there is no connection, or when the provider's
      // container has no ISearchResultItemProvider registered.
      if (this.connectionSupport != null)
      {
        IIocContainer container = ServiceManager.GetContainer(this.connectionSupport.Provider);        
        if (container.IsRegistered<ISearchResultItemProvider>())
          return container.Resolve<ISearchResultItemProvider>().IsBindableProperty(name);
      }

      return true;
    }

    public void ShowPopupMenu(Point position)
    {
      if (this.SelectedItem != null)
      {
        IDbObject dbObject = this.SelectedItem.GetDbObject();

        // No menu appears when the selected item yields no database object. Otherwise the popup
        // receives a one-element list.
        if (dbObject != null)
        {
          List<IDbObject> dbObjects = new List<IDbObject>();
          dbObjects.Add(dbObject);
          ServiceManager.CommandBars.ShowPopup(position, dbObjects, popupProvider);
        }
      }
    }

    public void PrepareToResult(IDataConnectionSupport ConnectionSupport, bool start)
    {
      this.connectionSupport = ConnectionSupport;
      // Clear runs after the new connection is stored and picks the list type from the current
      // search mode.
      Clear();
      // With a null connection, useObjectExplorer keeps its previous value. Otherwise it becomes
      // true only when the explorer service has no window.
      if (this.connectionSupport != null)
        this.useObjectExplorer = (ServiceManager.GetContainer(this.connectionSupport.Provider).Resolve<IExplorerService>().Window == null);

      searchResultView.OnReady(start);
    }

    /// <summary>
    /// Извещает об окончании поиска
    /// </summary>
    public void OnSearchCompleted()
    {      
      // если ничего не найдено
      if ( this.Items.Count == 0)
        searchResultView.ForegroundText = CommonServicesSR.SqlSearchNoMatchesFound;
    }

    /// <summary>
    /// Извещает об добавлении результата поиска
    /// </summary>
    public void OnAddResult(IFindObjectResult findResult)
    {
      // Locks on this instance, the same lock DeleteObjects takes, so adding rows and deleting do
      // not run at the same time.
      lock(this)
      {
        // A search mode other than these three adds nothing and raises no event.
        if (searchModel.ObjectSearchMode == ObjectSearchMode.ByFieldObject || searchModel.ObjectSearchMode == ObjectSearchMode.ByObjectOnly)
        {          
            SearchResultByObjectItem newItem = new SearchResultByObjectItem(findResult, this.searchModel.ObjectSearchMode);
            this.Items.Add(newItem);
            if (this.PropertyChanged != null)
              this.PropertyChanged(this, new PropertyChangedEventArgs("Items"));          
        } else if (searchModel.ObjectSearchMode == ObjectSearchMode.ByObjectData)
        {
          SearchResultByDataItem newItem = new SearchResultByDataItem(findResult);
          this.Items.Add(newItem);
          if (this.PropertyChanged != null)
            this.PropertyChanged(this, new PropertyChangedEventArgs("Items"));
        }
      }
    }

    /// <summary>
    /// Возвращает признак того, что можно удалить выделенные объекты
    /// </summary>
    public bool CanDeleteObjects(IEnumerable<IDbObject> dbObjects)
    {
      // Deletion needs a non-null sequence, an active data connection and a mode other than
      // ByObjectData.
      bool result = dbObjects != null && this.IsCommandEnable && this.SearchMode != ObjectSearchMode.ByObjectData;
      
      if (result)
        // если есть объекты, которые находятся внутри других объектов - то запрещаем удаление
        foreach (IDbObject dbObject in dbObjects)
          if (dbObject.OwnerObject != null)
          {
            // A single object that has an owner blocks the whole selection. An empty sequence
            // passes the loop and returns true.
            result = false;
            break;
          }
      return result;
    }

    /// <summary>
    /// Удаляет выделенные объекты
    /// </summary>    
    public void DeleteObjects(IEnumerable<IDbObject> dbObjects)
    {
      if (dbObjects == null)
        return;

      lock (this)
      {
        // Nothing is deleted unless the user confirms. The question is asked while the lock is
        // held.
        if (Devart.Shell.ServiceManager.Messages.AskQuestion(null, DbStringsRes.ConfirmDeleteObjects))        
        {
          foreach (IDbObject item in dbObjects)          
            this.connectionSupport.Hierarchy.DeleteObject(item, false);
          IEnumerable<SearchResultByObjectItem> restore = (this.Items as BindingList<SearchResultByObjectItem>).Where(x => x.IsSameItem(selectedItem)).ToList();
          foreach (SearchResultByObjectItem item in restore)
            this.Items.Remove(item);
        }        
      }
    }

    /// <summary>
    /// Возвращает признак того, что можно сбросить результат поиска
    /// </summary>        
    public bool CanClearAll()
    {
      // Clearing needs at least one row and is refused while the model reports that a search is
      // still running.
      return this.Items.Count > 0 && !this.searchModel.SearchProcessing;
    }

    public bool CanNavigateToSource()
    {
      return SelectedItem != null && IsCommandEnable;
    }

    /// <summary>
    /// Выполняет переход к объекту
    /// </summary>
    public void NavigateToExplorer(IEnumerable<IDbObject> dbObjects)
    {
      // Navigation acts only on SelectedItem and does nothing when no item is selected.
      if (SelectedItem != null)
        SelectedItem.Navigate();
    }

    /// <summary>
    /// Выполняет сброс результата поиска
    /// </summary>        
    public void Clear()
    {
      if (searchModel.ObjectSearchMode == ObjectSearchMode.ByFieldObject || searchModel.ObjectSearchMode == ObjectSearchMode.ByObjectOnly)
      {
        // A list that already has the matching type is emptied in place. A list of the other type
        // is replaced. For example, moving from ByObjectOnly to ByObjectData swaps the object-row
        // list for a new data-row list.
        if (this.Items is BindingList<SearchResultByObjectItem>)
          this.Items.Clear();
        else
          this.Items = new BindingList<SearchResultByObjectItem>();
      } else if (searchModel.ObjectSearchMode == ObjectSearchMode.ByObjectData)
      {
        if (this.Items is BindingList<SearchResultByDataItem>)
          this.Items.Clear();
        else
          this.Items = new BindingList<SearchResultByDataItem>();
      }

      // Raised after every Clear, including when the mode matched neither branch and the list was
      // left as it was.
      if (this.PropertyChanged != null)
        this.PropertyChanged(this, new PropertyChangedEventArgs("Items"));
    }
    #endregion

    public event PropertyChangedEventHandler PropertyChanged;

    #region Fields
    bool useGroups;
    SearchResultView searchResultView;
    ISearchResultItem selectedItem;
    global::SearchModel searchModel;
    SearchResultPopupProvider popupProvider;
    IDataConnectionSupport connectionSupport;
    /// <summary>
    /// Stays false until PrepareToResult runs with a non-null connection.
    /// </summary>
    bool useObjectExplorer = false;
    #endregion
  }
}
