/*
 * Reads a DiscountCardModel from the command's data file and writes it to the device as one
 * discount card. CommandDiscountCard supplies the model type, the read step and a
 * DiscountCardWriteConnection. That connection copies the ten discount values and the identifier
 * and date layout fields into an OICECRDiscountCard, then runs a begin, write, end sequence that
 * stops at the first call CheckResult rejects. Reading the card back is not supported.
 */
using Lorrerio.Core.Commands;
using Lorrerio.Core.Connections;
using Lorrerio.Core.DataFile;
using OICECRLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Command.DiscountCard
{
    /// <summary>
    /// Plugs the discount card model, its data-file read and its connection into the WriteCommand
    /// flow.
    /// </summary>
    public class CommandDiscountCard : WriteCommand
    {
        public CommandDiscountCard(CommandData commandData)
            : base(commandData)
        {  }

        protected override ILorrerioConnection GetConnection()
        {
            // Each call builds a new connection from the same CommandData.
            return new DiscountCardWriteConnection(CommandData);
        }

        protected override void PrepareData()
        {
            // Stores the parsed model in the inherited _data field, read as the same
            // DiscountCardModel type that TypeOfModel reports.
            _data = DataFile.Read<DiscountCardModel>();
        }

        protected override Type TypeOfModel
        {
            get
            {
                return typeof(DiscountCardModel);
            }
        }

        public override string Description => "Запись скидочной карты в кассу";
    }

    /// <summary>
    /// Plain settings container whose Description attributes label each field; the properties do no
    /// validation, so any value is passed on unchanged.
    /// </summary>
    public class DiscountCardModel
    {
        [Description("позиция идентификатора дисконтной карты")]
        public int IdentifierPosition { get; set; }

        [Description("длина идентификатора дисконтной карты(Min - 1, Max - 6)")]
        public int IdentifierLength { get; set; }

        [Description("шаблон идентификатора дисконтной карты")]
        public string IdentifierTemplate { get; set; }

        [Description("позиция даты")]
        public int DatePosition { get; set; }

        [Description("Длина даты")]
        public int DateLength { get; set; }

        [Description("позиция идентификатора скидки ")]
        public int DiscountIdentifierPosition { get; set; }

        [Description("Скидка №1")]
        public decimal Discount1 { get; set; }

        [Description("Скидка №2")]
        public decimal Discount2 { get; set; }

        [Description("Скидка №3")]
        public decimal Discount3 { get; set; }

        [Description("Скидка №4")]
        public decimal Discount4 { get; set; }

        [Description("Скидка №5")]
        public decimal Discount5 { get; set; }

        [Description("Скидка №6")]
        public decimal Discount6 { get; set; }

        [Description("Скидка №7")]
        public decimal Discount7 { get; set; }

        [Description("Скидка №8")]
        public decimal Discount8 { get; set; }

        [Description("Скидка №9")]
        public decimal Discount9 { get; set; }

        [Description("Скидка №10")]
        public decimal Discount10 { get; set; }
    }

    public class DiscountCardWriteConnection : LorrerioConnection
    {
        public DiscountCardWriteConnection(CommandData commandData)
            : base(commandData)
        { }

        public override void WriteData(object data)
        {
            var discount = new OICECRDiscountCard();
            // A data object of any other type makes this cast throw before anything is sent to the
            // device.
            var model = (DiscountCardModel)data;

            // Discounts are added in order 1 through 10, and zero values are added too, so all ten
            // slots are always filled.
            discount.AddDiscount(model.Discount1);
            discount.AddDiscount(model.Discount2);
            discount.AddDiscount(model.Discount3);
            discount.AddDiscount(model.Discount4);
            discount.AddDiscount(model.Discount5);
            discount.AddDiscount(model.Discount6);
            discount.AddDiscount(model.Discount7);
            discount.AddDiscount(model.Discount8);
            discount.AddDiscount(model.Discount9);
            discount.AddDiscount(model.Discount10);

            discount.IdentifierPosition = model.IdentifierPosition;
            discount.IdentifierLength = model.IdentifierLength;
            discount.IdentifierTemplate = model.IdentifierTemplate;
            discount.DatePosition = model.DatePosition;
            discount.DateLength = model.DateLength;
            discount.DiscountIdentifierPosition = model.DiscountIdentifierPosition;

            // On a failed BeginWrite or WriteDiscountCard the method returns early, so EndWrite is
            // only called after both earlier steps succeed.
            if (!CheckResult(Connection.BeginWrite(34)))
            {
                return;
            }

            if (!CheckResult(Connection.WriteDiscountCard(discount, 0)))
            {
                return;
            }

            CheckResult(Connection.EndWrite());
        }

        public override IEnumerable<object> ReadData()
        {
            // Returns null rather than an empty sequence, so a caller that enumerates the result
            // would throw.
            return null;
        }

        /// <summary>
        /// Needs no setup before writing.
        /// </summary>
        public override void PrepareConnection()
        {
        }
    }
}
