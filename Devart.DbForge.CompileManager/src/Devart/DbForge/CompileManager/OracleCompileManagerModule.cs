/*
 * Registers an Oracle compile-manager command with the shell and, when the command runs, opens or
 * re-activates a compile document scoped to whatever the command was invoked on. Attach creates
 * the command-target helper and wires the invoke and update handlers. SetupUI registers the
 * command group and commands, and adds a menu button only in the Visual IDE. The ICommandTarget
 * methods forward to the helper. On invoke, the instance becomes OracleConnectionOptions through a
 * CreateLink overload, and the document name derives from its connection, so invoking again for
 * the same connection name activates the existing document.
 */
using System;
using System.Collections.Generic;
using Devart.DbForge.Oracle;
using Devart.Shell;
using Devart.Shell.Common;
using System.Runtime.InteropServices;
using Devart.DbForge;
using App.Providers.Oracle;
using CompileObjectsView;
using Devart.DbForge.Utils;
using ICommand = Devart.Shell.ICommand;

namespace Devart.DbForge.CompileManager
{
    [Guid("03D3FA8A-6F39-4D21-8A2A-7EC723B5DFB2")]
    internal class OracleCompileManagerModule : IModule, ICommandTarget
    {
        /// <summary>
        /// Created in Attach, and RegisterCommandHandlers, InvokeCommand and UpdateCommand
        /// dereference it, so calling them before Attach throws NullReferenceException.
        /// </summary>
        private CommandTargetHelper commandTargetHelper;
        private Guid provider = Constants.OracleProviderId;


        public string ShortcutContext
        {
            get { return string.Empty; }
        }

        public void Attach()
        {
            commandTargetHelper = new CommandTargetHelper();
            // Uses the same command name and group as the AddCommand call in SetupUI.
            RegisterCommandHandlers("ShowCompileManager", "CompileManager", ShowCompileManager_Invoke, ShowCompileManager_Update);
        }

        public IToolWindowControl CreateToolWindowControl(Guid windowId)
        {
            // No tool windows are offered, so any request fails with NotSupportedException.
            throw new NotSupportedException();
        }

        public void Detach()
        {

        }

        public object GetService(Guid serviceId)
        {
            // No services are exposed, so any lookup fails with NotSupportedException.
            throw new NotSupportedException();
        }

        public void SetupUI()
        {
            var commands = ServiceManager.Commands;
            var uiService = ServiceManager.CommandBars;

            // The group is identified by the class's Guid attribute value.
            commands.RegisterCommandGroup("CompileManager", typeof(OracleCompileManagerModule).GUID);
            commands.AddCommand("ShowCompileManager", "CompileManager", "Database", OracleCompileManagerSR.CompileInvalidObjectsText, OracleCompileManagerSR.CompileInvalidObjectsDescription, 1356, default(CommandBehaviour));
            commands.AddCommand("Refresh", "CompileManager", "CompileManager", string.Empty, string.Empty, -1, default(CommandBehaviour));

            // In other IDE types the command is registered but gets no menu button.
            if (ServiceManager.Shell.IdeType == IdeType.Visual)
            {
                ServiceManager.CommandBars.AddBarControl(CommandBarControlType.Button, "ShowCompileManager", "CompileManager", "CRDatabaseMenu", 410, CommandBarItemFlags.None);
            }
        }

        public void RegisterCommandHandlers(string commandName, string commandGroup, CommandHandler invoke, CommandHandler update)
        {
            commandTargetHelper.RegisterCommandHandlers(commandName, commandGroup, invoke, update);
        }

        public CommandStatus InvokeCommand(ICommand command, object instance)
        {
            return commandTargetHelper.InvokeCommand(command, instance);
        }

        public CommandStatus UpdateCommand(ICommand command, object instance)
        {
            return commandTargetHelper.UpdateCommand(command, instance);
        }


        private void ShowCompileManager_Update(ICommand command, ref CommandStatus status, object instance)
        {
            // The command stays visible and enabled whatever the selection is.
            command.Visible = command.Enabled = true;
        }

        /// <summary>
        /// Maps a collection's item type name to the Oracle object type keyword. For example,
        /// "PackageBody" becomes "PACKAGE BODY", and "ObjectType", "TableType" and "ArrayType" all
        /// become "TYPE". Any other name throws ArgumentException carrying that name.
        /// </summary>
        private static string GetCompileObjectType(string dbObjectType)
        {
            switch (dbObjectType)
            {
                case "Procedure":
                    return "PROCEDURE";
                case "Function":
                    return "FUNCTION";
                case "Trigger":
                    return "TRIGGER";
                case "Package":
                    return "PACKAGE";
                case "PackageBody":
                    return "PACKAGE BODY";
                case "ObjectType":
                case "TableType":
                case "ArrayType":
                    return "TYPE";
                case "TypeBody":
                    return "TYPE BODY";
                default:
                    throw new ArgumentException(dbObjectType);
            }
        }

