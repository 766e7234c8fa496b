/*
 * Adapts the base write command to discounts by supplying a DiscountConnection, naming
 * DiscountModel as the model type and loading the data file's records as DiscountModel objects.
 */
using Lorrerio.Core.Commands;
using Lorrerio.Core.Connections;
using Lorrerio.Core.DataFile;
using System;

namespace Command.Discounts {

    public class CommandDiscounts : WriteCommand {

        public CommandDiscounts(CommandData commandData)
            : base(commandData) {
        }

        protected override ILorrerioConnection GetConnection() {
            // Each call builds a new connection from the command's own CommandData.
            return new DiscountConnection(this.CommandData);
        }

        protected override void PrepareData() {
            this._data = base.DataFile.Read<DiscountModel>();
        }

        protected override Type TypeOfModel {
            get { return typeof(DiscountModel); }
        }

        public override string Description {
            get { return "Скидки\\надбавки на товар"; }
        }
    }
}
