// Stand-in for the DevExpress XtraBars tool bars and popup menus (which can't be had), on a ToolStrip and a
// ContextMenuStrip: called members only.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item)
		{
			Item = item;
		}

		public BarItem Item { get; private set; }
	}

	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class BarItem : Component
	{
		private bool enabled = true;

		public BarItem()
		{
			ImageIndex = -1;
		}

		public event ItemClickEventHandler ItemClick;

		/// <summary>
		/// Raised when Enabled changes, for the tool bar buttons that show the item.
		/// </summary>
		internal event EventHandler EnabledChanged;

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				EnabledChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public string Caption { get; set; }
		public string Hint { get; set; }
		public int ImageIndex { get; set; }
		public int Id { get; set; }
		public string Name { get; set; }

		internal void PerformClick()
		{
			ItemClick?.Invoke(this, new ItemClickEventArgs(this));
		}
	}

	public class BarButtonItem : BarItem
	{
	}

	public class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item)
			: this(item, false)
		{
		}

		/// <summary>
		/// A link that begins a group starts with a separator.
		/// </summary>
		public LinkPersistInfo(BarItem item, bool beginGroup)
		{
			Item = item;
			BeginGroup = beginGroup;
		}

		public BarItem Item { get; private set; }
		public bool BeginGroup { get; private set; }
	}

	public class LinksInfo : CollectionBase
	{
		internal event EventHandler Changed;

		public void AddRange(LinkPersistInfo[] links)
		{
			foreach (LinkPersistInfo link in links)
				List.Add(link);
		}

		public void Insert(int index, LinkPersistInfo link)
		{
			List.Insert(index, link);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	public enum BarDockStyle
	{
		Top
	}

	/// <summary>
	/// A tool bar of the linked items' buttons (caption, hint as tool tip), on a ToolStrip that its manager
	/// docks at the top of the manager's Form.
	/// </summary>
	public class Bar : Component
	{
		private readonly LinksInfo linksPersistInfo = new LinksInfo();
		internal readonly ToolStrip Strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };

		/// <summary>
		/// The buttons are made when the bar is shown, from the items as they are then.
		/// </summary>
		public Bar()
		{
			linksPersistInfo.Changed += (sender, e) =>
			{
				if (Strip.IsHandleCreated)
					Build();
			};
			Strip.HandleCreated += (sender, e) => Build();
		}

		public LinksInfo LinksPersistInfo
		{
			get { return linksPersistInfo; }
		}

		public string BarName { get; set; }
		public BarDockStyle DockStyle { get; set; }

		public string Text
		{
			get { return Strip.Text; }
			set { Strip.Text = value; }
		}

		private void Build()
		{
			Strip.Items.Clear();
			foreach (LinkPersistInfo link in linksPersistInfo)
			{
				BarItem item = link.Item;
				if (link.BeginGroup)
					Strip.Items.Add(new ToolStripSeparator());
				ToolStripButton button = new ToolStripButton(item.Caption) { Name = item.Name, ToolTipText = item.Hint, Enabled = item.Enabled };
				button.Click += (sender, e) => item.PerformClick();
				item.EnabledChanged += (sender, e) => button.Enabled = item.Enabled;
				Strip.Items.Add(button);
			}
		}
	}

	public class Bars : CollectionBase
	{
		private readonly BarManager manager;

		internal Bars(BarManager manager)
		{
			this.manager = manager;
		}

		public void Add(Bar bar)
		{
			List.Add(bar);
			manager.PlaceBars();
		}
	}

	public class BarItems : CollectionBase
	{
		public void AddRange(BarItem[] items)
		{
			foreach (BarItem item in items)
				List.Add(item);
		}
	}

	/// <summary>
	/// An empty strip at one side of the form, where bars would dock.
	/// </summary>
	public class BarDockControl : Control
	{
	}

	public class BarDockControls : CollectionBase
	{
		public void Add(BarDockControl control)
		{
			List.Add(control);
		}
	}

	/// <summary>
	/// Keeps the bar items and the images (Images) that they and the menus show.
	/// </summary>
	public class BarManager : Component, ISupportInitialize
	{
		private readonly BarItems items = new BarItems();
		private readonly BarDockControls dockControls = new BarDockControls();
		private readonly Bars bars;
		private Control form;

		public BarManager(IContainer container)
		{
			bars = new Bars(this);
			container.Add(this);
		}

		public Bars Bars
		{
			get { return bars; }
		}

		/// <summary>
		/// The control whose top the bars dock at.
		/// </summary>
		public Control Form
		{
			get { return form; }
			set
			{
				form = value;
				PlaceBars();
			}
		}

		internal void PlaceBars()
		{
			if (form == null)
				return;
			foreach (Bar bar in bars)
			{
				if (bar.Strip.Parent == form)
					continue;
				bar.Strip.Dock = DockStyle.Top;
				form.Controls.Add(bar.Strip);
				bar.Strip.SendToBack();
			}
		}

		public BarItems Items
		{
			get { return items; }
		}

		public BarDockControls DockControls
		{
			get { return dockControls; }
		}

		public ImageList Images { get; set; }
		public int MaxItemId { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>
	/// A menu of the linked items (caption, image of the manager, hint as tool tip); choosing one
	/// raises its ItemClick.
	/// </summary>
	public class PopupMenu : Component, ISupportInitialize
	{
		private readonly LinksInfo linksPersistInfo = new LinksInfo();
		private ContextMenuStrip menu;

		public PopupMenu(IContainer container)
		{
			container.Add(this);
		}

		public LinksInfo LinksPersistInfo
		{
			get { return linksPersistInfo; }
		}

		public BarManager Manager { get; set; }
		public string Name { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void ShowPopup(Point screenPoint)
		{
			if (menu == null)
				menu = new ContextMenuStrip();
			menu.Items.Clear();
			foreach (LinkPersistInfo link in linksPersistInfo)
			{
				BarItem item = link.Item;
				Image image = ImageCollection.GetImageListImage(Manager?.Images, item.ImageIndex);
				if (link.BeginGroup)
					menu.Items.Add(new ToolStripSeparator());
				ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Caption, image, (sender, e) => item.PerformClick()) { ToolTipText = item.Hint, Enabled = item.Enabled };
				menu.Items.Add(menuItem);
			}
			menu.Show(screenPoint);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && menu != null)
				menu.Dispose();
			base.Dispose(disposing);
		}
	}
}