        private void ShowCompileManager_Invoke(ICommand command, ref CommandStatus status, object instance)
        {
            // Null when the instance is not a database object, an object collection or a data
            // connection.
            var connection = CreateLink(instance);

            // With no link, a null connection name is passed, so the unbound document gets its own
            // name.
            string documentView = CompileDocument.CreateDocumentName(connection == null ? null : connection.DataConnection().DataConnection.Name);
            var menuDocument = ServiceManager.Documents.FindDocument(documentView) as CompileDocument;

            if (menuDocument == null)
            {
                menuDocument = new CompileDocument(documentView);
                menuDocument.ImageId = 1356;

                if (connection != null)
                {
                    menuDocument.BindLink(connection);
                }
                else
                {
                    // Fallback when the invoking context yields no link: the explorer's current
                    // connection is used if the explorer service is registered and the connection
                    // is Oracle. Otherwise the default Oracle connection is used. If both are
                    // null, the document opens unbound.
                    var container = ServiceManager.GetContainer(Constants.OracleProviderId);
                    var dataConnection = container.IsRegistered<IExplorerService>()
                        ? container.Resolve<IExplorerService>().CurrentConnection
                        : null;

                    if (dataConnection == null || dataConnection.Provider != Constants.OracleProviderId)
                    {
                        dataConnection = ServiceManager.GetService<IDataConnectionService>().GetDefaultConnection(Constants.OracleProviderId);
                    }

                    if (dataConnection != null)
                    {
                        menuDocument.BindLink(CreateLink(dataConnection));
                    }
                }

                ServiceManager.Windows.CreateDocumentWindow(menuDocument);
            }
            else
            {
                // An existing document is only activated, and its bound link is left unchanged.
                menuDocument.Window.Activate();
            }
        }


        /// <summary>
        /// Tries a database object first, then an object collection, then a data connection, and
        /// the first match wins.
        /// </summary>
        private static OracleConnectionOptions CreateLink(object instance)
        {
            var dbObject = PopupProviderUtils.GetDbObject(instance);

            if (dbObject != null)
            {
                return CreateLink(dbObject);
            }

            var dbObjectCollection = PopupProviderUtils.GetDbCollection(instance, null);
            if (dbObjectCollection != null)
            {
                return CreateLink(dbObjectCollection);
            }

            var connection = instance as IDataConnection;
            if (connection != null)
            {
                return CreateLink(connection);
            }

            return null;
        }

        private static OracleConnectionOptions CreateLink(IDbObject dbObject)
        {
            // Fails unless the object is an IDatabase. Its name becomes the single included name,
            // and every name in CompileObjectsPresenter.ObjectTypeNames goes into the excluded
            // list.
            Guard.CheckObjectType<IDatabase>(dbObject);

            var connection = dbObject.ConnectionSupport;
            var link = new OracleConnectionOptions();
            link.ConnectionSupport(connection);

            link.IncludedNames(
                new List<string>(new[] { dbObject.Name }));

            link.ExcludedNames(new List<string>(CompileObjectsPresenter.ObjectTypeNames));

            return link;
        }

        private static OracleConnectionOptions CreateLink(IDbObjectCollection dbObjectCollection)
        {
            var connection = dbObjectCollection.ConnectionSupport;
            var link = new OracleConnectionOptions();
            link.ConnectionSupport(connection);

            // The collection's owner name is the single included name. The excluded list holds
            // only the mapped item type, so a "Trigger" collection yields "TRIGGER".
            link.IncludedNames(new List<string>( new[] { dbObjectCollection.OwnerObject.Name }));

            link.ExcludedNames(
                new List<string>( new[] { GetCompileObjectType(dbObjectCollection.ItemType) }));

            return link;
        }

        private static OracleConnectionOptions CreateLink(IDataConnection dataConnection)
        {
            var connection = dataConnection.ConnectionSupport;
            var link = new OracleConnectionOptions();
            link.ConnectionSupport(connection);

            // The connection's Database value is the single included name.
            link.IncludedNames(new List<string>( new[] { connection.Database }));
            link.ExcludedNames(new List<string>(CompileObjectsPresenter.ObjectTypeNames));

            return link;
        }
    }
}
