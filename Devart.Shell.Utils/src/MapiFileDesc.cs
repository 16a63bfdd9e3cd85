/*
 * Describes one attachment for MAPISendMail; Send sets only the path and position before copying
 * it into unmanaged memory.
 */
using System;
using System.Runtime.InteropServices;


namespace Devart.Shell.Utils
{  
  struct MapiFileDesc
  {
    public uint ulReserved;
    public uint flFlags;
    public uint nPosition;
    [MarshalAsAttribute(UnmanagedType.LPStr)]
    public string lpszPathName;
    [MarshalAsAttribute(UnmanagedType.LPStr)]
    public string lpszFileName;
    public IntPtr lpFileType;
  }
}
