/*
 * Defines the write command for product descriptions. PrepareData loads DescModel data from the
 * data file, and GetConnection supplies a DescConnection built from the same CommandData.
 */
using System;
using Command.Desc;
using Lorrerio.Core.Connections;
using Lorrerio.Core.Commands;
using Lorrerio.Core.DataFile;

namespace Command.Desc
{
    public class CommandDesc: WriteCommand
    {
        public CommandDesc(CommandData commandData) : base(commandData)
        {
        }

        protected override ILorrerioConnection GetConnection()
        {
           return new DescConnection(CommandData);           
        }

        protected override void PrepareData()
        {
            // Reads the same model type that TypeOfModel reports and that DescConnection.WriteData
            // casts its argument to.
            _data = DataFile.Read<DescModel>();
        }

        protected override Type TypeOfModel
        {
            get { return typeof(DescModel);}
        }

        public override string Description
        {
            get { return "Описание товара"; }
        }
    }
}
