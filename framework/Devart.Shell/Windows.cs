using System;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell
{
	public interface IToolWindow : IWindow
	{
		IToolWindowControl Control { get; }

		/// <summary>
		/// The same control as Control.
		/// </summary>
		IToolWindowControl HostedControl { get; }
		bool Visible { get; }
	}

	/// <summary>
	/// The content of a tool window.
	/// </summary>
	public interface IToolWindowControl
	{
		event EventHandler Activated;
		Size FloatingSize { get; }
		string UIContext { get; }
		IToolWindow Window { get; set; }
		void OnToolWindowActivated();
		void OnToolWindowClosed();
		bool OnToolWindowClosing();
	}

	public interface IWindowService
	{
		IWindow ActiveWindow { get; }
		IDocumentWindow CreateDocumentWindow(IDocument document);
		IToolWindow FindToolWindow(Guid id);

		/// <summary>
		/// Shows the tool window, creating its control the first time.
		/// </summary>
		IToolWindow ShowToolWindow(Guid id);
		IWin32Window DialogOwner { get; }
	}

	/// <summary>
	/// Marks a tool-window control class: its id, its caption (a property of the Resource class) and
	/// its image.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ToolWindowAttribute : Attribute
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public int ImageId { get; set; }
		public Type Resource { get; set; }

		/// <summary>
		/// Left for explorers; other tool windows dock at the bottom.
		/// </summary>
		public DockStyle Dock { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ToolWindowLayoutAttribute : Attribute
	{
		public bool RestoreVisibility { get; set; }
		public bool Pinned { get; set; }
	}

	public static class ShellToolWindows
	{
		public static readonly Guid StartPage = new Guid("22FAD0BA-CC6D-49EE-9C0C-0A12BA977E93");
		public static readonly Guid ErrorList = new Guid("5D9F1C7E-6C59-4E52-8C3B-2B0F3A2F7A10");
		public static readonly Guid Output = new Guid("9B7A0E63-1E31-4C6F-9E9E-58F7D05A1C21");
	}
}
