/*
 * Builds a tree of object-type groups for the search filter and keeps it in step with the search
 * model's list of type keys. LoadGroups creates one group element per dictionary entry with a
 * child element per type, checking children from the model, then derives each group's state from
 * its children. After the view toggles children, UpdateTreeState rebuilds the type list from
 * checked leaves and recomputes the tri-state SelectAllTypes, which raises PropertyChanged for
 * bound views. GetSelectedTypesText summarizes the result as text.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DatabaseSearch.Model;
using DatabaseSearch.TypeViews;
using Devart.DbForge;
using Devart.Shell;

namespace DatabaseSearch.ObjectTypes
{
  /// <summary>
  /// Selection of the list of database types for the search
  /// </summary>
  internal class ObjectTypeFilter : INotifyPropertyChanged
  {
    private ObjectTypesView _view;
    private SearchModel _searchModel;
    private ICollection<string> _searchTypes;
    private CheckState _selectAllTypes;
    private ICollection<DbElement> _groups;

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Initializes a new instance of the ObjectTypeFilter class.
    /// </summary>
    public ObjectTypeFilter(SearchModel searchModel, ObjectTypesView view)
    {
      _view = view;
      _view.Bind(this);
      _searchModel = searchModel;
      _searchTypes = searchModel.GetSearchTypes();
      _groups = new List<DbElement>();

      // Starting as Checked makes the first LoadGroups select every type.
      SelectAllTypes = CheckState.Checked;
    }

    public CheckState SelectAllTypes
    {
      get => _selectAllTypes;
      private set
      {
        _selectAllTypes = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectAllTypes"));
      }
    }

    public ICollection<DbElement> GetGroups()
    {
      return _groups;
    }

    /// <summary>
    /// A string representing the currently selected database types, in text format
    /// </summary>
    public string GetSelectedTypesText()
    {
      // When every type is selected a single resource string replaces the list; otherwise captions
      // are joined, e.g. two types give "A; B", and no selected types give an empty string.
      if (SelectAllTypes == CheckState.Checked)
        return CommonServicesSR.SqlSearchObjectTypesString;

      var builder = new StringBuilder();

      foreach (var type in _searchTypes)
      {
        builder.AppendFormat(builder.Length == 0 ? "{0}" : "; {0}", DbForgeUtils.GetStringResourceByType(type, true));
      }

      return builder.ToString();
    }

    public void UpdateTreeState()
    {
      // The type list is rebuilt only from checked leaf elements; group states are not read, and
      // an Indeterminate child counts as unchecked.
      _searchTypes.Clear();

      bool hasUncheckedType = false;

      foreach (var group in GetGroups())
      {
        foreach (var type in group.GetChildren())
        {
          if (type.GetCheckState() == CheckState.Checked)
            _searchTypes.Add(type.GetKey());
          else
            hasUncheckedType = true;
        }
      }

      // With three types, two checked gives Indeterminate, none gives Unchecked and all three give
      // Checked; with no types at all the result is Indeterminate.
      if (hasUncheckedType)
        SelectAllTypes = _searchTypes.Count > 0 ? CheckState.Indeterminate : CheckState.Unchecked;
      else
        SelectAllTypes = _searchTypes.Count > 0 ? CheckState.Checked : CheckState.Indeterminate;
    }

    public void LoadGroups(Dictionary<string, List<string>> allTypesByGroup, IDbObjectFindProvider dbObjectFindProvider)
    {
      // Checked and Unchecked discard the prior selection (Checked then re-adds every type,
      // Unchecked leaves none), while Indeterminate keeps it so children reflect the earlier
      // choice.
      if (SelectAllTypes == CheckState.Checked || SelectAllTypes == CheckState.Unchecked)
        _searchModel.GetSearchTypes().Clear();

      GetGroups().Clear();
      foreach (var typesInGroup in allTypesByGroup)
      {
        // Groups start Unchecked and get their real state from their children once all groups are
        // built; the group image is looked up by the group key plus "Folder".
        var typesGroup = new DbElement(typesInGroup.Key, dbObjectFindProvider.GetDisplayGroupNameByType(typesInGroup.Key),
            ServiceManager.Images.GetImageIndex(DbForgeUtils.GetImageByTypeCollection(string.Concat(typesInGroup.Key, "Folder"))),
            CheckState.Unchecked);

        GetGroups().Add(typesGroup);

        if (SelectAllTypes == CheckState.Checked)
          _searchModel.GetSearchTypes().AddRange(typesInGroup.Value);

        foreach (var type in typesInGroup.Value)
        {
          typesGroup.GetChildren().Add(new DbElement(type, DbForgeUtils.GetStringResourceByType(type, true),
                                             ServiceManager.Images.GetImageIndex(DbForgeUtils.GetImageByType(type)),
                                             _searchModel.GetSearchTypes().Contains(type) ? CheckState.Checked : CheckState.Unchecked));
        }
      }

      foreach (var group in GetGroups())
      {
        group.SetCheckState(AggregateElementTreeListState(group.GetChildren()));
      }
    }

    /// <summary>
    /// Indeterminate children are ignored: an empty list, or one with only Indeterminate children,
    /// gives Unchecked, and a mix of Checked and Unchecked gives Indeterminate.
    /// </summary>
    private CheckState AggregateElementTreeListState(ICollection<DbElement> childTypes)
    {
      bool anyChecked = false;
      bool anyUnchecked = false;

      foreach (var childType in childTypes)
      {
        if (childType.GetCheckState() == CheckState.Checked)
          anyChecked = true;
        else if (childType.GetCheckState() == CheckState.Unchecked)
          anyUnchecked = true;
      }

      if (anyChecked)
        return anyUnchecked ? CheckState.Indeterminate : CheckState.Checked;
      return CheckState.Unchecked;
    }
  }
}
