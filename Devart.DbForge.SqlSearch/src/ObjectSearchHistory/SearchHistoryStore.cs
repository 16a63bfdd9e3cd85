/*
 * Keeps the list of past object-search entries in an XML file in the shell's config folder. The
 * constructor loads the file once. A missing file starts an empty list, and a file that cannot be
 * deserialized is deleted and replaced by an empty list. Adding an entry or bumping its usage
 * changes only the in-memory list and re-sorts it. Nothing is written until Save, which trims the
 * list and overwrites the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using Devart.DbForge.SqlSearch;
using Devart.Shell;

namespace ObjectSearchHistory
{
  /// <summary>
  /// Stores the object search history
  /// </summary>
  internal class SearchHistoryStore
  {
    private readonly XmlSerializer _serializer;
    private readonly string _fileName;
    private List<SuggestInfo> _history;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public SearchHistoryStore()
    {
      _serializer = new XmlSerializer(typeof(List<SuggestInfo>));
      _fileName = Path.Combine(ServiceManager.Shell.ConfigFolder, "ObjectSearchHistory.xml");
      try
      {
        using (FileStream stream = new FileStream(_fileName, FileMode.Open))
        {
          _history = _serializer.Deserialize(stream) as List<SuggestInfo>;
        }
      }
      catch (FileNotFoundException)
      {
        _history = new List<SuggestInfo>();
      }
      catch (InvalidOperationException)
      {
        File.Delete(_fileName);
        _history = new List<SuggestInfo>();
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public object GetHistory()
    {
      // Returns the live list typed as object, so callers see later additions and re-sorts.
      return _history;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Save()
    {
      // Only the first 100 entries in the current sort order are kept, e.g. 130 entries lose the
      // last 30. FileMode.Create then overwrites the previous file.
      if (_history.Count > 100)
      {
        _history.RemoveRange(100, _history.Count - 100);
      }
      using (FileStream stream = new FileStream(_fileName, FileMode.Create))
      {
        _serializer.Serialize(stream, _history);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void AddSuggestion(string value)
    {
      // New entries start with Count 0 and the current time. The list is re-sorted after each
      // change using SuggestInfo's own ordering.
      SuggestInfo info = new SuggestInfo { Value = value, Count = 0, TimeStamp = DateTime.Now };
      _history.Add(info);
      _history.Sort();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void IncrementUsage(object item)
    {
      // Item must be a SuggestInfo from this list. Bumping its count and time and then re-sorting
      // can move it within the list.
      SuggestInfo info = item as SuggestInfo;
      (item as SuggestInfo).Count++;
      info.TimeStamp = DateTime.Now;
      _history.Sort();
    }

    public static readonly string ValuePropertyName = "Value";
  }
}
