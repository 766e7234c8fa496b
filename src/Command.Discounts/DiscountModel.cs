/*
 * Holds one discount record loaded from the data file, and each property's Description attribute
 * gives its label.
 */
using System.ComponentModel;

namespace Command.Discounts {

    public class DiscountModel {

        [Description("Индекс")]
        public int Index { get; set; }

        [Description("Тип скидки")]
        public int Type { get; set; }

        [Description("Значение")]
        public decimal Value { get; set; }

        [Description("Наименование")]
        public string Name { get; set; }

        /// <summary>
        /// WriteData does not send this field.
        /// </summary>
        [Description("Информация")]
        public string Info { get; set; }
    }
}
