/*
 * Produces CommandData from a given file name.
 */
namespace Lorrerio.Core.DataFile
{
    public interface ICommandFileReader
    {
        CommandData ReadData(string fileName);
    }
}
