namespace Lorrerio.Core.DataFile
{
    using CsvHelper;
    using CsvHelper.Configuration;
    using System.IO;
    /// <summary>
    /// Command file reader
    /// </summary>
    public class CommandFileReader : ICommandFileReader
    {
        /// <inheritDoc/>
        /// <returns></returns>
        public CommandData ReadData(string fileName)
        {
            // Only the first record is read, so further lines in the command file are ignored.
            using (StreamReader sr = File.OpenText(fileName))
            {
                // параметры чтения
                Configuration config = new Configuration();
                config.Delimiter = "|";
                // Fields are pipe-separated and there is no header line.
                config.HasHeaderRecord = false;
                // With no handler, short lines load instead of throwing, and absent fields keep
                // their defaults.
                config.MissingFieldFound = null;

                CsvReader reader = new CsvReader(sr, config);
                // парсим первую строчку
                reader.Read();
                // возвращаем объект класса CommandData, мапинг и формирование результата уже "внутри"
                return reader.GetRecord<CommandData>();
            }
        }
    }
}
