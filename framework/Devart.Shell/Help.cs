using System;
using System.Diagnostics;

namespace Devart.Shell
{
	public interface IHelpService
	{
		void ShowHelp(string keyword);
	}

	/// <summary>
	/// A control that names the help keyword of its screen; F1 in it shows that keyword's topic.
	/// </summary>
	public interface IHelpKeywordProvider
	{
		string HelpKeyword { get; }
	}

	/// <summary>
	/// Opens the web help topic of a keyword in the browser: the product's WebHelp address, the topic
	/// and ".html". A keyword without a topic opens nothing.
	/// </summary>
	internal sealed class HelpService : IHelpService
	{
		public void ShowHelp(string keyword)
		{
			string topic = CommonHelpKeywords.GetWebTopic(keyword);
			if (topic == null)
				return;
			OpenBrowser(ServiceManager.Shell.ProductInfo.GetString("WebHelp") + Uri.EscapeDataString(topic) + ".html");
		}

		/// <summary>
		/// Mono's shell execution of an address runs nothing on Linux, so there the address is handed
		/// to the desktop's opener, xdg-open.
		/// </summary>
		private static void OpenBrowser(string address)
		{
			ProcessStartInfo info = Environment.OSVersion.Platform == PlatformID.Unix
				? new ProcessStartInfo("xdg-open", "\"" + address + "\"") { UseShellExecute = false }
				: new ProcessStartInfo(address);
			using (Process.Start(info))
			{
			}
		}
	}
}
