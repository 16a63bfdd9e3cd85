/*
 * Sends one message through Simple MAPI. Send copies the sender, one recipient and an optional
 * attachment into unmanaged blocks and links their pointers into a MapiMessage. It then calls
 * MAPISendMail with the dialog flag and frees the blocks in a finally, even if the call throws. It
 * returns true only when MAPISendMail returns zero.
 */
using System;
using System.Runtime.InteropServices;

namespace Devart.Shell.Utils
{
  // http://msdn2.microsoft.com/en-us/library/ms530600.aspx
  // http://www.codeproject.com/cs/internet/executesendto.asp
  // http://www.codeproject.com/cs/internet/MapiMail.asp
  // http://www.codeproject.com/dotnet/simplemapi.asp
  // http://www.codeproject.com/dotnet/Simple-MAPI-Client.asp
  // http://www.codeproject.com/KB/dotnet/SimpleMapiMail.aspx

  public static class SendMail
  {
    private const int MAPI_ORIG = 0;
    private const int MAPI_TO = 1;
    private const int MAPI_CC = 2;
    private const int MAPI_BCC = 3;

    /// <summary>
    /// With this flag MAPI opens the mail client's compose dialog instead of sending without user
    /// interaction.
    /// </summary>
    private const uint MAPI_DIALOG = 0x00000008;
    private const uint MAPI_OLE_STATIC = 0x00000002;

    [DllImport("mapi32.dll")]
    private static extern int MAPISendMail(IntPtr lhSession, IntPtr handle, ref MapiMessage lpMessage, uint flFlags, uint ulReserved);

    public static bool Send(string mailToAddr, string mailToName, string mailFromName, string mailSubject, string mailText, string mailAttachment, IntPtr windowHandle)
    {
      MapiMessage msg = new MapiMessage();
      MapiRecipDesc msgFrom = new MapiRecipDesc();
      MapiRecipDesc msgTo = new MapiRecipDesc();
      IntPtr ptrAttach = IntPtr.Zero;

      msgFrom.ulRecipClass = MAPI_ORIG;
      msgFrom.lpszName = mailFromName;

      msgTo.ulRecipClass = MAPI_TO;
      // The SMTP: prefix gives MAPI the address type; for example, x becomes SMTP:x.
      msgTo.lpszAddress = "SMTP:" + mailToAddr;
      msgTo.lpszName = mailToName;

      // Each block must stay allocated until the native call has read it, which is why freeing
      // waits for the finally.
      IntPtr from = Marshal.AllocHGlobal(Marshal.SizeOf(msgFrom));
      Marshal.StructureToPtr(msgFrom, from, false);

      IntPtr to = Marshal.AllocHGlobal(Marshal.SizeOf(msgTo));
      Marshal.StructureToPtr(msgTo, to, false);

      msg.lpszSubject = mailSubject;
      msg.lpszNoteText = mailText;
      msg.lpOriginator = from;
      msg.nRecipCount = 1;
      msg.lpRecips = to;

      if (mailAttachment != null)
      {
        MapiFileDesc attach = new MapiFileDesc();

        // The unchecked cast of -1 yields 0xFFFFFFFF, which tells MAPI not to place the attachment
        // at any position in the body text.
        attach.nPosition = unchecked((uint)-1);
        attach.lpszPathName = mailAttachment;

        ptrAttach = Marshal.AllocHGlobal(Marshal.SizeOf(attach));
        Marshal.StructureToPtr(attach, ptrAttach, false);
        msg.nFileCount = 1;
        msg.lpFiles = ptrAttach;
      }

      int ret = -1;

      try
      {
        /* OLE is not ready in console applications using Shell.iExecute.ExecuteFile
         * so we use MAPI_DIALOG
        */
        ret = MAPISendMail(IntPtr.Zero, windowHandle, ref msg, MAPI_DIALOG, 0);
      }
      finally
      {
        Marshal.FreeHGlobal(from);
        Marshal.FreeHGlobal(to);
        // ptrAttach is allocated only when an attachment was given, so the same test guards
        // freeing it.
        if (mailAttachment != null)
        {
          Marshal.FreeHGlobal(ptrAttach);
        }
      }

      return 0 == ret;
    }
  }
}
