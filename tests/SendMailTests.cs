using System.IO;
using Xunit;

namespace Tests
{
	public class SendMailTests
	{
		static (int ExitCode, string Output, string[] Mail) Send(params string[] args)
		{
			string outbox = Programs.NewFolder();
			var result = Programs.Run(info => info.EnvironmentVariables["MAPI_OUTBOX"] = outbox, "Devart.Shell.Utils.exe", args);
			string[] files = Directory.GetFiles(outbox);
			return (result.ExitCode, result.Output, files.Length == 1 ? File.ReadAllLines(files[0]) : files);
		}

		[Fact]
		public void HandsTheMessageToTheMailClient()
		{
			var sent = Send("ann@example.com", "Ann Lee", "Bob", "Report", "See the log.", "/tmp/log.txt");
			Assert.Equal(0, sent.ExitCode);
			Assert.Contains("Recipient Name: Ann Lee", sent.Output);
			Assert.Contains("SUCCESS!!!", sent.Output);
			Assert.Equal(new[] { "From: Bob", "To: Ann Lee <SMTP:ann@example.com>", "Subject: Report",
				"Attachment: /tmp/log.txt", "", "See the log." }, sent.Mail);

			sent = Send("ann@example.com", "Ann Lee", "Bob", "Report", "No file.");
			Assert.DoesNotContain(sent.Mail, line => line.StartsWith("Attachment"));

			// A mail client that fails (its outbox can't be written) is no success.
			string notAFolder = Path.Combine(Programs.NewFolder(), "file");
			File.WriteAllText(notAFolder, "");
			var failed = Programs.Run(info => info.EnvironmentVariables["MAPI_OUTBOX"] = notAFolder, "Devart.Shell.Utils.exe", "ann@example.com", "Ann Lee", "Bob", "Report", "No outbox.");
			Assert.Contains("Sending failed.", failed.Output);
			Assert.DoesNotContain("SUCCESS!!!", failed.Output);
		}

		[Fact]
		public void FewerThanFiveArgumentsSendNothing()
		{
			var sent = Send("ann@example.com", "Ann Lee", "Bob", "Report");
			Assert.NotEqual(0, sent.ExitCode);
			Assert.Contains("IndexOutOfRangeException", sent.Output);
			Assert.Empty(sent.Mail);
		}
	}
}
