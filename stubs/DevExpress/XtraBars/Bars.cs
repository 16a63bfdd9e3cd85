// Stand-in for the DevExpress XtraBars popup menus (which can't be had), on a ContextMenuStrip: called
// members only.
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
		public BarItem()
		{
			ImageIndex = -1;
		}

		public event ItemClickEventHandler ItemClick;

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
		{
			Item = item;
		}

		public BarItem Item { get; private set; }
	}

	public class LinksInfo : CollectionBase
	{
		public void AddRange(LinkPersistInfo[] links)
		{
			foreach (LinkPersistInfo link in links)
				List.Add(link);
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

		public BarManager(IContainer container)
		{
			container.Add(this);
		}

		public BarItems Items
		{
			get { return items; }
		}

		public BarDockControls DockControls
		{
			get { return dockControls; }
		}

		public Control Form { get; set; }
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
				ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Caption, image, (sender, e) => item.PerformClick()) { ToolTipText = item.Hint };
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
