/*
 * Connection contract: connect, disconnect, prepare, write and read untyped objects, report
 * whether it is busy, and hold a settable logger.
 */
using System.Collections.Generic;
using Lorrerio.Core.Logger;

namespace Lorrerio.Core.Connections
{
    public interface ILorrerioConnection
    {
        bool Connect();
        void Disconnect();

        void WriteData(object data);
        IEnumerable<object> ReadData();
        void PrepareConnection();

        bool IsBusy { get; }
        ILogger Logger { get; set; }
    }
}
