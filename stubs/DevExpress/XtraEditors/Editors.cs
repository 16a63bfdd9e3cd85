// Stand-in for the DevExpress XtraEditors controls that the parts use, built on WinForms controls:
// called members only.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines
	{
		Combo,
		Ellipsis
	}

	public enum BorderStyles
	{
		Default,
		NoBorder
	}

	public enum TextEditStyles
	{
		Standard,
		DisableTextEditor
	}

	public class EditorButton
	{
		public EditorButton(ButtonPredefines kind)
		{
			Kind = kind;
		}

		public ButtonPredefines Kind { get; private set; }
	}

	public class EditorButtonCollection : CollectionBase
	{
		public void AddRange(EditorButton[] buttons)
		{
			foreach (EditorButton button in buttons)
				List.Add(button);
		}
	}

	public class ComboBoxItemCollection : CollectionBase
	{
		internal event EventHandler Changed;

		public int Add(object item)
		{
			int index = List.Add(item);
			Changed?.Invoke(this, EventArgs.Empty);
			return index;
		}

		public object this[int index]
		{
			get { return List[index]; }
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>
	/// The settings of an editor.
	/// </summary>
	public class RepositoryItem : ISupportInitialize
	{
		public BorderStyles BorderStyle { get; set; }
		public bool AutoWidth { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class RepositoryItemCheckEdit : RepositoryItem
	{
	}

	public class RepositoryItemComboBox : RepositoryItem
	{
		private readonly EditorButtonCollection buttons = new EditorButtonCollection();
		private readonly ComboBoxItemCollection items = new ComboBoxItemCollection();

		public TextEditStyles TextEditStyle { get; set; }

		public EditorButtonCollection Buttons
		{
			get { return buttons; }
		}

		public ComboBoxItemCollection Items
		{
			get { return items; }
		}
	}
}

namespace DevExpress.XtraEditors
{
	using DevExpress.XtraEditors.Repository;

	public class CheckEdit : CheckBox
	{
		private readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();

		public RepositoryItemCheckEdit Properties
		{
			get { return properties; }
		}
	}

	public class TextEdit : TextBox
	{
	}

	/// <summary>
	/// A drop-down list whose items are the Properties' items.
	/// </summary>
	public class ComboBoxEdit : ComboBox
	{
		private readonly RepositoryItemComboBox properties = new RepositoryItemComboBox();

		public ComboBoxEdit()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			properties.Items.Changed += (s, e) =>
			{
				Items.Clear();
				foreach (object item in properties.Items)
					Items.Add(item);
			};
		}

		public RepositoryItemComboBox Properties
		{
			get { return properties; }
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
