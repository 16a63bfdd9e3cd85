/*
 * Builds the object tree for a single named database when a project is imported: children come
 * from the connection's object manager, XmlSchema collections are dropped, and each object node is
 * a leaf, so only containers expand.
 */
using System.Collections;

using Devart.Shell;
using Devart.Shell.Common;

using Devart.DbForge;
using Devart.DbForge.Data;
using Devart.DbForge.Interfaces;
using Devart.DbForge.DbObjects;
using Devart.DbForge.Resources;
using Devart.DbForge.Wizards;

namespace DataHierarchy {
    internal class StructureHierarchy : DataConnectionHierarchy {
      string dbName;

      public StructureHierarchy(IDataConnectionSupport connectionSupport, string dbName) : base(connectionSupport, true) {
        this.dbName = dbName;
        // When the named database is not the connection's current one, schemaType becomes All.
        if (connectionSupport.Database != dbName)
          this.schemaType = SchemaType.All;
      }

      protected override IList DoCreateChildren(object parent, bool ignoreFilter, IAsyncOperation asyncOperation) {
        IList children = null;
        if (parent == null) {
          // With no parent, a container object of type "Database" named dbName becomes the root
          // whose children are listed.
          IContainerObject parentObject = (IContainerObject)this.connectionSupport.CreateObjectByType(dbName, true, false, true, null, new string[] { "Database" });
          children = ((DbObjectManager)this.connectionSupport.DbObjectManager).CreateChildren(command, parentObject, ignoreFilter, schemaType, asyncOperation);
        }
        else {
          children = ((DbObjectManager)this.connectionSupport.DbObjectManager).CreateChildren(command, (IContainerObject)parent, ignoreFilter, schemaType, asyncOperation);
        }
        for (int i = 0; i < children.Count; i++) {
          if (children[i] is DbObjectCollection && ((DbObjectCollection)children[i]).ItemType == "XmlSchema") {
            // Decrementing i rechecks the item that shifts into the removed slot: for [A, Xml, B],
            // Xml goes at i=1, i returns to 1 and B is checked.
            children.RemoveAt(i--);
          }
        }
        return children;
      }
      protected override INode CreateNode(INode parent, object value) {
        INode n = base.CreateNode(parent, value);
        if (n is IDbObjectNode)
          ((Node)n).IsAlwaysLeaf = true;
        return n;
      }
    }
}
