using System;
using System.Collections.Generic;
using Devart.DbForge;

namespace ObjectFiltering
{
    /// <summary>
    /// Supplies the schema owners, object types and connection that define which objects are
    /// listed.
    /// </summary>
    internal interface IObjectFilter
    {
        IDataConnectionSupport DataConnection();
        IList<string> Owners();
        IList<string> ObjectTypes();
        Guid ProviderId();

        /// <summary>
        /// The key of the provider's container (ServiceManager.Container[key]).
        /// </summary>
        string GetContainerKey();
    }
}
