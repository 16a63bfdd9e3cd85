#pragma warning disable CS0108
namespace OracleRoleEditors
{
    #pragma warning disable CS1591
    #pragma warning disable VSSDK006
    internal partial class RoleGeneralPage
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code
    	/// <summary>
    	///  Required method for Designer support - do not modify
    	///  the contents of this method with the code editor.
    	/// </summary>
        private void InitializeComponent()
        {
            this.cbAuthentication = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbTablespaceDefault = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbAuthentication.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // edConfirmPassword
            // 
            this.edConfirmPassword.Location = new System.Drawing.Point(136, 104);
            this.edConfirmPassword.Name = "edConfirmPassword";
            this.edConfirmPassword.TabIndex = 7;
            // 
            // lbConfirmPassword
            // 
            this.lbConfirmPassword.Location = new System.Drawing.Point(16, 108);
            this.lbConfirmPassword.Name = "lbConfirmPassword";
            this.lbConfirmPassword.TabIndex = 6;
            // 
            // edPassword
            // 
            this.edPassword.Location = new System.Drawing.Point(136, 72);
            this.edPassword.Name = "edPassword";
            this.edPassword.TabIndex = 5;
            // 
            // lbPassword
            // 
            this.lbPassword.Location = new System.Drawing.Point(16, 76);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.TabIndex = 4;
            // 
            // edPrivilegeGroupName
            // 
            this.edPrivilegeGroupName.Name = "edPrivilegeGroupName";
            // 
            // lbName
            // 
            this.lbName.Name = "lbName";
            // 
            // cbAuthentication
            // 
            this.cbAuthentication.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbAuthentication.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbAuthentication.Location = new System.Drawing.Point(136, 40);
            this.cbAuthentication.Name = "cbAuthentication";
            this.cbAuthentication.Size = new System.Drawing.Size(168, 21);
            this.cbAuthentication.TabIndex = 3;
            this.cbAuthentication.SelectedIndexChanged += new System.EventHandler(this.cbAuthentication_SelectedIndexChanged);
            // 
            // lbTablespaceDefault
            // 
            this.lbTablespaceDefault.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbTablespaceDefault.Location = new System.Drawing.Point(16, 44);
            this.lbTablespaceDefault.Name = "lbTablespaceDefault";
            this.lbTablespaceDefault.Size = new System.Drawing.Size(79, 16);
            this.lbTablespaceDefault.TabIndex = 2;
            this.lbTablespaceDefault.Text = "Authentication:";
            // 
            // OracleRoleEditorPage
            // 
            this.Controls.Add(this.lbTablespaceDefault);
            this.Controls.Add(this.cbAuthentication);
            this.Name = "OracleRoleEditor";
            this.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbAuthentication.Properties)).EndInit();
        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit cbAuthentication;
        private DevExpress.XtraEditors.LabelControl lbTablespaceDefault;
        #pragma warning restore VSSDK006
        #pragma warning restore CS1591
    }
}

#pragma warning restore CS0108
