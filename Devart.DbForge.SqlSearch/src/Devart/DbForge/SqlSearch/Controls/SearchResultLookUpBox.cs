/*
 * Builds a suggestion drop-down on the DevExpress lookup editor. SuggestionLookUpEdit names
 * LimitedRepositoryItemLookUpEdit as its properties type, and that item's data adapter caps the
 * row count the filter reports. The editor opens a PopupLookUpEditFormWithoutButton, which resizes
 * to those rows and hides when none are left. Pressing an editor button commits the typed or popup
 * value, then clicks the button while the popup is kept shut, unless popups on buttons are
 * allowed.
 */
namespace Devart.DbForge.SqlSearch.Controls
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Data.Filtering;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.ListControls;
    using DevExpress.XtraEditors.Popup;
    using DevExpress.XtraEditors.Registrator;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.Drawing;

    /// <summary>
    /// Implement DataAdapter that has a limit for the the maximum list size
    /// </summary>
    public class LimitedLookUpListDataAdapter : LookUpListDataAdapter, ILookUpDataFilter
    {
        /// <summary>
        /// Row cap read by ILookUpDataFilter.RowCount; the repository item seeds it with
        /// DropDownRows.
        /// </summary>
        private int limit;

        /// <summary>
        /// Ctor
        /// </summary>
        public LimitedLookUpListDataAdapter(RepositoryItemLookUpEdit item) : base(item)
        {
        }

        /// <summary>
        /// Gets or Sets a list limit
        /// </summary>
        public int LimitCount
        {
            get { return limit; }
            set { limit = value; }
        }

        int ILookUpDataFilter.RowCount
        {
            get
            {
                // Example: 25 matching rows with a limit of 7 report 7, and 3 matching rows report
                // 3. A limit of 0 reports no rows, which hides the popup.
                return System.Math.Min(VisibleCount, LimitCount);
            }
        }
    }

    public class LimitedRepositoryItemLookUpEdit : RepositoryItemLookUpEdit
    {
        protected override LookUpListDataAdapter CreateDataAdapter()
        {
            // The cap starts at the item's DropDownRows value when the adapter is created;
            // DropDownVisibleLimit can change it afterwards.
            return new LimitedLookUpListDataAdapter(this) { LimitCount = DropDownRows };
        }

        public int DropDownVisibleLimit
        {
            // Relies on DataAdapter being the adapter made by CreateDataAdapter; with any other
            // type the as cast yields null and this access throws.
            get { return (DataAdapter as LimitedLookUpListDataAdapter).LimitCount; }
            set { (DataAdapter as LimitedLookUpListDataAdapter).LimitCount = value; }
        }
    }

    public class PopupLookUpEditFormWithoutButton : PopupLookUpEditForm
    {
        /// <summary>
        /// Border size is measured once in the constructor and added to every height computed when
        /// the filtered list changes.
        /// </summary>
        private Size popupBorderSize;

        public PopupLookUpEditFormWithoutButton(LookUpEdit owner) : base(owner)
        {
            fCloseButtonStyle = BlobCloseButtonStyle.None;
            ViewInfo.ShowSizeBar = false;
            // Unsubscribed in Dispose, so the form stops reacting once it is disposed.
            Filter.FilteredListChanged += OnFilterListChanged;
            popupBorderSize = ViewInfo.CalcBorderSize();
        }

        protected override void Dispose(bool disposing)
        {
            Filter.FilteredListChanged -= OnFilterListChanged;
            base.Dispose(disposing);
        }

        private void OnFilterListChanged(object sender, System.EventArgs e)
        {
            if (OwnerEdit.IsPopupOpen)
            {
                // The height fits exactly the reported rows: 7 rows of 18 pixels plus a border
                // height of 4 give 130.
                Size = new Size(Size.Width, Filter.RowCount * ViewInfo.RowHeight + popupBorderSize.Height);
                // When nothing matches, the popup is hidden rather than shown as an empty frame.
                Visible = Filter.RowCount > 0;
            }
        }
    }

    public class SuggestionLookUpEdit : LookUpEdit
    {
        /// <summary>
        /// Shared by every instance. It makes LimitedRepositoryItemLookUpEdit the properties type,
        /// so the Properties casts in DropDownVisibleLimit succeed, and it draws with
        /// ButtonEditPainter.
        /// </summary>
        private static readonly EditorClassInfo info = new EditorClassInfo("LimitedRepositoryItemLookUpEdit", typeof(LookUpEdit),
            typeof(LimitedRepositoryItemLookUpEdit), typeof(LookUpEditViewInfo),
            new ButtonEditPainter(), false);

        private bool autoPopupOnEditValueChanged;
        private bool allowPopupOnButton;
        /// <summary>
        /// Stays true except while OnPressButton performs the button click.
        /// </summary>
        private bool allowShowPopup = true;


        public SuggestionLookUpEdit() : base()
        {
            AutoPopupOnEditValueChanged = false;
            AllowPopupOnButton = true;
        }

        protected override bool CanShowPopup
        {
            get
            {
                // A hidden text editor never gets a popup, whatever the other flags say.
                if (Properties.TextEditStyle == TextEditStyles.HideTextEditor)
                {
                    return false;
                }
                if (!AllowPopupOnButton)
                {
                    // With popups on buttons disallowed, a popup requested during OnPressButton's
                    // click is refused, because allowShowPopup is false at that moment.
                    return base.CanShowPopup && allowShowPopup;
                }
                else
                {
                    return base.CanShowPopup;
                }
            }
        }

        public bool AutoPopupOnEditValueChanged
        {
            get { return autoPopupOnEditValueChanged; }
            set { autoPopupOnEditValueChanged = value; }
        }

        public bool AllowPopupOnButton
        {
            get { return allowPopupOnButton; }
            set { allowPopupOnButton = value; }
        }

        public int DropDownVisibleLimit
        {
            get { return (Properties as LimitedRepositoryItemLookUpEdit).DropDownVisibleLimit; }
            set { (Properties as LimitedRepositoryItemLookUpEdit).DropDownVisibleLimit = value; }
        }


        protected override EditorClassInfo EditorClassInfo
        {
            get { return info; }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupLookUpEditFormWithoutButton(this);
        }

        protected override void ProcessText(KeyPressHelper helper, bool canImmediatePopup, char pressedKey, bool partialSearch)
        {
            // Backspace is forwarded with partial search off; every other key keeps the caller's
            // partialSearch value.
            base.ProcessText(helper, canImmediatePopup, pressedKey, pressedKey != '\b' && partialSearch);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            Keys keyData = e.KeyCode;
            // Home and End never reach the base handler; all other keys do.
            if (keyData != Keys.Home && keyData != Keys.End)
            {
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Left empty; button handling happens in OnPressButton instead.
        /// </summary>
        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
        }

        protected override void OnPressButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            // The value is committed first: from the popup's auto-search value while the popup is
            // open, otherwise parsed from the typed text.
            if (IsPopupOpen)
            {
                ProcessPopupAutoSearchValue();
            }
            else
            {
                ParseEditorValue();
            }
            // The flag is lowered only around PerformClick, so CanShowPopup can refuse a popup
            // that the click would open.
            allowShowPopup = false;
            PerformClick(buttonInfo.Button);
            allowShowPopup = true;
        }
    }
}
