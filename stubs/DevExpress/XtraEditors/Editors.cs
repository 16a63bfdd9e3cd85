// Stand-in for the DevExpress XtraEditors controls that the parts use, built on WinForms controls:
// called members only.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines
	{
		Combo,
		Down,
		Right,
		Glyph
	}

	public enum BorderStyles
	{
		Default,
		NoBorder
	}

	/// <summary>
	/// DisableTextEditor: the text is shown but can't be typed; HideTextEditor: no text box is shown.
	/// </summary>
	public enum TextEditStyles
	{
		Standard,
		DisableTextEditor,
		HideTextEditor
	}

	public enum CheckStyles
	{
		Standard,
		UserDefined
	}

	/// <summary>
	/// A button of an editor. PopupContainerEdit draws every one as a drop-down button; LookUpEdit
	/// draws each by its Kind (Glyph: its Image, else its caption) and shows its ToolTip.
	/// </summary>
	public class EditorButton
	{
		private ButtonPredefines kind;
		private Image image;
		private string toolTip;

		public EditorButton(ButtonPredefines kind)
		{
			this.kind = kind;
			Enabled = Visible = true;
			Shortcut = new KeyShortcut(Keys.None);
		}

		/// <summary>
		/// The designer's full form. The buttons are all at the right of the editor, the image where
		/// the kind puts it, and drawn with the editor's look, so isLeft, imageLocation, appearance,
		/// tag, superTip and enableImageTransparency are not kept.
		/// </summary>
		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut,
			AppearanceObject appearance, string toolTip, object tag, object superTip, bool enableImageTransparency)
		{
			this.kind = kind;
			this.image = image;
			this.toolTip = toolTip;
			Caption = caption;
			Width = width;
			Enabled = enabled;
			Visible = visible;
			Shortcut = shortcut ?? new KeyShortcut(Keys.None);
		}

		internal EditorButtonCollection Collection { get; set; }
		internal string Caption { get; private set; }

		/// <summary>
		/// The width; 0 or less: as wide as the image (or a drop-down arrow) needs.
		/// </summary>
		internal int Width { get; private set; }

		internal bool Enabled { get; private set; }
		internal bool Visible { get; private set; }

		/// <summary>
		/// The key that clicks the button while the editor has the focus.
		/// </summary>
		internal KeyShortcut Shortcut { get; private set; }

		public ButtonPredefines Kind
		{
			get { return kind; }
			set
			{
				kind = value;
				Collection?.OnChanged();
			}
		}

		public Image Image
		{
			get { return image; }
			set
			{
				image = value;
				Collection?.OnChanged();
			}
		}

		public string ToolTip
		{
			get { return toolTip; }
			set
			{
				toolTip = value;
				Collection?.OnChanged();
			}
		}

		/// <summary>
		/// Whether pressing the button opens the editor's popup.
		/// </summary>
		internal bool IsDropDown
		{
			get { return kind == ButtonPredefines.Combo || kind == ButtonPredefines.Down; }
		}
	}

	public class EditorButtonCollection : CollectionBase
	{
		internal event EventHandler Changed;

		public EditorButton this[int index]
		{
			get { return (EditorButton)List[index]; }
		}

		internal void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}

		public int Add(EditorButton button)
		{
			return List.Add(button);
		}

		public void AddRange(EditorButton[] buttons)
		{
			foreach (EditorButton button in buttons)
				List.Add(button);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((EditorButton)value).Collection = this;
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((EditorButton)value).Collection = null;
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnClearComplete()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// The items of a combo box; each change is made to the list that shows them (ShownItems) too,
	/// through ShownItemsChanger when the combo box gives one.
	/// </summary>
	public class ComboBoxItemCollection : CollectionBase
	{
		internal IList ShownItems { get; set; }
		internal Action<Action> ShownItemsChanger { get; set; }

		public int Add(object item)
		{
			return List.Add(item);
		}

		public void AddRange(object[] items)
		{
			foreach (object item in items)
				List.Add(item);
		}

		/// <summary>
		/// The place of the item; -1 when it is none of them.
		/// </summary>
		public int IndexOf(object item)
		{
			return List.IndexOf(item);
		}

		public object this[int index]
		{
			get { return List[index]; }
		}

		private void ChangeShown(Action change)
		{
			if (ShownItems == null)
				return;
			if (ShownItemsChanger != null)
				ShownItemsChanger(change);
			else
				change();
		}

		protected override void OnInsertComplete(int index, object value)
		{
			ChangeShown(() => ShownItems.Insert(index, value));
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			ChangeShown(() => ShownItems.RemoveAt(index));
		}

		protected override void OnClearComplete()
		{
			ChangeShown(() => ShownItems.Clear());
		}
	}

	public class ImageComboBoxItem
	{
		public ImageComboBoxItem(string description, object value, int imageIndex)
		{
			Description = description;
			Value = value;
			ImageIndex = imageIndex;
		}

		public string Description { get; set; }
		public object Value { get; set; }
		public int ImageIndex { get; set; }
	}

	public class ImageComboBoxItemCollection : CollectionBase
	{
		public int Add(ImageComboBoxItem item)
		{
			return List.Add(item);
		}
	}

	public class ChangingEventArgs : CancelEventArgs
	{
	}

	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
}

