/*
 * Project tree node for Oracle project files; it adds nothing to ProjectNode.
 */
using Devart.DbForge.Projects;

namespace ProjectNodes
{
    internal class OracleProjectNode : ProjectNode
    {
        public OracleProjectNode(string filename) : base(filename)
        {
        }
    }
}
