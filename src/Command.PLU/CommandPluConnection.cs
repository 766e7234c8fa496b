/*
 * Sends one PLUModel to the register through the COM OICECRPLU object. WriteData copies the
 * model's fields onto it and then runs a three-step write session. ReadData and PrepareConnection
 * do no work.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lorrerio.Core;
using Lorrerio.Core.Connections;
using Lorrerio.Core.DataFile;
using OICECRLib;

namespace Command.PLU
{
	public class CommandPluConnection : LorrerioConnection
	{

		public CommandPluConnection(CommandData commandData) : base(commandData)
		{
		}

		public override void WriteData(object data)
		{
			OICECRPLU PLU = new OICECRPLU();
			// Throws InvalidCastException if the data passed in is not a PLUModel.
			PLUModel model = (PLUModel)data;

			PLU.PLUType = 0;
			PLU.Code = model.Code;
			PLU.Name = model.Name;
			PLU.Price = model.Price;
			PLU.TaxRateName = model.TaxRateName;
			PLU.Precision = model.Precision;
			PLU.PLUAttributes = model.Attributes;
			PLU.DepartmentIndex = model.DepartmentIndex;
			PLU.HALOIndex = model.HaloIndex;
			PLU.DiscountIndex = model.DiscountIndex;
			PLU.DescriptionIndex = model.DescriptionIndex;
			// The session runs BeginWrite, WritePLU and EndWrite in order and stops at the first
			// step whose CheckResult is false, so a failed step skips EndWrite.
			if (!CheckResult(Connection.BeginWrite(93)))
			{
				return;
			}
			if (!CheckResult(Connection.WritePLU(PLU, 0)))
			{
				return;
			}
			CheckResult(Connection.EndWrite());
		}

		/// <summary>
		/// Returns null rather than an empty sequence, so a caller that enumerates the result must
		/// check for null.
		/// </summary>
		public override IEnumerable<object> ReadData()
		{
			return null;
		}

		public override void PrepareConnection()
		{
		}
	}
}
