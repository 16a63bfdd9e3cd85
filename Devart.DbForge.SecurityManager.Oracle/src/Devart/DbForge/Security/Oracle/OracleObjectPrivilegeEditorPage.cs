/*
 * Adapts the generic object-privilege page for Oracle. After the base page builds the grid,
 * InitGrid shows the grant-option column and allows cell focus only when the edited object is an
 * Oracle user. CreatePrivilege drops the group. GetAvailablePrivileges chooses the grantable
 * privileges by object type from the static arrays in OracleObjectPrivileges, and for a column it
 * also uses the type of the column's owner. The constructor runs InitializeComponent first and
 * InitLocalizedProperties second, so the localized label wins.
 */
using System.Collections.Generic;
using Devart.DbForge.Oracle;
using OraclePrivilegeDefinitions;

namespace Devart.DbForge.Security.Oracle
{
    public class OracleObjectPrivilegeEditorPage : DbObjectPrivilegeEditorPage
    {
        #region Initialize Inner Fields

        private System.ComponentModel.IContainer components;
        #endregion

        public OracleObjectPrivilegeEditorPage()
        {
            InitializeComponent();
            InitLocalizedProperties();
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then always lets the base
        /// class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Expands the hierarchy to the given path with the flags exactly as passed. If a node
        /// resolves, it is deleted and a refresh starts from it. A path that resolves to nothing is
        /// ignored silently.
        /// </summary>
        public void RemoveNode(string path)
        {
            var node = hierarchy.ExpandPath(path, false, false, true);

            if (node != null)
            {
                node.OnDelete(false);
                hierarchy.StartRefresh(node);
            }
        }

        /// <summary>
        /// Shows the grant option column and allows focus only for users
        /// </summary>
        protected override void InitGrid()
        {
            base.InitGrid();

            // Any other grantee, such as a role, gets a grid with no grant-option column in which
            // no column can take focus.
            bool b_isUser = LocalObject is DbObjects.Oracle.OracleUser;
            dgPrivilegesView.Columns[columnGrantOptionIndex].Visible = b_isUser;
            for (int i = 0; i < dgPrivilegesView.Columns.Count; i++)
                dgPrivilegesView.Columns[i].OptionsColumn.AllowFocus = b_isUser;
        }

        /// <summary>
        /// Create privilege without a group
        /// </summary>
        protected override Privilege CreatePrivilege(string privilegeName, string group, IDbObject dbObject, bool groupPrivilege)
        {
            // The group argument is ignored and an empty string is passed in its place, so every
            // privilege created through this page has no group.
            return base.CreatePrivilege(privilegeName, string.Empty, dbObject, groupPrivilege);
        }

        /// <summary>
        /// Matching is by exact, case-sensitive type name, and any type not listed returns null, so
        /// callers must handle null. For example, "Function" gives RoutinePrivileges (EXECUTE,
        /// DEBUG), and "Trigger" gives null.
        /// </summary>
        protected override ICollection<string> GetAvailablePrivileges(string objectType, string ownerObjectType)
        {
            switch (objectType)
            {
                case "Table":
                case "MaterializedView":
                    return OracleObjectPrivileges.TablePrivileges;

                case "View":
                    return OracleObjectPrivileges.ViewPrivileges;

                case "Procedure":
                case "Function":
                    return OracleObjectPrivileges.RoutinePrivileges;

                case "Package":
                    return OracleObjectPrivileges.PackagePrivileges;

                case "ArrayType":
                case "ObjectType":
                case "TableType":
                    return OracleObjectPrivileges.TypePrivileges;

                case "Sequence":
                    return OracleObjectPrivileges.SequencePrivileges;

                case "Synonym":
                    return OracleObjectPrivileges.SynonymPrivileges;

                case "Column":
                    // Columns take their list from the owner's type. A column of a
                    // "MaterializedView" gets INSERT, REFERENCES and UPDATE, a column of a view
                    // gets only INSERT and UPDATE, and a column of any other owner gets null.
                    if (ownerObjectType == "Table" || ownerObjectType == "MaterializedView")
                        return OracleObjectPrivileges.ColumnTablePrivileges;
                    else if (ownerObjectType == "View")
                        return OracleObjectPrivileges.ColumnViewPrivileges;
                    else
                        return null;
            }

            return null;
        }

        #region Initialize Inner Widgets
        /// <summary>
        /// Set the component settings which is inherited from the parent
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //  OracleObjectPrivilegeEditorPage
            //
            lbUsers.Text = "Objects";
            this.ResumeLayout(false);
        }
        #endregion

        #region InitLocalizedProperties
        /// <summary>
        /// Set the localize properties
        /// </summary>
        private void InitLocalizedProperties()
        {
            // This runs after InitializeComponent, so the localized resource replaces the literal
            // "Objects" set there.
            lbUsers.Text = OracleObjectEditorsRes.OracleObjectPrivilegeEditorPage_lbUsers_Text;
        }
        #endregion
    }
}
