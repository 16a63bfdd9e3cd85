/*
 * Defines one internal integer constant, Cursor, with value 50012.
 */
namespace OracleStudioConstants
{
    internal static class CursorCodes
    {
        public const int Cursor = 50012;
    }
}
