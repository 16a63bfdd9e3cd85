/*
 * Represents one search hit and the actions a user can take on it: reading its match text,
 * generating DDL, dropping the object, showing it in the explorer and opening it in a code or data
 * editor. The hit keeps only a DbObjectInfo and the connection support. Every action re-creates
 * the live object from the stored full name and type through GetDbObject, which yields null
 * instead of throwing. The optional text cache is keyed by object id and shared by MatchData and
 * GenerateDDL. Which constructor built the hit decides what it carries: a count with SQL filter
 * fragments, a match text, or per-line source matches.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

using Devart.DbForge.DbObjects;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.IO;
using Devart.Shell.Settings;

#endregion Using Directives

namespace Devart.DbForge
{
  public class FindObjectResult : IFindObjectResult
  {
    private readonly DbObjectInfo _info;
    private readonly int _matchesCount;
    private readonly string _matchData;
    private readonly int _imageIndex;
    /// <summary>
    /// Pairs of line number and line text where the search text occurs in the object's source. Edit
    /// subtracts one from the number when placing editor markers. Only the third constructor fills
    /// it; the others leave it empty.
    /// </summary>
    private readonly IEnumerable<Tuple<int, string>> _ddlMatches;
    /// <summary>
    /// Filter fragments that Edit joins with OR into a WHERE clause for found data. Only the first
    /// constructor sets it; otherwise it is null and no WHERE clause is added.
    /// </summary>
    private readonly IDictionary<string, string> _sqlPatterns;
    /// <summary>
    /// Row position used by Edit and OnFetchFinished to choose the data page and the row to move
    /// to. It is set from outside.
    /// </summary>
    private int _position;
    private bool _isInvalidObject;
    private readonly IDataConnectionSupport _connectionSupport;
    /// <summary>
    /// May be null, and every use checks for that first.
    /// </summary>
    private readonly ITextCache _resultCache;

    /// <summary>
    /// Hit carrying a match count and SQL filter fragments. _matchData stays null, so MatchData
    /// falls back to the cache.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public FindObjectResult(IDataConnectionSupport connectionSupport, DbObjectInfo info, int matchesCount, 
      Dictionary<string, string> sqlPatterns, ITextCache cache)
    {
      _matchesCount = matchesCount;
      _resultCache = cache;
      _connectionSupport = connectionSupport;
      _info = info;
      _ddlMatches = new List<Tuple<int, string>>();
      this._sqlPatterns = sqlPatterns;
      // The image index is fixed here from the object type, so the node factory is queried once
      // per hit.
      _imageIndex = connectionSupport.DbObjectNodeFactory.GetNodeImageIndex(info.DbType);
    }

    /// <summary>
    /// Hit carrying its match text directly. MatchesCount is zero and no SQL patterns are kept.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public FindObjectResult(IDataConnectionSupport connectionSupport, DbObjectInfo info, string matchData, ITextCache cache)
    {
      _resultCache = cache;
      _connectionSupport = connectionSupport;
      _info = info;
      _matchesCount = 0;
      _matchData = matchData;
      _ddlMatches = new List<Tuple<int, string>>();
      _imageIndex = connectionSupport.DbObjectNodeFactory.GetNodeImageIndex(info.DbType);
    }

    /// <summary>
    /// Hit carrying line matches in the object's source. MatchData is empty, so its value comes
    /// from the cache.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public FindObjectResult(IDataConnectionSupport connectionSupport, DbObjectInfo info, IEnumerable<Tuple<int, string>> ddlMatches, ITextCache cache)
    {
      _resultCache = cache;
      _connectionSupport = connectionSupport;
      _info = info;
      _matchesCount = 0;
      _matchData = string.Empty;
      _ddlMatches = ddlMatches;
      _imageIndex = connectionSupport.DbObjectNodeFactory.GetNodeImageIndex(info.DbType);
    }

    public string Name
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _info.Name;
      }
    }

    public string Schema
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _info.Schema;
      }
    }

    /// <summary>
    /// Owner returns the database name. OwnerObject gives the owner object's name.
    /// </summary>
    public string Owner
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _info.Database;
      }
    }

    public string OwnerObject
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _info.OwnerObjectName;
      }
    }

    public string OwnerObjectType
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _info.OwnerObjectType;
      }
    }

    public string ObjectType
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _info.DbType;
      }
    }

    public string FullName
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _info.FullName;
      }
    }

    public int MatchesCount
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _matchesCount;
      }
    }

    public int Position
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this._position;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._position = value;
      }
    }

    public string MatchData
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Stored match text wins. Otherwise the cached text for the re-created object's id is
        // returned. The result is an empty string when there is no cache or the object cannot be
        // re-created.
        if (!string.IsNullOrEmpty(_matchData))
        {
          return _matchData;
        }
        if(_resultCache == null)
          return string.Empty;

        IDbObject obj = GetDbObject();
        if(obj == null)
          return string.Empty;

        return _resultCache.GetObjectText(obj.GetObjectId());

      }
    }

    public IEnumerable<Tuple<int, string>> DDLMatches
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _ddlMatches;
      }
    }

    public int ImageIndex
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _imageIndex;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public string GenerateDDL()
    {
      // An object whose owner is a table is replaced by that table. The returned script and the
      // cache entry therefore belong to the table, keyed by its id.
      IDbObject obj = this.GetDbObject();
      if (obj == null)
        return string.Empty;
      if (obj.OwnerObject != null && obj.OwnerObject is IDbTable)
        obj = obj.OwnerObject;

      // A non-empty cached text short-circuits everything below, including opening the connection.
      if(_resultCache != null)
      {
        string cachedObject = this._resultCache.GetObjectText(obj.GetObjectId());
        if (!string.IsNullOrEmpty(cachedObject))
          return cachedObject;
      }

      if (!EnsureConnectionOpen())
        return string.Empty;

      // The object is described through the provider's describer and then scripted with comparison
      // options tuned by the provider's script helper.
      IIocContainer container = ServiceManager.GetContainer(obj.ConnectionSupport.Provider);
      container.Resolve<IDbObjectDescriber>().DescribeSingleObject(obj);

      var comparisonService = container.Resolve<Devart.DbForge.Compare.IComparisonService>();
      var schemaComparisonOptions = comparisonService.Container.Resolve<ISchemaComparisonOptions>();
      container.Resolve<IDbObjectScriptGenerationHelper>().TuneSynchronizationOptions(schemaComparisonOptions);
      // Each option is set only when the provider supports it: sub-schema name prefixes on,
      // comments excluded, and system-named constraints not ignored.
      if (schemaComparisonOptions.IsOptionSupported("UseSubSchemaNamePrefix"))
        schemaComparisonOptions.SetValue("UseSubSchemaNamePrefix", true);
      if (schemaComparisonOptions.IsOptionSupported("ExcludeComments"))
        schemaComparisonOptions.SetValue("ExcludeComments", true);
      if (schemaComparisonOptions.IsOptionSupported("IgnoreConstraintSystemNames"))
        schemaComparisonOptions.SetValue("IgnoreConstraintSystemNames", false);
      string ddl;
      // A provider that cannot build an alter script throws NotSupportedException, and the
      // object's own DDL text is used instead. Other exceptions reach the caller.
      try
      {
        ddl = comparisonService.GetAlterScript(obj, null, schemaComparisonOptions, true, false, true);
      }
      catch(NotSupportedException)
      {
        ddl = obj.GetDdlText(null);
      }
      // The result is cached even when empty, under the id of the object actually scripted.
      if (_resultCache != null)
        _resultCache.AddObject(obj.GetObjectId(), ddl);
      return ddl;
    }

    public bool IsInvalidObject
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this._isInvalidObject;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._isInvalidObject = value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool Drop()
    {
      // Returns false when the object cannot be re-created. Otherwise it passes through the
      // hierarchy's DeleteObject result.
      DbObject obj = GetDbObject();
      if (obj == null)
        return false;
      return obj.ConnectionSupport.Hierarchy.DeleteObject(obj, true);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Navigate()
    {
      // Nothing happens, and no warning is shown, when the connection cannot be opened or opening
      // is cancelled.
      if (!EnsureConnectionOpen())
        return;

      DbObject obj = GetDbObject();
      if (obj == null)
      {
        ServiceManager.Messages.ShowWarning(null, string.Format(CultureInfo.CurrentCulture, DbErrorsRes.ObjectNotExists, this.FullName));
        return;
      }

      INode node = null;
      // The wait indicator starts before the try, so the finally pairs Stop with it on every path,
      // including the early returns inside.
      ServiceManager.Wait.Start();
      try
      {
        IIocContainer container = ServiceManager.GetContainer(obj.ConnectionSupport.Provider);
        // Providers that register both a navigable target and a path builder use path navigation.
        // A failed result is reported only when it carries a message, and a null path does
        // nothing.
        if (container.IsRegistered<INavigable>() && container.IsRegistered<IDbObjectPathBuilder>())
        {
          NavigationPath path = container.Resolve<IDbObjectPathBuilder>().BuildPath(obj);
          if (path != null)
          {
            NavigationResult result = container.Resolve<INavigable>().Navigate(path);
            if (result.Status == NavigationStatus.Failed)
              if (!string.IsNullOrEmpty(result.Message))
              {
                ServiceManager.Messages.ShowWarning(null, result.Message);
                return;
              }
          }
        }
        else
        {
          // The fallback path expands the object's path in the explorer hierarchy and selects the
          // node there.
          if (!PopupProviderUtils.CanNavigateToObject(obj))
          {
            ServiceManager.Messages.ShowWarning(
              null, string.Format(CultureInfo.CurrentCulture, SR.FindObjectForm_CannotFindObject, this.FullName));
            return;
          }

          IHierarchy hier = obj.ConnectionSupport.Hierarchy;
          if (hier != null)
          {
            node = hier.ExpandPath(obj.GetPath(), false, true, true);

            // If the path does not expand, the object is described and expansion is tried once
            // more before warning that the object does not exist. A null hierarchy ends without
            // any message.
            if (node == null)
            {
              obj.Describe();
              node = hier.ExpandPath(obj.GetPath(), false, true, true);
            }

            // select in explorer
            if (node != null)
            {
              node.ParentHierarchy.HierarchyWindow.SelectNode(node, true);
              ServiceManager.Windows.FindToolWindow(ToolWindows.Explorer).Activate();
              return;
            }
            ServiceManager.Messages.ShowWarning(null, string.Format(CultureInfo.CurrentCulture, DbErrorsRes.ObjectNotExists, this.FullName));
          }
        }
      }
      finally
      {
        ServiceManager.Wait.Stop();
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void NavigateToSource(ObjectSearchMode searchMode)
    {
      // Without the DbObjectEditors feature, source is shown in the Summary tool window for
      // objects that support it. Other objects go to explorer navigation, including one that
      // cannot be re-created, which Navigate then reports as missing. With the feature registered,
      // Edit opens the object instead.
      if (!ServiceManager.Container.IsRegistered<IFeature>("DbObjectEditors"))
      {
        IDbObject obj = this.GetDbObject();
        ISummaryObject summaryObject = obj as ISummaryObject;
        if (summaryObject == null)
        {
          this.Navigate();
          return;
        }
        if (!PopupProviderUtils.CanNavigateToObject(obj))
        {
          ServiceManager.Messages.ShowWarning(null, string.Format(DbErrorsRes.CannotNavigateToDbObject, obj.FullName));
          return;
        }
        ((ISummaryWindowControl) ServiceManager.Windows.FindToolWindow(ToolWindows.Summary).HostedControl).ShowSummaryObject(summaryObject, SummaryTypes.Source);
      }
      else
        this.Edit(searchMode);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Edit(ObjectSearchMode searchMode)
    {
      // The search mode picks the editor. Data opens a filtered data document at the hit's row.
      // Source opens the code editor with the matching lines marked. Any other mode opens the
      // object's editor, using its owner object when it has one.
      if (!EnsureConnectionOpen())
        return;
      var obj = GetDbObject();
      if(obj == null)
      {
        ServiceManager.Messages.ShowWarning(null, string.Format(DbErrorsRes.ObjectNotExists, this.FullName));
        return;
      }
      if (searchMode == ObjectSearchMode.Data)
      {
        string docName = FileUtils.ValidateDocumentName(obj.FullName + "(found data)");
        // Position is rounded down to the first row of its page. With a page length of 50 and
        // Position 123, (123 / 50) * 50 gives 100, the page start passed to RetrieveData.
        int curPage = (this.Position / Convert.ToInt32(ServiceManager.Options.GetValue("DataEditor", "PageLength")))*Convert.ToInt32(ServiceManager.Options.GetValue("DataEditor", "PageLength"));
        // The query selects every row of the object, filtered by the OR-joined patterns. With no
        // patterns, no WHERE clause is appended.
        ISqlDocument doc = DocumentUtils.RetrieveData(obj, null, docName, string.Format("SELECT * FROM {0}", obj.FullName) + " " + GenerateWhereClauseFromFound(this._sqlPatterns),
                                  curPage, false, ref docName, false, true);
        if (doc != null)
        {
          var view = (doc.Views["Data"].Control as IDataView);
          // While the data is still loading, navigation is deferred to OnFetchFinished. Otherwise
          // the view jumps to Position at once.
          if (view.IsRefreshing)
          {
            doc.AsyncSqlOperation.Completed += OnFetchFinished;
          }
          else
          {
            view.NavigateTo(string.Empty, this.Position);
          }
          // A document without a window gets one before its Data view is made active.
          if (doc.Window == null)
            ServiceManager.Windows.CreateDocumentWindow(doc);
          doc.Window.ActiveView = doc.Views["Data"];
        }
      }
      else
        if (searchMode == ObjectSearchMode.Source)
        {
          string moniker = DocumentUtils.GenerateObjectMoniker(obj);
          // An empty moniker means the object is not opened as code, and nothing happens.
          if (moniker != string.Empty)
          {
            IDocumentWindow window = ServiceManager.UIShell.OpenEditor(moniker, "Code", obj.ConnectionSupport.Factory.ObjectEditorFactoryId);

            if (window != null)
            {
              IDocumentView view = window.Document.Views["Code"];
              if (view != null)
              {
                if (window.ActiveView != view)
                  window.ActiveView = view;
                window.Activate();
                ITextEditor editor = (ITextEditor)view.Control;
                // The pattern is rebuilt from the find provider's current text and options, not
                // from anything stored on this hit.
                IDbObjectFindProvider findProvider = ServiceManager.GetContainer(_connectionSupport.Provider).Resolve<IDbObjectFindProvider>();
                var options = System.Text.RegularExpressions.RegexOptions.None;
                if (!findProvider.FindOptions.MatchCase)
                {
                  options |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;
                }
                bool useWildCards = findProvider.FindOptions.UseWildCards;
                string pattern = Devart.Shell.Common.Utils.MiscUtils.GetRegexpPattern(findProvider.FindWhat, useWildCards, findProvider.FindOptions.MatchWholeWord, false);

                if (this._ddlMatches != null && this._ddlMatches.Count() > 0)
                {
                  bool isFirstMatchInEditor = true;
                  foreach (var match in this._ddlMatches)
                  {
                    int lineIndex = match.Item1;
                    var matches = System.Text.RegularExpressions.Regex.Matches(match.Item2, pattern, options);
                    foreach (System.Text.RegularExpressions.Match m in matches)
                    {
                      editor.Markers.Add(TextMarkerType.LineWthMatches, new TextSpan(m.Index, lineIndex - 1, m.Index + m.Length, lineIndex - 1));
                      if (isFirstMatchInEditor)
                      {
                        editor.CaretPosition = new System.Drawing.Point(m.Index, lineIndex - 1);
                        isFirstMatchInEditor = false;
                      }
                    }
                  }
                }
              }
            }
          }
        }
        else
        {
          if (obj.OwnerObject != null)
            DocumentUtils.EditObject(null, obj.OwnerObject);
          else
            DocumentUtils.EditObject(null, obj);
        }

    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool EnsureConnectionOpen()
    {
      // Returns false without opening when there is no connection support or data connection, or
      // when opening is cancelled. Other exceptions from Open reach the caller. The final IsOpen
      // check covers an Open that returns without opening.
      if(_connectionSupport == null || _connectionSupport.DataConnection == null)
        return false;
      try
      {
        if (!_connectionSupport.IsOpen)
          _connectionSupport.Open();
      }
      catch (OperationCanceledException)
      {
        return false;
      }

      return _connectionSupport.IsOpen;
    }

    /// <summary>
    /// Runs after a deferred data load. It detaches itself so it fires once per subscription, then
    /// finds the data document by the same name Edit gave it. It moves to Position, passing this
    /// hit's Name, while the immediate path in Edit passes an empty string. A closed document ends
    /// it silently.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnFetchFinished(object sender, EventArgs e)
    {
      (sender as IAsyncSqlOperation).Completed -= OnFetchFinished;
      string docName = GetDbObject().FullName + "(found data)";
      docName = FileUtils.ValidateDocumentName(docName);
      IDocument doc = ServiceManager.Documents.FindDocument(docName);
      if (doc == null)
        return;
      (doc.Views["Data"].Control as IDataView).NavigateTo(this.Name, this.Position);
    }

    /// <summary>
    /// Public access to the re-created object, which is null when it cannot be created.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IDbObject CreateDbObject()
    {
      return GetDbObject();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private DbObject GetDbObject()
    {
      // The object is looked up by full name and owner type, with UniqueKey requested as Index.
      // Any exception, or a result that is not a DbObject, yields null, which callers treat as a
      // missing object.
      try
      {
        return _connectionSupport.CreateObjectByType(this.FullName, true, false, true, 
          this.OwnerObjectType, new string[] { ObjectType == "UniqueKey" ? "Index" : ObjectType }) as DbObject;
      }
      catch
      {
        return null;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private string GenerateWhereClauseFromFound(IDictionary<string, string> sqlPatterns)
    {
      // Example: values "a = 1" and "b = 2" give a line break, "WHERE a = 1", a line break, then
      // "OR b = 2". Values are inserted as they are. Null or empty input gives an empty string.
      if (sqlPatterns == null || sqlPatterns.Count == 0)
        return string.Empty;
      System.Text.StringBuilder whereClause = new System.Text.StringBuilder();
      whereClause.Append(Environment.NewLine);
      whereClause.Append("WHERE ");
      // Stays false until the first value is written. After that, each value is preceded by a line
      // break and OR.
      bool isFirstValue = false;
      foreach(var val in sqlPatterns.Values)
      {
        if(isFirstValue)
        {
          whereClause.Append(Environment.NewLine);
          whereClause.Append("OR ");
        }
        else
        {
          isFirstValue = true;
        }
        whereClause.Append(val);
      }
      return whereClause.ToString();
    }
  }
}
