// The part's files import these namespaces of the shell, of which no type is part of this program; they are
// declared here so that the imports resolve.
namespace Devart.Shell.Help
{
}

namespace Devart.DbForge.Actions
{
}

namespace Devart.DbForge.Forms
{
}

namespace Devart.DbForge.Interfaces
{
}

namespace Devart.DbForge.IO
{
}

namespace Devart.DbForge.Navigators
{
}

namespace Devart.DbForge.Oracle.DbObjects
{
}

namespace Devart.DbForge.Projects.UI
{
}

namespace Devart.DbForge.Resources
{
}

namespace Devart.DbForge.VsIntegration
{
}

namespace Devart.Shell.Resources
{
}

namespace Devart.Shell.Service
{
}

namespace Devart.Shell.VisualComponents
{
}
