namespace Lorrerio.Core.DataFile
{
    using Lorrerio.Core.Logger;
    using System.Collections.Generic;

    /// <summary>
    /// Base data file
    /// </summary>
    public abstract class AbstractDataFile : IDataFile
    {
        /// <summary>
        /// FileName is fixed here. Only the logger can be replaced later.
        /// </summary>
        protected AbstractDataFile(string fileName, ILogger logger)
        {
            this.FileName = fileName;
            this.Logger = logger;
        }

        public string FileName { get; }

        public ILogger Logger { get; set; }

        // read objects from data file
        public abstract IEnumerable<T> Read<T>();
        // write objects to data file
        public abstract void Write(IEnumerable<object> datas);
    }
}
