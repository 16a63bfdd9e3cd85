/*
 * Runs a background search over database objects, either matching the generated script text of
 * each object or scanning table and view rows, and reports each hit as a find result. StartSearch
 * resets the state for a new search, wraps the overridable SearchOperation in a
 * FindObjectOperation and starts it. SearchOperation turns NameFilter and FindWhat into regex and
 * SQL LIKE patterns held in fields that later steps read. In DeepScan mode InitComparer prepares a
 * comparison service and a describer, so FullTextSearch can describe objects group by group,
 * script them and scan every line with LookForPattern. LookForData instead builds a WHERE clause
 * from a table's columns, runs the query and checks every returned value again with the regex.
 * Every AddResult overload ends by either raising AddResultItem through the synchronizing invoker
 * or appending to Results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

using Devart.DbForge.Compare;
using Devart.DbForge.DbObjects;
using Devart.DbForge.Utils;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.DbForge.Mapping;
using Devart.Shell.Common;
using Devart.Shell.Common.AsyncOperation;

namespace Devart.DbForge
{
  /// <summary>
  /// Derived providers supply the searchable object types, the database list and the tables and
  /// views for data search, and may override the SQL text, the column type checks and the
  /// first-line correction hooks.
  /// </summary>
  public abstract class DbObjectFindProvider : IDbObjectFindProvider, IDisposable
  {
    protected DbObjectFindProvider()
    {
      // Results is assigned only here; StartSearch clears this list instead of replacing it, so
      // the same instance lasts as long as the provider.
      Results = new List<IFindObjectResult>();
    }

    /// <summary>
    /// Event is raised in start of new search with current options
    /// </summary>
    public event EventHandler OperationStart;

    /// <summary>
    /// Event is raised when finishing search with current options
    /// </summary>
    public event EventHandler<EventArgs<bool>> OperationStop;

    /// <summary>
    /// Event is raised when new search item [database, scheme, object] is found
    /// </summary>
    public event DelegateAddItem AddResultItem;

    #region Abstract members

    public abstract List<string> GetSearchObjectTypes(ObjectSearchMode mode);

    public abstract string[] GetAvailableDatabases();

    public abstract bool GetObjectsForDataSearch(string owner, IAsyncOperation asyncCallback, out IEnumerable<string> tables, out IEnumerable<string> views);
    #endregion

    #region Dispose
    #region Dispose(): void

    /// <summary>
    /// Empties the shared text cache that the AddResult overloads fill with match data and DDL.
    /// </summary>
    public void Dispose()
    {
      searchResultCache.Clear();
    }
    #endregion
    #endregion

    #region Fields
    #region fields characters

    #region lineSeparators = {'\n'}

    /// <summary>
    /// Text is split on '\n' only, so Windows line ends leave a trailing '\r' on each line;
    /// LookForPattern strips it with trimChars before matching.
    /// </summary>
    char[] lineSeparators = new char[] { '\n' };
    #endregion
    #region trimChars = {'\n', '\r', '\0'}

    char[] trimChars = new char[] { '\n', '\r', '\0' };
    #endregion

    #endregion

    #region syncInvoke: ISynchronizeInvoke

    /// <summary>
    /// Fetched once in StartSearch, then used to raise AddResultItem on the synchronizing context
    /// while the search runs on its worker.
    /// </summary>
    private ISynchronizeInvoke syncInvoke;
    #endregion
    #region operationFailedHandler: EventHandler<AsyncExceptionEventArgs>

    /// <summary>
    /// Created once, so each new operation subscribes the same delegate instance.
    /// </summary>
    private EventHandler<AsyncExceptionEventArgs> operationFailedHandler;
    #endregion
    #region comparisonService: IComparisonService

    /// <summary>
    /// Resolved once by InitComparer, together with the options and describer below, and reused by
    /// every later DeepScan search.
    /// </summary>
    private IComparisonService comparisonService;
    #endregion
    #region comparisonOptions: ISchemaComparisonOptions

    private ISchemaComparisonOptions comparisonOptions;
    #endregion
    #region describer: IDbObjectDescriber

    private IDbObjectDescriber describer;
    #endregion
    #region describerException: Exception

    /// <summary>
    /// Set by OnDescriberFailed, or by CheckExceptions when the describer is cancelled; reset at
    /// the start of each group in SearchInObjects and thrown by CheckExceptions.
    /// </summary>
    private Exception describerException;
    #endregion
    #region codeFormatter: ICodeFormatter

    private ICodeFormatter codeFormatter;
    #endregion
    #region operation: FindObjectOperation

    /// <summary>
    /// The running search; replaced on every StartSearch and read for cancellation, status text and
    /// the command that LookForData executes.
    /// </summary>
    protected FindObjectOperation operation;
    #endregion

    #region objectSearchPattern: string

    /// <summary>
    /// Regex form of NameFilter; empty when the filter holds nothing but asterisks.
    /// </summary>
    protected string objectSearchPattern;
    #endregion
    #region dataSearchPattern: string

    /// <summary>
    /// Regex form of FindWhat, upper-cased first when MatchCase is off; both LookForPattern and
    /// LookForData match against it.
    /// </summary>
    protected string dataSearchPattern;
    #endregion
    #region dataSearchPatternConverted: string

    /// <summary>
    /// SQL LIKE form of FindWhat that GenerateWhereClause and LookForData put into queries.
    /// </summary>
    protected string dataSearchPatternConverted;
    #endregion
    #region nameConverter: ISchemaObjectNameConverter

    protected ISchemaObjectNameConverter nameConverter;
    #endregion

    #region searchResultCache: TextCache

    /// <summary>
    /// Кэш текстов объектов. Очищается при каждом новом запуске поиска.
    /// </summary>
    private ITextCache searchResultCache = new TextCache();
    #endregion

    #region selectClausePattern: string

    /// <summary>
    /// Поле: селект подставляет объект и условие в Where. Этот текст можно переопределить в провайдере-наследнике, и задать к примеру, конкретный Top и свою структуру запроса.
    /// </summary>
    protected string selectClausePattern = "SELECT TOP 500 * FROM {0} {1}";
    #endregion


    #endregion

    #region SQL

    /// <summary>
    /// Перед выборкой проверить, можно ли вообще пробовать делать выборку этого типа объекта. Нельзя делать выборку, если это БЛОБ, или XML.
    /// </summary>
    protected virtual bool CheckColumnType(int type)
    {
      // The base accepts every provider type, so every column joins the WHERE clause and the regex
      // check in LookForData.
      return true;
    }

    #endregion

    #region CodeFormatter: ICodeFormatter

    private ICodeFormatter CodeFormatter
    {
      get
      {
        // Built on first use from the container of the current provider, so ConnectionSupport must
        // already be set.
        if (codeFormatter == null)
        {
          var container = ServiceManager.GetContainer(ConnectionSupport.Provider);
          codeFormatter = container.ResolveDbLanguage().CreateFormatter();
        }
        return codeFormatter;
      }
    }
    #endregion

    #region ConnectionSupport
    #region connectionSupport: IDataConnectionSupport

    private IDataConnectionSupport connectionSupport;
    #endregion

    #region ConnectionSupport: IDataConnectionSupport

    public IDataConnectionSupport ConnectionSupport
    {
      get
      {
        return connectionSupport;
      }
      set
      {
        // Unhooks the previous connection so that closing it no longer cancels searches run on the
        // new one.
        if (connectionSupport != null)
          connectionSupport.Closing -= OnConnectionClosing;
        connectionSupport = value;
        // The value must not be null, because the handler is attached without a check.
        connectionSupport.Closing += OnConnectionClosing;
      }
    }
    #endregion
    #endregion

    #region CombineNameAndSource
    #region combineNameAndSource: bool

    /// <summary>
    /// When true, each result goes out through AddResultItem at once and Results stays empty; when
    /// false, results only accumulate in Results.
    /// </summary>
    private bool combineNameAndSource;
    #endregion

    #region CombineNameAndSource: bool

    public bool CombineNameAndSource
    {
      get
      {
        return combineNameAndSource;
      }
      set
      {
        combineNameAndSource = value;
      }
    }
    #endregion
    #endregion

    #region Initialize(): void

    public virtual void Initialize()
    {
    }
    #endregion



    #region OnConnectionClosing(object sender, EventArgs e): void

    private void OnConnectionClosing(object sender, EventArgs e)
    {
      // Only a search that is still running is cancelled; a finished operation is left alone.
      if (operation != null && !operation.IsDone)
        operation.Cancel();
    }
    #endregion
    #region DatabasesCaptionText: string

    public virtual string DatabasesCaptionText
    {
      get
      {
        return SqlSearchSR.Databases;
      }
    }
    #endregion

    #region FindWhat: string

    private string findWhat;

    public string FindWhat
    {
      get
      {
        return findWhat;
      }
      set
      {
        findWhat = value;
        // Clearing the derived patterns ensures no stale pattern survives a new search text;
        // SearchOperation rebuilds both from findWhat.
        dataSearchPattern = string.Empty;
        dataSearchPatternConverted = string.Empty;
      }
    }
    #endregion
    #region NameFilter: string

    private string nameFilter;
    #region NameFilter: string

    public string NameFilter
    {
      get
      {
        return nameFilter;
      }
      set
      {
        nameFilter = value;
        // As with FindWhat, the regex is rebuilt from nameFilter when the next search runs.
        objectSearchPattern = string.Empty;
      }
    }
    #endregion
    #endregion

    #region FindObjects: IDictionary<string, ICollection<string>>

    private IDictionary<string, ICollection<string>> findObjects;

    public IDictionary<string, ICollection<string>> FindObjects
    {
      get
      {
        return findObjects;
      }
      set
      {
        findObjects = value;
      }
    }
    #endregion
    #region OwnerObjects: string[]

    private string[] ownerObjects;

    public string[] OwnerObjects
    {
      get
      {
        return ownerObjects;
      }
      set
      {
        ownerObjects = value;
      }
    }
    #endregion
    #region SearchOptions: FindOptions

    private FindOptions findOptions;

    /// <summary>
    /// Read by SearchOperation, LookForPattern, LookForData and GetSubCondition, so it must be set
    /// before StartSearch.
    /// </summary>
    public FindOptions FindOptions
    {
      get
      {
        return findOptions;
      }
      set
      {
        findOptions = value;
      }
    }
    #endregion
    #region FindTypes: List<string>

    private List<string> findTypes;

    public List<string> FindTypes
    {
      get
      {
        return findTypes;
      }
      set
      {
        findTypes = value;
      }
    }
    #endregion
    #region Results: List<IFindObjectResult>

    /// <summary>
    /// Список с результатами последмего запуска поиска.
    /// </summary>
    private List<IFindObjectResult> results;

    /// <summary>
    /// Список с результатами последмего запуска поиска.
    /// </summary>
    public List<IFindObjectResult> Results
    {
      get
      {
        return results;
      }
      private set
      {
        results = value;
      }
    }
    #endregion

    #region GetDisplayGroupNameByType(string groupType): string

    public virtual string GetDisplayGroupNameByType(string groupType)
    {
      // The base shows the raw group type as its display name.
      return groupType;
    }
    #endregion

    #region GetTypeGroupName(string typeName): string

    public virtual string GetTypeGroupName(string typeName)
    {
      // The base returns no group for any type.
      return null;
    }
    #endregion
    #region StartSearch(ObjectSearchMode searchMode, bool firstOperation = true): void

    public void StartSearch(ObjectSearchMode searchMode, bool firstOperation = true)
    {
      // The LIKE pattern stays null until SearchOperation rebuilds it on the worker.
      dataSearchPatternConverted = null;

      if (operationFailedHandler == null)
        operationFailedHandler = new EventHandler<AsyncExceptionEventArgs>(OnOperationFailed);

      if (syncInvoke == null)
        syncInvoke = ServiceManager.SyncInvoke;

      // A follow-up call with firstOperation false keeps earlier results and cached texts and only
      // starts another pass.
      if (firstOperation)
      {
        Results.Clear();
        searchResultCache.Clear();
      }

      // For a follow-up call an operation must already exist, because its status text is carried
      // over to the new one.
      string statusText = firstOperation ? string.Empty : operation.StatusText;

      // Every call builds a fresh operation, so each one needs the failure and done handlers
      // attached below.
      operation = new FindObjectOperation(SearchOperation, searchMode);
      operation.StatusText = statusText;
      operation.ConnectionSupport = ConnectionSupport;


      operation.Failed += operationFailedHandler;
      operation.Done += OnOperationDone;
      operation.Start(false);

      // Listeners are told after the operation has been started.
      RaiseOperationStart();
    }
    #endregion

    #region CancelOperation(): void

    public void CancelOperation()
    {
      // The describer is cancelled first so that a describe in progress stops, then the operation
      // itself.
      if (describer != null)
        describer.Cancel();
      if (operation != null)
        operation.Cancel();
    }
    #endregion
    #region IsSystemDatabase(string database): bool

    /// <summary>
    /// Является ли бд системной
    /// </summary>
    /// <param name="database">Имя базы данных</param>
    /// <returns>true - если бд системная</returns>
    public virtual bool IsSystemDatabase(string database)
    {
      // The base treats no database as a system one.
      return false;
    }
    #endregion

    #region SearchOperation(): void

    /// <summary>
    /// Runs on the operation and prepares the shared patterns; derived overrides do the actual
    /// searching with them.
    /// </summary>
    protected virtual void SearchOperation()
    {
      objectSearchPattern = nameFilter;
      dataSearchPattern = findWhat;

      // A null nameFilter throws here. A filter such as "***" trims to empty and means no name
      // filtering.
      if (nameFilter.Trim('*') == string.Empty)
        objectSearchPattern = string.Empty;
      else
        if (operation.SearchMode == ObjectSearchMode.Simple)
          objectSearchPattern = MiscUtils.GetRegexpPattern(objectSearchPattern, FindOptions.UseWildCards, FindOptions.MatchWholeWord, true);
        else
        {
          // Otherwise wildcards are always enabled, and the argument in the MatchWholeWord
          // position is whether the filter actually contains a wildcard.
          bool hasWcard = MiscUtils.WildCardExist(objectSearchPattern);
          objectSearchPattern = MiscUtils.GetRegexpPattern(objectSearchPattern, true, hasWcard, true);
        }

      // Upper-casing comes before both conversions, so the LIKE pattern is upper case to match the
      // UPPER(column) form from GetSubCondition.
      if (!FindOptions.MatchCase)
        dataSearchPattern = dataSearchPattern.ToUpper();
      dataSearchPatternConverted = MiscUtils.GetSqlPattern(dataSearchPattern, FindOptions.UseWildCards, false);
      dataSearchPattern = MiscUtils.GetRegexpPattern(dataSearchPattern, FindOptions.UseWildCards,
          FindOptions.MatchWholeWord, true);

      // Resolved on each search so that it follows the provider of the current connection.
      nameConverter = ServiceManager.GetContainer(ConnectionSupport.Provider).Resolve<ISchemaObjectNameConverter>();

      // Only DeepScan needs the comparison service and describer used by FullTextSearch.
      if (operation.SearchMode == ObjectSearchMode.DeepScan)
        InitComparer();
    }
    #endregion

    #region TuneDescriber(IDbObjectDescriber describer): void

    /// <summary>
    /// Called just before each describer.Invoke in SearchInObjects, so subclasses can adjust the
    /// describer per group.
    /// </summary>
    protected virtual void TuneDescriber(IDbObjectDescriber describer)
    {
    }
    #endregion

    #region CopyToDescribedObjects(SortedList<string, SortedList<string, IList>> objectsInfo, List<IDbObject> describedObjects, IDbObjectDescriber describer, string groupName, string ownerName): void

    /// <summary>
    /// Collects the described objects of one group and owner into describedObjects. Unless
    /// IsAllTriggersSelected is true, triggers are added one by one, skipping duplicates: a Trigger
    /// group adds its own objects and returns, and a Table group first adds each table's triggers
    /// and then the tables.
    /// </summary>
    protected virtual void CopyToDescribedObjects(SortedList<string, SortedList<string, IList>> objectsInfo, List<IDbObject> describedObjects, IDbObjectDescriber describer, string groupName, string ownerName)
    {
      if (!IsAllTriggersSelected(objectsInfo, ownerName))
      {
        if (groupName == "Trigger")
        {
          foreach (IDbObject info1 in describer.DescribedObjects)
            if (!describedObjects.Contains(info1))
              describedObjects.Add(info1);

          // The early return keeps the triggers just added from being added again by the AddRange
          // below.
          return;
        }
        if (groupName == "Table")
        {
          for (int index = 0; index < describer.DescribedObjects.Count; ++index)
          {
            var dbTable = describer.DescribedObjects[index] as IDbTable;
            if (dbTable != null && dbTable.Triggers != null)
              foreach (IDbObject dbTrigger in (IEnumerable)dbTable.Triggers)
                if (!describedObjects.Contains(dbTrigger))
                  describedObjects.Add(dbTrigger);
          }
        }
      }

      // Reached for every group except Trigger when not all triggers are selected; objects go in
      // without a duplicate check.
      describedObjects.AddRange((IEnumerable<IDbObject>)describer.DescribedObjects);
    }
    #endregion
    #region FullTextSearch(IEnumerable<DbObjectInfo> objects): void

    /// <summary>
    /// Needs the describer from InitComparer, so it is only usable after a DeepScan
    /// SearchOperation.
    /// </summary>
    protected void FullTextSearch(IEnumerable<DbObjectInfo> objects)
    {
      describer.CacheObjects = false;
      //Чистим кэш тестов - будет лучше работать память.
      describer.TextCache = new TextCache();
      try
      {
        SearchInObjects(objects);
      }
      finally
      {
        // Runs even when CheckExceptions throws on cancel or failure, so cached texts are released
        // in every case.
        describer.TextCache.Clear();
      }
    }
    #endregion



    #region LookForPattern(IDbObject dbObject, string text): void

    /// <summary>
    /// Formats the object's script, splits it into lines and records one (line number, line) pair
    /// for every regex match. Line numbers start at 1 and refer to the formatted text. For example,
    /// a line "x foo foo" with pattern foo adds two identical entries. When the object has matches,
    /// the formatted text becomes its cached DDL.
    /// </summary>
    private void LookForPattern(IDbObject dbObject, string text)
    {
      int lineNumber = 0;
      Match match;
      string objectText = string.Empty;
      RegexOptions regexOptions = RegexOptions.None;
      if (!FindOptions.MatchCase)
        regexOptions |= RegexOptions.IgnoreCase;

      text = PrettifyCode(dbObject, text);
      List<Tuple<int, string>> results = new List<Tuple<int, string>>();

      string[] textLines = text.Split(lineSeparators);
      foreach (var textLine in textLines)
      {
        // Only the first line goes through GetCorrectedFirstDdlString, so subclasses can adjust
        // the header line before it is matched and stored.
        if (lineNumber == 0)
          objectText = GetCorrectedFirstDdlString(textLine, dbObject.ObjectType);
        else
          objectText = textLine;
        lineNumber++;

        // Matching runs on the trimmed line, but the stored line is untrimmed.
        for (match = Regex.Match(objectText.Trim(trimChars), dataSearchPattern, regexOptions); match.Success; match = match.NextMatch())
        {
          // Cancelling here drops all matches of this object; nothing is reported for it.
          if (operation.CancelRequested)
            return;
          results.Add(new Tuple<int, string>(lineNumber, objectText));
        }
      }

      // Objects without a match produce no result and no status update.
      if (results.Count > 0)
      {
        operation.StatusBarText(dbObject.Owner, dbObject.Name, true);
        DbObjectInfo info = new DbObjectInfo(dbObject.Owner, dbObject.SchemaName, dbObject.Name, dbObject.ObjectType, null, null, nameConverter);
        AddResult(info, results, text);
      }
    }
    #endregion
    #region AddObjectInfo(SortedList<string, SortedList<string, IList>> objectsInfo, DbObjectInfo objInfo): void

    /// <summary>
    /// Groups object names first by DbType and then by Database, in sorted order. For example,
    /// tables A and B in db1 give objectsInfo["Table"]["db1"] = [A, B].
    /// </summary>
    private void AddObjectInfo(SortedList<string, SortedList<string, IList>> objectsInfo, DbObjectInfo objInfo)
    {
      SortedList<string, IList> dictionary = null;

      if (objectsInfo.ContainsKey(objInfo.DbType))
        dictionary = objectsInfo[objInfo.DbType];
      else
      {
        dictionary = new SortedList<string, IList>();
        objectsInfo.Add(objInfo.DbType, dictionary);
      }

      if (!dictionary.ContainsKey(objInfo.Database))

        dictionary.Add(objInfo.Database, new ArrayList());

      // Duplicate names are kept, so the same name may be described twice in the filter.
      dictionary[objInfo.Database].Add(objInfo.Name);
    }
    #endregion
    #region IsAllTriggersSelected(SortedList<string, SortedList<string, IList>> objectsInfo, string ownerName): bool

    /// <summary>
    /// A null name list under "Trigger" for this owner stands for all triggers of that owner.
    /// </summary>
    private bool IsAllTriggersSelected(SortedList<string, SortedList<string, IList>> objectsInfo, string ownerName)
    {
      if (objectsInfo.ContainsKey("Trigger"))
      {
        SortedList<string, IList> dictionary = objectsInfo["Trigger"];
        if (dictionary.ContainsKey(ownerName) && dictionary[ownerName] == null)
          return true;
      }

      return false;
    }
    #endregion
    #region CheckExceptions(): void

    /// <summary>
    /// Turns describer cancellation into an OperationCanceledException and rethrows any failure the
    /// describer reported. Once set, the exception is thrown on every call until SearchInObjects
    /// resets it for the next group.
    /// </summary>
    private void CheckExceptions()
    {
      if (describer.CancelRequested)
        describerException = new OperationCanceledException();

      if (describerException != null)
        throw describerException;
    }
    #endregion
    #region SearchInObjects(IEnumerable<DbObjectInfo> objects): void

    /// <summary>
    /// Groups the objects with AddObjectInfo, then for each group and database describes the named
    /// objects, generates their scripts and scans them with LookForPattern. An exception from
    /// CheckExceptions ends the whole search, not just the current group.
    /// </summary>
    private void SearchInObjects(IEnumerable<DbObjectInfo> objects)
    {
      List<IDbObject> describeObjects = new List<IDbObject>(objects.Count());
      SortedList<string, SortedList<string, IList>> objectsInfo = new SortedList<string, SortedList<string, IList>>();

      foreach (DbObjectInfo objInfo in objects)
        AddObjectInfo(objectsInfo, objInfo);

      foreach (KeyValuePair<string, SortedList<string, IList>> kv1 in objectsInfo)
      {
        string groupName = kv1.Key;
        foreach (KeyValuePair<string, IList> objects2Info in kv1.Value)
        {
          object[] filter = null;
          // A null name list leaves filter null, which describes the whole group without criteria.
          if (objects2Info.Value != null)
          {
            ArrayList list = new ArrayList();
            list.AddRange(objects2Info.Value);
            filter = list.ToArray();
          }

          try
          {
            describerException = null;
            describeObjects.Clear();
            // Databases and schemas are looked up directly instead of through the describer; with
            // a null filter nothing is described for them.
            if (groupName == "Database" || groupName == "Schema")
            {
              if (filter != null)
                foreach (object item in filter)
                {
                  CheckExceptions();
                  string name = item as string;
                  // An item is either a name to look up or an object already given.
                  IDbObject testFindObject = name != null ? connectionSupport.FindDatabase(name, null) : (IDbObject)item;

                  // An item that cannot be found stops the search with NotExistedException.
                  if (testFindObject == null && item != null)
                    throw new NotExistedException(item.ToString());

                  testFindObject.Describe(true, null);

                  describeObjects.Add(testFindObject);
                }
            }
            else
            {
              // The key of the inner list is the database, so the describer is set up anew for
              // each database and group.
              describer.DatabaseName = objects2Info.Key;
              describer.GroupName = groupName;
              describer.Criteria = filter;
              describer.ForceRefresh = true;
              TuneDescriber(describer);
              describer.Invoke();

              // Checked right after Invoke, because a failure arrives through OnDescriberFailed
              // rather than as an exception.
              CheckExceptions();
              CopyToDescribedObjects(objectsInfo, describeObjects, describer, groupName, objects2Info.Key);
            }

            foreach (IDbObject dbObject in describeObjects)
            {
              CheckExceptions();
              // The alter script built with the options tuned in InitComparer is the text that
              // gets searched.
              string text = comparisonService.GetAlterScript(dbObject, null, comparisonOptions, true, false, true);
              CheckExceptions();
              LookForPattern(dbObject, text);
            }
          }
          finally
          {
            // Clears the list even when an exception escapes, so described objects are not kept.
            describeObjects.Clear();
          }
        }
      }
    }
    #endregion
    #region IsMatch(string s, string searchPattern, bool ignoreCase): bool

    /// <summary>
    /// True only when the first match spans the whole string; for "abc", the pattern "b" matches
    /// but with length 1 instead of 3, so the result is false.
    /// </summary>
    protected bool IsMatch(string s, string searchPattern, bool ignoreCase)
    {
      Match match;
      if (ignoreCase)
        match = Regex.Match(s, searchPattern, RegexOptions.IgnoreCase);
      else
        match = Regex.Match(s, searchPattern);

      return (match.Success && match.Length == s.Length);
    }
    #endregion

    #region GetCorrectedFirstDdlString(string str, string type): string

    protected virtual string GetCorrectedFirstDdlString(string str, string type)
    {
      // The base leaves the first script line unchanged.
      return str;
    }
    #endregion

    #region GetSchemaSearchString(string owner, string[] dataBases, ISchemaObjectNameConverter nameConverter): string

    /// <summary>
    /// Строка условия по списку баз/схем вида: owner in ('db1', 'db2')
    /// </summary>
    protected string GetSchemaSearchString(string owner, string[] dataBases, ISchemaObjectNameConverter nameConverter)
    {
      // Builds a condition such as owner in ('db1', 'db2'), quoting each name with
      // DoubleStringQuote. It returns an empty string when the list is null or empty or when
      // CheckAllOwners is set.
      bool listOpened = false;
      StringBuilder stringBuilder = new StringBuilder();
      string s = string.Empty;

      if (dataBases != null && dataBases.Length != 0
          && !FindOptions.CheckAllOwners)
      {
        listOpened = false;
        foreach (string objectName in dataBases)
          stringBuilder.Append(GetObjectSearchString(ref listOpened, owner, string.Format(CultureInfo.InvariantCulture, "{0}{1}{0}", "'", nameConverter.DoubleStringQuote(objectName))));
      }

      s = stringBuilder.ToString();
      if (s != string.Empty)
        s += ")";
      return s;
    }
    #endregion
    #region GetObjectSearchString(ref bool listOpened, string field, string meaning): string

    /// <summary>
    /// Возвращает строку для накопления выборки поиска объектов
    /// </summary>
    protected string GetObjectSearchString(ref bool listOpened, string field, string meaning)
    {
      string str = string.Empty;

      if (!listOpened)
      {
        listOpened = true;
        // The first call opens the list and sets listOpened; later calls return only the comma and
        // value, so callers must append results in order.
        str = field + " in (" + meaning;
      }
      else
        str += ", " + meaning;

      return str;
    }
    #endregion

    #region GetSchemaTableQuery(string tableName): string

    /// <summary>
    /// Запрос для получения схемы таблицы. Может переопределяться под разные sql-диалекты.
    /// </summary>
    protected virtual string GetSchemaTableQuery(string tableName)
    {
      // The base takes the column schema from a plain select of the whole object; LookForData
      // reads ColumnName and ProviderType from it.
      return string.Format(CultureInfo.InvariantCulture, "SELECT * FROM {0}", tableName);
    }
    #endregion
    #region DataTableToString(DataTable dataTable): string

    /// <summary>
    /// Serializes the table's rows as indented XML under a "data" root. This string is what the
    /// data-search result caches as its match data.
    /// </summary>
    protected string DataTableToString(DataTable dataTable)
    {
      string resultStr = string.Empty;

      using (StringWriter stringWriter = new StringWriter())
      {
        using (XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter))
        {
          // Renames the caller's table, so the XML element name does not depend on how the table
          // was built.
          dataTable.TableName = "CacheTable";
          xmlTextWriter.Formatting = System.Xml.Formatting.Indented;

          xmlTextWriter.WriteStartDocument();
          xmlTextWriter.WriteStartElement("data");

          ((IXmlSerializable)dataTable).WriteXml(xmlTextWriter);

          xmlTextWriter.WriteEndElement();
          xmlTextWriter.WriteEndDocument();

          xmlTextWriter.Flush();
          xmlTextWriter.Close();
          stringWriter.Flush();
          resultStr = stringWriter.ToString();
        }
      }

      return resultStr;
    }
    #endregion

    #region GetLookForDataQuery(string objectName, string wherePattern): string

    protected virtual string GetLookForDataQuery(string objectName, string wherePattern)
    {
      // With the default pattern, {0} is the object name and {1} the clause from
      // GenerateWhereClause, for example "SELECT TOP 500 * FROM T  WHERE ( ... ) ".
      return string.Format(selectClausePattern, objectName, wherePattern);
    }
    #endregion
    #region LookForData(DbObjectInfo info): void

    /// <summary>
    /// Reads the table's columns, asks the server for rows where any checkable column is LIKE the
    /// pattern, then checks each value with the regex and keeps matching rows. Errors that
    /// ConnectionSupport does not call fatal skip the object silently; fatal ones are rethrown.
    /// </summary>
    protected void LookForData(DbObjectInfo info)
    {
      IDataReader dataReader = null;
      DataTable schemaTable = null;

      try
      {
        // Objects whose full name contains "xml" in any case are skipped.
        if (operation.CancelRequested || info.FullName.ToLower().IndexOf("xml") >= 0)
          return;

        schemaTable = QueryHelper.GetSchemaTable(ConnectionSupport, GetSchemaTableQuery(info.FullName));
      }
      catch (Exception exception)
      {
        if (ConnectionSupport.IsFatalError(exception))
          throw;

        return;
      }

      // The index of the ColumnName column tells GenerateWhereClause where to find each column
      // name.
      string sqlWhereString = GenerateWhereClause(dataSearchPatternConverted, schemaTable.Rows, schemaTable.Columns.IndexOf("ColumnName"));

      // No checkable column means no query is run at all.
      if (sqlWhereString == string.Empty)
        return;

      try
      {
        if (operation.CancelRequested)
          return;

        dataReader = QueryHelper.ExecuteReader(operation.Command, GetLookForDataQuery(info.FullName, sqlWhereString), ConnectionSupport.ServerInformation);
        if (dataReader == null || operation.CancelRequested)
          return;

        // The reader's own schema replaces the earlier one, so row i lines up with field i of the
        // reader.
        schemaTable = dataReader.GetSchemaTable();
        int objectsFoundCount = 0;
        int objectMatchesFoundCount = 0;
        DataTable matchDataTable = null;
        Dictionary<string, string> sqlPatterns = new Dictionary<string, string>();

        while (dataReader.Read())
        {
          // Columns are created from the first row only, so a query without rows allocates no
          // table.
          if (matchDataTable == null)
          {
            matchDataTable = new DataTable();
            matchDataTable.Locale = CultureInfo.InvariantCulture;
            for (int j = 0; j < dataReader.FieldCount; j++)
              matchDataTable.Columns.Add().ColumnName = schemaTable.Rows[j]["ColumnName"].ToString();
          }

          bool matchFound = false;
          string name = string.Empty;
          string subCondition = string.Empty;
          string tmpStr = string.Empty;

          List<object> matchRow = new List<object>();
          for (int i = 0; i < dataReader.FieldCount; i++)
          {
            tmpStr = string.Empty;
            if (operation.CancelRequested)
              return;

            // Columns with a rejected type get an empty cell; DBNull values become empty strings
            // through ValueToString.
            if (dataReader.GetValue(i) == null || !CheckColumnType(Convert.ToInt32(schemaTable.Rows[i]["ProviderType"])))
              matchRow.Add(tmpStr);
            else
            {
              StringBuilder builder = new StringBuilder(ValueToString(dataReader, i));
              // Line breaks and NUL characters are removed before matching, so the pattern sees
              // each value as one line.
              tmpStr = builder.Replace("\r\n", "").Replace("\n", "").Replace("\0", "").ToString();

              RegexOptions regexOptions = RegexOptions.Multiline;
              if (!FindOptions.MatchCase)
                regexOptions |= RegexOptions.IgnoreCase;

              // The LIKE filter only narrows the rows on the server; the regex decides which cells
              // count and how many matches each one has.
              MatchCollection ms = Regex.Matches(tmpStr, dataSearchPattern, regexOptions);
              if (ms.Count > 0)
              {
                name = schemaTable.Rows[i]["ColumnName"].ToString();
                // One LIKE condition per matching column, built the first time it matches, so the
                // result can filter that column again later.
                if (!sqlPatterns.ContainsKey(name))
                {
                  subCondition = String.Format(GetSubCondition(Convert.ToInt32(schemaTable.Rows[i]["ProviderType"])),
                      nameConverter.Validate(name, ValidateOptions.WithQuoting | ValidateOptions.ColumnName), nameConverter.DoubleStringQuote(dataSearchPatternConverted));

                  sqlPatterns.Add(name, subCondition);
                }
                if (operation.CancelRequested)
                  return;
                matchFound = true;
                objectMatchesFoundCount += ms.Count;
              }

              // Values are cut to 2048 characters after matching, so a match beyond that point is
              // counted but not shown.
              if (tmpStr.Length > 2048)
                tmpStr = tmpStr.Substring(0, 2048);

              matchRow.Add(tmpStr);
            }
          }

          // Rows in which no column matched are left out of the result table.
          if (matchFound)
          {
            ++objectsFoundCount;

            matchDataTable.Rows.Add(matchRow.ToArray());
          }
          if (operation.CancelRequested) return;
        }

        // For example, two matching rows, one cell with two hits and another with one, give
        // objectsFoundCount 2 and objectMatchesFoundCount 3.
        if (objectsFoundCount > 0)
        {
          operation.StatusBarText(info.Database, info.Name, true);
          DbObjectInfo dbInfo = new DbObjectInfo(info.Database, info.Schema, info.Name, info.DbType, null, null, nameConverter);
          AddResult(dbInfo, DataTableToString(matchDataTable), objectMatchesFoundCount, sqlPatterns);
        }
      }
      catch (Exception exception)
      {
        if (ConnectionSupport.IsFatalError(exception))
          throw;

        return;
      }
      finally
      {
        // The reader is closed on every path, including cancel and swallowed errors.
        if (dataReader != null)
          dataReader.Close();
      }
    }
    #endregion
    #region GenerateWhereClause(string pattern, DataRowCollection rows, int columnNumber): string

    /// <summary>
    /// Joins one GetSubCondition term per column that passes CheckColumnType with OR and wraps them
    /// in WHERE ( ... ). For columns A and B without MatchCase this gives " WHERE ( UPPER(A) LIKE
    /// 'P' OR UPPER(B) LIKE 'P') ", with the names quoted by the converter. It returns an empty
    /// string when no column qualifies.
    /// </summary>
    protected string GenerateWhereClause(string pattern, DataRowCollection rows, int columnNumber)
    {
      StringBuilder sqlString = new StringBuilder();
      bool hasCondition = false;
      int type;
      ISchemaObjectNameConverter converter = ServiceManager.GetContainer(ConnectionSupport.Provider).Resolve<ISchemaObjectNameConverter>();

      foreach (DataRow row in rows)
      {
        type = Convert.ToInt32(row["ProviderType"]);
        if (CheckColumnType(type))
        {
          sqlString.Append(hasCondition ? " OR " : " ");
          sqlString.AppendFormat(GetSubCondition(type), converter.Validate(row[columnNumber] as string, ValidateOptions.WithQuoting | ValidateOptions.ColumnName), converter.DoubleStringQuote(pattern));
          hasCondition = true;
        }
      }

      if (sqlString.Length > 0)
      {
        sqlString.Insert(0, " WHERE (");
        sqlString.Append(") ");
      }

      return sqlString.ToString();
    }
    #endregion
    #region AddResult(string database, ...): void

    protected void AddResult(string database, string owner, string ownerType, string objectName, string objectType, int location, string matchData)
    {
      // The schema is left empty; owner and ownerType describe the object that contains the hit.
      DbObjectInfo info = new DbObjectInfo(database, string.Empty, objectName, objectType, owner, ownerType, ServiceManager.GetContainer(connectionSupport.Provider).Resolve<ISchemaObjectNameConverter>());
      AddResult(info, matchData);
    }
    #endregion
    #region AddResult(DbObjectInfo info, string matchData, int matchesCount, Dictionary<string, string> sqlPatterns): void

    protected void AddResult(DbObjectInfo info, string matchData, int matchesCount, Dictionary<string, string> sqlPatterns)
    {
      FindObjectResult findResult = new FindObjectResult(ConnectionSupport, info, matchesCount, sqlPatterns, searchResultCache);

      // Match data is cached under the result's object id, so the result can read it back later
      // through the shared cache.
      searchResultCache.AddObject(findResult.CreateDbObject().GetObjectId(), matchData);

      // In combined mode Results is not used at all; without an AddResultItem subscriber the
      // result is dropped.
      if (CombineNameAndSource)
      {
        if (AddResultItem != null)
          syncInvoke.Invoke(AddResultItem, new object[] { findResult });
      }
      else
        Results.Add(findResult);

      // Each result pauses the searching thread for 10 ms, so 1000 hits add at least 10 seconds to
      // a search.
      System.Threading.Thread.Sleep(10);
    }
    #endregion
    #region AddResult(DbObjectInfo info, string matchData): void

    protected void AddResult(DbObjectInfo info, string matchData)
    {
      // Unlike the other overloads, the match data goes to the result itself and nothing is
      // written to the cache here.
      FindObjectResult findResult = new FindObjectResult(ConnectionSupport, info, matchData, searchResultCache);

      if (CombineNameAndSource)
      {
        if (AddResultItem != null)
          syncInvoke.Invoke(AddResultItem, new object[] { findResult });
      }
      else
        Results.Add(findResult);

      System.Threading.Thread.Sleep(10);
    }
    #endregion
    #region AddResult(DbObjectInfo info, IEnumerable<Tuple<int, string>> matches, string ddl): void

    protected void AddResult(DbObjectInfo info, IEnumerable<Tuple<int, string>> matches, string ddl)
    {
      FindObjectResult findResult = new FindObjectResult(ConnectionSupport, info, matches, searchResultCache);

      // The formatted DDL is cached under the object id, and the line numbers in matches refer to
      // it.
      searchResultCache.AddObject(findResult.CreateDbObject().GetObjectId(), ddl);

      if (CombineNameAndSource)
      {
        if (AddResultItem != null)
          syncInvoke.Invoke(AddResultItem, new object[] { findResult });
      }
      else
        Results.Add(findResult);

      System.Threading.Thread.Sleep(10);
    }
    #endregion

    #region GetSubCondition(int typeId): string

    /// <summary>
    /// {0} receives the quoted column name and {1} the quoted LIKE pattern. Without MatchCase the
    /// column is upper-cased to match the pattern, which SearchOperation upper-cased as well.
    /// </summary>
    protected virtual string GetSubCondition(int typeId)
    {
      if (FindOptions.MatchCase)
        return "{0} LIKE '{1}'";
      else
        return "UPPER({0}) LIKE '{1}'";
    }
    #endregion
    #region InitComparer(): void

    /// <summary>
    /// Resolves the comparison service, its options and the describer once and tunes the options
    /// for scripting. Only ConnectionSupport is refreshed on later calls.
    /// </summary>
    private void InitComparer()
    {
      if (comparisonService == null)
      {
        var container = ServiceManager.GetContainer(ConnectionSupport.Provider);
        comparisonService = container.Resolve<IComparisonService>();
        comparisonOptions = comparisonService.Container.Resolve<ISchemaComparisonOptions>();
        describer = container.Resolve<IDbObjectDescriber>();

        // Subscribed inside the null check, so the handler is attached only once.
        describer.Failed += OnDescriberFailed;

        var scriptHelper = ServiceManager.GetContainer(ConnectionSupport.Provider).Resolve<IDbObjectScriptGenerationHelper>();
        scriptHelper.TuneSynchronizationOptions(comparisonOptions);
        // Each option is set only where the provider supports it; comments are excluded from the
        // generated scripts.
        if (comparisonOptions.IsOptionSupported("UseSubSchemaNamePrefix"))
          comparisonOptions.SetValue("UseSubSchemaNamePrefix", true);
        if (comparisonOptions.IsOptionSupported("ExcludeComments"))
          comparisonOptions.SetValue("ExcludeComments", true);
        if (comparisonOptions.IsOptionSupported("IgnoreConstraintSystemNames"))
          comparisonOptions.SetValue("IgnoreConstraintSystemNames", false);
      }

      // Done on every call, so the describer follows whichever connection is current.
      describer.ConnectionSupport = connectionSupport;
    }
    #endregion
    #region OnDescriberFailed(object sender, AsyncExceptionEventArgs e): void

    private void OnDescriberFailed(object sender, AsyncExceptionEventArgs e)
    {
      // Kept for CheckExceptions to throw on the search thread, since a describer failure is not
      // raised as an exception.
      describerException = e.Exception;
    }
    #endregion
    #region PrettifyCode(IDbObject dbObject, string s): string

    /// <summary>
    /// Skips leading control characters such as "\r\n" before formatting. If the object cannot be
    /// formatted, the text is returned unchanged.
    /// </summary>
    private string PrettifyCode(IDbObject dbObject, string s)
    {
      if(CanFormatObjectText(dbObject))
      {
        int j = 0;
        for(; j < s.Length && char.IsControl(s[j]); j++)
        {}
        s = CodeFormatter.FormatText(s.Substring(j));
      }

      return s;
    }
    #endregion
    #region CanFormatObjectText(IDbObject dbObject): bool

    protected virtual bool CanFormatObjectText(IDbObject dbObject)
    {
      // Source objects keep their text as is; every other object is formatted.
      return !(dbObject is DbSourceObject);
    }
    #endregion
    #region ValueToString(IDataReader reader, int index): string

    /// <summary>
    /// Byte arrays are decoded with the platform's default encoding; anything else, including
    /// DBNull, goes through Convert.ToString, where DBNull gives an empty string.
    /// </summary>
    private string ValueToString(IDataReader reader, int index)
    {
      object o = reader.GetValue(index);

      //Для бинарных данных подключаем кодировку по-умолчанию.
      if (!Convert.IsDBNull(o) && o is byte[])
        return Encoding.Default.GetString(o as byte[]);
      else
        return Convert.ToString(o);
    }
    #endregion
    #region OnOperationFailed(object sender, AsyncExceptionEventArgs e): void

    private void OnOperationFailed(object sender, AsyncExceptionEventArgs e)
    {
      // Every failure is traced, but only failures that were not cancelled reach the shared
      // exception handler.
      Tracer.WriteException(e.Exception);
      if (!((Devart.Shell.Common.AsyncOperation.AsyncOperation)sender).CancelRequested)
        ServiceManager.HandleException(sender, e.Exception);
    }
    #endregion

    #region RaiseOperationStart(): void

    private void RaiseOperationStart()
    {
      if (OperationStart != null)
        OperationStart(this, EventArgs.Empty);
    }
    #endregion
    #region RaiseOperationStop(bool result): void

    private void RaiseOperationStop(bool result)
    {
      if (OperationStop != null)
        OperationStop(this, new EventArgs<bool>(result));
    }
    #endregion
    #region OnOperationDone(object sender, AsyncOperationEventArgs e): void

    private void OnOperationDone(object sender, AsyncOperationEventArgs e)
    {
      // The argument is true when the operation did not complete or cancellation was requested.
      RaiseOperationStop(!e.AsyncOperation.HasCompleted || e.AsyncOperation.CancelRequested);
    }
    #endregion
    #region FindObjectDialog_ErrorAction(object sender, DbObjectErrorEventArgs e): void

    private void FindObjectDialog_ErrorAction(object sender, DbObjectErrorEventArgs e)
    {
      e.Handled = true;
      e.Action = ErrorAction.Continue;
    }
    #endregion
  }
}
