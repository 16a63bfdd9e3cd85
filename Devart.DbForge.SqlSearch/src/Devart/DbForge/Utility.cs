/*
 * Declares a parameterless callback type with no result, used for finding objects.
 */
namespace Devart.DbForge
{
    public delegate void FindObjectsDelegate();
}
