using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Devart.Shell;

namespace Devart.DbForge.Controls
{
	/// <summary>
	/// A drop-down of the saved connections of a provider (all of them for Guid.Empty); EditValue is
	/// the connection chosen.
	/// </summary>
	public class ConnectionComboBox : ComboBoxEdit
	{
		public ConnectionComboBox()
		{
			Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		}

		public bool CanBeEmpty { get; set; }

		/// <summary>
		/// Read the connections again each time the list drops down.
		/// </summary>
		public bool ForceRefresh { get; set; }
		public bool Initialized { get; set; }
		public Guid Provider { get; set; }

		/// <summary>
		/// Not read: the list always holds the saved connections.
		/// </summary>
		public Func<IEnumerable<IDataConnection>> ObjectsGetter { get; set; }

		public void InitializeConnections()
		{
			Properties.Items.Clear();
			foreach (IDataConnection connection in Saved().Where(c => Provider == Guid.Empty || c.Provider == Provider))
				Properties.Items.Add(connection);
			Initialized = true;
		}

		private static IEnumerable<IDataConnection> Saved()
		{
			IDataConnectionService service = ServiceManager.GetService<IDataConnectionService>();
			return service == null ? Enumerable.Empty<IDataConnection>() : Enumerable.Range(0, service.Count).Select(i => service[i]);
		}

		protected override void OnDropDown(EventArgs e)
		{
			if (ForceRefresh || !Initialized)
			{
				object selected = EditValue;
				InitializeConnections();
				EditValue = selected;
			}
			base.OnDropDown(e);
		}
	}

	/// <summary>
	/// The schemas of a connection, each with a check box, in a drop-down; it shows the checked names,
	/// or AllItemsCheckedText while all are checked.
	/// </summary>
	public class CheckDatabasesComboBox : PopupContainerEdit
	{
		private readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
		private IDataConnectionSupport connectionSupport;
		private string[] initialDatabases = new string[0];

		public event EventHandler SelectedDatabasesChanged;

		public CheckDatabasesComboBox()
		{
			PopupContainerControl popup = new PopupContainerControl { Size = new System.Drawing.Size(200, 220) };
			popup.Controls.Add(list);
			Properties.PopupControl = popup;
		}

		public string AllItemsCheckedText { get; set; }

		/// <summary>
		/// The connection whose schemas (ALL_USERS) are listed.
		/// </summary>
		public IDataConnectionSupport ConnectionSupport
		{
			get { return connectionSupport; }
			set
			{
				connectionSupport = value;
				list.Items.Clear();
				if (value != null)
					list.Items.AddRange(OracleDataConnectionSupport.ReadSchemas(value).ToArray());
				Check(initialDatabases);
			}
		}

		/// <summary>
		/// The schemas checked at first.
		/// </summary>
		public string[] InitialDatabases
		{
			get { return initialDatabases; }
			set
			{
				initialDatabases = value ?? new string[0];
				Check(initialDatabases);
			}
		}

		public string[] CheckedDatabases
		{
			get { return list.CheckedItems.Cast<string>().ToArray(); }
		}

		private void Check(string[] names)
		{
			for (int i = 0; i < list.Items.Count; i++)
				list.SetItemChecked(i, names.Contains((string)list.Items[i]));
			UpdateText();
		}

		private void UpdateText()
		{
			EditValue = list.Items.Count > 0 && list.CheckedItems.Count == list.Items.Count && !string.IsNullOrEmpty(AllItemsCheckedText)
				? AllItemsCheckedText
				: string.Join("; ", CheckedDatabases);
		}

		/// <summary>
		/// The choice is taken when the drop-down closes, unless it was cancelled.
		/// </summary>
		protected override void OnPopupClosed(PopupCloseMode closeMode)
		{
			base.OnPopupClosed(closeMode);
			if (closeMode == PopupCloseMode.Cancel)
				return;
			UpdateText();
			SelectedDatabasesChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
