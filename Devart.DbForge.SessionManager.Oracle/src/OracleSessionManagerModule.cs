/*
 * Plugs the Oracle session manager into the shell by supplying its module and tool window ids.
 * When asked for its own window, it builds an OracleSessionManager over the Oracle provider's
 * container. Other window ids go to the base module, as does the context prefix outside
 * IdeType.VisualStudio.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.Shell;
using Devart.DbForge.SessionManager;
using Constants = Devart.DbForge.Constants;

namespace Devart.DbForge.SessionManager.Oracle
{
    internal class OracleSessionManagerModule : SessionManagerModule
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OracleSessionManagerModule()
        {
        }

        protected override string ContextPrefix
        {
            // The Oracle prefix applies only under IdeType.VisualStudio; other shells keep the
            // base prefix.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => ServiceManager.Shell.IdeType == IdeType.VisualStudio ? "Oracle" : base.ContextPrefix;
        }

        protected override Guid ModuleId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Constants.OracleSessionManagerModuleId;
        }

        protected override Guid ToolWindowId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Constants.OracleSessionManagerToolWindowId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IToolWindowControl CreateToolWindowControl(Guid windowId)
        {
            if (windowId == ToolWindowId)
                return new OracleSessionManager(ServiceManager.GetContainer(Constants.OracleProviderId));
            return base.CreateToolWindowControl(windowId);
        }
    }
}
