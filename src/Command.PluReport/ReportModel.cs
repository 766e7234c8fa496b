/*
 * Holds one item's sales figures, with a Russian caption in each Description attribute; quantities
 * are double, while price and amounts are decimal.
 */
using System.ComponentModel;

namespace Command.PluReport
{
	public class ReportModel
	{
		[Description("Код товара")]
		public string Code { get; set; }
		[Description("Наименование товара")]
		public string Name { get; set; }
		[Description("Количество")]
		public double Quantity { get; set; }
		[Description("Возвращаемое количество")]
		public double ReturnedQuantity { get; set; }
		[Description("Цена")]
		public decimal Price { get; set; }
		[Description("Итого")]
		public decimal Amount { get; set; }
		[Description("Итого вернули")]
		public decimal ReturnedAmount { get; set; }
	}
}
