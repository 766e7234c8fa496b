namespace Lorrerio.Core.Commands
{
    using Lorrerio.Core.Connections;
    using Lorrerio.Core.Configurations;
    using Lorrerio.Core.DataFile;
    using Lorrerio.Core.Logger;
    using System.IO;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    /// <summary>
    /// Base command
    /// </summary>
    public abstract class Command : ICommand 
    {
        /// <summary>
        /// Data for send to ecr terminal, or data from ecr terminal
        /// </summary>
        protected IEnumerable<object> _data;

        /// <inheritDoc/>
        public ILogger Logger { get;  set; }

        /// <inheritDoc/>
        public IConfiguration Configuration { get;  set; }

        /// <summary>
        /// Data file, place to saving reports from ecr terminal, or source of data for upload to ecr terminal
        /// </summary>
        private IDataFile _dataFile;

        /// <summary>
        /// Command execute arguments
        /// </summary>
        public CommandData CommandData { get; }

        /// <inheritDoc/>
        public string CommandName => GetType().Name.Substring(@"Command".Length);

        /// <inheritDoc/>
        public IDataFile DataFile
        {
            get
            {
                // Created on first access and cached from then on. A null result is not cached, so
                // GetDataFile runs again on the next access.
                return _dataFile ?? (_dataFile = GetDataFile());
            }
        }

        /// <inheritDoc/>
        public abstract CommandType CommandType { get; }

        /// <inheritDoc/>
        public ILorrerioConnection Connection
        {
            get
            {
                // The command's Logger is copied only here, on first access, so Logger must be
                // assigned before Connection is first read.
                if (connection == null)
                {
                    connection = this.GetConnection();
                    connection.Logger = this.Logger;
                }
                return connection;
            }
        }

        /// <summary>
        /// Do actions before execute. Connect, open datafile and other
        /// </summary>
        protected abstract void BeforeExecute();

        /// <summary>
        /// Command description. For write command it is list of file columns with types and format
        /// </summary>
        public abstract string Description { get; }

        /// <summary>
        /// Type of row in command result. For example CreditNotes table has type CreditNote
        /// </summary>
        protected abstract Type TypeOfModel { get; }

        /// <summary>
        /// Execute operation
        /// </summary>
        protected abstract void DoExecute();

        /// <summary>
        /// Get data file
        /// </summary>
        /// <returns></returns>
        protected abstract IDataFile GetDataFile();

        /// <summary>
        /// Get connection
        /// </summary>
        /// <returns></returns>
        protected abstract ILorrerioConnection GetConnection();

        /// <summary>
        /// Uploaded data or downloaded from ecr terminal data
        /// </summary>
        protected IEnumerable<object> Datas { get { return this._data; } }

        /// <summary>
        /// Constractor
        /// </summary>
        /// <param name="commandData">command data</param>
        public Command(CommandData commandData)
        {
            CommandData = commandData;

        }

        /// <inheritDoc/>
        virtual public void Execute()
        {
            // Returning here or after a failed Connect skips AfterExecute, so the command file and
            // data file stay in the command and data folders.
            if (this.Connection.IsBusy)
            {
                return;
            }
            this.Logger.Trace("command " +this.CommandName + ": starting execute");
            bool connectionResult = Connection.Connect();
            if (!connectionResult)
            {
                return;
            }

            this.Logger.Trace("command " + this.CommandName + ": prepare connection");
            // Order: Connect, PrepareConnection (which may open a read session), BeforeExecute,
            // DoExecute, Disconnect, then file cleanup.
            Connection.PrepareConnection();

            BeforeExecute();
            DoExecute();

            Connection.Disconnect();

            this.AfterExecute();
        }

        protected virtual void AfterExecute()
        {
            // Without a configuration, processed files are left where they are.
            if (this.Configuration == null)
            {
                return;
            }
            // Only Delete and Move change files, and any other strategy leaves them. The data file
            // is touched only for write commands; for read commands it is the report just
            // produced.
            switch (this.Configuration.CompleteStrategy)
            {
                case CompleteStrategy.Delete:
                    this.Logger.Debug("Delete file " + this.CommandData.CommandFilename + " after processing");
                    // The command file goes first, so if deleting it throws, the data file is
                    // kept. Errors are logged and not rethrown.
                    try
                    {
                        File.Delete(this.CommandData.CommandFilename);
                    if (this.CommandType == CommandType.Write)
                    {
                            File.Delete(this.CommandData.FileName);
                        }
                }
                    catch (System.Exception exp)
                    {
                        this.Logger.Error(exp);
                    }
                    break;
                case CompleteStrategy.Move:
                    this.Logger.Debug("Move file " + this.CommandData.CommandFilename + " after processing to folder " + this.Configuration.MoveProcessedFilesFolder);
                    try
                    {
                        // Copy with overwrite, then delete, so a file of the same name in the
                        // target folder is replaced. If the copy throws, the source is not
                        // deleted.
                        File.Copy(this.CommandData.CommandFilename, this.Configuration.MoveProcessedFilesFolder + Path.DirectorySeparatorChar + Path.GetFileName(this.CommandData.CommandFilename), true);
                        File.Delete(this.CommandData.CommandFilename);
                    if (this.CommandType == CommandType.Write)
                    {
                            File.Copy(this.CommandData.FileName, this.Configuration.MoveProcessedFilesFolder + Path.DirectorySeparatorChar + Path.GetFileName(this.CommandData.FileName), true);
                            File.Delete(this.CommandData.FileName);


                        }
                }
                    catch (System.Exception exp)
                    {
                        this.Logger.Error(exp);
                    }
                    break;
            }

        }

        /// <inheritDoc/>
        public string FileExample
        {
            // Joins, with the same '|' the data files use, the Description texts of those
            // TypeOfModel properties that carry the attribute. Two described properties give
            // "first|second".
            get
            {
                // Получаем список свойств
                var propsWithDescription = from prop in TypeOfModel.GetProperties()
                                       where prop.IsDefined(typeof(DescriptionAttribute), false)
                                       select prop;

                List<string> columns = new List<string>();
                foreach (var prop in propsWithDescription)
                {
                    // Получаем описания свойства
                    DescriptionAttribute[] descriptions =
                        (DescriptionAttribute[])prop.GetCustomAttributes(typeof(DescriptionAttribute), false);

                    columns.AddRange(from s in descriptions select s.Description);
                }
                return string.Join("|", columns);
            }
        }

        private ILorrerioConnection connection;
    }
}
