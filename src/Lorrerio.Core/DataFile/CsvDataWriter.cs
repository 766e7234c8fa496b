/*
 * Writes a sequence of records to a headerless, '|'-separated file with CsvHelper, and refuses
 * reads. File.CreateText truncates any existing file, so after each Write call the file holds only
 * the records of that call.
 */
namespace Lorrerio.Core.DataFile
{
    using CsvHelper;
    using CsvHelper.Configuration;
    using Lorrerio.Core.Logger;
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Report file with the rows read from ecr terminal
    /// </summary>
    public class CsvDataWriter : AbstractDataFile
    {
        public CsvDataWriter(string fileName, ILogger logger) : base(fileName, logger)
        {
        }

        /// <inheritDoc/>
        public override IEnumerable<T> Read<T>()
        {
            throw new NotSupportedException("Файл отчета " + this.FileName + " только для записи");
        }

        /// <inheritDoc/>
        public override void Write(IEnumerable<object> datas)
        {
            Configuration config = new Configuration { Delimiter = "|", HasHeaderRecord = false, MissingFieldFound = null };
            // The CsvWriter is disposed before the StreamWriter, so its buffered rows reach the
            // file before the file is closed.
            using (StreamWriter sw = File.CreateText(this.FileName))
            using (CsvWriter writer = new CsvWriter(sw, config))
            {
                writer.WriteRecords(datas);
            }
        }
    }
}
