/*
 * Runs a cancellable background pass over a list of database names. For each name it asks a find
 * provider for the tables and views to use in a data search, and passes each successful result to
 * a handler through a synchronizing invoker. StartSearch stores the databases and provider, then
 * starts the operation, and DoWork reads them in order.
 */
namespace DatabaseSearch {
    using Devart.DbForge;
    using Devart.Shell;
    using Devart.Shell.Common.AsyncOperation;
    using SelectionEvents;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    
    internal class DatabaseSearchOperation : AsyncUIOperation {
        
        private IEnumerable<string> databases;
        
        private IDbObjectFindProvider findProvider;
        
        private DatabaseObjectsChangedHandler objectsHandler;
        
        private ISynchronizeInvoke syncInvoke;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatabaseSearchOperation(DatabaseObjectsChangedHandler handler) {
            if ((this.syncInvoke == null)) {
                // Falls back to the shell's shared invoker. DoWork calls the handler through this
                // invoker rather than calling it directly.
                this.syncInvoke = ServiceManager.SyncInvoke;
            }
            this.objectsHandler = handler;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartSearch(IEnumerable<string> databases, IDbObjectFindProvider findProvider) {
            this.databases = databases;
            this.findProvider = findProvider;
            // Both fields are assigned before Start, so DoWork works on the databases and provider
            // given to this call.
            this.Start(false);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DoWork() {
            foreach (string item in this.databases) {
                // Cancellation is checked here only, between databases, before each provider call.
                if (this.CancelRequested) {
                    throw new OperationCanceledException();
                }
                IEnumerable<string> tables;
                IEnumerable<string> views;
                // When the provider returns false, the handler is skipped for that database.
                // Invoke passes the name, tables and views in that order.
                if (this.findProvider.GetObjectsForDataSearch(item, this, out tables, out views)) {
                    this.syncInvoke.Invoke(this.objectsHandler, new object[] {
                                item,
                                tables,
                                views});
                }
            }
        }
    }
}
