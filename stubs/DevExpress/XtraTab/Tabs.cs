// Stand-in for the DevExpress XtraTab controls (which can't be had), on a TabControl: called members
// only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
	public class XtraTabPage : TabPage
	{
	}

	public class TabPageChangingEventArgs : CancelEventArgs
	{
	}

	public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

	public class TabPageChangedEventArgs : EventArgs
	{
		public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
		{
			PrevPage = prevPage;
			Page = page;
		}

		public XtraTabPage PrevPage { get; private set; }
		public XtraTabPage Page { get; private set; }
	}

	public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

	/// <summary>
	/// A tab control whose page changes, by code or by the user, SelectedPageChanging can cancel;
	/// with ShowTabHeader False the selected page fills it and no tabs are shown.
	/// </summary>
	public class XtraTabControl : TabControl, ISupportInitialize
	{
		private DefaultBoolean showTabHeader = DefaultBoolean.Default;
		private XtraTabPage pendingPage;
		private bool changing;

		private XtraTabPage shownPage;

		public event TabPageChangingEventHandler SelectedPageChanging;
		public event TabPageChangedEventHandler SelectedPageChanged;

		public int SelectedTabPageIndex
		{
			get { return SelectedIndex; }
			set { SelectedTabPage = value >= 0 && value < TabPages.Count ? (XtraTabPage)TabPages[value] : null; }
		}

		public BorderStyles BorderStyle { get; set; }
		public BorderStyles BorderStylePage { get; set; }
		public string PaintStyleName { get; set; }

		public DefaultBoolean ShowTabHeader
		{
			get { return showTabHeader; }
			set
			{
				showTabHeader = value;
				PlacePages();
				Invalidate();
			}
		}

		/// <summary>
		/// The selected page; a page set before it is added is selected when it is.
		/// </summary>
		public XtraTabPage SelectedTabPage
		{
			get { return SelectedTab as XtraTabPage; }
			set
			{
				if (value == null || value == SelectedTab)
					return;
				if (!TabPages.Contains(value))
				{
					pendingPage = value;
					return;
				}
				TabPageChangingEventArgs e = new TabPageChangingEventArgs();
				SelectedPageChanging?.Invoke(this, e);
				if (e.Cancel)
					return;
				changing = true;
				try
				{
					SelectedTab = value;
				}
				finally
				{
					changing = false;
				}
				PlacePages();
			}
		}

		public override Rectangle DisplayRectangle
		{
			get { return showTabHeader == DefaultBoolean.False ? ClientRectangle : base.DisplayRectangle; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		private void PlacePages()
		{
			if (showTabHeader != DefaultBoolean.False)
				return;
			foreach (TabPage page in TabPages)
				if (page.Bounds != ClientRectangle)
					page.Bounds = ClientRectangle;
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control == pendingPage)
			{
				pendingPage = null;
				changing = true;
				try
				{
					SelectedTab = (TabPage)e.Control;
				}
				finally
				{
					changing = false;
				}
			}
			PlacePages();
		}

		protected override void OnSelecting(TabControlCancelEventArgs e)
		{
			base.OnSelecting(e);
			if (changing || e.Cancel || e.TabPage == null)
				return;
			TabPageChangingEventArgs args = new TabPageChangingEventArgs();
			SelectedPageChanging?.Invoke(this, args);
			e.Cancel = args.Cancel;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			XtraTabPage previous = shownPage;
			shownPage = SelectedTabPage;
			if (shownPage != previous)
				SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, shownPage));
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			PlacePages();
		}
	}
}
