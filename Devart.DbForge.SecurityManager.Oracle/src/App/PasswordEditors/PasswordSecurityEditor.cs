using App.ObjectEditors;
using Devart.DbForge;
using Devart.DbForge.DbObjects;
using Devart.DbForge.Oracle;
using Devart.DbForge.Security;
using Devart.Shell;
using DevExpress.XtraTab;

namespace App.PasswordEditors
{
	/// <summary>
	/// The editor area of profiles: the General tab of the resource limits and the tab of the
	/// password limits.
	/// </summary>
	internal class PasswordSecurityEditor : DbSecurityEditorControl
	{
		private readonly IIocContainer container;
		private readonly XtraTabPage tpPassword = new XtraTabPage { Name = "tpPassword", AutoScroll = true };

		public PasswordSecurityEditor(IIocContainer container, ISecurityManager securityManager)
			: base(container, securityManager)
		{
			this.container = container;
			tpPassword.Text = OracleSR.SecurityEditorPasswordTitle;
			tabControl.TabPages.Add(tpPassword);
			RegisterTabPage("PageOptions", 1607, tpPassword);
		}

		protected override DbObjectEditor CreateObjectEditor()
		{
			return new OracleProfileEditor(container) { SecurityManager = securityManager, EditorControl = this };
		}
	}
}
