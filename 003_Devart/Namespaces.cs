// The part's files import these namespaces of the shell, of which no type is part of this program; they are
// declared here so that the imports resolve.
namespace Devart.Shell.Help
{
}

namespace Devart.Shell.Resources
{
}
