using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell.Common.OptionGroup;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// Asks for a whole number: the value given is shown, OK takes the one entered (Result).
	/// </summary>
	public class CustomValueEditor : Form
	{
		private readonly NumericUpDown number = new NumericUpDown { Name = "value", Minimum = 0, Maximum = int.MaxValue, Location = new Point(12, 36), Width = 200 };

		public CustomValueEditor(object value, string caption)
		{
			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ClientSize = new Size(300, 110);
			Button ok = new Button { Text = "OK", Name = "ok", DialogResult = DialogResult.OK, Location = new Point(130, 72) };
			Button cancel = new Button { Text = "Cancel", Name = "cancel", DialogResult = DialogResult.Cancel, Location = new Point(212, 72) };
			Controls.Add(new Label { Text = caption, Location = new Point(12, 12), AutoSize = true });
			Controls.Add(number);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
			number.Value = Math.Max(number.Minimum, Convert.ToDecimal(value));
		}

		/// <summary>
		/// Whether zero may be entered; without, the least is one.
		/// </summary>
		public bool AllowZeroValue
		{
			get { return number.Minimum == 0; }
			set { number.Minimum = value ? 0 : 1; }
		}

		public int Result
		{
			get { return (int)number.Value; }
		}
	}

	/// <summary>
	/// The yes/no options of a group that have a caption, each a check box with the text the group's
	/// controller gives; a double-click on one that has an editor of its own opens it.
	/// </summary>
	public class OptionGroupView : ListView
	{
		private OptionGroup group;
		private OptionGroupController controller;
		private bool filling;

		public OptionGroupView()
		{
			View = View.Details;
			CheckBoxes = true;
			FullRowSelect = true;
			MultiSelect = false;
			HideSelection = false;
			HeaderStyle = ColumnHeaderStyle.None;
			Columns.Add("Option", 440);
		}

		public OptionGroup OptionGroup
		{
			get { return group; }
			set
			{
				group = value;
				controller = OptionGroupController.Of(value);
				Items.Clear();
				foreach (string name in group.OptionNames)
				{
					System.Reflection.FieldInfo option = group.GetType().GetField(name);
					if (option != null && option.FieldType == typeof(bool) && Attribute.IsDefined(option, typeof(StringResourceAttribute)) && controller.IsVisible(null, group, name))
						Items.Add(new ListViewItem() { Name = name });
				}
				ShowValues();
			}
		}

		private void ShowValues()
		{
			filling = true;
			foreach (ListViewItem item in Items)
			{
				item.Text = controller.GetDisplayText(null, group, item.Name);
				item.Checked = (bool)group.GetValue(item.Name);
			}
			filling = false;
		}

		/// <summary>
		/// Edits the selected option with its own editor, else switches it.
		/// </summary>
		public void EditSelected()
		{
			if (SelectedItems.Count == 0)
				return;
			string name = SelectedItems[0].Name;
			if (controller.HasSpecialEditor(null, group, name))
				controller.Edit(null, group, name, null);
			else
				group.SetValue(name, !(bool)group.GetValue(name));
			ShowValues();
		}

		protected override void OnItemChecked(ItemCheckedEventArgs e)
		{
			base.OnItemChecked(e);
			if (!filling)
				group.SetValue(e.Item.Name, e.Item.Checked);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			if (SelectedItems.Count > 0 && controller.HasSpecialEditor(null, group, SelectedItems[0].Name))
				EditSelected();
		}
	}
}
