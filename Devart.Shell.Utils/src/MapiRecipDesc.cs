/*
 * Holds one sender or recipient entry, which Send copies to unmanaged memory; ulRecipClass takes
 * MAPI_ORIG or MAPI_TO.
 */
using System;
using System.Runtime.InteropServices;


namespace Devart.Shell.Utils
{  
  struct MapiRecipDesc
  {
    public uint ulReserved;
    public uint ulRecipClass;
    [MarshalAsAttribute(UnmanagedType.LPStr)]
    public string lpszName;
    [MarshalAsAttribute(UnmanagedType.LPStr)]
    public string lpszAddress;
    public uint ulEIDSize;
    public IntPtr lpEntryID;
  }
}
