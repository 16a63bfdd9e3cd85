/*
 * Declares an empty internal class with no members or behavior.
 */
namespace DefaultState
{
    internal class DefaultSelectionState
    {
    }
}
