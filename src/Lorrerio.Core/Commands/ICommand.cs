/*
 * Describes a named command run through a connection, with settable logger and configuration plus
 * metadata: read or write kind, example file and description.
 */
using Lorrerio.Core.Configurations;
using Lorrerio.Core.Connections;
using Lorrerio.Core.Logger;

namespace Lorrerio.Core.Commands
{
    public interface ICommand
    {
        string CommandName { get; }

        ILorrerioConnection Connection { get; }
        ILogger Logger { get; set; }
        IConfiguration Configuration { get; set; }

        CommandType CommandType { get; }
        string FileExample { get; }
        string Description { get; }

        void Execute();
    }
}
