using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Devart.Shell
{
	/// <summary>
	/// The shell's main window: menus and toolbars built from the command bars, the document tabs, and
	/// the tool windows docked at the left and at the bottom.
	/// </summary>
	internal sealed class MainWindow : Form
	{
		private readonly ShellApplicationBase application;
		private readonly MenuStrip menu = new MenuStrip { Name = "CRMainMenu" };
		private readonly Panel toolbars = new Panel { Dock = DockStyle.Top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
		private readonly StatusStrip statusBar = new StatusStrip();
		private readonly TabControl documentTabs = new TabControl { Dock = DockStyle.Fill };
		private readonly TabControl bottomTabs = new TabControl { Dock = DockStyle.Fill };
		private readonly TabControl leftTabs = new TabControl { Dock = DockStyle.Fill };
		private readonly SplitContainer horizontal = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
		private readonly SplitContainer vertical = new SplitContainer { Dock = DockStyle.Fill };
		private readonly List<ToolStripItem> commandItems = new List<ToolStripItem>();
		private readonly Dictionary<Guid, ToolWindow> toolWindows = new Dictionary<Guid, ToolWindow>();
		private IWindow activeWindow;

		public MainWindow(ShellApplicationBase application)
		{
			this.application = application;
			Text = application.ProductInfo.GetString(ProductInfoString.ProductName);
			Icon = application.ProductInfo.Icon;
			Width = 1100;
			Height = 760;
			StartPosition = FormStartPosition.CenterScreen;

			vertical.Panel1.Controls.Add(leftTabs);
			vertical.Panel2.Controls.Add(documentTabs);
			vertical.Panel1Collapsed = true;
			vertical.SplitterDistance = 260;
			horizontal.Panel1.Controls.Add(vertical);
			horizontal.Panel2.Controls.Add(bottomTabs);
			horizontal.SplitterDistance = 480;
			horizontal.Panel2Collapsed = true;
			Controls.Add(horizontal);
			Controls.Add(toolbars);
			Controls.Add(menu);
			Controls.Add(statusBar);
			MainMenuStrip = menu;

			documentTabs.SelectedIndexChanged += (s, e) => OnDocumentSelected();
			documentTabs.Enter += (s, e) => OnDocumentSelected();
			Application.Idle += OnIdle;
		}

		public IWindow ActiveWindow
		{
			get { return activeWindow; }
		}

		public bool StatusBarVisible
		{
			set { statusBar.Visible = value; }
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			Application.Idle -= OnIdle;
			base.OnFormClosed(e);
		}

		#region Command bars

		/// <summary>
		/// Builds the menus and toolbars from the bars and controls that the shell and the modules
		/// added; a control whose command nobody added is left out, and so is an empty menu.
		/// </summary>
		public void BuildCommandBars(ICommandBarService bars, ICommandService commands)
		{
			menu.Items.Clear();
			toolbars.Controls.Clear();
			commandItems.Clear();
			foreach (CommandBarInfo bar in bars.Bars.Where(b => b.Type == CommandBarType.ToolBar && b.Visible).OrderByDescending(b => b.Position))
			{
				ToolStrip strip = new ToolStrip { Name = bar.Name, Text = bar.DisplayName, Dock = DockStyle.Top };
				foreach (ToolStripItem item in BuildItems(bar.Name, bars, commands, true))
					strip.Items.Add(item);
				if (strip.Items.Count > 0)
					toolbars.Controls.Add(strip);
			}
			foreach (ToolStripItem item in BuildItems("CRMainMenu", bars, commands, false))
				menu.Items.Add(item);
		}

		private List<ToolStripItem> BuildItems(string barName, ICommandBarService bars, ICommandService commands, bool toolbar)
		{
			List<KeyValuePair<int, ToolStripItem>> items = new List<KeyValuePair<int, ToolStripItem>>();
			foreach (CommandBarInfo child in bars.Bars.Where(b => b.Parent == barName && b.Type != CommandBarType.ToolBar))
			{
				List<ToolStripItem> children = BuildItems(child.Name, bars, commands, false);
				if (children.Count == 0)
					continue;
				ToolStripMenuItem submenu = new ToolStripMenuItem(child.DisplayName) { Name = child.Name };
				submenu.DropDownItems.AddRange(children.ToArray());
				submenu.DropDownOpening += (s, e) => UpdateItems(submenu.DropDownItems);
				items.Add(new KeyValuePair<int, ToolStripItem>(child.Position, submenu));
			}
			foreach (BarControlInfo control in bars.Controls.Where(c => c.Bar == barName))
			{
				ICommand command = commands.FindCommand(control.Command, control.Category);
				if (command == null)
					continue;
				ToolStripItem item = toolbar
					? (ToolStripItem)new ToolStripButton(command.Text, ServiceManager.Images.GetImage(command.ImageIndex)) { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText }
					: new ToolStripMenuItem(command.Text, ServiceManager.Images.GetImage(command.ImageIndex));
				item.Name = command.Name;
				item.ToolTipText = command.ToolTip;
				item.Tag = command;
				item.Click += (s, e) => Invoke(command);
				commandItems.Add(item);
				if (control.BeginGroup)
					items.Add(new KeyValuePair<int, ToolStripItem>(control.Position, new ToolStripSeparator()));
				items.Add(new KeyValuePair<int, ToolStripItem>(control.Position, item));
			}
			return items.OrderBy(i => i.Key).Select(i => i.Value).ToList();
		}

		private static void Invoke(ICommand command)
		{
			try
			{
				ServiceManager.Commands.InvokeCommand(command, null);
			}
			catch (Exception ex)
			{
				ServiceManager.HandleException(command, ex);
			}
		}

		private static void UpdateItems(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				ICommand command = item.Tag as ICommand;
				if (command == null)
					continue;
				try
				{
					ServiceManager.Commands.UpdateCommand(command);
				}
				catch (Exception ex)
				{
					ServiceManager.TraceException(command, ex);
					command.Enabled = false;
				}
				item.Visible = command.Visible;
				item.Enabled = command.Enabled;
			}
		}

		private void OnIdle(object sender, EventArgs e)
		{
			foreach (ToolStrip strip in toolbars.Controls.OfType<ToolStrip>())
				UpdateItems(strip.Items);
		}

		/// <summary>
		/// The menu or toolbar item of a command, for the tests and the status of the UI.
		/// </summary>
		public ToolStripItem FindItem(string barName, string commandName)
		{
			return commandItems.FirstOrDefault(i => i.Name == commandName && BarOf(i) == barName);
		}

		private static string BarOf(ToolStripItem item)
		{
			if (item.Owner is ToolStripDropDown && ((ToolStripDropDown)item.Owner).OwnerItem != null)
				return ((ToolStripDropDown)item.Owner).OwnerItem.Name;
			return item.Owner != null ? item.Owner.Name : null;
		}

		#endregion

		#region Help

		/// <summary>
		/// F1 shows the help topic of the first control, from the one the key went to up through its
		/// parents, that names a help keyword.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.F1)
			{
				string keyword = FindHelpKeyword(Control.FromChildHandle(msg.HWnd));
				if (keyword != null)
				{
					try
					{
						ServiceManager.Help.ShowHelp(keyword);
					}
					catch (Exception ex)
					{
						ServiceManager.HandleException(this, ex);
					}
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private static string FindHelpKeyword(Control control)
		{
			for (; control != null; control = control.Parent)
			{
				IHelpKeywordProvider provider = control as IHelpKeywordProvider;
				if (provider != null && !string.IsNullOrEmpty(provider.HelpKeyword))
					return provider.HelpKeyword;
			}
			return null;
		}

		#endregion

		#region Documents

		private sealed class DocumentWindow : IDocumentWindow
		{
			private readonly MainWindow owner;
			public readonly TabPage Page;

			public DocumentWindow(MainWindow owner, IDocument document)
			{
				this.owner = owner;
				Document = document;
				Page = new TabPage(document.Name) { Tag = this };
				Show(document.GetViewControl());
			}

			public IDocument Document { get; private set; }

			public IDocumentView ActiveView
			{
				get { return Document.Views.FirstOrDefault(v => v.Control != null && v.Control.Parent == Page); }
				set
				{
					Page.Controls.Clear();
					Show(value.Control);
				}
			}

			private void Show(Control view)
			{
				if (view == null)
					return;
				view.Dock = DockStyle.Fill;
				Page.Controls.Add(view);
			}

			public string Caption
			{
				get { return Page.Text; }
				set { Page.Text = value; }
			}

			public void Activate()
			{
				owner.documentTabs.SelectedTab = Page;
				owner.OnDocumentSelected();
			}

			public void ShowNoActivate()
			{
				owner.documentTabs.SelectedTab = Page;
			}

			public void Close()
			{
				owner.CloseDocument(this);
			}

			public void OnDocumentStateChanged()
			{
				Caption = Document.Name;
			}
		}

		public IDocumentWindow ShowDocument(IDocument document)
		{
			DocumentWindow window = new DocumentWindow(this, document);
			document.Window = window;
			((DocumentService)ServiceManager.Documents).Add(document);
			documentTabs.TabPages.Add(window.Page);
			window.Activate();
			return window;
		}

		private void CloseDocument(DocumentWindow window)
		{
			window.Document.OnClose();
			((DocumentService)ServiceManager.Documents).Remove(window.Document);
			documentTabs.TabPages.Remove(window.Page);
			window.Document.Dispose();
			OnDocumentSelected();
		}

		private void OnDocumentSelected()
		{
			DocumentWindow window = documentTabs.SelectedTab != null ? (DocumentWindow)documentTabs.SelectedTab.Tag : null;
			activeWindow = window;
			((DocumentService)ServiceManager.Documents).ActiveDocument = window != null ? window.Document : null;
		}

		#endregion

		#region Tool windows

		private sealed class ToolWindow : IToolWindow
		{
			private readonly MainWindow owner;
			private readonly TabControl tabs;
			public readonly TabPage Page;

			public ToolWindow(MainWindow owner, IToolWindowControl control, string caption, TabControl tabs)
			{
				this.owner = owner;
				this.tabs = tabs;
				Control = control;
				Page = new TabPage(caption) { Tag = this };
				Control view = (Control)control;
				view.Dock = DockStyle.Fill;
				view.Enter += (s, e) => { owner.activeWindow = this; control.OnToolWindowActivated(); };
				Page.Controls.Add(view);
				control.Window = this;
			}

			public IToolWindowControl Control { get; private set; }

			public IToolWindowControl HostedControl
			{
				get { return Control; }
			}

			public bool Visible
			{
				get { return tabs.TabPages.Contains(Page); }
			}

			public string Caption
			{
				get { return Page.Text; }
				set { Page.Text = value; }
			}

			public void Activate()
			{
				ShowNoActivate();
				owner.activeWindow = this;
				Control.OnToolWindowActivated();
			}

			public void ShowNoActivate()
			{
				if (!Visible)
					tabs.TabPages.Add(Page);
				tabs.SelectedTab = Page;
				owner.UpdatePanels();
			}

			public void Close()
			{
				if (!Visible || !Control.OnToolWindowClosing())
					return;
				tabs.TabPages.Remove(Page);
				Control.OnToolWindowClosed();
				owner.UpdatePanels();
			}
		}

		public IToolWindow FindToolWindow(Guid id)
		{
			ToolWindow window;
			toolWindows.TryGetValue(id, out window);
			return window;
		}

		/// <summary>
		/// Creates the tool window the first time (the control comes from the application) and shows
		/// it; windows docked at the left are explorers, the others go to the bottom, which is made as
		/// high as the control's FloatingSize asks.
		/// </summary>
		public IToolWindow ShowToolWindow(Guid id, bool activate)
		{
			ToolWindow window;
			int height = 0;
			if (!toolWindows.TryGetValue(id, out window))
			{
				IToolWindowControl control = application.CreateToolWindowControlForShell(id);
				if (control == null)
					return null;
				ToolWindowAttribute attribute = (ToolWindowAttribute)Attribute.GetCustomAttribute(control.GetType(), typeof(ToolWindowAttribute));
				bool left = attribute != null && attribute.Dock == DockStyle.Left;
				window = new ToolWindow(this, control, ShellApplicationBase.GetCaption(attribute), left ? leftTabs : bottomTabs);
				toolWindows[id] = window;
				height = left ? 0 : control.FloatingSize.Height;
			}
			if (activate)
				window.Activate();
			else
				window.ShowNoActivate();
			if (height > horizontal.Panel2.Height)
				horizontal.SplitterDistance = Math.Max(horizontal.Panel1MinSize, horizontal.Height - height - horizontal.SplitterWidth);
			return window;
		}

		private void UpdatePanels()
		{
			vertical.Panel1Collapsed = leftTabs.TabPages.Count == 0;
			horizontal.Panel2Collapsed = bottomTabs.TabPages.Count == 0;
		}

		#endregion
	}
}
