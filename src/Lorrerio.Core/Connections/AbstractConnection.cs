namespace Lorrerio.Core.Connections
{
    using System.Collections.Generic;

    using Lorrerio.Core.DataFile;
    using Lorrerio.Core.Logger;

    /// <summary>
    /// Base class for ecr connection
    /// </summary>
    public abstract class AbstractConnection : ILorrerioConnection
    {
        public ILogger Logger { get; set; }
        public CommandData CommandData { get; set; }

        // ip ecr terminal
        public string IpAddress { get; set; }

        // port of ecr terminal
        public string Port { get; set; }

        /// <summary>
        /// Is connection is execute a command
        /// </summary>
        protected bool isBusy = false;

        /// <summary>
        /// Read-only outside the hierarchy; only subclasses can change isBusy.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return isBusy;
            }
        }

        /// <summary>
        /// Ip and Port are copied once. Assigning CommandData later does not update IpAddress or
        /// Port.
        /// </summary>
        protected AbstractConnection(CommandData commandData)
        {
            this.CommandData = commandData;
            this.IpAddress = commandData.Ip;
            this.Port = commandData.Port;
        }

        // connection to ecr
        public abstract bool Connect();

        // close connection
        public abstract void Disconnect();

        // write data to ecr
        public abstract void WriteData(object data);

        // read data from ecr
        public abstract IEnumerable<object> ReadData();

        // prepare connection for command
        public abstract void PrepareConnection();
    }
}
