/*
 * Defines the receipt-report read command by handing its ReadCommand base three things: a CSV
 * writer for the command's file name, a receipt-reading connection, and ReportModel as the row
 * type.
 */
using Lorrerio.Core.Commands;
using Lorrerio.Core.Connections;
using Lorrerio.Core.DataFile;
using System;

namespace Command.ReceiptReport
{
    public class CommandReceiptReport : ReadCommand
    {
        public CommandReceiptReport(CommandData commandData) : base(commandData)
        {

        }

        protected override IDataFile GetDataFile()
           => new CsvDataWriter(CommandData.FileName, Logger);

        protected override ILorrerioConnection GetConnection()
            => new ReceiptReportConnection(CommandData);

        protected override Type TypeOfModel
            => typeof(ReportModel);

        public override string Description
            => "Отчет о чеках";
    }
}
