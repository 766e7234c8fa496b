    /*
     * Read commands fetch records from the terminal before execution, write them to the command's
     * data file, and report their type as Read.
     */
    namespace Lorrerio.Core.Commands
{
    using Lorrerio.Core.DataFile;
    /// <summary>
    /// Read command. Base for read command
    /// </summary>
    public abstract class ReadCommand : Command
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandData">commad arguments</param>
        public ReadCommand(CommandData commandData) : base(commandData)
        {

        }
        protected override void BeforeExecute()
        {
            _data = Connection.ReadData();
        }

        protected override void DoExecute()
        {
            // Calls GetDataFile directly rather than the cached DataFile property, so each run
            // gets a new data file object.
            this.GetDataFile().Write(this.Datas);
        }

        public override CommandType CommandType
        {
            get
            {
                return CommandType.Read;
            }
        }
    }
}
