/*
 * Customizes the shared shell application for the Oracle studio by overriding steps of the base
 * startup. The constructor sets a global flag, and InitializeBaseServices registers an ".oradev"
 * project type. SetupUI first runs the base setup, then calls the OracleFeatureInitializer
 * methods, some only when a given module is registered. It then adds Database menu items and ends
 * with PostSetupInitializer. Other overrides replace the start page control, supply an Oracle
 * option group and import old connections on the first idle. CreateOptionPage redirects one Oracle
 * page name to the generic page.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.DbForge.Studio;
using Devart.Shell;
using KjQfvIJHCW2lLqyLPj;
using OracleImport;
using PPJw3Iw4vrGOYagbnV;
using YY9ray0AKFNeMalRPL;
using eOYTQ8AAd9r1j55YxuU;

namespace OracleStudioShell
{
    internal sealed class OracleStudioApplication : ShellApplicationBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OracleStudioApplication(Devart.Shell.Studio.StudioInitParameters initParameters)
            : base(initParameters)
        {
            // The base constructor runs before this line, so code reached from the base
            // constructor does not see this flag yet.
            ServiceManager.Globals["HideNavigationBarOptions"] = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetupUI()
        {
            // Base setup must come first so the initializers and menu items below are layered onto
            // the UI it builds.
            base.SetupUI();
            // Only the security and session manager initializers depend on module registration;
            // all the later initializer calls run unconditionally, in the order written.
            if (ServiceManager.Modules.IsModuleRegistered(Devart.DbForge.Constants.OracleSecurityManagerModuleId))
            {
                OracleFeatureInitializer.Oj6AuONcKq();
            }

            if (ServiceManager.Modules.IsModuleRegistered(Devart.DbForge.Constants.OracleSessionManagerModuleId))
            {
                OracleFeatureInitializer.Io9A9Wvnxm();
            }

            OracleFeatureInitializer.xqbAlhOMQA();
            OracleFeatureInitializer.v3tA82b0k1();
            OracleFeatureInitializer.iARAgBHbEa();
            OracleFeatureInitializer.FCaAabmnob();
            OracleFeatureInitializer.fX8Afsu3Rx();
            OracleFeatureInitializer.HU8A7T3o8X();
            OracleFeatureInitializer.r39Ae95eOp();
            OracleFeatureInitializer.CPTALtwwBP();
            OracleFeatureInitializer.iH0AcEs8nJ();
            OracleFeatureInitializer.AEgAJp9AtT();
            OracleFeatureInitializer.sB0ACOxBOF();
            OracleFeatureInitializer.yfgAv1vkVt();
            OracleFeatureInitializer.YuyADlpEL8();
            OracleFeatureInitializer.LVYAjp2d3Q();
            OracleFeatureInitializer.Q61AEU4BpI();
            OracleFeatureInitializer.uqjAd1od0V();
            OracleFeatureInitializer.PasAnyRq0j();
            OracleFeatureInitializer.R1rA6VonAj();
            OracleFeatureInitializer.cGGAOK0AhJ();
            // The service is read once into a local and reused for every menu item added below.
            ICommandBarService commandBars = ServiceManager.CommandBars;
            // Both project menu items are added only when the module with this GUID is registered;
            // otherwise neither appears.
            if (ServiceManager.Modules.IsModuleRegistered(new Guid("3A8B0E94-DF3A-4b19-9ED6-4C543155EFDB")))
            {
                commandBars.AddBarControl(CommandBarControlType.MenuItem,
                    "NewProject",
                    "Database",
                    "CRFileNew",
                    2010,
                    null);
                commandBars.AddBarControl(CommandBarControlType.MenuItem,
                    "BlankProject",
                    "Database",
                    "CRFileNew",
                    2020,
                    null);
            }

            // This menu item is added whether or not the project module is registered.
            commandBars.AddBarControl(CommandBarControlType.MenuItem,
                "ExecuteScript",
                "Database",
                "CRDatabaseMenu",
                3020,
                null);
            // Runs as the last step of SetupUI, after every initializer and menu item above.
            PostSetupInitializer.EvFZHnE7ls();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IToolWindowControl CreateToolWindowControl(Guid toolWindowId)
        {
            // Only the start page gets an Oracle-specific control; every other tool window id
            // falls through to the base implementation.
            if (toolWindowId == ShellToolWindows.StartPage)
            {
                return new StartPageControl();
            }

            return base.CreateToolWindowControl(toolWindowId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsProductRegistered()
        {
            // Checks the base class's own ProductInfo, so no product needs to be passed in.
            return base.IsRegisteredProduct(base.ProductInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeBaseServices()
        {
            base.InitializeBaseServices();
            // Project-type registration is skipped when the Projects service is still null after
            // base initialization.
            if (ServiceManager.Projects != null)
            {
                // Associates the ".oradev" extension with the Oracle provider id and the project
                // file name taken from OracleSR.
                ProjectFileInfo projectFileInfo = new ProjectFileInfo(Devart.DbForge.Oracle.OracleSR.ProjectFileName, ".oradev", Devart.DbForge.Constants.OracleProviderId);
                ServiceManager.Projects.RegisterProjectInfo(projectFileInfo);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void RegisterCommandHandlers()
        {
            base.RegisterCommandHandlers();
            // Base handlers are registered first; the initializer then receives this application
            // instance.
            OracleFeatureInitializer.CrCAxiQlKr(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override DbForgeShellOptionGroup CreateShellOptionGroup()
        {
            return new OracleStudioShellOptionGroup();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAfterFirstIdle()
        {
            // Old connections are imported before the base first-idle handling runs.
            OracleConnectionImporter.ImportOldConnections();
            base.OnAfterFirstIdle();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IOptionPage CreateOptionPage(string pageName)
        {
            // The Oracle document-categories page name is mapped to the generic
            // "EnvDocumentCategories" page; any other name is passed to the base unchanged.
            if (pageName == "EnvDocumentCategoriesOracle")
                return base.CreateOptionPage("EnvDocumentCategories");
            return base.CreateOptionPage(pageName);
        }
    }
}
