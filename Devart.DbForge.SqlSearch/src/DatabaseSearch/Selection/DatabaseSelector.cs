/*
 * Tracks which databases of a connection are chosen for a search. SetDatabaseList supplies the
 * full list and a preferred database, the checked names live in the search model, and SelectAll
 * summarizes them as a tri-state value. Every selection change raises SelectionChanged, and
 * GetSelectionText turns the choice into a caption for the view, which is bound in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DatabaseCatalog;
using DatabaseSearch.DatabaseViews;
using DatabaseSearch.Model;
using Devart.DbForge;

namespace DatabaseSearch.Selection
{
  internal class DatabaseSelector
  {
    private DatabaseListView _view;
    private SearchModel _searchModel;
    private IDatabaseInfo _databaseInfo;

    private ICollection<string> _allDatabases;

    public event EventHandler SelectionChanged;

    public DatabaseSelector(SearchModel searchModel, DatabaseListView view, IDatabaseInfo databaseInfo)
    {
      _databaseInfo = databaseInfo;
      _view = view;
      _view.Bind(this);
      _searchModel = searchModel;
    }

    [Bindable(true)]
    public bool ShowSystemDatabases { get; set; }

    public CheckState SelectAll { get; private set; }

    public IEnumerable<string> GetSelectedDatabases()
    {
      return _searchModel.GetCheckedDatabases();
    }

    public ICollection<string> GetAllDatabases()
    {
      return _allDatabases;
    }

    /// <summary>
    /// A string representing the "All" checkbox
    /// </summary>
    public string GetAllDatabasesCaption()
    {
      return $"{SqlSearchSR.AllCaption} {_databaseInfo.GetDatabaseName()}";
    }

    /// <summary>
    /// A string representing the "System Databases" node
    /// </summary>
    public string GetSystemDatabasesCaption()
    {
      return $"{SqlSearchSR.SystemCaptionPrefix} {_databaseInfo.GetDatabaseName()}";
    }

    public string GetServerName()
    {
      return _databaseInfo.GetDatabaseName();
    }

    public bool IsSystemDatabaseName(string database)
    {
      return _databaseInfo.IsSystemDatabase(database);
    }

    /// <summary>
    /// Replaces the model's checked set; SelectAll compares counts with the full list from
    /// SetDatabaseList, so with five databases, five selected gives Checked, two give Indeterminate
    /// and none gives Unchecked.
    /// </summary>
    public void SetSelectedDatabases(IEnumerable<string> databases)
    {
      _searchModel.GetCheckedDatabases().Clear();

      foreach (var db in databases)
      {
        _searchModel.GetCheckedDatabases().Add(db);
      }

      SelectAll = _searchModel.GetCheckedDatabases().Count == 0 ? CheckState.Unchecked :
                ((_searchModel.GetCheckedDatabases().Count == GetAllDatabases().Count)
                ? CheckState.Checked
                : CheckState.Indeterminate);
      NotifySelectionChanged();
    }

    public void SetDatabaseList(ICollection<string> allDatabases, string selectedDatabase)
    {
      _allDatabases = allDatabases;
      _searchModel.GetCheckedDatabases().Clear();

      // A listed preferred database becomes the only checked one and SelectAll is set to
      // Indeterminate without counting; an unlisted one selects every database through
      // SetSelectedDatabases, and both paths raise SelectionChanged.
      if (GetAllDatabases().Contains(selectedDatabase))
      {
        _searchModel.GetCheckedDatabases().Add(selectedDatabase);
        SelectAll = CheckState.Indeterminate;
        NotifySelectionChanged();
      }
      else
        SetSelectedDatabases(GetAllDatabases());
    }

    /// <summary>
    /// A string representing the currently selected databases, in text format
    /// </summary>
    public string GetSelectionText()
    {
      // The "All" caption appears only when everything is checked and there is more than one
      // database; a lone database shows its own name, and other selections are joined as "a; b".
      if (SelectAll == CheckState.Checked && GetAllDatabases().Count > 1)
        return GetAllDatabasesCaption();

      if (GetSelectedDatabases() != null)
      {
        var builder = new StringBuilder();

        foreach (var database in GetSelectedDatabases())
        {
          builder.AppendFormat(builder.Length == 0 ? "{0}" : "; {0}", database);
        }

        return builder.ToString();
      }

      return string.Empty;
    }

    private void NotifySelectionChanged()
    {
      SelectionChanged?.Invoke(this, new EventArgs());
    }
  }
}
