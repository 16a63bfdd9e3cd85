// The part's files import these namespaces, of which no type is part of this program; they are declared
// here so that the imports resolve.
namespace Devart.Data
{
}

namespace Devart.DbForge.Common.Oracle
{
}

namespace Devart.DbForge.Controls.UI
{
}

namespace Devart.DbForge.Resources.Oracle
{
}

namespace Devart.DbForge.Security.UI
{
}

namespace Devart.SecurityManager
{
}

namespace Devart.Shell.Drawing
{
}

namespace Devart.Shell.Interfaces
{
}

namespace Devart.Shell.Resources
{
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
}

namespace Devart.DbForge.UI
{
}
