/*
 * Shows and edits the password settings of an Oracle profile through seven editable combo boxes,
 * one per profile property. The constructor builds the controls, swaps in localized label text,
 * fills the preset choices and shifts the combos for some display settings, and only then attaches
 * the TextChanged handlers. LoadToControlsInternal copies the profile's string values into the
 * combos and enables or disables them as a group. Each handler writes the combo text back to
 * LocalObject and sets WasChanged, but skips both whenever Loading is true.
 */
using global::System;
using global::System.Windows.Forms;
using global::DevExpress.XtraEditors;
using global::Devart.DbForge.DbObjects.Oracle;
using global::Devart.DbForge.Oracle;
using global::Devart.DbForge.Security;
using global::Devart.Shell;
using global::Devart.Shell.Common.Utils;

namespace OracleProfileEditors {
	internal class OracleProfilePasswordPage : SecurityEditorPage {
		public override string Id => "PageOptions";

		private ComboBoxEdit cbLifeTime;

		private LabelControl lbLifeTime;

		private ComboBoxEdit cbGraceTime;

		private LabelControl lbGraceTime;

		private ComboBoxEdit cbReuseMax;

		private LabelControl lbReuseMax;

		private ComboBoxEdit cbReuseTime;

		private LabelControl lbReuseTime;

		private ComboBoxEdit cbVerifyFunction;

		private LabelControl lbVerifyFunction;

		private ComboBoxEdit cbFailedLoginAttempts;

		private LabelControl lbFailedLoginAttempts;

		private ComboBoxEdit cbLockTime;

		private LabelControl lbLockTime;

