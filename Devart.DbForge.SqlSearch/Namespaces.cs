// The part's files import these namespaces, of which no type is part of this program; they are declared
// here so that the imports resolve.
namespace DatabaseSearch.Model
{
}

namespace Devart.DbForge.Interfaces
{
}

namespace Devart.DbForge.Mapping
{
}

namespace Devart.DbForge.SqlSearch.Properties
{
}

namespace Devart.Shell.Extensibility
{
}

namespace Devart.Shell.IO
{
}

namespace Devart.Shell.Settings
{
}