namespace DevExpress.XtraEditors.ViewInfo
{
	public enum CalcButtonType
	{
		Custom,
		None,
		RadioGroup
	}

	/// <summary>
	/// What an editor paints in one place; Tag says where (a grid's GridCellInfo).
	/// </summary>
	public class BaseEditViewInfo
	{
		public BaseEditViewInfo(object tag)
		{
			Tag = tag;
		}

		public object Tag { get; set; }
	}
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>
	/// The settings of an editor: of the control it belongs to (OwnerEdit), or of the cells of a grid
	/// column that shows its values with it.
	/// </summary>
	public class RepositoryItem : ISupportInitialize
	{
		private readonly AppearanceObject appearance = new AppearanceObject();
		private bool autoWidth;
		private Control ownerEdit;

		public RepositoryItem()
		{
			appearance.Changed += (sender, e) =>
			{
				if (ownerEdit != null && appearance.Font != null)
					ownerEdit.Font = appearance.Font;
			};
		}

		public event EventHandler EditValueChanged;

		/// <summary>
		/// Raised when a setting that the grid columns showing their cells with the editor use
		/// changes.
		/// </summary>
		internal event EventHandler PropertiesChanged;

		public BorderStyles BorderStyle { get; set; }
		public string Name { get; set; }

		public bool AutoWidth
		{
			get { return autoWidth; }
			set
			{
				autoWidth = value;
				if (ownerEdit != null)
					ownerEdit.AutoSize = value;
			}
		}

		public AppearanceObject Appearance
		{
			get { return appearance; }
		}

