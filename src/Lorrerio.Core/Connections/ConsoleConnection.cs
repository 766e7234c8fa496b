namespace Lorrerio.Core.Connections
{
    using System;
    using System.Collections.Generic;

    using Lorrerio.Core.DataFile;

    /// <summary>
    /// Connection to the onsole app is using for test and for terminal emulate.
    /// All operation would be to conslone output. ReadData returns nothing
    /// </summary>
    public class ConsoleConnection : AbstractConnection
    {
        public ConsoleConnection(CommandData commandData) : base(commandData)
        {
        }

        /// <summary>
        /// Always succeeds, so commands can run without a real terminal.
        /// </summary>
        public override bool Connect()
        {
            Console.WriteLine("connect");
            return true;
        }

        public override void WriteData(object data)
        {
            // Data is discarded, so uploads through this connection have no effect.
            return;
        }

        public override IEnumerable<object> ReadData()
        {
            // Returns null rather than an empty sequence, so anything enumerating the result must
            // allow for that.
            return null;
        }

        public override void Disconnect()
        {
            Console.WriteLine("disconnect");
        }

        public override void PrepareConnection()
        {
            Console.WriteLine("Prepare Connection");
        }
    }
}
