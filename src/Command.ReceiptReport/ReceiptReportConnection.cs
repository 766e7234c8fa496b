/*
 * Reads receipt records from the register connection and turns each one dated within the command's
 * range into a ReportModel row. PrepareConnection issues BeginRead with fixed arguments. ReadData
 * then pulls records one at a time, confirming each, until the connection reports EOF or
 * CheckResult rejects a call. Rows are collected in memory and returned as a single list.
 */
using System.Collections.Generic;
using Lorrerio.Core;
using Lorrerio.Core.Connections;
using Lorrerio.Core.DataFile;
using OICECRLib;

namespace Command.ReceiptReport
{
    public class ReceiptReportConnection : LorrerioConnection
    {
        public ReceiptReportConnection(CommandData commandData) : base(commandData) { }

        public override void WriteData(object data) { }

        public override IEnumerable<object> ReadData()
        {
            // One record object is reused for every read. Each accepted record's values are copied
            // into a new ReportModel, so later reads do not change rows already added.
            var rec = new OICECRReceiptRec();
            var result = new List<object>();
            // The body runs once before EOF is tested, so at least one read is attempted even when
            // the source has no records.
            do
            {
                // When CheckResult rejects either the read or the confirm, the loop stops and the
                // rows gathered so far are still returned.
                if (!CheckResult(Connection.ReadReceiptRec(rec))) { break; }

                if (!CheckResult(Connection.ConfirmRead())) { break; }

                // This filter runs only after ConfirmRead, so skipped records are confirmed too.
                // Inside a do-while, continue jumps straight to the EOF test, so reading goes on
                // with the next record.
                if (!rec.DateTime.Between(CommandData.FromDate, CommandData.ToDate)) { continue; }

                var node = new ReportModel()
                {
                    DateTime = rec.DateTime,
                    PrintoutNumber = rec.PrintoutNumber,
                    ReceiptNumber = rec.ReceiptNumber,
                    ECRNumber = rec.ECRNumber,
                    Code = rec.Code,
                    Price = rec.Price,
                    Quantity = rec.Quantity,
                    Value = rec.Value,
                    QuantityPrecision = rec.QuantityPrecision,
                    TaxRateName = rec.TaxRateName,
                    DiscountValue = rec.DiscountValue,
                    DiscountType = rec.DiscountType,
                    NumberOfItems = rec.NumberOfItems,
                    Total = rec.Total,
                    Cash = rec.Cash,
                    Card = rec.Card,
                    Check = rec.Check,
                    Certificate = rec.Certificate,
                    Credit = rec.Credit,
                    DiscountCardNum = rec.DiscountCardNum,
                    DiscountCardName = rec.DiscountCardName,
                    DiscountByCard = rec.DiscountByCard
                };
                result.Add(node);
            } while (!Connection.EOF);
            return result;
        }

        public override void PrepareConnection()
        {
            Connection.BeginRead(30, 1, 100000, 2, 0);
        }
    }
}
