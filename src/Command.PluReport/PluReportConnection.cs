/*
 * Reads the device's per-item sales records into ReportModel objects once PrepareConnection has
 * opened a read session; WriteData does nothing.
 */
using System.Collections.Generic;
using Lorrerio.Core.Connections;
using Lorrerio.Core.DataFile;
using OICECRLib;

namespace Command.PluReport
{
	public class PluReportConnection : LorrerioConnection
	{
		public PluReportConnection(CommandData commandData) : base(commandData)
		{
		}

		public override void WriteData(object data)
		{
		}

		public override IEnumerable<object> ReadData()
		{
			// The same record object is passed to every read, so each pass copies its fields into
			// a new ReportModel.
			var rec = new OICECRPLUSaleRec();
			var result = new List<object>();
			do
			{
				// If a read or its confirmation fails, the loop stops and the records gathered so
				// far are returned.
				if (!CheckResult(Connection.ReadPLUSaleRec(rec))) { break; }

				if (!CheckResult(Connection.ConfirmRead())) { break; }

				var node = new ReportModel()
				{
					Amount = rec.Amount,
					ReturnedAmount = rec.ReturnedAmount,
					Quantity = rec.Quantity,
					ReturnedQuantity = rec.ReturnedQuantity,
					Price = rec.Price,
					Code = rec.Code,
					Name = rec.Name
				};
				result.Add(node);
			} while (!Connection.EOF);
			return result;
		}

		public override void PrepareConnection()
		{
			Connection.BeginRead(22, "", "", 1, 0);
		}
	}
}
