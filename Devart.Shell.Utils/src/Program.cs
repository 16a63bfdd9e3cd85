/*
 * Reads an address, a recipient name, a sender name, a subject, a body and an optional attachment
 * path from the command line. It echoes them, passes them to SendMail.Send with no owner window,
 * and prints whether sending succeeded.
 */
using System;

namespace Devart.Shell.Utils
{
  class Program
  {
    static void Main(string[] args)
    {
      // At least five arguments are required, and fewer throws here, before the try block is
      // reached.
      string address = args[0].ToString();
      string recipientName = args[1].ToString();
      string fromName = args[2].ToString();
      string subject = args[3].ToString();
      string content = args[4].ToString();
      string attachment = args.Length > 5 ? args[5].ToString() : null;

      Console.Write(string.Format("Address: {0}\r\nRecipient Name: {1}\r\nSender: {2}\r\nSubject: {3}\r\n", address, recipientName, fromName,
        subject));
      Console.WriteLine(content);
      if (attachment != null)
        Console.WriteLine(attachment);

      try
      {
        Console.WriteLine("Sending..");
        // The Boolean result is false when MAPISendMail returns nonzero.
        if (SendMail.Send(address, recipientName, fromName, subject, content, attachment, IntPtr.Zero))
          Console.WriteLine("SUCCESS!!!");
        else
          Console.WriteLine("Sending failed.");
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        // Only the error path waits for a key, which keeps the message on screen.
        Console.ReadKey();
      }
    }
  }
}