		internal Control OwnerEdit
		{
			get { return ownerEdit; }
			set { ownerEdit = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		internal void RaiseEditValueChanged(object sender)
		{
			EditValueChanged?.Invoke(sender, EventArgs.Empty);
		}

		internal void RaisePropertiesChanged()
		{
			PropertiesChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// The text a grid cell shows, and is searched by, for the value.
		/// </summary>
		protected internal virtual string GetDisplayText(object value)
		{
			return value == null || value is DBNull ? string.Empty : Convert.ToString(value);
		}

		/// <summary>
		/// The width a grid cell needs to show the value whole.
		/// </summary>
		protected internal virtual int CalcCellWidth(object value, Font font, BaseEditViewInfo viewInfo)
		{
			return TextRenderer.MeasureText(GetDisplayText(value), font).Width;
		}

		/// <summary>
		/// Paints a grid cell that shows the value; an editor that does sets e.Handled, else the grid
		/// paints the display text.
		/// </summary>
		protected internal virtual void PaintCell(DataGridViewCellPaintingEventArgs e, object value, BaseEditViewInfo viewInfo)
		{
		}

		/// <summary>
		/// The width of an icon (none: null) followed by the text.
		/// </summary>
		protected static int CalcIconAndTextWidth(Image icon, string text, Font font)
		{
			int width = text.Length > 0 ? TextRenderer.MeasureText(text, font).Width : 0;
			return icon == null ? width : icon.Width + (text.Length > 0 ? 3 + width : 0);
		}

		/// <summary>
		/// Paints a grid cell as an icon (none: null) followed by the text, the two in the middle of
		/// the cell when centered, else at its left.
		/// </summary>
		protected static void PaintIconAndText(DataGridViewCellPaintingEventArgs e, Image icon, string text, bool centered)
		{
			e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
			Rectangle bounds = Rectangle.Inflate(e.CellBounds, -2, 0);
			int x = centered ? bounds.X + (bounds.Width - CalcIconAndTextWidth(icon, text, e.CellStyle.Font)) / 2 : bounds.X;
			if (icon != null)
			{
				e.Graphics.DrawImage(icon, x, bounds.Y + (bounds.Height - icon.Height) / 2, icon.Width, icon.Height);
				x += icon.Width + 3;
			}
			bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
			TextRenderer.DrawText(e.Graphics, text, e.CellStyle.Font, new Rectangle(x, bounds.Y, Math.Max(0, bounds.Right - x), bounds.Height), selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor,
				TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			e.Handled = true;
		}
	}

	public class RepositoryItemCheckEdit : RepositoryItem
	{
		private string caption = string.Empty;
		private bool allowGrayed;
		private DefaultBoolean allowHtmlDraw = DefaultBoolean.Default;
		private CheckStyles checkStyle;
		private Image pictureUnchecked;
		private HorzAlignment glyphAlignment;

		public string Caption
		{
			get { return OwnerEdit != null ? OwnerEdit.Text : caption; }
			set
			{
				caption = value;
				if (OwnerEdit != null)
					OwnerEdit.Text = value;
			}
		}

		/// <summary>
		/// Whether a click can also make the box grayed (indeterminate).
		/// </summary>
		public bool AllowGrayed
		{
			get { return allowGrayed; }
			set
			{
				allowGrayed = value;
				if (OwnerEdit is CheckBox)
					((CheckBox)OwnerEdit).ThreeState = value;
			}
		}

		/// <summary>
		/// True: the caption's &lt;b&gt; and &lt;i&gt; tags are drawn as bold and italic.
		/// </summary>
		public DefaultBoolean AllowHtmlDraw
		{
			get { return allowHtmlDraw; }
			set
			{
				allowHtmlDraw = value;
				OwnerEdit?.Invalidate();
			}
		}

		/// <summary>
		/// UserDefined: the box is drawn as the picture of its state (none given: nothing).
		/// </summary>
		public CheckStyles CheckStyle
		{
			get { return checkStyle; }
			set
			{
				checkStyle = value;
				OwnerEdit?.Invalidate();
			}
		}

		public Image PictureUnchecked
		{
			get { return pictureUnchecked; }
			set
			{
				pictureUnchecked = value;
				OwnerEdit?.Invalidate();
			}
		}

		/// <summary>
		/// Where a grid cell shows the check box: Near at its left, else (Default, Center) in its
		/// middle.
		/// </summary>
		public HorzAlignment GlyphAlignment
		{
			get { return glyphAlignment; }
			set
			{
				glyphAlignment = value;
				RaisePropertiesChanged();
			}
		}

		protected internal override string GetDisplayText(object value)
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// The settings of a combo box: its items, and whether a text can be typed (TextEditStyle
	/// Standard, the default) or only an item chosen. The combo box draws its own drop-down button,
	/// so the Buttons are only kept.
	/// </summary>
	public class RepositoryItemComboBox : RepositoryItem
	{
		private readonly EditorButtonCollection buttons = new EditorButtonCollection();
		private readonly ComboBoxItemCollection items = new ComboBoxItemCollection();
		private TextEditStyles textEditStyle;

		public TextEditStyles TextEditStyle
		{
			get { return textEditStyle; }
			set
			{
				textEditStyle = value;
				(OwnerEdit as ComboBoxEdit)?.ApplyTextEditStyle();
			}
		}

		public EditorButtonCollection Buttons
		{
			get { return buttons; }
		}

		public ComboBoxItemCollection Items
		{
			get { return items; }
		}
	}

	/// <summary>
	/// Shows each value as the image (and description) of the item with that value.
	/// </summary>
	public class RepositoryItemImageComboBox : RepositoryItem
	{
		private readonly ImageComboBoxItemCollection items = new ImageComboBoxItemCollection();

		public HorzAlignment GlyphAlignment { get; set; }
		public ImageList SmallImages { get; set; }

		public ImageComboBoxItemCollection Items
		{
			get { return items; }
		}

		private ImageComboBoxItem Find(object value)
		{
			foreach (ImageComboBoxItem item in items)
				if (Equals(item.Value, value) || ((item.Value is Enum || value is Enum) && item.Value is IConvertible && value is IConvertible && !(item.Value is string || value is string)
					&& Convert.ToInt64(item.Value) == Convert.ToInt64(value)))
					return item;
			return null;
		}

		private Image GetImage(object value)
		{
			ImageComboBoxItem item = Find(value);
			return item == null ? null : ImageCollection.GetImageListImage(SmallImages, item.ImageIndex);
		}

		protected internal override string GetDisplayText(object value)
		{
			ImageComboBoxItem item = Find(value);
			return item != null ? item.Description ?? string.Empty : base.GetDisplayText(value);
		}

		protected internal override int CalcCellWidth(object value, Font font, BaseEditViewInfo viewInfo)
		{
			return CalcIconAndTextWidth(GetImage(value), GetDisplayText(value), font);
		}

		protected internal override void PaintCell(DataGridViewCellPaintingEventArgs e, object value, BaseEditViewInfo viewInfo)
		{
			PaintIconAndText(e, GetImage(value), GetDisplayText(value), GlyphAlignment == HorzAlignment.Center);
		}
	}
}

namespace DevExpress.XtraEditors
{
	using DevExpress.XtraEditors.Repository;

	/// <summary>
	/// A check box. While it is being initialized (BeginInit) its changes raise no events; a change
	/// that EditValueChanging cancels is not made. With HTML drawing or a user-defined check style
	/// it paints itself.
	/// </summary>
	public class CheckEdit : CheckBox, ISupportInitialize
	{
		private readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();
		private int initCount;

		public CheckEdit()
		{
			properties.OwnerEdit = this;
		}

		public event ChangingEventHandler EditValueChanging;

		public RepositoryItemCheckEdit Properties
		{
			get { return properties; }
		}

		public new CheckState CheckState
		{
			get { return base.CheckState; }
			set
			{
				if (value != base.CheckState && CanChange())
					base.CheckState = value;
			}
		}

		public new bool Checked
		{
			get { return base.Checked; }
			set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		}

		private bool OwnerDraws
		{
			get { return properties.AllowHtmlDraw == DefaultBoolean.True || properties.CheckStyle == CheckStyles.UserDefined; }
		}

		public void BeginInit()
		{
			initCount++;
		}

		public void EndInit()
		{
			if (initCount > 0)
				initCount--;
		}

		private bool CanChange()
		{
			if (initCount > 0 || EditValueChanging == null)
				return true;
			ChangingEventArgs e = new ChangingEventArgs();
			EditValueChanging(this, e);
			return !e.Cancel;
		}

		protected override void OnClick(EventArgs e)
		{
			if (AutoCheck && !CanChange())
				return;
			base.OnClick(e);
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			if (initCount == 0)
				base.OnCheckedChanged(e);
		}

		protected override void OnCheckStateChanged(EventArgs e)
		{
			Invalidate();
			if (initCount == 0)
				base.OnCheckStateChanged(e);
		}

		public Size CalcBestSize()
		{
			return GetPreferredSize(Size.Empty);
		}

		private Image UserPicture()
		{
			return base.CheckState == CheckState.Unchecked ? properties.PictureUnchecked : null;
		}

		private int GlyphWidth()
		{
			if (properties.CheckStyle != CheckStyles.UserDefined)
				return 13;
			Image picture = UserPicture();
			return picture == null ? 0 : picture.Width;
		}

		private Size TextSize()
		{
			return properties.AllowHtmlDraw == DefaultBoolean.True ? HtmlText.Measure(Text, Font) : TextRenderer.MeasureText(Text, Font);
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			if (!OwnerDraws)
				return base.GetPreferredSize(proposedSize);
			Size text = TextSize();
			return new Size(GlyphWidth() + 4 + text.Width + Padding.Horizontal + 2, Math.Max(13, text.Height) + Padding.Vertical + 4);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (!OwnerDraws)
			{
				base.OnPaint(e);
				return;
			}
			if (BackColor.A < 255)
				ButtonRenderer.DrawParentBackground(e.Graphics, ClientRectangle, this);
			else
				using (Brush brush = new SolidBrush(BackColor))
					e.Graphics.FillRectangle(brush, ClientRectangle);
			int x = Padding.Left;
			if (properties.CheckStyle == CheckStyles.UserDefined)
			{
				Image picture = UserPicture();
				if (picture != null)
					e.Graphics.DrawImage(picture, x, (Height - picture.Height) / 2, picture.Width, picture.Height);
			}
			else
			{
				CheckBoxState state = base.CheckState == CheckState.Checked ? (Enabled ? CheckBoxState.CheckedNormal : CheckBoxState.CheckedDisabled)
					: base.CheckState == CheckState.Indeterminate ? (Enabled ? CheckBoxState.MixedNormal : CheckBoxState.MixedDisabled)
					: Enabled ? CheckBoxState.UncheckedNormal : CheckBoxState.UncheckedDisabled;
				CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(x, (Height - 13) / 2), state);
			}
			x += GlyphWidth() + 4;
			Color color = Enabled ? ForeColor : SystemColors.GrayText;
			Size text = TextSize();
			Point location = new Point(x, (Height - text.Height) / 2);
			if (properties.AllowHtmlDraw == DefaultBoolean.True)
				HtmlText.Draw(e.Graphics, Text, Font, color, location);
			else
				TextRenderer.DrawText(e.Graphics, Text, Font, location, color);
			if (Focused && ShowFocusCues)
				ControlPaint.DrawFocusRectangle(e.Graphics, new Rectangle(location, text));
		}
	}

	/// <summary>
	/// A one-line text box.
	/// </summary>
	public class TextEdit : TextBox
	{
	}

	/// <summary>
	/// A combo box of the Properties' items. With TextEditStyle Standard (the default) any text can
	/// be typed or set; with DisableTextEditor or HideTextEditor only an item can be chosen. A Text
	/// set that is an item's text selects that item; one that is none clears the selection and stays
	/// the Text (while the text editor is disabled it is not shown). A change of the items keeps the
	/// Text. A SelectedIndex outside the items clears the selection. QueryPopUp is raised before the
	/// list drops down: its handler may fill the items, or cancel. EditValue is the selected item.
	/// </summary>
	public class ComboBoxEdit : ComboBox, ISupportInitialize
	{
		private readonly RepositoryItemComboBox properties = new RepositoryItemComboBox();
		private string keptText = string.Empty;
		private string shownText;
		private int changing;

		public ComboBoxEdit()
		{
			properties.OwnerEdit = this;
			properties.Items.ShownItems = Items;
			properties.Items.ShownItemsChanger = ChangeItems;
			ApplyTextEditStyle();
		}

		public event EventHandler EditValueChanged;
		public event CancelEventHandler QueryPopUp;

		public RepositoryItemComboBox Properties
		{
			get { return properties; }
		}

		public object EditValue
		{
			get { return SelectedItem; }
			set
			{
				if (value == null)
					SelectedIndex = -1;
				else
					SelectedItem = value;
			}
		}

		public BarManager MenuManager { get; set; }

		public void BeginInit() { }

		public void EndInit() { }

		public ToolTipController ToolTipController
		{
			get { return ToolTipController.Get(this); }
			set { ToolTipController.Set(this, value); }
		}

		private bool TextEditorDisabled
		{
			get { return DropDownStyle == ComboBoxStyle.DropDownList; }
		}

		/// <summary>
		/// The selected item's text, else the text typed or set. While the items or the selection
		/// change, the text they are changed to.
		/// </summary>
		public override string Text
		{
			get
			{
				if (changing > 0)
					return shownText;
				return TextEditorDisabled && base.SelectedIndex < 0 ? keptText : base.Text;
			}
			set
			{
				string text = value ?? string.Empty;
				int index = IndexOfText(text);
				Change(text, () =>
				{
					if (index >= 0)
					{
						if (base.SelectedIndex != index)
							base.SelectedIndex = index;
						if (!TextEditorDisabled && base.Text != text)
							base.Text = text;
						return;
					}
					if (base.SelectedIndex != -1)
						base.SelectedIndex = -1;
					SetFreeText(text);
				});
			}
		}

		public override int SelectedIndex
		{
			get { return base.SelectedIndex; }
			set
			{
				int index = value >= 0 && value < Items.Count ? value : -1;
				if (changing > 0)
				{
					base.SelectedIndex = index;
					return;
				}
				Change(index >= 0 ? GetItemText(Items[index]) : string.Empty, () =>
				{
					if (base.SelectedIndex != index)
						base.SelectedIndex = index;
					if (index < 0)
						SetFreeText(string.Empty);
				});
			}
		}

		private int IndexOfText(string text)
		{
			for (int index = 0; index < Items.Count; index++)
				if (GetItemText(Items[index]) == text)
					return index;
			return -1;
		}

		/// <summary>
		/// Makes the text (of no item) the Text.
		/// </summary>
		private void SetFreeText(string text)
		{
			if (TextEditorDisabled)
				keptText = text;
			else if (base.Text != text)
				base.Text = text;
		}

		/// <summary>
		/// Makes a change of the items or the selection that ends with the text as the Text; while
		/// it is made, the Text is that text and no TextChanged is raised, after it one is raised if
		/// the Text is another than before.
		/// </summary>
		private void Change(string text, Action change)
		{
			string before = Text;
			string outer = shownText;
			changing++;
			shownText = text;
			try
			{
				change();
			}
			finally
			{
				changing--;
				shownText = outer;
			}
			if (changing == 0 && Text != before)
				OnTextChanged(EventArgs.Empty);
		}

		private void ChangeItems(Action change)
		{
			string text = Text;
			Change(text, () =>
			{
				change();
				if (base.SelectedIndex < 0)
					SetFreeText(text);
			});
		}

		internal void ApplyTextEditStyle()
		{
			ComboBoxStyle style = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			if (DropDownStyle == style)
				return;
			string text = Text;
			int index = base.SelectedIndex;
			Change(text, () =>
			{
				DropDownStyle = style;
				if (base.SelectedIndex != index)
					base.SelectedIndex = index;
				if (index < 0)
					SetFreeText(text);
			});
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (changing == 0)
				base.OnTextChanged(e);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises QueryPopUp first; when its handler cancels, the list is closed again.
		/// </summary>
		protected override void OnDropDown(EventArgs e)
		{
			CancelEventArgs args = new CancelEventArgs();
			QueryPopUp?.Invoke(this, args);
			if (args.Cancel)
			{
				BeginInvoke(new MethodInvoker(() => DroppedDown = false));
				return;
			}
			base.OnDropDown(e);
		}

		/// <summary>
		/// The size that shows the whole text beside the drop-down button.
		/// </summary>
		public Size CalcBestSize()
		{
			return new Size(TextRenderer.MeasureText(Text, Font).Width + SystemInformation.VerticalScrollBarWidth + 8, Height);
		}
	}
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
	/// <summary>
	/// Shows validation errors beside editors.
	/// </summary>
	public class DXErrorProvider : ErrorProvider
	{
	}
}
