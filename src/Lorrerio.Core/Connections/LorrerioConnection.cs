/*
 * Base connection to the terminal through the OICECRLib device object. The constructor configures
 * the device from the command's IP and port, Connect opens it and marks the connection busy, and
 * Disconnect clears that mark.
 */
namespace Lorrerio.Core.Connections
{
    using OICECRLib;
    using System;
    using System.Runtime.InteropServices;

    using Lorrerio.Core.DataFile;
    /// <summary>
    /// Connection to the ecr terminal.
    /// </summary>
    public abstract class LorrerioConnection : AbstractConnection
    {
        protected LorrerioConnection(CommandData commandData): base(commandData)
        {
            try
            {
                this.Connection = new OICBLRECR();
                Connection.ChangeDevice(3);
                Connection.CommOptions.DeviceAddress = this.IpAddress;
                Connection.CommOptions.Port = this.Port; // 5001
                Connection.CommOptions.Parity = 0;
                Connection.AutoReadNativeError = true;
                Connection.CommOptions.FlowControl = 2; // always ON/OFF
                Connection.CommOptions.TimeOut = 20000;
                Connection.CommOptions.ConnectionTimeOut = 5000;
                Connection.PacketLibraryFile = "";
            }
            catch (Exception exp)
            {
                // Logger is a settable property assigned only after construction, so it is
                // normally null here and the exception is rethrown without being logged.
                Logger?.Error(exp);
                throw ;
            }
         
        }

        public OICBLRECR Connection { get; }

        public override bool Connect()
        {
            Logger.Info("connection: connecting to " + this.IpAddress);
            try
            {
                var result = Connection.Connect();
                if (!result)
                {
                    Logger.Error(string.Format("Connection: error of connect {0}: {1}", this.Connection.LastErrorCode, this.Connection.LastErrorMessage));
                }
                // Busy reflects the last connect result, and Command.Execute skips its run when
                // IsBusy is already true.
                isBusy = result;
                return result;
            }
            catch (Exception exp)
            {
                Logger.Error(exp);
                throw ;
            }

        }

        public override void Disconnect()
        {
            // Only clears the busy flag; the device object gets no call here.
            isBusy = false;
        }

        /// <summary>
        /// Lets derived classes wrap device calls: a false result is logged with the native error
        /// code and message and is passed through unchanged.
        /// </summary>
        protected bool CheckResult(bool result)
        {
            if (!result)
            {
                Logger.Error(Connection.LastNativeErrorCode + ": " + Connection.LastNativeErrorMessage);
            }
            return result;
        }
    }
}
