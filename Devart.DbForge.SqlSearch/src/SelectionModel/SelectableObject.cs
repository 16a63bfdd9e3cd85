/*
 * Holds one selectable object's check state and its schema-qualified name, which is fixed at
 * construction; new objects start checked.
 */
namespace SelectionModel
{
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class SelectableObject
    {
        private System.Windows.Forms.CheckState checkState;
        private string qualifiedName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SelectableObject(string schema, string name)
        {
            SetCheckState(System.Windows.Forms.CheckState.Checked);
            // Example: schema dbo and name Orders give dbo.Orders. A null part formats as empty,
            // so a null schema gives .Orders.
            SetQualifiedName(string.Format("{0}.{1}", schema, name));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Windows.Forms.CheckState GetCheckState()
        {
            return checkState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetCheckState(System.Windows.Forms.CheckState state)
        {
            checkState = state;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public string GetQualifiedName()
        {
            return qualifiedName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetQualifiedName(string name)
        {
            qualifiedName = name;
        }
    }
}
