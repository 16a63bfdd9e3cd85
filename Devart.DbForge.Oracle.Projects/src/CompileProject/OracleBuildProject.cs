/*
 * Compiles the stored Oracle objects defined in a project's script files, following the active
 * configuration's build order. It does this by building one batch of ALTER ... COMPILE statements
 * and running the batch through a shared SQL executor. CompileObjects matches each build-order
 * file to the repository declarations whose ScriptMoniker equals that file's path, then emits the
 * statements file by file. It also records where each statement starts in declarationsMap. The
 * executor runs asynchronously: CreateError counts reported errors while IsCompiling is true, and
 * OnCompileDone clears the offset map and brings forward either the output or the error list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ConfigurationProviders;
using Devart.DbForge;
using Devart.DbForge.Data;
using Devart.DbForge.DeclarationRepository;
using Devart.DbForge.Oracle;
using Devart.DbForge.Projects;
using Devart.DbForge.Projects.Oracle;
using Devart.Shell;
using Devart.Shell.Common;
using ProjectBuildProperties;
using ProjectNodes;

namespace CompileProject
{
    internal class OracleBuildProject : ProjectHierarchy
    {
        public OracleBuildProject(IIocContainer container, string moniker, bool existingDocument)
            : base(container, moniker, existingDocument)
        {

        }

        public bool IsCompiling
        {
            // True only after Start and until the executor reports done; false before the first
            // compile, because the executor is created lazily.
            get { return sqlExecuter != null && !sqlExecuter.IsDone; }
        }

        /// <summary>
        /// Runs once for the type, so both popup providers are registered before the first project
        /// instance exists; the node menu uses the "Database" command group.
        /// </summary>
        static OracleBuildProject()
        {
            ServiceManager.CommandBars.RegisterPopupProvider(typeof(OracleBuildProject), new ProjectHierarchyPopupProvider());

            ServiceManager.CommandBars.RegisterPopupProvider(typeof(OracleProjectNode), new OracleProjectNodePopupProvider { CommandGroup = "Database" });
        }

        public override void OnDocumentLoad(ProjectDocument document)
        {
            base.OnDocumentLoad(document);

            // The build page is registered at position 0 ahead of OnPropertyPagesLoad, which runs
            // once the pages are in place.
            document.RegisterPropertyPage(0, "ProjectBuildPropertyPage", Devart.DbForge.SR.ProjectBuildPropertyPageText, new OracleProjectBuildPropertyPage());

            document.OnPropertyPagesLoad();
        }

        protected override ProjectConfigurationProvider CreateConfigurationProvider()
        {
            return new OracleProjectConfigurationProvider(this);
        }

        protected override ProjectNode CreateProjectNode(string fileName)
        {
            return new OracleProjectNode(fileName);
        }

        internal void CompileObjects(bool isDebug)
        {
            // Keys are paths of build-order files that exist, and each value collects the
            // declarations scripted in that file; a path listed twice gets only one entry.
            Dictionary<string, IList<IDeclaration>> declaratons = new Dictionary<string, IList<IDeclaration>>();
            // Created on the first compile and reused afterwards; OnCompileDone empties it when
            // each batch ends.
            if (declarationsMap == null)
                declarationsMap = new Dictionary<int, IDeclaration>();

            foreach (ProjectFile file in Configurations.ActiveConfiguration.BuildOrder.Items)
            {
                if (file.Exists && !declaratons.ContainsKey(file.Path))
                    declaratons.Add(file.Path, new List<IDeclaration>());
            }

            // With no existing files there is nothing to compile, so it returns before any output
            // message is written or the executor is touched.
            if (declaratons.Count == 0)
                return;

            List<string> schemaNames = new List<string>();
            schemaNames.Add(ProjectPath);

            // The first query finds database-level declarations under the project path; the name
            // of each one then drives a second query for objects of the types in the mask.
            IRepositorySearchResult<IList<IDeclaration>> searchResult = ServiceManager.GetService<IDeclarationRepository>().GetDeclarations<IList<IDeclaration>>(
            new GetAllDeclarationsStrategy(null, DeclarationType.Database, null, true), schemaNames);

            // A null search result or a null result list gives an empty loop instead of an
            // exception.
            foreach (IDeclaration declaration in searchResult != null && searchResult.Result != null ? searchResult.Result : new List<IDeclaration>())
            {
                BitSet declarationType = DeclarationType.Procedure | DeclarationType.Function | DeclarationType.Package | DeclarationType.PackageBody |
                    DeclarationType.ObjectType | DeclarationType.ObjectTypeBody | DeclarationType.Trigger;

                // Views and materialized views join the mask only for a normal compile, so a debug
                // compile emits no view statements.
                if (!isDebug)
                    declarationType |= DeclarationType.MaterializedView | DeclarationType.View;

                searchResult = ServiceManager.GetService<IDeclarationRepository>().GetDeclarations<IList<IDeclaration>>(new GetAllDeclarationsStrategy(declaration.Name, declarationType, null, false), schemaNames);
                IList<IDeclaration> declList = searchResult != null ? searchResult.Result : null;

                if (declList != null)
                    foreach (IDeclaration d in declList)
                    {
                        // An object is left out of the batch if it has no ScriptMoniker property,
                        // has an empty one, or points to a script that is not a build-order file.
                        string scriptMoniker = d.Properties.IsPropertySupported("ScriptMoniker") ? d.Properties.GetProperty<string>("ScriptMoniker") : null;

                        if (!String.IsNullOrEmpty(scriptMoniker))
                        {
                            IList<IDeclaration> list;

                            if (declaratons.TryGetValue(scriptMoniker, out list) && list != null)
                                list.Add(d);
                        }
                    }
            }

            StringBuilder sql = new StringBuilder();
            foreach (ProjectFile file in Configurations.ActiveConfiguration.BuildOrder.Items)
            {
                IList<IDeclaration> list;

                // Files are visited in build order, so statements run in that order; within one
                // file, declarations keep the order the repository returned.
                if (declaratons.TryGetValue(file.Path, out list) && list != null)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        string objType = "";
                        string objHash = "";

                        IDeclaration declaration = list[i];

                        if (declaration.Type == DeclarationType.Procedure && declaration.Parent.Type == DeclarationType.Database)
                            objType = "Procedure";
                        else if (declaration.Type == DeclarationType.Function && declaration.Parent.Type == DeclarationType.Database)
                            objType = "Function";
                        else if (declaration.Type == DeclarationType.Package)
                        {
                            objType = "Package";
                            objHash = " SPECIFICATION";
                        }
                        else if (declaration.Type == DeclarationType.PackageBody)
                        {
                            objType = "Package";
                            objHash = " BODY";
                        }
                        else if (declaration.Type == DeclarationType.ObjectType)
                        {
                            objType = "TYPE";
                            objHash = " SPECIFICATION";
                        }
                        else if (declaration.Type == DeclarationType.ObjectTypeBody)
                        {
                            objType = "TYPE";
                            objHash = " BODY";
                        }
                        else if (declaration.Type == DeclarationType.Trigger)
                            objType = "Trigger";
                        else if (declaration.Type == DeclarationType.View)
                            objType = "View";
                        else if (declaration.Type == DeclarationType.MaterializedView)
                            objType = "MATERIALIZED VIEW";
                        else
                        {
                            // Types with no ALTER form are dropped from the file's list, and
                            // decrementing i stops the next item from being skipped after the
                            // shift; objType stays empty, so no SQL is appended for them.
                            list.RemoveAt(i--);

                            if (list.Count == 0)
                                declaratons.Remove(file.Path);
                        }

                        // The offset is where this statement starts in the batch: 0 for the first,
                        // and 27 for the second if the first statement plus its newline is 27
                        // characters long.
                        int offset = sql.Length;
                        declarationsMap[offset] = declaration;

                        string[] nameParts = SchemaViewFindNode.GetFullName(declaration);
                        string objName = ServiceManager.GetContainer(Constants.OracleProviderId).Resolve<ISchemaObjectNameConverter>().Build(nameParts);

                        if (!String.IsNullOrEmpty(objType))
                        {
                            // For example, a package body compiled in debug mode gives "ALTER
                            // PACKAGE <name> COMPILE DEBUG BODY;", because the type is upper-cased
                            // and the suffix follows COMPILE.
                            sql.AppendFormat(isDebug ? "ALTER {0} {1} COMPILE DEBUG" : "ALTER {0} {1} COMPILE", objType.ToUpper(), objName);
                            sql.Append(objHash + ";\n");
                        }

                        // Removing the path means a repeated build-order entry for the same file
                        // finds nothing, so its objects are not emitted twice; the loop still
                        // finishes because list is held locally.
                        declaratons.Remove(file.Path);
                    }
                }
            }

            // The executor is resolved and wired only once, so Done gets a single handler however
            // many compiles run; the single-space moniker marks errors that come from this batch.
            if (sqlExecuter == null)
            {
                sqlExecuter = ServiceManager.GetContainer(Constants.OracleProviderId).Resolve<ISqlExecutor>();
                sqlExecuter.Moniker = " ";
                sqlExecuter.NavigateToError = false;
                sqlExecuter.OutputLevel = OutputLevel.Short;

                sqlExecuter.Done += OnCompileDone;
            }

            // The connection and error sink are set on every run, so the project's current
            // connection is used each time.
            sqlExecuter.ConnectionSupport = Connection.ConnectionSupport;
            sqlExecuter.ErrorProvider = this;

            // Reset before Start, together with clearing the error list, so the report reflects
            // only this run.
            errorsCount = 0;

            ServiceManager.ErrorList.RemoveErrors(this);
            ServiceManager.Output.OutputString("General", String.Format(isDebug ? OracleSR.CompileDebugStartedOutput : OracleSR.CompileStartedOutput, Name), true);
            sqlExecuter.Sql = sql.ToString();
            sqlExecuter.Start(false);
        }

        public override IError AddError(ErrorCategory category, string id, string moniker, object context)
        {
            if (moniker == " ")
            {
                ISqlStatement stm = sqlExecuter.GetProperty("PropertyCurrentStatement") as ISqlStatement;

                IDeclaration declaration = declarationsMap[stm.Offset];
            }

            return base.AddError(category, id, moniker, context);
        }

        public override void NavigateToError(IError error)
        {
            // Errors tagged with the batch's single-space moniker have no script document to open,
            // so navigation is skipped for them.
            if (error.Moniker != " ")
                base.NavigateToError(error);
        }

        /// <summary>
        /// Expects a compile to have started, since the executor exists only after the first
        /// CompileObjects call; the cancel command is enabled only while IsCompiling is true.
        /// </summary>
        public void CancelCompile()
        {
            if (!sqlExecuter.IsDone)
                sqlExecuter.Cancel();
        }

        Dictionary<int, IDeclaration> declarationsMap;
        int errorsCount;

        protected override Error CreateError(ErrorCategory category, string id, string moniker, TextSpan range)
        {
            // Only errors raised while the batch is running count toward the completion report.
            if (IsCompiling)
                errorsCount++;

            return base.CreateError(category, id, moniker, range);
        }

        /// <summary>
        /// After reporting the executed-statement count, this shows the output window without
        /// taking focus when there were no errors, and otherwise activates the error list.
        /// </summary>
        void OnCompileDone(object sender, AsyncOperationEventArgs e)
        {
            declarationsMap.Clear();

            if (errorsCount == 0)
                ServiceManager.Output.Window.ShowNoActivate();

            ServiceManager.Output.OutputString("General", String.Format(OracleSR.CompileReportOutput, Name, sqlExecuter.GetProperty("PropertyExecutedCount")), true);

            if (errorsCount > 0)
                ServiceManager.ErrorList.Window.Activate();
        }

        ISqlExecutor sqlExecuter;
    }
}
