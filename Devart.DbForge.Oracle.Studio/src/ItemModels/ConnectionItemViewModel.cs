/*
 * Wraps a data connection with a display name and image for WPF binding. Setters raise
 * PropertyChanged only when the value differs. The connection is fixed by the constructor.
 */
using System.ComponentModel;
using System.Windows.Media.Imaging;

using Devart.DbForge;

namespace ItemModels
{
  class ConnectionItemViewModel: INotifyPropertyChanged 
  {
    public ConnectionItemViewModel(IDataConnection c)
    {
      Connection = c;
    }

    public IDataConnection Connection { get; private set; }

    private string _name;

    public string Name
    {
      get { return _name; }
      set
      {
        if (_name != value)
        {
          _name = value;
          OnPropertyChanged("Name");
        }
      }
    }

    private BitmapSource _image;

    public BitmapSource Image
    {
      get { return _image; }
      set
      {
        // BitmapSource compares by reference here, so a distinct but identical bitmap still raises
        // the event.
        if (_image != value)
        {
          _image = value;
          OnPropertyChanged("Image");
        }
      }
    }

    private void OnPropertyChanged(string propety)
    {
      // Nothing is raised when no handler is attached.
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propety));
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;
  }
}
