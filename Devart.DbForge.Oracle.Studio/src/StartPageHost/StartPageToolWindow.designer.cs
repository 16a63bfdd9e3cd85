namespace StartPageHost
{
    using Devart.DbForge;
    using Devart.DbForge.Oracle;
    using Devart.Shell;
    using Devart.Shell.Common;
    using Devart.Shell.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;

    [ToolWindow(Id="22FAD0BA-CC6D-49EE-9C0C-0A12BA977E93", ImageId=0x17, Name="StartPageCaption", Resource=typeof(StudioSR))]
    internal class StartPageToolWindow : ScalableControl, IToolWindowControl
    {
        private StartPageViewModel _viewModel;
        private CommandGroupCatalog _windowModel;
        private IContainer components;
        private ElementHost resultControlHost;
        private Devart.DbForge.StartPage.StartPageControl StartPageControl;

        public event EventHandler Activated;

        public event EventHandler FloatingSizeChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartPageToolWindow()
        {
            this.InitializeComponent();
            this.resultControlHost.Font = new Font(this.resultControlHost.Font.FontFamily, 8.8f, FontStyle.Regular);
            this._viewModel = new StartPageViewModel();
            this._windowModel = new CommandGroupCatalog();
            this._viewModel.Model = this._windowModel;
            this._windowModel.ProjectList = new RecentFilesHelper();
            IProductInfo productInfo = ServiceManager.Shell.ProductInfo;
            this._viewModel.Edition = ServiceManager.Shell.ProductInfo.GetString(ProductInfoString.Edition).ToUpperInvariant();
            this._viewModel.ProductNameLine1 = ServiceManager.Shell.ProductInfo.GetString(ProductInfoString.Product);
            this._viewModel.ProductNameLine2 = ResourceStrings.Get(14430);
            this._viewModel.BlogCommand = new OpenUrlCommand(productInfo.GetString(ProductInfoString.Blog));
            this._viewModel.BuyCommand = new OpenUrlCommand(productInfo.GetString(ProductInfoString.Buy));
            this._viewModel.SupportCommand = new OpenUrlCommand(productInfo.GetString(ProductInfoString.Support));
            this._viewModel.ForumCommand = new OpenUrlCommand(productInfo.GetString(ProductInfoString.Forum));
            this._viewModel.HelpCommand = new CommandKey(ResourceStrings.Get(14454), ResourceStrings.Get(1720));
            this._viewModel.OtherLinkCommand = new OpenUrlCommand(ResourceStrings.Get(968));
            this._viewModel.FeedbackCommand = new OpenUrlCommand(productInfo.GetString(ProductInfoString.Feedback));
            CommandGroup item = new CommandGroup
            {
                Caption = OracleSR.StartPage_SqlDevGroup,
                Name = ResourceStrings.Get(14466)
            };
            this._windowModel.Groups.Add(item);
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(2666)), Name = Devart.DbForge.StudioSR.StartPage_NewSqlEditorName, Description = Devart.DbForge.StudioSR.NewSqlEditorToolCmdTooltip, ImageIndex = 0x321 });
            item.Commands.Add(this.CreateProfilerCommand());
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(2712)), Name = Devart.DbForge.StudioSR.NewQueryBuilderToolCmdText, Description = Devart.DbForge.StudioSR.NewQueryBuilderToolCmdTooltip, ImageIndex = 0x3fb });
            item.Commands.Add(this.CreateDebuggerCommand());
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(6712), ResourceStrings.Get(14492)), Name = Devart.DbForge.StudioSR.StartPage_ExecuteScriptName, Description = Devart.DbForge.SR.FileExecuteScriptCmdTooltip, ImageIndex = 0x32a });
            item = new CommandGroup
            {
                Caption = OracleSR.StartPage_DbDesignGroup,
                Name = ResourceStrings.Get(14522)
            };
            this._windowModel.Groups.Add(item);
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(14552), ResourceStrings.Get(14598)), Name = Devart.DbForge.StudioSR.StartPage_NewDbDiagramName, Description = Devart.DbForge.StudioSR.StartPage_NewDbDiagramDescription, ImageIndex = 3525 });
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(14638)), Name = Devart.DbForge.SR.NewObjectNewCmdText, Description = Devart.DbForge.SR.NewObjectNewCmdToolTip, ImageIndex = 802 });
            item.Commands.Add(this.CreateSchemaCompareCommand());
            item.Commands.Add(this.CreateDocumenterCommand());
            item.Commands.Add(this.CreateFindObjectCommand());
            item.Commands.Add(this.CreateNewProjectCommand());
            item = new CommandGroup
            {
                Caption = OracleSR.StartPage_DbSyncGroup,
                Name = ResourceStrings.Get(14666)
            };
            this._windowModel.Groups.Add(item);
            item.Commands.Add(this.CreateSchemaCompareCommand());
            item.Commands.Add(this.CreateDataCompareCommand());
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(12888), ResourceStrings.Get(14692)), Name = Devart.DbForge.SR.NewSchemaSnapshotCmdText, Description = Devart.DbForge.SR.NewSchemaSnapshotCmdToolTip, ImageIndex = 0x51b });
            item = new CommandGroup
            {
                Caption = OracleSR.StartPage_AdminGroup,
                Name = ResourceStrings.Get(14738)
            };
            this._windowModel.Groups.Add(item);
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(12230), ResourceStrings.Get(12194)), Name = Devart.DbForge.DbStringsRes.SchemaExportMenuText, Description = Devart.DbForge.DbStringsRes.SchemaExportMenuTooltip, ImageIndex = 1306 });
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(12742), ResourceStrings.Get(12722)), Name = Devart.DbForge.StudioSR.StartPage_SecurityManagerName, Description = Devart.DbForge.StudioSR.StartPage_SecurityManagerDescription, ImageIndex = 0x397 });
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(12230), ResourceStrings.Get(12294)), Name = Devart.DbForge.DbStringsRes.SchemaImportMenuText, Description = Devart.DbForge.DbStringsRes.SchemaImportMenuTooltip, ImageIndex = 1305 });
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(12796), ResourceStrings.Get(12776)), Name = Devart.DbForge.StudioSR.StartPage_SessionManagerName, Description = Devart.DbForge.StudioSR.StartPage_SessionManagerDescription, ImageIndex = 920 });
            item.Commands.Add(this.CreateUtilityExportCommand());
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(12168), ResourceStrings.Get(14762)), Name = Devart.DbForge.Oracle.OracleSR.EventMonitorCmdText, Description = Devart.DbForge.Oracle.OracleSR.EventMonitorCmdToolTip, ImageIndex = 0x4e23 });
            item.Commands.Add(this.CreateUtilityImportCommand());
            item.Commands.Add(this.CreateInvalidObjectsCommand());
            item = new CommandGroup
            {
                Caption = OracleSR.StartPage_DataPumpGroup,
                Name = ResourceStrings.Get(14790)
            };
            this._windowModel.Groups.Add(item);
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(14820), ResourceStrings.Get(14844)), Name = Devart.DbForge.DataEditorSR.ExportDataCmdText, Description = Devart.DbForge.StudioSR.DataExportToolCmdTooltip, ImageIndex = 2201 });
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(12230), ResourceStrings.Get(12194)), Name = Devart.DbForge.DbStringsRes.SchemaExportMenuText, Description = Devart.DbForge.DbStringsRes.SchemaExportMenuTooltip, ImageIndex = 1306 });
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(9308), ResourceStrings.Get(9332)), Name = Devart.DbForge.StudioSR.DataImportToolCmdText, Description = Devart.DbForge.StudioSR.DataImportToolCmdTooltip, ImageIndex = 0x8ff });
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(12230), ResourceStrings.Get(12294)), Name = Devart.DbForge.DbStringsRes.SchemaImportMenuText, Description = Devart.DbForge.DbStringsRes.SchemaImportMenuTooltip, ImageIndex = 1305 });
            item.Commands.Add(this.CreateDataCompareCommand());
            item.Commands.Add(this.CreateDataGeneratorCommand());
            item = new CommandGroup
            {
                Caption = OracleSR.StartPage_DataAnalysisGroup,
                Name = ResourceStrings.Get(14876)
            };
            this._windowModel.Groups.Add(item);
            item.Commands.Add(this.CreateMasterDetailCommand());
            item.Commands.Add(this.CreateDataCompareCommand());
            item.Commands.Add(this.CreateReportCommand());
            item.Commands.Add(this.CreatePivotTableCommand());
            item.Commands.Add(new StartPageCommand { Command = new CommandKey(ResourceStrings.Get(14820), ResourceStrings.Get(14844)), Name = Devart.DbForge.DataEditorSR.ExportDataCmdText, Description = Devart.DbForge.StudioSR.DataExportToolCmdTooltip, ImageIndex = 2201 });
            item.Commands.Add(this.CreateFindDataCommand());
            this.StartPageControl.ViewModel = this._viewModel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this._viewModel != null)
                {
                    this._viewModel.Dispose();
                    this._viewModel = null;
                }
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public Size FloatingSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Size.Empty;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnToolWindowActivated()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnToolWindowClosed()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool OnToolWindowClosing() => 
            true;

        public string UIContext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return string.Empty;
            }
        }

        public IToolWindow Window
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private StartPageCommand CreatePivotTableCommand()
        {
            bool isAvailable = ServiceManager.Features.IsAvailable(ResourceStrings.Get(10664));
            StartPageCommand item = new StartPageCommand
            {
                Command = new CommandKey(ResourceStrings.Get(10664), ResourceStrings.Get(10686)),
                Name = Devart.DbForge.StudioSR.BuildPivotTableCmdText,
                Description = Devart.DbForge.StudioSR.BuildPivotTableCmdTooltip,
                ImageIndex = 0xe7b
            };
            if (!isAvailable)
            {
                item.Enabled = false;
                item.Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(1646));
                item.Badges.Add(this.CreateBadge(ResourceStrings.Get(1402)));
                item.Tooltip = this.GetUnavailableTooltip(item);
            }
            return item;
        }

        private StartPageCommand CreateProfilerCommand()
        {
            bool isAvailable = ServiceManager.Features.IsAvailable(ResourceStrings.Get(2932));
            StartPageCommand item = new StartPageCommand
            {
                Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(2974)),
                Name = Devart.DbForge.StudioSR.NewQueryProfilerToolCmdText,
                Description = Devart.DbForge.StudioSR.NewQueryProfilerToolCmdTooltip,
                ImageIndex = 2101
            };
            if (!isAvailable)
            {
                item.Enabled = false;
                item.Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(1646));
                item.Badges.Add(this.CreateBadge(ResourceStrings.Get(1372)));
                item.Tooltip = this.GetUnavailableTooltip(item);
            }
            return item;
        }

        private StartPageCommand CreateDataGeneratorCommand()
        {
            bool isAvailable = ServiceManager.Features.IsAvailable(ResourceStrings.Get(9004));
            StartPageCommand item = new StartPageCommand
            {
                Command = new CommandKey(ResourceStrings.Get(9004), ResourceStrings.Get(9004)),
                Name = Devart.DbForge.DataGeneratorSR.DataGeneratorCommandText,
                Description = Devart.DbForge.DataGeneratorSR.DataGeneratorCommandToolTipText,
                ImageIndex = 0xa28
            };
            if (!isAvailable)
            {
                item.Enabled = false;
                item.Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(1646));
                item.Badges.Add(this.CreateBadge(ResourceStrings.Get(1440)));
                item.Tooltip = this.GetUnavailableTooltip(item);
            }
            return item;
        }

        private StartPageCommand CreateReportCommand()
        {
            bool isAvailable = ServiceManager.Features.IsAvailable(ResourceStrings.Get(6494));
            StartPageCommand item = new StartPageCommand
            {
                Command = new CommandKey(ResourceStrings.Get(6494), ResourceStrings.Get(9386)),
                Name = Devart.DbForge.StudioSR.DesignNewReportCmdText,
                Description = Devart.DbForge.StudioSR.DesignNewReportCmdTooltip,
                ImageIndex = 3131
            };
            if (!isAvailable)
            {
                item.Enabled = false;
                item.Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(1646));
                item.Badges.Add(this.CreateBadge(ResourceStrings.Get(1402)));
                item.Tooltip = this.GetUnavailableTooltip(item);
            }
            return item;
        }

        private StartPageCommand CreateMasterDetailCommand()
        {
            bool isAvailable = ServiceManager.Features.IsAvailable(ResourceStrings.Get(4442));
            StartPageCommand item = new StartPageCommand
            {
                Command = new CommandKey(ResourceStrings.Get(4442), ResourceStrings.Get(4470)),
                Name = Devart.DbForge.StudioSR.StartPage_MasterDetailName,
                Description = Devart.DbForge.StudioSR.StartPage_MasterDetailDescription,
                ImageIndex = 0x32c
            };
            if (!isAvailable)
            {
                item.Enabled = false;
                item.Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(1646));
                item.Badges.Add(this.CreateBadge(ResourceStrings.Get(1402)));
                item.Tooltip = this.GetUnavailableTooltip(item);
            }
            return item;
        }

        private StartPageCommand CreateInvalidObjectsCommand()
        {
            bool isAvailable = ServiceManager.Features.IsAvailable(ResourceStrings.Get(9128));
            StartPageCommand item = new StartPageCommand
            {
                Command = new CommandKey(ResourceStrings.Get(15016), ResourceStrings.Get(15048)),
                Name = Devart.DbForge.Oracle.OracleSR.StartPage_InvalidObjectManager,
                Description = Devart.DbForge.Oracle.OracleSR.StartPage_InvalidObjectManagerDescription,
                ImageIndex = 0x321
            };
            if (!isAvailable)
            {
                item.Enabled = false;
                item.Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(1646));
                item.Badges.Add(this.CreateBadge(ResourceStrings.Get(1372)));
                item.Tooltip = this.GetUnavailableTooltip(item);
            }
            return item;
        }

        private StartPageCommand CreateDataCompareCommand()
        {
            bool isAvailable = ServiceManager.Features.IsAvailable(ResourceStrings.Get(7560));
            StartPageCommand item = new StartPageCommand
            {
                Command = new CommandKey(ResourceStrings.Get(7632), ResourceStrings.Get(7592)),
                Name = Devart.DbForge.StudioSR.StartPage_NewDataCompareName,
                Description = Devart.DbForge.StudioSR.CompareDataCmdTooltip,
                ImageIndex = 1831
            };
            if (!isAvailable)
            {
                item.Enabled = false;
                item.Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(1646));
                item.Badges.Add(this.CreateBadge(ResourceStrings.Get(1402)));
                item.Tooltip = this.GetUnavailableTooltip(item);
            }
            return item;
        }

        private StartPageCommand CreateDocumenterCommand()
        {
            bool isAvailable = ServiceManager.Features.IsAvailable(ResourceStrings.Get(9072));
            StartPageCommand item = new StartPageCommand
            {
                Command = new CommandKey(ResourceStrings.Get(9072), ResourceStrings.Get(9072)),
                Name = Devart.DbForge.DocumenterSR.DocumenterCommandText,
                Description = Devart.DbForge.DocumenterSR.DocumenterCommandToolTipText,
                ImageIndex = 0xbb8
            };
            if (!isAvailable)
            {
                item.Enabled = false;
                item.Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(1646));
                item.Badges.Add(this.CreateBadge(ResourceStrings.Get(1440)));
                item.Tooltip = this.GetUnavailableTooltip(item);
            }
            return item;
        }

        private StartPageCommand CreateFindObjectCommand()
        {
            bool isAvailable = ServiceManager.Features.IsAvailable(ResourceStrings.Get(2792));
            StartPageCommand item = new StartPageCommand
            {
                Command = new CommandKey(ResourceStrings.Get(2028), ResourceStrings.Get(2808)),
                Name = Devart.DbForge.StudioSR.StartPage_FindDbObjectName,
                Description = Devart.DbForge.StudioSR.StartPage_FindDbObjectDescription,
                ImageIndex = 1303
            };
            if (!isAvailable)
            {
                item.Enabled = false;
                item.Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(1646));
                item.Badges.Add(this.CreateBadge(ResourceStrings.Get(1372)));
                item.Tooltip = this.GetUnavailableTooltip(item);
            }
            return item;
        }

        private StartPageCommand CreateFindDataCommand()
        {
            bool isAvailable = ServiceManager.Features.IsAvailable(ResourceStrings.Get(2792));
            StartPageCommand item = new StartPageCommand
            {
                Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(3018)),
                Name = Devart.DbForge.StudioSR.FindDataCmdText,
                Description = Devart.DbForge.StudioSR.FindDataCmdTooltip,
                ImageIndex = 1303
            };
            if (!isAvailable)
            {
                item.Enabled = false;
                item.Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(1646));
                item.Badges.Add(this.CreateBadge(ResourceStrings.Get(1372)));
                item.Tooltip = this.GetUnavailableTooltip(item);
            }
            return item;
        }

        private StartPageCommand CreateDebuggerCommand()
        {
            bool isAvailable = ServiceManager.Features.IsAvailable(ResourceStrings.Get(5846));
            StartPageCommand item = new StartPageCommand
            {
                Command = new CommandKey(ResourceStrings.Get(15112), ResourceStrings.Get(15144)),
                Name = Devart.DbForge.DebuggerSR.CodeDebuggerCmdText,
                Description = Devart.DbForge.DebuggerSR.CodeDebuggerCmdToolTip,
                ImageIndex = 0x2ce
            };
            if (!isAvailable)
            {
                item.Enabled = false;
                item.Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(1646));
                item.Badges.Add(this.CreateBadge(ResourceStrings.Get(1372)));
                item.Tooltip = this.GetUnavailableTooltip(item);
            }
            return item;
        }

        private StartPageCommand CreateSchemaCompareCommand()
        {
            bool isAvailable = ServiceManager.Features.IsAvailable(ResourceStrings.Get(7692));
            StartPageCommand item = new StartPageCommand
            {
                Command = new CommandKey(ResourceStrings.Get(7632), ResourceStrings.Get(7728)),
                Name = Devart.DbForge.CompareSR.SchemaComparisonNewCmdText,
                Description = Devart.DbForge.StudioSR.StartPage_SchemaCompareDescription,
                ImageIndex = 1830
            };
            if (!isAvailable)
            {
                item.Enabled = false;
                item.Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(1646));
                item.Badges.Add(this.CreateBadge(ResourceStrings.Get(1402)));
                item.Tooltip = this.GetUnavailableTooltip(item);
            }
            return item;
        }

        private StartPageCommand CreateUtilityImportCommand()
        {
            bool isAvailable = ServiceManager.Features.IsAvailable(ResourceStrings.Get(14914));
            StartPageCommand item = new StartPageCommand
            {
                Command = new CommandKey(ResourceStrings.Get(12230), ResourceStrings.Get(14956)),
                Name = Devart.DbForge.Oracle.OracleSR.UtilityImportMenuText,
                Description = Devart.DbForge.Oracle.OracleSR.UtilityImportMenuTooltip,
                ImageIndex = 1301
            };
            if (!isAvailable)
            {
                item.Enabled = false;
                item.Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(1646));
                item.Badges.Add(this.CreateBadge(ResourceStrings.Get(1372)));
                item.Tooltip = this.GetUnavailableTooltip(item);
            }
            return item;
        }

        private StartPageCommand CreateUtilityExportCommand()
        {
            bool isAvailable = ServiceManager.Features.IsAvailable(ResourceStrings.Get(14914));
            StartPageCommand item = new StartPageCommand
            {
                Command = new CommandKey(ResourceStrings.Get(12230), ResourceStrings.Get(14986)),
                Name = Devart.DbForge.Oracle.OracleSR.UtilityExportMenuText,
                Description = Devart.DbForge.Oracle.OracleSR.UtilityExportMenuTooltip,
                ImageIndex = 1302
            };
            if (!isAvailable)
            {
                item.Enabled = false;
                item.Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(1646));
                item.Badges.Add(this.CreateBadge(ResourceStrings.Get(1372)));
                item.Tooltip = this.GetUnavailableTooltip(item);
            }
            return item;
        }

        private StartPageCommand CreateNewProjectCommand()
        {
            bool isAvailable = ServiceManager.Features.IsAvailable(ResourceStrings.Get(5470));
            StartPageCommand item = new StartPageCommand
            {
                Command = new CommandKey(ResourceStrings.Get(12888), ResourceStrings.Get(15088)),
                Name = Devart.DbForge.StudioSR.StartPage_NewProjectName,
                Description = Devart.DbForge.SR.FileProjectNewCmdTooltip,
                ImageIndex = 501
            };
            if (!isAvailable)
            {
                item.Enabled = false;
                item.Command = new CommandKey(ResourceStrings.Get(1382), ResourceStrings.Get(1646));
                item.Badges.Add(this.CreateBadge(ResourceStrings.Get(1402)));
                item.Tooltip = this.GetUnavailableTooltip(item);
            }
            return item;
        }

        private string GetUnavailableTooltip(StartPageCommand item)
        {
            EditionBadge model = item.Badges.FirstOrDefault<EditionBadge>();
            if (model == null)
            {
                return string.Empty;
            }
            if (string.Compare(model.Title, ResourceStrings.Get(1440), StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return string.Format(Devart.DbForge.SR.FeaturesAvailabilityOneEdition, TitleFormatter.ToDisplayText(model.Title));
            }
            return string.Format(Devart.DbForge.SR.FeaturesAvailability, TitleFormatter.ToDisplayText(model.Title));
        }

        private EditionBadge CreateBadge(string text) => 
            new EditionBadge { Color = EditionColorMap.GetColor(text), Title = text.ToUpper() };

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.resultControlHost = new ElementHost();
            this.StartPageControl = new Devart.DbForge.StartPage.StartPageControl();
            base.SuspendLayout();
            this.resultControlHost.Dock = DockStyle.Fill;
            this.resultControlHost.Location = new Point(0, 0);
            this.resultControlHost.Name = ResourceStrings.Get(15172);
            this.resultControlHost.Size = new Size(0x31c, 0x212);
            this.resultControlHost.TabIndex = 0;
            this.resultControlHost.Child = this.StartPageControl;
            this.AutoScroll = true;
            base.AutoScrollMinSize = new Size(0x438, 600);
            base.Controls.Add(this.resultControlHost);
            base.Name = ResourceStrings.Get(15198);
            base.Size = new Size(0x31c, 0x212);
            base.ResumeLayout(false);
        }
    }
}
