// Stand-in for the DevExpress XtraBars tool bars and popup menus (which can't be had), on a ToolStrip and a
// ContextMenuStrip: called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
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

	/// <summary>
	/// Never: the item's buttons are not shown.
	/// </summary>
	public enum BarItemVisibility
	{
		Always,
		Never
	}

	/// <summary>
	/// How a tool bar button shows its item: Standard the image alone (the caption when there is no
	/// image), CaptionGlyph the image and the caption.
	/// </summary>
	public enum BarItemPaintStyle
	{
		Standard,
		CaptionGlyph
	}

	/// <summary>
	/// A command that bars and menus show as a button or menu item (Caption, the image of the
	/// manager's Images at ImageIndex, Hint as tool tip); a click on one raises ItemClick.
	/// </summary>
	public class BarItem : Component
	{
		private bool enabled = true;
		private string caption;
		private string hint;
		private int imageIndex = -1;
		private BarItemVisibility visibility;

		public event ItemClickEventHandler ItemClick;

		/// <summary>
		/// Raised when something the buttons show (state, caption, hint, image) changes, for the
		/// buttons that show the item.
		/// </summary>
		internal event EventHandler Changed;

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				OnChanged();
			}
		}

		public string Caption
		{
			get { return caption; }
			set
			{
				caption = value;
				OnChanged();
			}
		}

		public string Hint
		{
			get { return hint; }
			set
			{
				hint = value;
				OnChanged();
			}
		}

		public int ImageIndex
		{
			get { return imageIndex; }
			set
			{
				imageIndex = value;
				OnChanged();
			}
		}

		public BarItemVisibility Visibility
		{
			get { return visibility; }
			set
			{
				visibility = value;
				OnChanged();
			}
		}

		public BarItemPaintStyle PaintStyle { get; set; }

		/// <summary>
		/// The shortcut shown beside the item in menus.
		/// </summary>
		public string ShortcutKeyDisplayString { get; set; }

		public int Id { get; set; }
		public string Name { get; set; }

		protected void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Does what a click on one of the item's buttons does: raises ItemClick.
		/// </summary>
		public virtual void PerformClick()
		{
			ItemClick?.Invoke(this, new ItemClickEventArgs(this));
		}
	}

	/// <summary>
	/// A plain command item.
	/// </summary>
	public class BarButtonItem : BarItem
	{
	}

	/// <summary>
	/// Whether a check item shows a check box; this stand-in shows the check state as a pushed
	/// button (in a bar) or a check mark (in a menu) either way.
	/// </summary>
	public enum CheckBoxVisibility
	{
		None,
		BeforeText
	}

	/// <summary>
	/// An item that is checked or not; a click turns it over before ItemClick is raised.
	/// </summary>
	public class BarCheckItem : BarItem
	{
		private bool isChecked;

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				isChecked = value;
				OnChanged();
			}
		}

		public CheckBoxVisibility CheckBoxVisibility { get; set; }

		public override void PerformClick()
		{
			Checked = !Checked;
			base.PerformClick();
		}
	}

	/// <summary>
	/// An item as a bar or menu shows it; one that begins a group starts with a separator.
	/// </summary>
	public class BarItemLink
	{
		private bool beginGroup;

		internal BarItemLink(BarItem item, bool beginGroup)
		{
			Item = item;
			this.beginGroup = beginGroup;
		}

		internal BarItemLinkCollection Links { get; set; }

		public BarItem Item { get; private set; }

		public bool BeginGroup
		{
			get { return beginGroup; }
			set
			{
				beginGroup = value;
				Links?.OnChanged();
			}
		}
	}

	/// <summary>
	/// The links a bar or menu shows, in order. The bar's or menu's LinksPersistInfo (as the designer
	/// writes them) are put here as they are added.
	/// </summary>
	public class BarItemLinkCollection : CollectionBase
	{
		internal BarItemLinkCollection()
		{
		}

		internal event EventHandler Changed;

		public BarItemLink this[int index]
		{
			get { return (BarItemLink)List[index]; }
		}

		public void AddRange(BarItem[] items)
		{
			foreach (BarItem item in items)
				List.Add(new BarItemLink(item, false));
		}

		internal BarItemLink Add(BarItem item)
		{
			BarItemLink link = new BarItemLink(item, false);
			List.Add(link);
			return link;
		}

		internal void Insert(int index, LinkPersistInfo info)
		{
			List.Insert(Math.Min(index, Count), new BarItemLink(info.Item, info.BeginGroup));
		}

		internal void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((BarItemLink)value).Links = this;
			OnChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((BarItemLink)value).Links = null;
			OnChanged();
		}

		protected override void OnClearComplete()
		{
			OnChanged();
		}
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
		/// <summary>
		/// Raised for each link added, with its place.
		/// </summary>
		internal event Action<int, LinkPersistInfo> Inserted;

		public int Add(LinkPersistInfo link)
		{
			return List.Add(link);
		}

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
			Inserted?.Invoke(index, (LinkPersistInfo)value);
		}
	}

	/// <summary>
	/// Top: the bar docks at the top of its manager's Form; Standalone: it fills its
	/// StandaloneBarDockControl, wherever that is laid out.
	/// </summary>
	public enum BarDockStyle
	{
		Top,
		Standalone
	}

	/// <summary>
	/// How a bar looks and what the user may do with it. This stand-in offers no customization, no
	/// close button and no dragging of bars, so only DrawBorder changes anything: false draws the
	/// bar without its border; the others are kept.
	/// </summary>
	public class OptionsBar
	{
		public OptionsBar()
		{
			DrawBorder = DrawDragBorder = AllowQuickCustomization = true;
		}

		public bool AllowQuickCustomization { get; set; }
		public bool DisableClose { get; set; }
		public bool DisableCustomization { get; set; }
		public bool DrawBorder { get; set; }
		public bool DrawDragBorder { get; set; }
		public bool UseWholeRow { get; set; }
	}

	/// <summary>
	/// A tool bar of the linked items' buttons (caption and image of the manager as PaintStyle says,
	/// hint as tool tip; a check item's button shows its check state), on a ToolStrip that its
	/// manager docks at the top of the manager's Form, or that fills its StandaloneBarDockControl.
	/// Items whose Visibility is Never have no shown button.
	/// </summary>
	public class Bar : Component
	{
		private readonly LinksInfo linksPersistInfo = new LinksInfo();
		private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
		private readonly OptionsBar optionsBar = new OptionsBar();
		private readonly List<KeyValuePair<BarItem, EventHandler>> hooks = new List<KeyValuePair<BarItem, EventHandler>>();
		private BarDockStyle dockStyle;
		private StandaloneBarDockControl standaloneBarDockControl;
		internal readonly ToolStrip Strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };

		/// <summary>
		/// The buttons are made when the bar is shown, from the links as they are then, and made
		/// anew when the links change.
		/// </summary>
		public Bar()
		{
			linksPersistInfo.Inserted += (index, link) => itemLinks.Insert(index, link);
			itemLinks.Changed += (sender, e) =>
			{
				if (Strip.IsHandleCreated)
					Build();
			};
			Strip.HandleCreated += (sender, e) => Build();
			Strip.Renderer = new BarRenderer(optionsBar);
		}

		public LinksInfo LinksPersistInfo
		{
			get { return linksPersistInfo; }
		}

		public BarItemLinkCollection ItemLinks
		{
			get { return itemLinks; }
		}

		public OptionsBar OptionsBar
		{
			get { return optionsBar; }
		}

		public string BarName { get; set; }

		/// <summary>
		/// Kept: the bars docked in one place are stacked in the order they were added.
		/// </summary>
		public int DockCol { get; set; }

		public int DockRow { get; set; }

		internal BarManager Manager { get; set; }

		public BarDockStyle DockStyle
		{
			get { return dockStyle; }
			set
			{
				dockStyle = value;
				Manager?.PlaceBars();
			}
		}

		public StandaloneBarDockControl StandaloneBarDockControl
		{
			get { return standaloneBarDockControl; }
			set
			{
				standaloneBarDockControl = value;
				Manager?.PlaceBars();
			}
		}

		public string Text
		{
			get { return Strip.Text; }
			set { Strip.Text = value; }
		}

		private void Build()
		{
			foreach (KeyValuePair<BarItem, EventHandler> hook in hooks)
				hook.Key.Changed -= hook.Value;
			hooks.Clear();
			Strip.Items.Clear();
			Size glyphSize = Manager?.Controller?.PropertiesBar.DefaultGlyphSize ?? Size.Empty;
			if (glyphSize.Width > 0 && glyphSize.Height > 0)
				Strip.ImageScalingSize = glyphSize;
			foreach (BarItemLink link in itemLinks)
			{
				BarItem item = link.Item;
				if (link.BeginGroup)
					Strip.Items.Add(new ToolStripSeparator());
				ToolStripButton button = new ToolStripButton { Name = item.Name };
				button.Click += (sender, e) => item.PerformClick();
				EventHandler changed = (sender, e) => UpdateButton(button, item);
				item.Changed += changed;
				hooks.Add(new KeyValuePair<BarItem, EventHandler>(item, changed));
				UpdateButton(button, item);
				Strip.Items.Add(button);
			}
		}

		private void UpdateButton(ToolStripButton button, BarItem item)
		{
			Image image = ImageCollection.GetImageListImage(Manager?.Images, item.ImageIndex);
			button.Text = item.Caption;
			button.Image = image;
			button.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text
				: item.PaintStyle == BarItemPaintStyle.CaptionGlyph && !string.IsNullOrEmpty(item.Caption) ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
			button.ToolTipText = item.Hint;
			button.Enabled = item.Enabled;
			button.Checked = item is BarCheckItem && ((BarCheckItem)item).Checked;
			button.Available = item.Visibility != BarItemVisibility.Never;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (KeyValuePair<BarItem, EventHandler> hook in hooks)
					hook.Key.Changed -= hook.Value;
				hooks.Clear();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Draws the strip without its border when the bar's options say so.
		/// </summary>
		private sealed class BarRenderer : ToolStripProfessionalRenderer
		{
			private readonly OptionsBar options;

			public BarRenderer(OptionsBar options)
			{
				this.options = options;
			}

			protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
			{
				if (options.DrawBorder)
					base.OnRenderToolStripBorder(e);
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
			bar.Manager = manager;
			List.Add(bar);
			manager.PlaceBars();
		}

		public void AddRange(Bar[] bars)
		{
			foreach (Bar bar in bars)
				Add(bar);
		}
	}

	public class BarItems : CollectionBase
	{
		public int Add(BarItem item)
		{
			return List.Add(item);
		}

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

	/// <summary>
	/// A place for the bars docked Standalone in it, laid out like any control; its preferred size
	/// is that of the bar it holds.
	/// </summary>
	public class StandaloneBarDockControl : BarDockControl
	{
		public override Size GetPreferredSize(Size proposedSize)
		{
			ToolStrip strip = Controls.OfType<ToolStrip>().FirstOrDefault();
			return strip == null ? base.GetPreferredSize(proposedSize) : strip.GetPreferredSize(proposedSize);
		}
	}

	public enum AnimationType
	{
		Default,
		None
	}

	/// <summary>
	/// The look of the bars of the managers it is the Controller of. Bars are shown with images of
	/// DefaultGlyphSize; the menus here are not animated, link lighting is the strip's own and the
	/// images are not scaled, so the others are kept.
	/// </summary>
	public class BarManagerProperties
	{
		public bool AllowLinkLighting { get; set; }
		public Size DefaultGlyphSize { get; set; }
		public Size DefaultLargeGlyphSize { get; set; }
		public AnimationType MenuAnimationType { get; set; }
		public bool ScaleIcons { get; set; }
	}

	public class BarAndDockingController : Component, ISupportInitialize
	{
		private readonly BarManagerProperties propertiesBar = new BarManagerProperties();

		public BarAndDockingController(IContainer container)
		{
			container.Add(this);
		}

		public BarManagerProperties PropertiesBar
		{
			get { return propertiesBar; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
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

		public BarManager()
		{
			bars = new Bars(this);
		}

		public BarManager(IContainer container)
			: this()
		{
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

		/// <summary>
		/// Puts each bar's strip where it docks: at the top of the Form, or in its standalone dock
		/// control (none: the strip is not shown).
		/// </summary>
		internal void PlaceBars()
		{
			foreach (Bar bar in bars)
			{
				Control target = bar.DockStyle == BarDockStyle.Standalone ? bar.StandaloneBarDockControl : form;
				if (bar.Strip.Parent == target)
					continue;
				bar.Strip.Parent?.Controls.Remove(bar.Strip);
				if (target == null)
					continue;
				bar.Strip.Dock = bar.DockStyle == BarDockStyle.Standalone ? DockStyle.Fill : DockStyle.Top;
				target.Controls.Add(bar.Strip);
				if (bar.DockStyle == BarDockStyle.Top)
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

		/// <summary>
		/// The look of the bars (see BarAndDockingController).
		/// </summary>
		public BarAndDockingController Controller { get; set; }

		/// <summary>
		/// Kept: this stand-in offers no customization of bars and no tool bars popup.
		/// </summary>
		public bool AllowCustomization { get; set; }

		public bool AllowQuickCustomization { get; set; }
		public bool AllowShowToolbarsPopup { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>
	/// A menu of the linked items (caption, image of the manager, shortcut text, hint as tool tip; a
	/// check item's check mark; items whose Visibility is Never left out); choosing one raises its
	/// ItemClick.
	/// </summary>
	public class PopupMenu : Component, ISupportInitialize
	{
		private readonly LinksInfo linksPersistInfo = new LinksInfo();
		private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
		private ContextMenuStrip menu;
		private bool opened;

		public PopupMenu()
		{
			linksPersistInfo.Inserted += (index, link) => itemLinks.Insert(index, link);
		}

		public PopupMenu(IContainer container)
			: this()
		{
			container.Add(this);
		}

		/// <summary>
		/// Whether the menu is shown.
		/// </summary>
		public bool Opened
		{
			get { return opened; }
		}

		public BarItemLink AddItem(BarItem item)
		{
			return itemLinks.Add(item);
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
			{
				menu = new ContextMenuStrip();
				menu.Opened += (sender, e) => opened = true;
				menu.Closed += (sender, e) => opened = false;
			}
			menu.Items.Clear();
			foreach (BarItemLink link in itemLinks)
			{
				BarItem item = link.Item;
				if (item.Visibility == BarItemVisibility.Never)
					continue;
				Image image = ImageCollection.GetImageListImage(Manager?.Images, item.ImageIndex);
				if (link.BeginGroup)
					menu.Items.Add(new ToolStripSeparator());
				ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Caption, image, (sender, e) => item.PerformClick()) { ToolTipText = item.Hint, Enabled = item.Enabled };
				menuItem.ShortcutKeyDisplayString = item.ShortcutKeyDisplayString;
				menuItem.Checked = item is BarCheckItem && ((BarCheckItem)item).Checked;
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
