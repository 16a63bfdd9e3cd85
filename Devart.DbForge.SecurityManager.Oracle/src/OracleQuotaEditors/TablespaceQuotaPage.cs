/*
 * Edits an Oracle user's storage quota on each tablespace. LoadToControlsInternal fills a
 * read-only grid with one row per tablespace of the security object, and each row holds a
 * TablespaceQuota. Focusing a row loads that quota into the quota-kind, value and unit editors.
 * Edits to those editors convert the input to bytes and write it straight into the focused
 * TablespaceQuota. They then redraw the grid through QuotaFormatter and set WasChanged, whose
 * setter adds the quota to the user's collection if it is not there yet.
 */
namespace OracleQuotaEditors
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;

	using Devart.Shell;
	using Devart.DbForge.DbObjects;
	using Devart.DbForge.DbObjects.Oracle;
	using Devart.DbForge.Security;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.Utils;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Views.Base;
	using Devart.DbForge.Oracle;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;

	using System.ComponentModel;


	internal class TablespaceQuotaPage : SecurityEditorPage 
	{
		private Container components = null;
		private DataTable dtQuotas;
		/// <summary>
		/// The quota of the focused grid row. Handlers change this object in place, and it is the
		/// same object the grid row holds, and the user too once it has been changed.
		/// </summary>
		private TablespaceQuota privQuota;
		private GridControl dgQuotas;
		private GridView dgQuotasView;
		private LabelControl lbQuota;
		private ComboBoxEdit cbQuota;
		private LabelControl lbQuotaValue;
		private LabelControl lbUnit;
		private TextEdit edValue;
		private ComboBoxEdit cbUnit;
		private GroupControl gbTablespace;
		private DataColumn colName;
		private DataColumn colQuota;
		/// <summary>
		/// Set while cbQuota's handler writes edValue.Text, so that edValue_TextChanged does not
		/// parse that text again. For Unlimited the text is cleared and must not be converted.
		/// </summary>
		private bool changeQuotaInCode;
		/// <summary>
		/// The number part of the last loaded quota, in its own unit. It is put back into edValue
		/// when the user switches back to an explicit value.
		/// </summary>
		private decimal valueOfQuota;
		private string pageTitle = string.Empty;

		private static string ColumnName = "Tablespace";
		private static string ColumnQuota = "Quota";

		/// <summary>
		/// Display format for the grid's quota column. Cells that are not quotas show as empty, and
		/// None and Unlimited show their captions. Other values show the number from
		/// QuotaToParameters with a KB or MB suffix, or no suffix for bytes.
		/// </summary>
		public class QuotaFormatter : IFormatProvider, ICustomFormatter
		{
			public object GetFormat(Type formatType)
			{
				// Determine whether custom formatting object is requested.
				if(formatType == typeof(ICustomFormatter)) 
					return this;
				else 
					return null;
			}

			public string Format(string fmt, object arg, IFormatProvider formatProvider)
			{
				// to object
				TablespaceQuota quota = arg as TablespaceQuota;
				if (quota == null)
					return string.Empty;

				QuotaValue value;
				QuotaUnits unit;
				decimal quo;

				OracleUser.QuotaToParameters (quota.Quota, out unit, out value, out quo);
                if (value == QuotaValue.Unlimited)
					return OracleSR.QuotaUnlimites;
				else if (value == QuotaValue.None)
					return OracleSR.QuotaNone;

				string s = string.Empty;
				if (unit == QuotaUnits.Kb)
					s = " " + GlossaryRes.UnitsKBytes;
				else if (unit == QuotaUnits.Mb)
					s = " " + GlossaryRes.UnitsMBytes;

				return quo.ToString() + s;
			}
		}


		#region " Constructors "

		public TablespaceQuotaPage()
		{
			InitializeComponent();
			ApplyResources();

			colName.ColumnName = ColumnName;
			colQuota.ColumnName = ColumnQuota;

			// Captured after ApplyResources, so it is the localized base caption. CurrentQuota
			// appends the tablespace name to it, and SetControlsState restores it.
			pageTitle = gbTablespace.Text;

			// Runs SetControlsState with no quota, which disables the editors. The short-circuit
			// there keeps LocalObject, which is not yet set, from being read.
			CurrentQuota = null;

			// Item order matters. The handlers treat index 0 as None (quota 0), 1 as Unlimited
			// (quota -1) and 2 as an explicit value, and CurrentQuota selects an item by casting
			// QuotaValue to int.
			cbQuota.Properties.Items.Add(OracleSR.QuotaNone);
			cbQuota.Properties.Items.Add(OracleSR.QuotaUnlimites);
			cbQuota.Properties.Items.Add(OracleSR.QuotaValue);
		
			// ConvertToBytes reads indexes 0, 1 and 2 as bytes, KB and MB.
			cbUnit.Properties.Items.Add(GlossaryRes.UnitsBytes);
			cbUnit.Properties.Items.Add(GlossaryRes.UnitsKBytes);
			cbUnit.Properties.Items.Add(GlossaryRes.UnitsMBytes);
		}

		#endregion // Constructors

		#region " Props "

		public override string Id
		{
			get { return "PageTablespaceQuota"; }
		}

		#endregion // Props

		#region " IDisposable "

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion // IDisposable

		#region " Protected methods "

		protected override bool WasChanged
		{
			set
			{
				base.WasChanged = value;
				// A row with no user quota holds a new TablespaceQuota, and the first change adds
				// it to the user. The indexer check keeps an existing quota from being added
				// twice.
				if(wasChanged && null != privQuota && null != LocalObject)
				{
					OracleUser user = (OracleUser)LocalObject;
                    if (user.TablespaceQuotas[privQuota.Tablespace] == null)
                        user.TablespaceQuotas.Add(privQuota);
				}
			}
		}

		#endregion // Protected methods


		#region " Privates "

		private TablespaceQuota CurrentQuota
		{
			get { return privQuota; }
			set
			{
				privQuota = value;
				if(null != privQuota)
				{
					// The loading guard makes the SelectedIndexChanged and TextChanged handlers
					// ignore the control updates below.
					BeginLoading();
					QuotaValue quotaValue;
					QuotaUnits quotaUnits;
					decimal quo;
					OracleUser.QuotaToParameters(privQuota.Quota, out quotaUnits,out quotaValue, out quo);
					string title = this.pageTitle + " " + privQuota.Tablespace;
					if(gbTablespace.Text != title)
						gbTablespace.Text = title;
					cbQuota.SelectedIndex = (int)quotaValue;
					cbUnit.SelectedIndex = (int)quotaUnits;
					valueOfQuota = quo;
					// Unlimited shows no number. Other kinds show the number in the unit selected
					// above.
					edValue.Text = (quotaValue == QuotaValue.Unlimited) ? string.Empty : quo.ToString();
					EndLoading();
				}
				SetControlsState();
			}
		}

		protected override void LoadToControlsInternal(DbObject obj)
		{
			if(!(obj is OracleUser))
				return;
			// The grid is bound and its columns are built only on the first load, while
			// LocalObject is still unset.
			if(null == LocalObject)
				SetGridSource();
			base.LoadToControlsInternal (obj);
			// A public user's quotas are shown but cannot be edited.
			bool enabled = !((OracleUser) obj).IsPublic;
			dgQuotas.Enabled = lbQuota.Enabled = cbQuota.Enabled = gbTablespace.Enabled = lbQuotaValue.Enabled = 
				lbUnit.Enabled = cbUnit.Enabled = edValue.Enabled = enabled;
			ICollection<string> tablespaces = ((OracleSecurity) Hierarchy.GetProperty("SecurityObject")).Tablespaces;

			// Two passes. The first adds one zero-quota row per tablespace. The second replaces
			// each row's quota with the user's own TablespaceQuota object where one exists, so
			// that edits reach the user directly.
			dtQuotas.Clear();
			foreach(string s in tablespaces)
			{
				DataRow row = dtQuotas.NewRow();
				row.ItemArray = GetRowArray(new TablespaceQuota(s, 0));
				dtQuotas.Rows.Add(row);
			}
			for(int i = 0; i < dtQuotas.Rows.Count; i++)
			{
				TablespaceQuota quota = (TablespaceQuota)dtQuotas.Rows[i][ColumnQuota];
				TablespaceQuota userQuota = ((OracleUser) obj).TablespaceQuotas[quota.Tablespace];
				if(null != userQuota)
					dtQuotas.Rows[i][ColumnQuota] = userQuota;
				else
				{
					quota.Quota = 0;
					dtQuotas.Rows[i][ColumnQuota] = quota;
				}
			}
			dtQuotas.AcceptChanges();

			dgQuotas.RefreshDataSource();
			// Brings the editors in line with whichever row is focused after the reload.
			FocusedRowChanged();
		}

        private void SetGridSource()
		{
			this.dgQuotas.DataSource = this.dtQuotas;
			this.dgQuotasView.OptionsBehavior.Editable = false;
			this.dgQuotasView.PopulateColumns(this.dtQuotas);
			for(int i = 0; i < this.dgQuotasView.Columns.Count; i++)
			{
				this.dgQuotasView.Columns[i].OptionsColumn.AllowFocus = false;
				this.dgQuotasView.Columns[i].OptionsColumn.AllowMove = false;
				this.dgQuotasView.Columns[i].OptionsColumn.AllowSort = DefaultBoolean.False;
				this.dgQuotasView.Columns[i].OptionsFilter.AllowFilter = false;
				this.dgQuotasView.Columns[i].OptionsColumn.AllowEdit = false;
			}
			// Cells hold TablespaceQuota objects, so the formatter supplies their display text.
			this.dgQuotasView.Columns[ColumnQuota].DisplayFormat.Format = new QuotaFormatter();
		}

		private object[] GetRowArray(TablespaceQuota value)
		{
			return new object[]{value.Tablespace, value};
		}

		private void SetControlsState()
		{
			bool enabled = CurrentQuota != null && !((OracleUser)LocalObject).IsPublic;
			cbQuota.Enabled = enabled;
			// Value and unit can be edited only when the explicit-value item (index 2) is
			// selected.
			edValue.Enabled = enabled && cbQuota.SelectedIndex == 2;
			cbUnit.Enabled = enabled && cbQuota.SelectedIndex == 2;
			if(!enabled && gbTablespace.Text != pageTitle)
				gbTablespace.Text = pageTitle;
		}

		private void FocusedRowChanged()
		{
			DataRow row = dgQuotasView.GetDataRow(dgQuotasView.FocusedRowHandle);
			CurrentQuota = row == null ? null : row[ColumnQuota] as TablespaceQuota;
		}

		private void InitializeComponent()
		{
			this.dgQuotas = new GridControl();
			this.dgQuotasView = new GridView();
			this.dtQuotas = new DataTable();
			this.colName = new DataColumn();
			this.colQuota = new DataColumn();
			this.gbTablespace = new GroupControl();
			this.lbQuota = new LabelControl();
			this.lbUnit = new LabelControl();
			this.lbQuotaValue = new LabelControl();
			this.cbQuota = new ComboBoxEdit();
			this.edValue = new TextEdit();
			this.cbUnit = new ComboBoxEdit();
			this.gbTablespace.SuspendLayout();
			((ISupportInitialize)this.dgQuotas).BeginInit();
			((ISupportInitialize)this.dgQuotasView).BeginInit();
			((ISupportInitialize)this.dtQuotas).BeginInit();
			this.SuspendLayout();
			// 
			// dgQuotas
			// 
			this.dgQuotas.EmbeddedNavigator.Name = "";
			this.dgQuotas.Location = new Point(8, 8);
			this.dgQuotas.Size = new Size(334, 384);
			this.dgQuotas.MainView = this.dgQuotasView;
			this.dgQuotas.Name = "dgQuotas";
			this.dgQuotas.TabIndex = 4;
			this.dgQuotas.ViewCollection.Add(this.dgQuotasView);
			// 
			// dgQuotasView
			// 
			this.dgQuotasView.GridControl = this.dgQuotas;
			this.dgQuotasView.Name = "dgQuotasView";
			this.dgQuotasView.OptionsView.ShowGroupPanel = false;
			this.dgQuotasView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.dgQuotasView_FocusedRowChanged);
			this.dgQuotasView.FocusRectStyle = DrawFocusRectStyle.None;
			// 
			// dtQuotas
			// 
			this.dtQuotas.Columns.AddRange(new DataColumn[] { this.colName, this.colQuota });
			this.dtQuotas.TableName = "Quotas";
			// 
			// colName
			// 
			this.colName.DataType = typeof(string);
			this.colName.DefaultValue = string.Empty;
			// 
			// colQuota
			// 
			this.colQuota.DataType = typeof(object);
			this.colQuota.DefaultValue = null;
			// 
			// gbTablespace
			// 
			this.gbTablespace.Controls.Add(this.lbQuota);
			this.gbTablespace.Controls.Add(this.lbUnit);
			this.gbTablespace.Controls.Add(this.lbQuotaValue);
			this.gbTablespace.Controls.Add(this.cbQuota);
			this.gbTablespace.Controls.Add(this.edValue);
			this.gbTablespace.Controls.Add(this.cbUnit);
			this.gbTablespace.Location = new Point(350, 8);
			this.gbTablespace.Name = "gbTablespace";
			this.gbTablespace.Size = new Size(248, 128);
			this.gbTablespace.TabIndex = 6;
			this.gbTablespace.TabStop = false;
			// 
			// lbQuota
			// 
			this.lbQuota.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			this.lbQuota.Location = new Point(16, 28);
			this.lbQuota.Name = "lbQuota";
			this.lbQuota.Size = new Size(38, 16);
			this.lbQuota.TabIndex = 0;
			// 
			// lbUnit
			// 
			this.lbUnit.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			this.lbUnit.Location = new Point(16, 92);
			this.lbUnit.Name = "lbUnit";
			this.lbUnit.Size = new Size(28, 16);
			this.lbUnit.TabIndex = 4;
			// 
			// lbQuotaValue
			// 
			this.lbQuotaValue.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			this.lbQuotaValue.Location = new Point(16, 60);
			this.lbQuotaValue.Name = "lbQuotaValue";
			this.lbQuotaValue.Size = new Size(36, 16);
			this.lbQuotaValue.TabIndex = 2;
			// 
			// cbQuota
			// 
			this.cbQuota.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbQuota.Location = new Point(96, 24);
			this.cbQuota.Name = "cbQuota";
			this.cbQuota.Size = new Size(136, 21);
			this.cbQuota.TabIndex = 1;
			this.cbQuota.SelectedIndexChanged += new EventHandler(this.cbQuota_SelectedIndexChanged);
			// 
			// edValue
			// 
			this.edValue.Location = new Point(96, 56);
			this.edValue.Name = "edValue";
			this.edValue.Size = new Size(136, 20);
			this.edValue.TabIndex = 3;
			this.edValue.Text = "";
			this.edValue.TextChanged += new EventHandler(this.edValue_TextChanged);
			// 
			// cbUnit
			// 
			this.cbUnit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.cbUnit.Location = new Point(96, 88);
			this.cbUnit.Name = "cbUnit";
			this.cbUnit.Size = new Size(136, 21);
			this.cbUnit.TabIndex = 5;
			this.cbUnit.SelectedIndexChanged += new EventHandler(this.cbUnit_SelectedIndexChanged);
			// 
			// TablespaceQuotaPage
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.dgQuotas);
			this.Controls.Add(this.gbTablespace);
			this.Name = "OracleUserQuotaEditor";
			this.Size = new Size(600, 400);
			this.Visible = true;
			this.gbTablespace.ResumeLayout(false);
			((ISupportInitialize)this.dgQuotas).EndInit();
			((ISupportInitialize)this.dgQuotasView).EndInit();
			((ISupportInitialize)this.dtQuotas).EndInit();
			this.ResumeLayout(false);
			this.colName.Caption = "Tablespace";
			this.colQuota.Caption = "Quota";
			this.gbTablespace.Text = "Tablespace";
			this.lbQuota.Text = "Quota:";
			this.lbUnit.Text = "Unit:";
			this.lbQuotaValue.Text = "Value:";
		}

		private void ApplyResources()
		{
			colName.Caption = OracleObjectEditorsRes.OracleUserQuotaEditorPage_colName_Caption;
			colQuota.Caption = OracleObjectEditorsRes.OracleUserQuotaEditorPage_colQuota_Caption;
			gbTablespace.Text = OracleObjectEditorsRes.OracleUserQuotaEditorPage_gbTablespace_Text;
			lbQuota.Text = OracleObjectEditorsRes.OracleUserQuotaEditorPage_lbQuota_Text;
			lbUnit.Text = OracleObjectEditorsRes.OracleUserQuotaEditorPage_lbUnit_Text;
			lbQuotaValue.Text = OracleObjectEditorsRes.OracleUserQuotaEditorPage_lbQuotaValue_Text;
		}

		private void dgQuotasView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			FocusedRowChanged();	
		}

		private void cbQuota_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Ignored while CurrentQuota is loading the controls, and when no row is focused.
			if(!Loading && null != privQuota)
			{
				changeQuotaInCode = true;
				switch(cbQuota.SelectedIndex)
				{
					case 0:
						edValue.Text = "0";
						privQuota.Quota = 0;
						break;
					case 1:
						edValue.Text = string.Empty;
						privQuota.Quota = -1;
						break;
					case 2:
                        // A negative remembered value is clamped to 0 before it is shown.
                        if (valueOfQuota < 0) valueOfQuota = 0;
						edValue.Text = valueOfQuota.ToString();
						privQuota.Quota = ConvertToBytes();
						break;
				}
				// The row holds the changed object itself, so RefreshDataSource makes the grid
				// redraw it with the new quota.
				dtQuotas.AcceptChanges();
				dgQuotas.RefreshDataSource();
                WasChanged = true;
				changeQuotaInCode = false;
			}
			SetControlsState();				
		}

		private void cbUnit_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(!Loading && null != privQuota)
			{
				privQuota.Quota = ConvertToBytes();
				dtQuotas.AcceptChanges();
				dgQuotas.RefreshDataSource();	
				WasChanged = true;
			}
		}

		private void edValue_TextChanged(object sender, EventArgs e)
		{
			// changeQuotaInCode skips text written by cbQuota_SelectedIndexChanged, which sets the
			// quota itself.
			if(!changeQuotaInCode && !Loading && null != privQuota)
			{
				privQuota.Quota = ConvertToBytes();
				dtQuotas.AcceptChanges();
				dgQuotas.RefreshDataSource();	
				WasChanged = true;
			}
		}

		/// <summary>
		/// Parses edValue.Text in the unit selected in cbUnit and returns bytes; a negative or zero
		/// input gives 0. Bytes round up to a multiple of 8192, so 10000 gives 16384. KB round up
		/// to a multiple of 8 KB, so 20 gives ceil(2.5) = 3 times 8192, which is 24576. MB multiply
		/// by 1048576, so 5 gives 5242880.
		/// </summary>
		private decimal ConvertToBytes()
		{
			decimal result = 0;
			
			try
			{
				privQuota.Quota = result = Convert.ToDecimal(edValue.Text);
				if (result < 0)
					result = 0;
				if (result == 0)
					return 0;
				switch(cbUnit.SelectedIndex)
				{
					case 0:	//byt
						result = (decimal)Math.Ceiling((double)result / 8192.0) * 8192;
						break;
					case 1:	//kb
						result = (decimal)Math.Ceiling((double)result / 8.0) * 8192;
						break;
					case 2:	//mb
						result = result * 1024 * 1024;
						break;
					default: break;
				}
			}
			catch
			{
				// Text that cannot be parsed is reported and treated as a quota of 0.
				ServiceManager.HandleException(this, new MessageException(ErrorsRes.InvalidValue));
				result = 0;
			}
			return result;
		}

		#endregion // Privates

	}
}
