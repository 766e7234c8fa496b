using Lorrerio.Core.Connections;
using Lorrerio.Core.DataFile;

namespace Command.ReceiptReport
{
    public class ReceiptReportConnection : LorrerioConnection
    {
        public ReceiptReportConnection(CommandData commandData) : base(commandData) { }

        public override void WriteData(object data) { }

        public override void PrepareConnection()
        {
            Connection.BeginRead(30, (object)1, (object)100000, 2, 0);
        }
    }
}
