/*
 * Holds a file entry's name, path, icon image, caption and note as plain mutable state, with no
 * validation or change notification. Each accessor only reads or writes its backing field.
 */
using System.Windows.Media;

namespace FileEntries
{
  class FileItem
  {
    private string name;
    private string path;
    private ImageSource image;
    private string caption;
    private string note;

    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    public string FilePath
    {
      get { return path; }
      set { path = value; }
    }

    public ImageSource Image
    {
      get { return image; }
      set { image = value; }
    }

    /// <summary>
    /// Caption and note use paired get/set methods rather than properties.
    /// </summary>
    public string GetCaption()
    {
      return caption;
    }

    public void SetCaption(string value)
    {
      caption = value;
    }

    public string GetNote()
    {
      return note;
    }

    public void SetNote(string value)
    {
      note = value;
    }
  }
}
