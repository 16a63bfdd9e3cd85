/*
 * Holds one node of a two-level check tree: a key, a caption, an image index, a tri-state check
 * value and a list of child nodes. Group nodes carry type nodes as children, and callers edit the
 * returned children collection in place.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DatabaseSearch.ObjectTypes
{
  internal class DbElement
  {
    private CheckState _state;
    private string _caption;
    private string _key;
    private int _imageIndex;
    private ICollection<DbElement> _children;

    public DbElement(string key, string caption, int imageIndex, CheckState state = CheckState.Unchecked)
    {
      _caption = caption;
      _key = key;
      _imageIndex = imageIndex;
      SetCheckState(state);
      _children = new List<DbElement>();
    }

    public CheckState GetCheckState()
    {
      return _state;
    }

    public void SetCheckState(CheckState state)
    {
      _state = state;
    }

    public string GetCaption()
    {
      return _caption;
    }

    public string GetKey()
    {
      return _key;
    }

    public int GetImageIndex()
    {
      return _imageIndex;
    }

    public ICollection<DbElement> GetChildren()
    {
      return _children;
    }
  }
}
