/*
 * Sets up a read command that gets per-item sales records through PluReportConnection and hands
 * them to a CsvDataWriter opened on the command's file name.
 */
using System;
using Lorrerio.Core.Commands;
using Lorrerio.Core.Connections;
using Lorrerio.Core.DataFile;

namespace Command.PluReport
{
	public class CommandPluReport : ReadCommand
	{
		public CommandPluReport(CommandData commandData): base(commandData)
		{
		}
		
		protected override IDataFile GetDataFile()
		{
			return new CsvDataWriter(CommandData.FileName, Logger);
		}

		protected override ILorrerioConnection GetConnection()
		{
			return new PluReportConnection(CommandData);
		}
		
		public override string Description => "Отчет о прадажах товара";

		protected override Type TypeOfModel => typeof(ReportModel);
	}
}
