/*
 * Holds one receipt line read from the register: item, quantities, tax, discounts, totals and
 * payment split. Most properties carry a Description attribute holding a display label.
 * ReceiptReportConnection fills every property from a receipt record, and CommandReceiptReport
 * names this type as its row model. ToString gives a short one-line summary of the date, printout
 * number, item code, price and quantity.
 */
using Lorrerio.Core.DataFile;
using System;
using System.ComponentModel;

namespace Command.ReceiptReport
{
    public class ReportModel
    {
        [Description("Дата и время")]
        public DateTime DateTime { get; set; }

        [Description("№ printout")]
        public int PrintoutNumber { get; set; }

        [Description("№ чека")]
        public int ReceiptNumber { get; set; }

        [Description("№ cash register")]
        public int ECRNumber { get; set; }

        [Description("Код товара")]
        public string Code { get; set; }

        /// <summary>
        /// Price, Quantity and Value are double, while Total, the payment amounts and
        /// DiscountByCard are decimal. C# has no implicit conversion between double and decimal, so
        /// arithmetic that mixes the two groups needs an explicit cast.
        /// </summary>
        [Description("Цена")]
        public double Price { get; set; }

        [Description("Количество")]
        public double Quantity { get; set; }

        [Description("Value")]
        public double Value { get; set; }

        [Description("QuantityPrecision")]
        public int QuantityPrecision { get; set; }

        [Description("Наименование налога")]
        public string TaxRateName { get; set; }

        [Description("Сумма скидки")]
        public int DiscountValue { get; set; }

        [Description("Вид скидки")]
        public int DiscountType { get; set; }

        [Description("Количество товаров в чеке")]
        public int NumberOfItems { get; set; }

        [Description("Итого")]
        public decimal Total { get; set; }

        [Description("Оплачено наличными")]
        public decimal Cash { get; set; }

        [Description("Оплачено картой")]
        public decimal Card { get; set; }

        [Description("Оплачено чеком")]
        public decimal Check { get; set; }

        /// <summary>
        /// Certificate and Credit are the only properties here without a Description attribute.
        /// </summary>
        public decimal Certificate { get; set; }

        public decimal Credit { get; set; }

        [Description("Использовалась дискотная карта №")]
        public string DiscountCardNum { get; set; }

        [Description("Использовалась дискотная карта имя владельца")]
        public string DiscountCardName { get; set; }

        [Description("Скидка по карте")]
        public decimal DiscountByCard { get; set; }

        /// <summary>
        /// Neither DateTime.ToString() nor interpolation of Price and Quantity specifies a format
        /// or culture, so both use the current culture and the text differs between locales.
        /// </summary>
        public override string ToString() => $"{DateTime.ToString()} #{PrintoutNumber}: Код товара {Code}, Price {Price}, Кол-во {Quantity}";
    }
}
