/*
 * Wraps one data connection with a display name and image, and raises PropertyChanged for Name and
 * Image so that bound views refresh.
 */
using System.ComponentModel;
using System.Windows.Media.Imaging;
using Devart.DbForge;

namespace ConnectionModels
{
  /// <summary>
  /// Represents connection details
  /// </summary>
  internal class ConnectionItem : INotifyPropertyChanged
  {
    string name;
    BitmapSource bmpImage;
    /// <summary>
    /// Set only by the constructor through a private setter, and raises no change notification, so
    /// a view shows the connection it was given at creation.
    /// </summary>
    IDataConnection connection;

    public ConnectionItem(IDataConnection connection)
    {
      this.Connection = connection;
    }

    public IDataConnection Connection
    {
      get { return this.connection; }
      private set { this.connection = value; }
    }

    public string Name
    {
      get { return this.name; }
      set
      {
        // The event fires only when the value actually changes, so assigning the same name twice
        // notifies once.
        if (this.name != value)
        {
          this.name = value;
          this.OnPropertyChanged("Name");
        }
      }
    }

    public BitmapSource Image
    {
      get { return this.bmpImage; }
      set
      {
        if (this.bmpImage != value)
        {
          this.bmpImage = value;
          this.OnPropertyChanged("Image");
        }
      }
    }

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    // Create the OnPropertyChanged method to raise the event 
    private void OnPropertyChanged(string propertyName)
    {
      if (null != PropertyChanged)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion
  }
}
