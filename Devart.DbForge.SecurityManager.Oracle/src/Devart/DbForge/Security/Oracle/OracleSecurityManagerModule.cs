/*
 * Defines the Oracle flavour of the security manager module. It supplies the Oracle module and
 * tool-window ids and chooses its context prefix from the host IDE type. When asked for its own
 * tool window it builds the Oracle security manager control; any other window id goes to the base
 * module.
 */
using System;
using Devart.DbForge.Security;
using Devart.Shell;
using Devart.DbForge;

using Devart.Shell.Controls;
using Devart.Shell.Interfaces;
using OracleSecurityManagement;

namespace Devart.DbForge.Security.Oracle
{
    internal class OracleSecurityManagerModule : SecurityManagerModule
    {
        #region Module and tool window constants
        protected override Guid ModuleId
        {
            get { return Constants.OracleSecurityManagerModuleId; }
        }

        protected override Guid ToolWindowId
        {
            get { return Constants.OracleSecurityManagerToolWindowId; }
        }


        protected override string ContextPrefix
        {
            get
            {
                // The "Oracle" context prefix is used only when running outside dbForge Studio;
                // dbForge Studio keeps the base prefix.
                if (ServiceManager.Shell.IdeType != IdeType.DbForgeStudio)
                    return "Oracle";
                return base.ContextPrefix;
            }
        }
        #endregion

        /// <summary>
        /// The control gets the IoC container that ServiceManager holds for the Oracle provider id.
        /// Windows with other ids keep the base behaviour.
        /// </summary>
        public override IToolWindowControl CreateToolWindowControl(Guid windowId)
        {
            if (windowId == this.ToolWindowId)
                return new OracleSecurityManager(ServiceManager.GetContainer(Constants.OracleProviderId));

            return base.CreateToolWindowControl(windowId);
        }
    }
}
