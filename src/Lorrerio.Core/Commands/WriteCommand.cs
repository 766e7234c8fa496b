namespace Lorrerio.Core.Commands
{
    using Lorrerio.Core.DataFile;
    using System;
    using System.IO;
    // uploading

    /// <summary>
    /// Command for upload data to ecr terminal
    /// </summary>
    public abstract class WriteCommand : Command
    {
        public WriteCommand(CommandData commandData) : base(commandData)
        {
        }

        /// <summary>
        /// The data file must exist before PrepareData runs. A missing file aborts the command with
        /// an exception naming the path.
        /// </summary>
        protected override void BeforeExecute()
        {
            if (!File.Exists(this.CommandData.FileName))
            {
                throw new Exception("Файл " + this.CommandData.FileName + " не найден!");
            }

            this.PrepareData();
        }

        
        /// <summary>
        /// Uploads read their input as CSV from the command's FileName, while reads write to it.
        /// </summary>
        protected override IDataFile GetDataFile()
        {
            return new CsvDataReader(this.CommandData.FileName, this.Logger);
        }

        /// <summary>
        /// Prepare data. Do some preparation of file data before upload it
        /// </summary>
        abstract protected void PrepareData();

        protected override void DoExecute()
        {
            // Records go to the terminal one at a time, in the order Datas yields them. An
            // exception from WriteData stops the remaining writes.
            foreach (var item in Datas)
            {
                this.Connection.WriteData(item);
            }
        }

        public override CommandType CommandType => CommandType.Write;
    }
}
