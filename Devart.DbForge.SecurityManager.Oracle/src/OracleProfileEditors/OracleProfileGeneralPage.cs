/*
 * Edits an Oracle profile's name and nine resource limits on one page. The constructor builds the
 * controls and replaces their English designer captions with resource strings. It then fills every
 * limit combo with the default and unlimited choices, shifts the editors right for Russian or
 * large fonts, and only then attaches the TextChanged handlers. LoadToControlsInternal copies the
 * profile into the controls. Each handler writes its control's text back to LocalObject and sets
 * WasChanged, but only while Loading is false, so filling the controls during a load is not
 * recorded as a user edit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.DbForge.DbObjects.Oracle;
using Devart.DbForge.Oracle;
using Devart.DbForge.Security;
using Devart.Shell.Common.Utils;
using DevExpress.XtraEditors;

namespace OracleProfileEditors
{
	internal class OracleProfileGeneralPage : SecurityEditorPage
	{
		/// <summary>
		/// Each limit is a label plus a ComboBoxEdit; the combo's text is free, so it holds either
		/// one of the two preset list values or whatever the user typed.
		/// </summary>
		private LabelControl lbCpuPerSession;
		private ComboBoxEdit cbCpuPerSession;

		private ComboBoxEdit cbCpuPerCall;
		private LabelControl lbCpuPerCall;

		private ComboBoxEdit cbConnectTime;
		private LabelControl lbConnectTime;

		private ComboBoxEdit cbIdleTime;
		private LabelControl lbIdleTime;

		private ComboBoxEdit cbCompositeLimit;
		private LabelControl lbCompositeLimit;

		private ComboBoxEdit cbPrivateSga;
		private LabelControl lbPrivateSga;

		private ComboBoxEdit cbLogicalReadsPerCall;
		private LabelControl lbLogicalReadsPerCall;

		private ComboBoxEdit cbLogicalReadsPerSession;
		private LabelControl lbLogicalReadsPerSession;

		private ComboBoxEdit cbSessionsPerUser;
		private LabelControl lbSessionsPerUser;

        private LabelControl lbName;
        private TextEdit edName;

		/// <summary>
		/// Stays null unless something assigns it; Dispose only releases it when it is non-null.
		/// </summary>
		private Container components = null;

		public OracleProfileGeneralPage()
		{
			// InitializeComponent must run first because the later calls use the controls it
			// creates; LocalizeControls then overwrites the literal captions it sets at its end.
			InitializeComponent();
			LocalizeControls();
			InitControlValues();

			// Handlers are attached last, so nothing done during construction reaches LocalObject
			// or sets WasChanged through them.
			this.edName.TextChanged += new EventHandler(this.edName_TextChanged);
			this.cbCpuPerSession.TextChanged += new EventHandler(cbCpuPerSession_TextChanged);
			this.cbCpuPerCall.TextChanged += new EventHandler(cbCpuPerCall_TextChanged);
			this.cbConnectTime.TextChanged += new EventHandler(cbConnectTime_TextChanged);
			this.cbIdleTime.TextChanged += new EventHandler(cbIdleTime_TextChanged);
			this.cbSessionsPerUser.TextChanged += new EventHandler(cbSessionsPerUser_TextChanged);
			this.cbLogicalReadsPerSession.TextChanged += new EventHandler(cbLogicalReadsPerSession_TextChanged);
			this.cbLogicalReadsPerCall.TextChanged += new EventHandler(cbLogicalReadsPerCall_TextChanged);
			this.cbPrivateSga.TextChanged += new EventHandler(cbPrivateSga_TextChanged);
			this.cbCompositeLimit.TextChanged += new EventHandler(cbCompositeLimit_TextChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public override string Id
		{
			get
			{
				return "General";
			}
		}

		/// <summary>
		/// Runs after InitializeComponent, so these resource strings replace the hard-coded English
		/// captions assigned at the end of that method.
		/// </summary>
		private void LocalizeControls()
		{
			this.lbCpuPerSession.Text = OracleObjectEditorsRes.OracleProfileGeneralEditorPage_lbCpuPerSession_Text;
			this.lbCpuPerCall.Text = OracleObjectEditorsRes.OracleProfileGeneralEditorPage_lbCpuPerCall_Text;
			this.lbConnectTime.Text = OracleObjectEditorsRes.OracleProfileGeneralEditorPage_lbConnectTime_Text;
			this.lbIdleTime.Text = OracleObjectEditorsRes.OracleProfileGeneralEditorPage_lbIdleTime_Text;
			this.lbPrivateSga.Text = OracleObjectEditorsRes.OracleProfileGeneralEditorPage_lbPrivateSga_Text;
			this.lbLogicalReadsPerCall.Text = OracleObjectEditorsRes.OracleProfileGeneralEditorPage_lbLogicalReadsPerCall_Text;
			this.lbLogicalReadsPerSession.Text = OracleObjectEditorsRes.OracleProfileGeneralEditorPage_lbLogicalReadsPerSession_Text;
			this.lbSessionsPerUser.Text = OracleObjectEditorsRes.OracleProfileGeneralEditorPage_lbSessionsPerUser_Text;
			this.lbCompositeLimit.Text = OracleObjectEditorsRes.OracleProfileGeneralEditorPage_lbCompositeLimit_Text;
            this.lbName.Text = OracleObjectEditorsRes.OracleProfileGeneralEditorPage_lbName_Text;
		}

		private void InitControlValues()
		{
			this.cbCpuPerSession.Properties.Items.AddRange(new object[]{
			OracleProfile.defaultValue,
			OracleProfile.unlimitedValue,
			});
			this.cbCpuPerCall.Properties.Items.AddRange(new object[]{
			OracleProfile.defaultValue,
			OracleProfile.unlimitedValue,
			});
			this.cbConnectTime.Properties.Items.AddRange(new object[]{
			OracleProfile.defaultValue,
			OracleProfile.unlimitedValue});
			this.cbIdleTime.Properties.Items.AddRange(new object[]{
			OracleProfile.defaultValue,
			OracleProfile.unlimitedValue
			});
			this.cbSessionsPerUser.Properties.Items.AddRange(new object[]{
			OracleProfile.defaultValue,
			OracleProfile.unlimitedValue
			});
			this.cbLogicalReadsPerSession.Properties.Items.AddRange(new object[]{
			OracleProfile.defaultValue,
			OracleProfile.unlimitedValue
			});
			this.cbLogicalReadsPerCall.Properties.Items.AddRange(new object[]{
			OracleProfile.defaultValue,
			OracleProfile.unlimitedValue
			});
			this.cbPrivateSga.Properties.Items.AddRange(new object[]{
			OracleProfile.defaultValue,
			OracleProfile.unlimitedValue
			});
			this.cbCompositeLimit.Properties.Items.AddRange(new object[]{
			OracleProfile.defaultValue,
			OracleProfile.unlimitedValue
			});

			// The offset is 0 by default and 10 when the shell locale's two-letter language is
			// "ru", compared case-insensitively; large system fonts set it to 36, which wins even
			// for Russian.
			int incrementControls = 0;
			if (String.Compare(Devart.Shell.ServiceManager.Shell.LocaleInfo.TwoLetterISOLanguageName, "ru", StringComparison.InvariantCultureIgnoreCase) == 0)
				incrementControls = 10;

			if (WinUtils.SystemHasLargeFonts)
				incrementControls = 36;

			if (incrementControls != 0)
			{
				// Only top-level editors move, while labels stay at x=16; an editor at x=150 ends
				// up at 160 or 186, leaving room for longer or larger captions.
				foreach(Control control in Controls)
				{
					if (control is ComboBoxEdit || control is TextEdit)
						control.Left += incrementControls;
				}
			}
		}

		protected override void LoadToControlsInternal(Devart.DbForge.DbObjects.DbObject dbObject)
		{
			base.LoadToControlsInternal(dbObject);

			// If LocalObject is not an OracleProfile, the controls keep whatever they held before.
			if (LocalObject is OracleProfile)
			{
				OracleProfile profile = (OracleProfile)LocalObject;
               
               // This value is immediately replaced by the text derived from dbObject.Name below.
               this.edName.Text = profile.Name;
               // The passed object's own Name is changed here, not just the displayed text.
               if (NameConverter.IsQuoted(dbObject.Name))
                    dbObject.Name = NameConverter.ClearQuotes(dbObject.Name);

                this.edName.Text = NameConverter.Validate(dbObject.Name, ValidateOptions.FirstCapitalSymbolAtDb | ValidateOptions.QuoteAtLowCaseSymbol);
               // The name can be edited only while the profile has not been created yet;
               // edName_TextChanged also checks Enabled, so a loaded existing profile ignores name
               // changes.
               this.edName.Enabled = profile.IsNotCreated;
               
               // Limit strings are shown exactly as stored, with no parsing, so the combo shows
               // either a preset value or a number.
               this.cbCpuPerSession.Text = profile.CpuPerSession;
				this.cbCpuPerCall.Text = profile.CpuPerCall;
				this.cbConnectTime.Text = profile.ConnectTime;
				this.cbIdleTime.Text = profile.IdleTime;
				this.cbSessionsPerUser.Text = profile.SessionsPerUser;
				this.cbLogicalReadsPerSession.Text = profile.LogicalReadsPerSession;
				this.cbLogicalReadsPerCall.Text = profile.LogicalReadsPerCall;
				this.cbPrivateSga.Text = profile.PrivateSga;
				this.cbCompositeLimit.Text = profile.CompositeLimit;
				
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbCpuPerSession = new DevExpress.XtraEditors.LabelControl();
			this.cbCpuPerSession = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cbCpuPerCall = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lbCpuPerCall = new DevExpress.XtraEditors.LabelControl();
			this.cbConnectTime = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lbConnectTime = new DevExpress.XtraEditors.LabelControl();
			this.cbIdleTime = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lbIdleTime = new DevExpress.XtraEditors.LabelControl();
			this.cbPrivateSga = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lbPrivateSga = new DevExpress.XtraEditors.LabelControl();
			this.cbLogicalReadsPerCall = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lbLogicalReadsPerCall = new DevExpress.XtraEditors.LabelControl();
			this.cbLogicalReadsPerSession = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lbLogicalReadsPerSession = new DevExpress.XtraEditors.LabelControl();
			this.cbSessionsPerUser = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lbSessionsPerUser = new DevExpress.XtraEditors.LabelControl();
			this.cbCompositeLimit = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lbCompositeLimit = new DevExpress.XtraEditors.LabelControl();
            this.lbName = new DevExpress.XtraEditors.LabelControl();
            this.edName = new DevExpress.XtraEditors.TextEdit();

			this.SuspendLayout();
			// 
			// lbCpuPerSession
			// 
			this.lbCpuPerSession.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lbCpuPerSession.Location = new System.Drawing.Point(16, 44);
			this.lbCpuPerSession.Name = "lbCpuPerSession";
			this.lbCpuPerSession.Size = new System.Drawing.Size(130, 16);
			this.lbCpuPerSession.TabIndex = 2;
			//
			// cbCpuPerSession
			//
			this.cbCpuPerSession.Location = new System.Drawing.Point(150, 40);
			this.cbCpuPerSession.Name = "cbCpuPerSession";
			this.cbCpuPerSession.Size = new System.Drawing.Size(168, 21);
			this.cbCpuPerSession.TabIndex = 4;
            //
            // cbCpuPerCall
            //
            this.cbCpuPerCall.Location = new System.Drawing.Point(150, 72);
            this.cbCpuPerCall.Name = "cbCpuPerCall";
            this.cbCpuPerCall.Size = new System.Drawing.Size(168, 21);
            this.cbCpuPerCall.TabIndex = 6;
            //
            // lbCpuPerCall
            //
            this.lbCpuPerCall.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbCpuPerCall.Location = new System.Drawing.Point(16, 76);
            this.lbCpuPerCall.Name = "lbCpuPerCall";
            this.lbCpuPerCall.Size = new System.Drawing.Size(109, 16);
            this.lbCpuPerCall.TabIndex = 5;
			//
			// cbConnectTime
			//
			this.cbConnectTime.Location = new System.Drawing.Point(150, 104);
			this.cbConnectTime.Name = "cbConnectTime";
			this.cbConnectTime.Size = new System.Drawing.Size(168, 21);
			this.cbConnectTime.TabIndex = 8;
            //
            // lbConnectTime
            //
            this.lbConnectTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbConnectTime.Location = new System.Drawing.Point(16, 108);
            this.lbConnectTime.Name = "lbConnectTime";
            this.lbConnectTime.Size = new System.Drawing.Size(107, 16);
            this.lbConnectTime.TabIndex = 7;
			//
			// cbIdleTime
			//
			this.cbIdleTime.Location = new System.Drawing.Point(150, 136);
			this.cbIdleTime.Name = "cbIdleTime";
			this.cbIdleTime.Size = new System.Drawing.Size(168, 21);
			this.cbIdleTime.TabIndex = 10;
            //
            // lbIdleTime
            //
            this.lbIdleTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbIdleTime.Location = new System.Drawing.Point(16, 140);
            this.lbIdleTime.Name = "lbIdleTime";
            this.lbIdleTime.Size = new System.Drawing.Size(83, 16);
            this.lbIdleTime.TabIndex = 9;
			//
			// cbPrivateSga
			//
			this.cbPrivateSga.Location = new System.Drawing.Point(150, 264);
			this.cbPrivateSga.Name = "cbPrivateSga";
			this.cbPrivateSga.Size = new System.Drawing.Size(168, 21);
			this.cbPrivateSga.TabIndex = 18;
            //
            // lbPrivateSga
            //
            this.lbPrivateSga.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbPrivateSga.Location = new System.Drawing.Point(16, 268);
            this.lbPrivateSga.Name = "lbPrivateSga";
            this.lbPrivateSga.Size = new System.Drawing.Size(108, 16);
            this.lbPrivateSga.TabIndex = 17;
			//
			// cbLogicalReadsPerCall
			//
			this.cbLogicalReadsPerCall.Location = new System.Drawing.Point(150, 232);
			this.cbLogicalReadsPerCall.Name = "cbLogicalReadsPerCall";
			this.cbLogicalReadsPerCall.Size = new System.Drawing.Size(168, 21);
			this.cbLogicalReadsPerCall.TabIndex = 16;
            //
            // lbLogicalReadsPerCall
            //
            this.lbLogicalReadsPerCall.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbLogicalReadsPerCall.Location = new System.Drawing.Point(16, 236);
            this.lbLogicalReadsPerCall.Name = "lbLogicalReadsPerCall";
            this.lbLogicalReadsPerCall.Size = new System.Drawing.Size(63, 16);
            this.lbLogicalReadsPerCall.TabIndex = 15;
			//
			// cbLogicalReadsPerSession
			//
			this.cbLogicalReadsPerSession.Location = new System.Drawing.Point(150, 200);
			this.cbLogicalReadsPerSession.Name = "cbLogicalReadsPerSession";
			this.cbLogicalReadsPerSession.Size = new System.Drawing.Size(168, 21);
			this.cbLogicalReadsPerSession.TabIndex = 14;
            //
            // lbLogicalReadsPerSession
            //
            this.lbLogicalReadsPerSession.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbLogicalReadsPerSession.Location = new System.Drawing.Point(16, 204);
            this.lbLogicalReadsPerSession.Name = "lbLogicalReadsPerSession";
            this.lbLogicalReadsPerSession.Size = new System.Drawing.Size(84, 16);
            this.lbLogicalReadsPerSession.TabIndex = 13;
			//
			// cbSessionsPerUser
			//
			this.cbSessionsPerUser.Location = new System.Drawing.Point(150, 168);
			this.cbSessionsPerUser.Name = "cbSessionsPerUser";
			this.cbSessionsPerUser.Size = new System.Drawing.Size(168, 21);
			this.cbSessionsPerUser.TabIndex = 12;
            //
            // lbSessionsPerUser
            //
            this.lbSessionsPerUser.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbSessionsPerUser.Location = new System.Drawing.Point(16, 172);
            this.lbSessionsPerUser.Name = "lbSessionsPerUser";
            this.lbSessionsPerUser.Size = new System.Drawing.Size(80, 16);
            this.lbSessionsPerUser.TabIndex = 11;
			//
			// cbCompositeLimit
			//
			this.cbCompositeLimit.Location = new System.Drawing.Point(150, 296);
			this.cbCompositeLimit.Name = "cbCompositeLimit";
			this.cbCompositeLimit.Size = new System.Drawing.Size(168, 21);
			this.cbCompositeLimit.TabIndex = 20;
            //
            // lbCompositeLimit
            //
            this.lbCompositeLimit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbCompositeLimit.Location = new System.Drawing.Point(16, 300);
            this.lbCompositeLimit.Name = "lbCompositeLimit";
            this.lbCompositeLimit.Size = new System.Drawing.Size(89, 16);
            this.lbCompositeLimit.TabIndex = 19;
            //
            // lbName
            //
            this.lbName.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.lbName.Location = new System.Drawing.Point(16, 12);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(38, 16);
            this.lbName.TabIndex = 21;
            //
            // edName
            //
            this.edName.Location = new System.Drawing.Point(150, 8);
            this.edName.Name = "edName";
            this.edName.Size = new System.Drawing.Size(168, 20);
            this.edName.TabIndex = 22;
            this.edName.Text = "";
            //
			// OracleProfileGeneralPage
			//

            this.Controls.Add(this.lbName);
            this.Controls.Add(this.edName);
			this.Controls.Add(this.cbCompositeLimit);
			this.Controls.Add(this.lbCompositeLimit);
			this.Controls.Add(this.cbPrivateSga);
			this.Controls.Add(this.lbPrivateSga);
			this.Controls.Add(this.cbLogicalReadsPerCall);
			this.Controls.Add(this.lbLogicalReadsPerCall);
			this.Controls.Add(this.cbLogicalReadsPerSession);
			this.Controls.Add(this.lbLogicalReadsPerSession);
			this.Controls.Add(this.cbSessionsPerUser);
			this.Controls.Add(this.lbSessionsPerUser);
			this.Controls.Add(this.cbIdleTime);
			this.Controls.Add(this.lbIdleTime);
			this.Controls.Add(this.cbConnectTime);
			this.Controls.Add(this.lbConnectTime);
			this.Controls.Add(this.cbCpuPerCall);
			this.Controls.Add(this.lbCpuPerCall);
			this.Controls.Add(this.cbCpuPerSession);
			this.Controls.Add(this.lbCpuPerSession);
			this.AutoScroll = true;
			this.Name = "OracleProfileGeneralEditor";
			this.Size = new System.Drawing.Size(400, 336);

			this.ResumeLayout(false);

			this.lbCpuPerSession.Text = "CPU/Session (0.01 Sec):";
			this.lbCpuPerCall.Text = "CPU/Call (0.01 Sec):";
			this.lbConnectTime.Text = "Connect Time (Min):";
			this.lbIdleTime.Text = "Idle Time (Min):";
			this.lbPrivateSga.Text = "Private SGA (Bytes):";
			this.lbLogicalReadsPerCall.Text = "Reads/Call:";
			this.lbLogicalReadsPerSession.Text = "Reads/Session:";
			this.lbSessionsPerUser.Text = "Sessions/User:";
			this.lbCompositeLimit.Text = "Composite Limit:";
			this.lbName.Text = "Name:";
		}
		#endregion

		private void edName_TextChanged(object sender, EventArgs e)
		{
			// Skips updates during load and for profiles whose name editor is disabled.
			if (Loading == false && this.edName.Enabled)
			{
                string nameText = this.edName.Text;
                // Unquoted text passes through Validate, and any quotes Validate adds are stripped
                // again; text that is already quoted just has its quotes removed. Either way,
                // LocalObject.Name is stored without quotes.
                if ((NameConverter != null) && !NameConverter.IsQuoted(nameText))
                {
                    nameText = NameConverter.Validate(nameText,
                        ValidateOptions.FirstCapitalSymbolAtLowCase |
                        ValidateOptions.QuoteAtLowCaseSymbol);
                    if (NameConverter.IsQuoted(nameText))
                        nameText = NameConverter.ClearQuotes(nameText);
                }
                else
                    nameText = NameConverter.ClearQuotes(nameText);
                LocalObject.Name = nameText;
                WasChanged = true;
			}

		}

		/// <summary>
		/// The cast assumes LocalObject is an OracleProfile. The raw combo text is stored without
		/// checking it, so any text the user types reaches the profile unchanged.
		/// </summary>
		private void cbCpuPerSession_TextChanged(object sender, EventArgs e)
		{
			if (Loading == false)
			{
				((OracleProfile)LocalObject).CpuPerSession = this.cbCpuPerSession.Text;
				WasChanged = true;
			}
		}

		private void cbCpuPerCall_TextChanged(object sender, EventArgs e)
		{
			if (Loading == false)
			{
				((OracleProfile)LocalObject).CpuPerCall = this.cbCpuPerCall.Text;
				WasChanged = true;
			}
		}

		private void cbConnectTime_TextChanged(object sender, EventArgs e)
		{
			if (Loading == false)
			{
				((OracleProfile)LocalObject).ConnectTime = this.cbConnectTime.Text;
				WasChanged = true;
			}
		}

		private void cbIdleTime_TextChanged(object sender, EventArgs e)
		{
			if (Loading == false)
			{
				((OracleProfile)LocalObject).IdleTime = this.cbIdleTime.Text;
				WasChanged = true;
			}
		}

		private void cbSessionsPerUser_TextChanged(object sender, EventArgs e)
		{
			if (Loading == false)
			{
				((OracleProfile)LocalObject).SessionsPerUser = this.cbSessionsPerUser.Text;
				WasChanged = true;
			}
		}

		private void cbLogicalReadsPerSession_TextChanged(object sender, EventArgs e)
		{
			if (Loading == false)
			{
				((OracleProfile)LocalObject).LogicalReadsPerSession = this.cbLogicalReadsPerSession.Text;
				WasChanged = true;
			}
		}

		private void cbLogicalReadsPerCall_TextChanged(object sender, EventArgs e)
		{
			if (Loading == false)
			{
				((OracleProfile)LocalObject).LogicalReadsPerCall = this.cbLogicalReadsPerCall.Text;
				WasChanged = true;
			}
		}

		private void cbPrivateSga_TextChanged(object sender, EventArgs e)
		{
			if (Loading == false)
			{
				((OracleProfile)LocalObject).PrivateSga = this.cbPrivateSga.Text;
				WasChanged = true;
			}
		}

		/// <summary>
		/// Last of the nine limit handlers; like the others, it copies the unparsed combo text and
		/// marks the page changed only outside loading.
		/// </summary>
		private void cbCompositeLimit_TextChanged(object sender, EventArgs e)
		{
			if (Loading == false)
			{
				((OracleProfile)LocalObject).CompositeLimit = this.cbCompositeLimit.Text;
				WasChanged = true;
			}
		}
	}
}
