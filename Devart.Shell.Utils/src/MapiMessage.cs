/*
 * Holds the message fields that MAPISendMail receives by reference. Fields are laid out
 * sequentially, so their order must match the native structure, and the pointer fields hold
 * unmanaged memory that Send fills.
 */
using System;
using System.Runtime.InteropServices;


namespace Devart.Shell.Utils
{  
  public struct MapiMessage
  {
    public uint ulReserved;
    [MarshalAsAttribute(UnmanagedType.LPStr)]
    public string lpszSubject;
    [MarshalAsAttribute(UnmanagedType.LPStr)]
    public string lpszNoteText;
    [MarshalAsAttribute(UnmanagedType.LPStr)]
    public string lpszMessageType;
    [MarshalAsAttribute(UnmanagedType.LPStr)]
    public string lpszDateReceived;
    [MarshalAsAttribute(UnmanagedType.LPStr)]
    public string lpszConversationID;
    public uint flFlags;
    public IntPtr lpOriginator;
    /// <summary>
    /// Each count tells MAPI how many structures the following pointer addresses, and Send sets
    /// each count to one.
    /// </summary>
    public uint nRecipCount;
    public IntPtr lpRecips;
    public uint nFileCount;
    public IntPtr lpFiles;
  }
}
