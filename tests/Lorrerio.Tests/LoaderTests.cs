/*
 * Runs command files end to end through the loader from CommandModule, then checks the register
 * tables, the reports and the command, data and processed folders. Each test instance gets its own
 * temporary root holding those folders. The register folder under the test binaries is created in
 * the constructor and deleted, together with its parent, in Dispose. Parallel runs are switched
 * off for the assembly because every test shares that register folder.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using Lorrerio.Core;
using Lorrerio.Core.Configurations;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lorrerio.Tests
{
    /// <summary>
    /// Command files run through the loader as the program joins it, against the stand-in register ecr/127.0.0.1_5001 beside the tests
    /// </summary>
    public class LoaderTests : IDisposable
    {
        /// <summary>
        /// The table-93 lines expected in the PLU case put a 0 before each code and move the
        /// tax-rate letter to just after the price. The expected text therefore follows the
        /// register record's column order, not the data file's.
        /// </summary>
        private const string PluRow = "0001|Колбаса|12|2|1|А|1|0|1|0|0";

        private readonly string _root = Directory.CreateTempSubdirectory("lorrerio").FullName;

        private readonly string _register = Path.Combine(AppContext.BaseDirectory, "ecr", "127.0.0.1_5001");

        private readonly Settings _settings = new Settings();

        public LoaderTests()
        {
            Directory.CreateDirectory(_register);
            // ResultFolder is only a path here: the report tests expect the run itself to create
            // it and the subfolder for each code.
            _settings.CommandFolder = Directory.CreateDirectory(Path.Combine(_root, "commands")).FullName;
            _settings.DataFolder = Directory.CreateDirectory(Path.Combine(_root, "data")).FullName;
            _settings.MoveProcessedFilesFolder = Directory.CreateDirectory(Path.Combine(_root, "complete")).FullName;
            _settings.ResultFolder = Path.Combine(_root, "reports");
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
            // Deleting the parent folder also removes any register folder a run created.
            Directory.Delete(Path.GetDirectoryName(_register), true);
        }

        /// <summary>
        /// Writes one command line as job.cmi, builds a container from CommandModule with these
        /// settings as IConfiguration, and runs the loader once synchronously before the container
        /// is disposed.
        /// </summary>
        private void Run(string commandLine)
        {
            File.WriteAllText(Path.Combine(_settings.CommandFolder, "job.cmi"), commandLine);
            var builder = new ContainerBuilder();
            builder.RegisterModule<CommandModule>();
            builder.RegisterInstance(_settings).As<IConfiguration>();
            using (var container = builder.Build())
            {
                container.Resolve<ILoader>().Execute(null).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Sorted bare file names, so the array comparisons don't depend on the order in which the
        /// file system lists files.
        /// </summary>
        private static string[] Names(string folder) => Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray();

        /// <summary>
        /// tables holds pairs of a table number and that table's expected content. For example,
        /// Text writes "Магазин" to 2.txt and "Спасибо" to 3.txt, and the Discounts case expects
        /// the fifth data column to be dropped.
        /// </summary>
        [Theory]
        [InlineData("PLU", PluRow + "\n0002|Хлеб|3|0|1|Б|2|0|0|1|1", "93", "0|0001|Колбаса|12|А|2|1|1|0|0|0\n0|0002|Хлеб|3|Б|0|2|2|0|1|1")]
        [InlineData("Desc", "1|Колбаса|Вареная", "84", "1|Колбаса|Вареная")]
        [InlineData("Discounts", "1|0|5|Скидка|на всё", "47", "1|0|5|Скидка")]
        [InlineData("DiscountCard", "1|6|123456|7|4|11|1|2|3|4|5|6|7|8|9|10", "34", "1|6|123456|7|4|11|1|2|3|4|5|6|7|8|9|10")]
        [InlineData("Text", "Магазин|Спасибо", "2", "Магазин", "3", "Спасибо")]
        public void UploadWritesEachRowToRegisterAndMovesFiles(string command, string rows, params string[] tables)
        {
            File.WriteAllText(Path.Combine(_settings.DataFolder, "upload.csv"), rows + "\n");

            Run("00151|127.0.0.1|5001|" + command + "|||upload.csv");

            for (int i = 0; i < tables.Length; i += 2)
            {
                Assert.Equal(tables[i + 1] + "\n", File.ReadAllText(Path.Combine(_register, tables[i] + ".txt")));
            }
            // Under the Move strategy, both the command file and the data file end up in the
            // processed folder, leaving their source folders empty.
            Assert.Equal(new[] { "job.cmi", "upload.csv" }, Names(_settings.MoveProcessedFilesFolder));
            Assert.Empty(Names(_settings.CommandFolder));
            Assert.Empty(Names(_settings.DataFolder));
        }

        /// <summary>
        /// The four cases are an unknown command name, port 5002 (which has no register folder), a
        /// data path that climbs out of the data folder, and a missing data file.
        /// </summary>
        [Theory]
        [InlineData("00151|127.0.0.1|5001|Nothing|||upload.csv")]
        [InlineData("00151|127.0.0.1|5002|PLU|||upload.csv")]
        [InlineData("00151|127.0.0.1|5001|PLU|||../upload.csv")]
        [InlineData("00151|127.0.0.1|5001|PLU|||absent.csv")]
        public void RefusedCommandLeavesRegisterAndFiles(string commandLine)
        {
            File.WriteAllText(Path.Combine(_settings.DataFolder, "upload.csv"), PluRow);
            // This copy makes "../upload.csv" resolve to an existing file, so that case can only
            // be refused because the path leaves the data folder.
            File.WriteAllText(Path.Combine(_root, "upload.csv"), PluRow);

            Run(commandLine);

            // A refused command writes no table and moves or deletes no file.
            Assert.Empty(Names(_register));
            Assert.Equal(new[] { "job.cmi" }, Names(_settings.CommandFolder));
            Assert.Equal(new[] { "upload.csv" }, Names(_settings.DataFolder));
            Assert.Empty(Names(_settings.MoveProcessedFilesFolder));
        }

        [Fact]
        public void DeleteOnCompleteRemovesCommandAndDataFiles()
        {
            // Under Delete, both files disappear and nothing reaches the processed folder.
            _settings.CompleteStrategy = CompleteStrategy.Delete;
            File.WriteAllText(Path.Combine(_settings.DataFolder, "upload.csv"), "1|Колбаса|Вареная");

            Run("00151|127.0.0.1|5001|Desc|||upload.csv");

            Assert.Equal(new[] { "1|Колбаса|Вареная" }, File.ReadAllLines(Path.Combine(_register, "84.txt")));
            Assert.Empty(Names(_settings.CommandFolder));
            Assert.Empty(Names(_settings.DataFolder));
            Assert.Empty(Names(_settings.MoveProcessedFilesFolder));
        }

        [Fact]
        public void PluReportWritesRegisterSalesToCashFolder()
        {
            string[] sales = { "A1|Колбаса|2|0|12|24|0", "B2|Хлеб|1|1|3|3|3" };
            File.WriteAllLines(Path.Combine(_register, "22.txt"), sales);

            Run("00156|127.0.0.1|5001|PluReport|||sales.csv");

            Assert.Equal(sales, File.ReadAllLines(Path.Combine(_settings.ResultFolder, "00156", "sales.csv")));
            Assert.Equal(new[] { "job.cmi" }, Names(_settings.MoveProcessedFilesFolder));
        }

        [Fact]
        public void ReceiptReportKeepsOnlyReceiptsBetweenFromAndTo()
        {
            // Only the first receipt's timestamp lies between the command line's from and to
            // values.
            File.WriteAllLines(Path.Combine(_register, "30.txt"), new[]
            {
                "2026-12-05 10:00:00|7|1|1|A1|12|2|24|0|А|0|0|1|24|24|0|0|0|0|||0",
                "2026-11-05 10:00:00|8|2|1|B2|3|1|3|0|Б|0|0|1|3|0|3|0|0|0|77|Иван|0",
            });

            Run("00157|127.0.0.1|5001|ReceiptReport|202612010000|202612102359|receipts.csv");

            string row = Assert.Single(File.ReadAllLines(Path.Combine(_settings.ResultFolder, "00157", "receipts.csv")));
            // The timestamp column is cut off before comparing, so its written format is left
            // unchecked. The empty card number and name must come back as empty fields.
            Assert.Equal("7|1|1|A1|12|2|24|0|А|0|0|1|24|24|0|0|0|0|||0", row.Split('|', 2)[1]);
        }

        [Fact]
        public void ReportWithoutOwnFolderGoesToDataReports()
        {
            // With no ResultFolder and no own folder, the report is expected in
            // DataFolder/reports, with no subfolder for the code.
            _settings.ResultFolder = null;
            _settings.PutReportToOwnFolder = false;
            File.WriteAllLines(Path.Combine(_register, "22.txt"), new[] { "A1|Колбаса|2|0|12|24|0" });

            Run("00156|127.0.0.1|5001|PluReport|||sales.csv");

            Assert.Equal(new[] { "sales.csv" }, Names(Path.Combine(_settings.DataFolder, "reports")));
        }

        /// <summary>
        /// A mutable IConfiguration lets each test change the strategy or folders before Run. Its
        /// defaults are Move and an own folder for each report, and ReccuringInterval stays 0.
        /// </summary>
        private class Settings : IConfiguration
        {
            public string CommandFolder { get; set; }
            public string DataFolder { get; set; }
            public CompleteStrategy CompleteStrategy { get; set; } = CompleteStrategy.Move;
            public string MoveProcessedFilesFolder { get; set; }
            public int ReccuringInterval { get; set; }
            public bool PutReportToOwnFolder { get; set; } = true;
            public string ResultFolder { get; set; }
        }
    }
}