		private global::System.ComponentModel.Container components = null;

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.cbLockTime = new ComboBoxEdit();
			this.lbLockTime = new LabelControl();
			this.cbFailedLoginAttempts = new ComboBoxEdit();
			this.lbFailedLoginAttempts = new LabelControl();
			this.cbVerifyFunction = new ComboBoxEdit();
			this.lbVerifyFunction = new LabelControl();
			this.cbReuseTime = new ComboBoxEdit();
			this.lbReuseTime = new LabelControl();
			this.cbReuseMax = new ComboBoxEdit();
			this.lbReuseMax = new LabelControl();
			this.cbGraceTime = new ComboBoxEdit();
			this.lbGraceTime = new LabelControl();
			this.cbLifeTime = new ComboBoxEdit();
			this.lbLifeTime = new LabelControl();
			SuspendLayout();
			// 
			// cbLockTime
			// 
			this.cbLockTime.Location = new global::System.Drawing.Point(140, 200);
			this.cbLockTime.Name = "cbLockTime";
			this.cbLockTime.Size = new global::System.Drawing.Size(168, 21);
			this.cbLockTime.TabIndex = 34;
			// 
			// lbLockTime
			// 
			this.lbLockTime.AutoSizeMode = LabelAutoSizeMode.None;
			this.lbLockTime.Location = new global::System.Drawing.Point(16, 204);
			this.lbLockTime.Name = "lbLockTime";
			this.lbLockTime.Size = new global::System.Drawing.Size(96, 16);
			this.lbLockTime.TabIndex = 33;
			// 
			// cbFailedLoginAttempts
			// 
			this.cbFailedLoginAttempts.Location = new global::System.Drawing.Point(140, 168);
			this.cbFailedLoginAttempts.Name = "cbFailedLoginAttempts";
			this.cbFailedLoginAttempts.Size = new global::System.Drawing.Size(168, 21);
			this.cbFailedLoginAttempts.TabIndex = 32;
			// 
			// lbFailedLoginAttempts
			// 
			this.lbFailedLoginAttempts.AutoSizeMode = LabelAutoSizeMode.None;
			this.lbFailedLoginAttempts.Location = new global::System.Drawing.Point(16, 172);
			this.lbFailedLoginAttempts.Name = "lbFailedLoginAttempts";
			this.lbFailedLoginAttempts.Size = new global::System.Drawing.Size(117, 16);
			this.lbFailedLoginAttempts.TabIndex = 31;
			// 
			// cbVerifyFunction
			// 
			this.cbVerifyFunction.Location = new global::System.Drawing.Point(140, 136);
			this.cbVerifyFunction.Name = "cbVerifyFunction";
			this.cbVerifyFunction.Size = new global::System.Drawing.Size(168, 21);
			this.cbVerifyFunction.TabIndex = 30;
			// 
			// lbVerifyFunction
			// 
			this.lbVerifyFunction.AutoSizeMode = LabelAutoSizeMode.None;
			this.lbVerifyFunction.Location = new global::System.Drawing.Point(16, 140);
			this.lbVerifyFunction.Name = "lbVerifyFunction";
			this.lbVerifyFunction.Size = new global::System.Drawing.Size(83, 16);
			this.lbVerifyFunction.TabIndex = 29;
			// 
			// cbReuseTime
			// 
			this.cbReuseTime.Location = new global::System.Drawing.Point(140, 104);
			this.cbReuseTime.Name = "cbReuseTime";
			this.cbReuseTime.Size = new global::System.Drawing.Size(168, 21);
			this.cbReuseTime.TabIndex = 28;
			// 
			// lbReuseTime
			// 
			this.lbReuseTime.AutoSizeMode = LabelAutoSizeMode.None;
			this.lbReuseTime.Location = new global::System.Drawing.Point(16, 108);
			this.lbReuseTime.Name = "lbReuseTime";
			this.lbReuseTime.Size = new global::System.Drawing.Size(105, 16);
			this.lbReuseTime.TabIndex = 27;
			// 
			// cbReuseMax
			// 
			this.cbReuseMax.Location = new global::System.Drawing.Point(140, 72);
			this.cbReuseMax.Name = "cbReuseMax";
			this.cbReuseMax.Size = new global::System.Drawing.Size(168, 21);
			this.cbReuseMax.TabIndex = 26;
			// 
			// lbReuseMax
			// 
			this.lbReuseMax.AutoSizeMode = LabelAutoSizeMode.None;
			this.lbReuseMax.Location = new global::System.Drawing.Point(16, 76);
			this.lbReuseMax.Name = "lbReuseMax";
			this.lbReuseMax.Size = new global::System.Drawing.Size(64, 16);
			this.lbReuseMax.TabIndex = 25;
			// 
			// cbGraceTime
			// 
			this.cbGraceTime.Location = new global::System.Drawing.Point(140, 40);
			this.cbGraceTime.Name = "cbGraceTime";
			this.cbGraceTime.Size = new global::System.Drawing.Size(168, 21);
			this.cbGraceTime.TabIndex = 24;
			// 
			// lbGraceTime
			// 
			this.lbGraceTime.AutoSizeMode = LabelAutoSizeMode.None;
			this.lbGraceTime.Location = new global::System.Drawing.Point(16, 44);
			this.lbGraceTime.Name = "lbGraceTime";
			this.lbGraceTime.Size = new global::System.Drawing.Size(103, 16);
			this.lbGraceTime.TabIndex = 23;
			// 
			// cbLifeTime
			// 
			this.cbLifeTime.Location = new global::System.Drawing.Point(140, 8);
			this.cbLifeTime.Name = "cbLifeTime";
			this.cbLifeTime.Size = new global::System.Drawing.Size(168, 21);
			this.cbLifeTime.TabIndex = 22;
			// 
			// lbLifeTime
			// 
			this.lbLifeTime.AutoSizeMode = LabelAutoSizeMode.None;
			this.lbLifeTime.Location = new global::System.Drawing.Point(16, 12);
			this.lbLifeTime.Name = "lbLifeTime";
			this.lbLifeTime.Size = new global::System.Drawing.Size(90, 16);
			this.lbLifeTime.TabIndex = 21;
			// 
			// OracleProfilePasswordEditor
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.cbLockTime);
			this.Controls.Add(this.lbLockTime);
			this.Controls.Add(this.cbFailedLoginAttempts);
			this.Controls.Add(this.lbFailedLoginAttempts);
			this.Controls.Add(this.cbVerifyFunction);
			this.Controls.Add(this.lbVerifyFunction);
			this.Controls.Add(this.cbReuseTime);
			this.Controls.Add(this.lbReuseTime);
			this.Controls.Add(this.cbReuseMax);
			this.Controls.Add(this.lbReuseMax);
			this.Controls.Add(this.cbGraceTime);
			this.Controls.Add(this.lbGraceTime);
			this.Controls.Add(this.cbLifeTime);
			this.Controls.Add(this.lbLifeTime);
			this.Name = "OracleProfilePasswordEditor";
			this.Size = new global::System.Drawing.Size(400, 300);
			ResumeLayout(false);
			this.lbLockTime.Text = "Lock Time (Days):";
			this.lbFailedLoginAttempts.Text = "Failed Login Attempts:";
			this.lbVerifyFunction.Text = "Verify Function:";
			this.lbReuseTime.Text = "Reuse Time (Days):";
			this.lbReuseMax.Text = "Reuse Max:";
			this.lbGraceTime.Text = "Grace Time (Days):";
			this.lbLifeTime.Text = "Life Time (Days):";

		}

		#endregion

		/// <summary>
		/// InitializeComponent must run first because every later step dereferences the controls it
		/// creates.
		/// </summary>
		public OracleProfilePasswordPage() {
			InitializeComponent();
			InitializeStrings();
			InitializeCombos();
			cbGraceTime.TextChanged += cbGraceTime_TextChanged;
			cbLifeTime.TextChanged += cbLifeTime_TextChanged;
			cbReuseMax.TextChanged += cbReuseMax_TextChanged;
			cbReuseTime.TextChanged += cbReuseTime_TextChanged;
			cbVerifyFunction.TextChanged += cbVerifyFunction_TextChanged;
			cbFailedLoginAttempts.TextChanged += cbFailedLoginAttempts_TextChanged;
			cbLockTime.TextChanged += cbLockTime_TextChanged;
		}

		#region Localization

		/// <summary>
		/// Runs after InitializeComponent and overwrites the English label text that method assigns
		/// at its end with resource strings.
		/// </summary>
		private void InitializeStrings() {
			lbLockTime.Text = OracleObjectEditorsRes.OracleProfilePasswordEditorPage_lbLockTime_Text;
			lbFailedLoginAttempts.Text = OracleObjectEditorsRes.OracleProfilePasswordEditorPage_lbFailedLoginAttempts_Text;
			lbVerifyFunction.Text = OracleObjectEditorsRes.OracleProfilePasswordEditorPage_lbVerifyFunction_Text;
			lbReuseTime.Text = OracleObjectEditorsRes.OracleProfilePasswordEditorPage_lbReuseTime_Text;
			lbReuseMax.Text = OracleObjectEditorsRes.OracleProfilePasswordEditorPage_lbReuseMax_Text;
			lbGraceTime.Text = OracleObjectEditorsRes.OracleProfilePasswordEditorPage_lbGraceTime_Text;
			lbLifeTime.Text = OracleObjectEditorsRes.OracleProfilePasswordEditorPage_lbLifeTime_Text;
		}

		#endregion

		#region Combos/Grids Utils

		/// <summary>
		/// Each combo gets two preset items, the profile's default marker and its unlimited marker.
		/// The handlers read Text, so any other value the user types is stored as well.
		/// </summary>
		private void InitializeCombos() {
			cbLifeTime.Properties.Items.AddRange(new object[] { OracleProfile.defaultValue, OracleProfile.unlimitedValue });
			cbGraceTime.Properties.Items.AddRange(new object[] { OracleProfile.defaultValue, OracleProfile.unlimitedValue });
			cbReuseTime.Properties.Items.AddRange(new object[] { OracleProfile.defaultValue, OracleProfile.unlimitedValue });
			cbReuseMax.Properties.Items.AddRange(new object[] { OracleProfile.defaultValue, OracleProfile.unlimitedValue });
			// The verify function has no unlimited choice, so its second preset is the literal
			// "NULL".
			cbVerifyFunction.Properties.Items.AddRange(new object[] { OracleProfile.defaultValue, "NULL" });
			cbFailedLoginAttempts.Properties.Items.AddRange(new object[] { OracleProfile.defaultValue, OracleProfile.unlimitedValue });
			cbLockTime.Properties.Items.AddRange(new object[] { OracleProfile.defaultValue, OracleProfile.unlimitedValue });

			// A Russian UI language wins over large fonts, and the offsets never add up. Combos at
			// x=140 move to 150 for Russian, or to 168 when only large fonts apply.
			var left = 0;
			if (string.Compare(global::Devart.Shell.ServiceManager.Shell.LocaleInfo.TwoLetterISOLanguageName, "ru", global::System.StringComparison.InvariantCultureIgnoreCase) == 0) {
				left = 10;
			} else if (WinUtils.SystemHasLargeFonts) {
				left = 28;
			}

			if (left != 0) {
				// Only edit controls move, and labels stay at x=16, so the gap between each label
				// and its combo widens.
				foreach (global::System.Windows.Forms.Control c in Controls) {
					if ((c is ComboBoxEdit) || (c is TextEdit)) {
						c.Left += left;
					}
				}
			}
		}

		#endregion

		#region Load/Save

		/// <summary>
		/// The cast throws InvalidCastException if LocalObject is not an OracleProfile. Assigning
		/// Text here raises TextChanged on the combos.
		/// </summary>
		protected override void LoadToControlsInternal(global::Devart.DbForge.DbObjects.DbObject dbObject) {
			base.LoadToControlsInternal(dbObject);
			var profile = (OracleProfile)LocalObject;

			cbLifeTime.Text = profile.PasswordLifeTime;
			cbGraceTime.Text = profile.PasswordGraceTime;
			cbReuseMax.Text = profile.PasswordReuseMax;
			cbReuseTime.Text = profile.PasswordReuseTime;
			cbVerifyFunction.Text = profile.PasswordVerifyFunction;
			cbFailedLoginAttempts.Text = profile.FailedLoginAttempts;
			cbLockTime.Text = profile.PasswordLockTime;

			// The cast to IPropertyProvider throws if ServerInformation does not implement it.
			cbFailedLoginAttempts.Enabled = cbLockTime.Enabled = ((IPropertyProvider)profile.ServerInformation).IsPropertySupported("SupportsUserAuthentication");
			// Copies the same flag to the remaining five combos, so all seven are enabled or
			// disabled together.
			cbLifeTime.Enabled = cbGraceTime.Enabled = cbReuseMax.Enabled = cbReuseTime.Enabled = cbVerifyFunction.Enabled = cbFailedLoginAttempts.Enabled;
		}


		#endregion

		#region Event Handlers

		/// <summary>
		/// Every handler follows this pattern. The Loading check stops values pushed into the
		/// combos from being written back to the profile or marking the page as changed.
		/// </summary>
		private void cbGraceTime_TextChanged(object sender, EventArgs e) {
			if (!Loading) {
				((OracleProfile)LocalObject).PasswordGraceTime = cbGraceTime.Text;
				WasChanged = true;
			}
		}

		private void cbLifeTime_TextChanged(object sender, EventArgs e) {
			if (!Loading) {
				((OracleProfile)LocalObject).PasswordLifeTime = cbLifeTime.Text;
				WasChanged = true;
			}
		}

		private void cbReuseMax_TextChanged(object sender, EventArgs e) {
			if (!Loading) {
				((OracleProfile)LocalObject).PasswordReuseMax = cbReuseMax.Text;
				WasChanged = true;
			}
		}

		private void cbReuseTime_TextChanged(object sender, EventArgs e) {
			if (!Loading) {
				((OracleProfile)LocalObject).PasswordReuseTime = cbReuseTime.Text;
				WasChanged = true;
			}
		}

		/// <summary>
		/// Stores the text as typed, including the "NULL" preset, with no check that such a
		/// function exists.
		/// </summary>
		private void cbVerifyFunction_TextChanged(object sender, EventArgs e) {
			if (!Loading) {
				((OracleProfile)LocalObject).PasswordVerifyFunction = cbVerifyFunction.Text;
				WasChanged = true;
			}
		}

		private void cbFailedLoginAttempts_TextChanged(object sender, EventArgs e) {
			if (!Loading) {
				((OracleProfile)LocalObject).FailedLoginAttempts = cbFailedLoginAttempts.Text;
				WasChanged = true;
			}
		}

		/// <summary>
		/// Like the other handlers, it does no numeric parsing or range validation, so any text
		/// reaches PasswordLockTime.
		/// </summary>
		private void cbLockTime_TextChanged(object sender, EventArgs e) {
			if (!Loading) {
				((OracleProfile)LocalObject).PasswordLockTime = cbLockTime.Text;
				WasChanged = true;
			}
		}

		#endregion
	}
}
