/*
 * Provides a dropdown editor in which the user picks object types by checking them in an embedded
 * ObjectTypesPopupControl. That control holds two things: the committed selection
 * (GetSelectedTypes) and the tags checked while the popup is open (GetCheckedTypeTags). Before the
 * popup opens, the committed selection is pushed back into the control. OK, a button-click close
 * or an immediate close calls ApplySelection, which commits the checked tags and raises
 * SelectionChanged only when they differ from the committed set. Cancel closes without applying.
 */
namespace ObjectTypeSelection
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using Wintellect.PowerCollections;
    using CompileObjectsView;
    using CompileObjectTypes;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;

    internal class ObjectTypePopupEdit : PopupContainerEdit
    {
        private EventHandler selectionChanged;
        private ObjectTypesPopupControl popupControl = new ObjectTypesPopupControl();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectTypePopupEdit()
        {
            // The control fills the popup container. The top and side padding is 8 and the bottom
            // padding is 0.
            popupControl.Dock = DockStyle.Fill;
            popupControl.OkRequested += new EventHandler(OnOkRequested);
            popupControl.CancelRequested += new EventHandler(OnCancelRequested);
            popupControl.Padding = new Padding(8, 8, 8, 0);
            base.Properties.PopupControl = new PopupContainerControl();
            base.Properties.PopupFormMinSize = new Size(250, 300);
            base.Properties.PopupControl.Controls.Add(popupControl);
            base.Properties.ShowPopupCloseButton = false;
            base.Properties.NullValuePrompt = Devart.DbForge.Oracle.OracleCompileManagerSR.SelectObjectTypes;
            // When nothing is selected, UpdateText sets the text to empty, so the prompt shows in
            // its place.
            base.Properties.NullValuePromptShowForEmptyValue = true;
            UpdateText();
            this.QueryPopUp += new CancelEventHandler(this.OnQueryPopUp);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSelectedTypes(string[] types)
        {
            // The selection is stored first, then check states are refreshed, then the text is
            // rebuilt from the control's state.
            popupControl.SetSelectedTypes(types);
            popupControl.RefreshCheckStates();
            UpdateText();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetCheckedTypeTags()
        {
            return popupControl.GetCheckedTags();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPopupClosed(PopupCloseMode closeMode)
        {
            base.OnPopupClosed(closeMode);
            // Only these two close modes commit the checks. Any other mode leaves the committed
            // selection as it was.
            if ((closeMode == PopupCloseMode.Immediate) || (closeMode == PopupCloseMode.ButtonClick))
            {
                ApplySelection();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnQueryPopUp(object sender, CancelEventArgs e)
        {
            // The committed selection is pushed back into the control on every opening, so the
            // popup starts from what is stored and not from checks left by an earlier opening that
            // was closed without applying.
            popupControl.SetSelectedTypes(GetSelectedTypes());
            popupControl.RefreshCheckStates();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateText()
        {
            if ((GetSelectedTypes() == null) || (GetSelectedTypes().Count<string>() == 0))
            {
                this.Text = string.Empty;
            }
            else
            {
                // The count of selected types is compared with the total number of type names. For
                // example, with 5 names and 5 selected the text is "All types". With 2 selected it
                // is those two display names joined by ", ".
                this.Text = (GetSelectedTypes().Count<string>() == CompileObjectsPresenter.ObjectTypeNames.Length) ? "All types" : string.Join(", ", from a in GetCheckedDisplayNames() select a);
            }
            // The tooltip lists the checked display names, one per line, even when the text reads
            // "All types".
            base.ToolTip = string.Join(Environment.NewLine, from a in GetCheckedDisplayNames() select a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] GetCheckedDisplayNames()
        {
            return popupControl.GetCheckedDisplayNames();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplySelection()
        {
            // A null selection counts as an empty set. Because the comparison is by set, the order
            // of tags does not matter. A repeated call returns early once the selected types match
            // the checked tags.
            if (Algorithms.EqualSets<string>((GetSelectedTypes() ?? new string[0]), GetCheckedTypeTags()))
            {
                return;
            }
            SetSelectedTypes(GetCheckedTypeTags());
            // The handler is copied to a local first, so a concurrent unsubscribe cannot set it to
            // null between the check and the call.
            EventHandler handler = selectionChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCancelRequested(object sender, EventArgs e)
        {
            this.ClosePopup();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOkRequested(object sender, EventArgs e)
        {
            // The popup is closed first and the selection is applied afterwards. If closing
            // already applied the checks, this call finds the sets equal and raises no second
            // event.
            this.ClosePopup();
            ApplySelection();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetSelectedTypes()
        {
            return popupControl.GetSelectedTypes();
        }

        [Browsable(true)]
        public event EventHandler SelectionChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler handler;
                EventHandler current = selectionChanged;
                // This is a lock-free update. If another thread changes the field between the read
                // and the exchange, CompareExchange returns the new value, and the loop retries
                // with it.
                do
                {
                    handler = current;
                    EventHandler handler3 = (EventHandler) Delegate.Combine(handler, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref selectionChanged, handler3, handler);
                }
                while (current != handler);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler handler;
                EventHandler current = selectionChanged;
                do
                {
                    handler = current;
                    EventHandler handler3 = (EventHandler) Delegate.Remove(handler, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref selectionChanged, handler3, handler);
                }
                while (current != handler);
            }
        }
    }
}
