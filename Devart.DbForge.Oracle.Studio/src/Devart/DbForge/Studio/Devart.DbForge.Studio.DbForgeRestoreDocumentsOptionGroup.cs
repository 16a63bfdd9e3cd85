/*
 * Overrides three defaults of the inherited restore-documents options: reopen documents on start,
 * do not reactivate the last active window, and limit restoring to listed file extensions.
 */
using System.Runtime.CompilerServices;
using System.Text;
using Devart.Shell;

namespace Devart.DbForge.Studio
{
    internal class DbForgeRestoreDocumentsOptionGroup : RestoreDocumentsOptionGroup
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbForgeRestoreDocumentsOptionGroup()
        {
            ChangeDefaultValue("RestoreOpenDocuments", true);
            ChangeDefaultValue("ActivateLastActiveWindow", false);
            StringBuilder stringBuilder = new StringBuilder();
            // The two appends give "sql|xml|txt|scomp", a pipe-separated list of four extensions.
            stringBuilder.Append("sql|xml|txt");
            stringBuilder.Append("|scomp");
            ChangeDefaultValue("RestorableFileTypes", stringBuilder.ToString());
        }
    }
}
