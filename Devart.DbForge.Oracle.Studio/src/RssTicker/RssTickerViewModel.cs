/*
 * Rotates through the items of a syndication feed and exposes the current title and first link for
 * binding. An 8-second WinForms timer starts a BackgroundWorker that loads the feed. On
 * completion, Next shows the following item and restarts the timer, so later ticks skip the
 * download and only rotate. Next and Prev stop and restart the timer, so manual navigation resets
 * the countdown. A failed load nulls the list and halts rotation; Dispose nulls the timer, which
 * Next and Prev check first.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.ServiceModel.Syndication;
using System.ComponentModel;
using ViewModels;
using System.Windows.Input;
using WinForms = System.Windows.Forms;
using ActionCommands;

namespace RssTicker
{
  internal class RssTickerViewModel : ViewModelBase
  {
    #region [Properties and fields]

    List<SyndicationItem> news = new List<SyndicationItem>(10);
    string descriptionString;
    string rssUrl;
    WinForms.Timer timer;
    DelegateCommand  nextCommand;
    DelegateCommand  prevCommand;
    BackgroundWorker rssLoaderThread;
    ICommand requestNavigateField;

    public ICommand RequestNavigate
    {
      get { return requestNavigateField; }
      set { requestNavigateField = value; }
    }

    /// <summary>
    /// Starts at -1 so that the first Next shows item 0.
    /// </summary>
    int position = -1;
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="RssTickerViewModel"/>
    /// class.
    /// </summary>
    public RssTickerViewModel()
    {
      rssLoaderThread = new BackgroundWorker();
      rssLoaderThread.DoWork += new DoWorkEventHandler(rssLoader_DoWork);
      rssLoaderThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(rssLoader_RunWorkerCompleted);

      timer = new WinForms.Timer();
      timer.Interval = 8000;
      timer.Tick += new EventHandler(ChangeNews);
      timer.Start();
    }
    #endregion

    public ICommand NextCommand
    {
      get { return nextCommand ?? (nextCommand = new DelegateCommand(Next)); }
    }

    public ICommand PrevCommand
    {
      get { return prevCommand ?? (prevCommand = new DelegateCommand(Prev)); }
    }


    public string RssString
    {
      get { return descriptionString; }
      set
      {
        if (descriptionString != value)
        {
          descriptionString = value;
          OnPropertyChanged("RssString");
        }
      }
    }

    public string RssUrl
    {
      get { return rssUrl; }
      set
      {
        if (rssUrl != value)
        {
          rssUrl = value;
          OnPropertyChanged("RssUrl");
        }
      }
    }

    #region [Panel logic]

    public override void Dispose()
    {
      if (timer != null)
      {
        timer.Stop();
        timer.Dispose();
        timer = null;
      }
      base.Dispose();
    }

    private bool PanelDisposed()
    {
      return timer == null;
    }

    private void Next()
    {
      if (PanelDisposed())
        return;

      // With nothing loaded, the timer is restarted if stopped, so the next tick retries. If the
      // list is null, that tick returns at once and the timer stays stopped.
      if (news != null && news.Count > 0)
      {
        timer.Stop();

        position++;
        // Wraps around: with three items, Next from position 2 goes to 0.
        if (position >= news.Count)
        {
          position = 0;
        }
        if (news[position].Links != null && news[position].Links.Count > 0)
          RssUrl = news[position].Links[0].Uri.ToString();
        RssString = news[position].Title.Text;

        timer.Start();
      }
      else if (!timer.Enabled)
        timer.Start();
    }

    private void Prev()
    {
      if (PanelDisposed())
        return;

      if (news != null && news.Count > 0)
      {
        timer.Stop();

        position--;
        // With three items, Prev from 0 goes to 2; from the initial -1 it also lands on the last
        // item.
        if (position < 0)
        {
          position = news.Count - 1;
        }
        if (news[position].Links != null && news[position].Links.Count > 0)
          RssUrl = news[position].Links[0].Uri.ToString();
        RssString = news[position].Title.Text;


        timer.Start();
      }
      else if (!timer.Enabled)
        timer.Start();
    }

    private void LoadRssItems()
    {
      // Loading happens only into an empty list, so after the first success every later worker run
      // returns at once and the feed is fetched a single time.
      if (news == null || news.Count != 0)
       return;

      news.Clear();
      string rs = "http://www.devart.com/rssnews.ashx";
      XmlReader reader = null;
      try
      {
        reader = XmlReader.Create(rs);
        SyndicationFeed feed = SyndicationFeed.Load(reader);
        news.AddRange(feed.Items);
      }
      catch
      {
        // Any failure nulls the list, which ChangeNews treats as a stop signal, so the feed is not
        // retried.
        news = null;
      }
      finally
      {
        if (reader != null)
          reader.Close();
      }
    }

    private void ChangeNews(object sender, EventArgs e)
    {
      timer.Stop();

      if (news == null)
        return;

      // The IsBusy guard avoids a second RunWorkerAsync while a run is still active, which
      // BackgroundWorker would reject with an exception.
      if (!rssLoaderThread.IsBusy)
        rssLoaderThread.RunWorkerAsync();
    }

    void rssLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Next both shows an item and restarts the timer that ChangeNews stopped.
      Next();
    }

    private void rssLoader_DoWork(object sender, DoWorkEventArgs e)
    {
      LoadRssItems();
    }

    #endregion
  }
}
