// The part's files import these namespaces, of which no type is part of this program; they are declared
// here so that the imports resolve.
namespace Devart.DbForge.DbObjectControllers.Oracle
{
}

namespace Devart.DbForge.UI
{
}
