/*
 * Exposes read-only settings: folders for commands, data and results, a completion strategy, a
 * processed-files folder, an interval and a report-folder flag.
 */
namespace Lorrerio.Core.Configurations
{
    public interface IConfiguration
    {
        string CommandFolder { get; }
        string DataFolder { get; }
        CompleteStrategy CompleteStrategy { get; }
        string MoveProcessedFilesFolder { get; }
        int ReccuringInterval { get; }
        bool PutReportToOwnFolder { get; }
        string ResultFolder { get; }
    }
}
