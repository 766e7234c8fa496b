/*
 * Sends one DiscountModel over the OICECRLib connection. Its fields are copied into an
 * OICECRDiscount and traced to the log, then written between BeginWrite and EndWrite, stopping at
 * the first step CheckResult rejects.
 */
using Command.Discounts;
using Lorrerio.Core.Connections;
using Lorrerio.Core.DataFile;
using OICECRLib;
using System.Collections.Generic;

namespace Command.Discounts
{
    public class DiscountConnection : LorrerioConnection
    {
        public DiscountConnection(CommandData commandData)
            : base(commandData)
        {

        }

        public override void WriteData(object data)
        {
            OICECRDiscount discount = new OICECRDiscount();
            // The cast throws InvalidCastException for any other type, and Info is never copied.
            DiscountModel model = (DiscountModel)data;
            discount.Index = model.Index;
            discount.DiscountType = model.Type;
            discount.Value = model.Value;
            discount.Name = model.Name;

            Logger.Trace(string.Format("{0} {1} {2} {3}",
                model.Index,
                model.Type,
                model.Value,
                model.Name));

            // The early returns mean WriteDiscount runs only after BeginWrite passes, and EndWrite
            // only after WriteDiscount passes.
            if (!CheckResult(Connection.BeginWrite(47)))
                return;
            if (!CheckResult(Connection.WriteDiscount(discount)))
                return;
            CheckResult(Connection.EndWrite());
        }

        public override IEnumerable<object> ReadData()
        {
            // Returns null rather than an empty sequence, so callers that enumerate it must check
            // for null.
            return null;
        }

        public override void PrepareConnection()
        {
        }

    }
}
