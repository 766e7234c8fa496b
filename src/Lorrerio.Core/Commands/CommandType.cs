/*
 * Enumerates the two kinds of command: reading and writing.
 */
namespace Lorrerio.Core.Commands
{
    public enum CommandType
    {
        Read,
        Write
    }
}
