/*
 * Holds the text, images and command for one menu entry; it raises no change notification, so
 * bindings do not see values changed after they first read them.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace MenuModels
{
  internal class MenuItemModel
  {
    private ICommand command;
    private string name;
    private string description;
    private ImageSource image;
    private ImageSource imageHot;

    public string Name
    {
      get { return this.name; }
      // Every '&' is removed, so "&File" is stored as "File"; a null value throws, because Replace
      // is called on it.
      set { this.name = value.Replace("&", string.Empty); }
    }

    public string Description
    {
      get { return this.description; }
      set { this.description = value; }
    }

    public ImageSource Image
    {
      get { return this.image; }
      set { this.image = value; }
    }

    public ImageSource ImageHot
    {
      get { return this.imageHot; }
      set { this.imageHot = value; }
    }

    public ICommand Command
    {
      get { return this.command; }
      set { this.command = value; }
    }
  }
}
