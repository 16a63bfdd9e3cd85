/*
 * Declares a visitor that receives each CompileTaskInfo through Visit.
 */
namespace Visiting
{
    internal interface IObjectVisitor
    {
        void Visit(CompileTaskInfo taskInfo);
    }
}
