/*
 * Loads a whole headerless, '|'-separated file into a list of records of the caller's type with
 * CsvHelper, and refuses writes. Because MissingFieldFound is null, a row with fewer fields than
 * the record type raises no error.
 */
namespace Lorrerio.Core.DataFile
{
    using CsvHelper;
    using CsvHelper.Configuration;
    using Lorrerio.Core.Logger;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Data file with the rows to upload to ecr terminal
    /// </summary>
    public class CsvDataReader : AbstractDataFile
    {
        public CsvDataReader(string fileName, ILogger logger) : base(fileName, logger)
        {
        }

        /// <inheritDoc/>
        public override IEnumerable<T> Read<T>()
        {
            using (StreamReader sr = File.OpenText(this.FileName))
            {
                Configuration config = new Configuration { Delimiter = "|", HasHeaderRecord = false, MissingFieldFound = null };
                // ToList reads every record while the stream is still open. GetRecords yields
                // lazily, so returning it as it is would read after the using block has disposed
                // the reader.
                return new CsvReader(sr, config).GetRecords<T>().ToList();
            }
        }

        /// <inheritDoc/>
        public override void Write(IEnumerable<object> datas)
        {
            throw new NotSupportedException("Файл данных " + this.FileName + " только для чтения");
        }
    }
}
