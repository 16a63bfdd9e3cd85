/*
 * Runs an object search as an asynchronous UI operation. The caller supplies a FindObjectsDelegate
 * that does the search, and this class supplies the command it works with and a running match
 * count for the status text. ConnectionSupport must be assigned before the operation runs, because
 * setting it creates the command that DoWork attaches the locked connection to. DoWork opens the
 * connection and lends it to the command for the duration of the delegate call, then always
 * returns it. DoCancel interrupts that command while it is executing. Each StatusBarText call with
 * isFound true raises MatchCount.
 */
#region Usings

using System;
using Devart.DbForge.Data;
using Devart.Shell.Common.AsyncOperation;
using Devart.Shell;
using System.Data;

#endregion

namespace Devart.DbForge
{
  /// <summary>
  /// Search object asynchronous operation
  /// </summary>
  public class FindObjectOperation : AsyncUIOperation
  {
    private readonly FindObjectsDelegate _findObject;
    /// <summary>
    /// Command shared with the search delegate. It has a live Connection only while DoWork is
    /// inside its try block.
    /// </summary>
    private IDbCommandExtension _command;
    private ObjectSearchMode _searchMode;
    private IDataConnectionSupport _dataConnection;
    /// <summary>
    /// Counts StatusBarText calls made with isFound true. Nothing in this class resets it.
    /// </summary>
    private int _matchCount;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public FindObjectOperation(FindObjectsDelegate findObject, ObjectSearchMode searchMode)
    {
      this.name = "FindObject";
      _searchMode = searchMode;
      _findObject = findObject;
    }

    public IDbCommandExtension Command
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this._command;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._command = value;
      }
    }

    public int MatchCount
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this._matchCount;
      }
    }

    public IDataConnectionSupport ConnectionSupport
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this._dataConnection;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        // A new command is created only when a different connection support is assigned.
        // Reassigning the same one keeps any command set through Command.
        if (this._dataConnection != value)
        {
          this._dataConnection = value;
          this._command = this._dataConnection.CreateCommand(string.Empty);
        }
      }
    }

    public ObjectSearchMode SearchMode
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this._searchMode;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._searchMode = value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void StatusBarText(string schema, string name, bool isFound)
    {
      if (isFound) 
        this._matchCount++;

      // Name and Source modes show only the count. Data mode also appends the table being scanned:
      // schema dbo and name Orders give the formatted count followed by ": dbo.Orders". Any other
      // mode leaves StatusText unchanged.
      switch (this._searchMode)
      {
        case ObjectSearchMode.Name:
          this.StatusText = String.Format(SR.FindObjectForm_SearchStatusName, this._matchCount);
          break;
        case ObjectSearchMode.Source:
          this.StatusText = String.Format(SR.FindObjectForm_SearchStatusSource, this._matchCount) ;
          break;
        case ObjectSearchMode.Data:
          this.StatusText = String.Format(SR.FindObjectForm_SearchStatusData, this._matchCount) + ": " + schema + "." + name;
          break;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void DoWork()
    {
      // The connection is opened first, then its underlying IDbConnection is locked and attached
      // to the command the delegate uses.
      this._dataConnection.OpenFromAsyncOperation(this);
      this._command.Connection = _dataConnection.LockIDbConnection(null);

      try
      {
        _findObject();
      }
      finally
      {
        // Unlocking and detaching run even when the delegate throws, so the connection is not left
        // locked and the command keeps no connection after the run.
        this._dataConnection.UnlockIDbConnection(this._command.Connection, false);
        this._command.Connection = null;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void DoCancel()
    {
      // Cancel is sent only while the command holds an open connection, which is only while DoWork
      // is running the delegate. The base cancellation runs in every case.
      if (Command != null && _command.Connection != null && _command.Connection.State == ConnectionState.Open)
      {
        Command.Cancel();
      }
      base.DoCancel();
    }
  }
}
