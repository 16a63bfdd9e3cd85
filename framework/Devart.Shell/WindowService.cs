using System;
using System.Windows.Forms;

namespace Devart.Shell
{
	internal sealed class WindowService : IWindowService
	{
		private readonly Func<MainWindow> mainWindow;

		public WindowService(Func<MainWindow> mainWindow)
		{
			this.mainWindow = mainWindow;
		}

		public IWindow ActiveWindow
		{
			get { return mainWindow() != null ? mainWindow().ActiveWindow : null; }
		}

		public IDocumentWindow CreateDocumentWindow(IDocument document)
		{
			return mainWindow().ShowDocument(document);
		}

		public IToolWindow FindToolWindow(Guid id)
		{
			return mainWindow().FindToolWindow(id);
		}

		public IToolWindow ShowToolWindow(Guid id)
		{
			return mainWindow().ShowToolWindow(id, true);
		}

		public IWin32Window DialogOwner
		{
			get { return mainWindow(); }
		}
	}
}
