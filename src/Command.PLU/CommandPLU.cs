/*
 * Describes a command that writes one product record to a cash register. PrepareData loads a
 * PLUModel from the command's data file into _data, and GetConnection supplies a
 * CommandPluConnection built from the same CommandData to receive it. PLUModel holds the record's
 * fields and derives the register's attribute flag from PriceType.
 */
using Command.PLU;
using Lorrerio.Core;
using Lorrerio.Core.Commands;
using Lorrerio.Core.Connections;
using Lorrerio.Core.DataFile;
using System;
using System.ComponentModel;

namespace Command.PLU
{
	public class CommandPLU : WriteCommand
	{
		public CommandPLU(CommandData commandData) : base(commandData)
		{ }

		protected override ILorrerioConnection GetConnection()
		{
			return new CommandPluConnection(CommandData);
		}

		/// <summary>
		/// Stores the model in the inherited _data field. TypeOfModel reports the same type, so the
		/// two should be changed together.
		/// </summary>
		protected override void PrepareData()
		{
			_data = DataFile.Read<PLUModel>();
		}

		protected override Type TypeOfModel { get { return typeof(PLUModel); } }

		public override string Description { get { return "Запись товара в кассу"; } }
	}

	public class PLUModel
	{
		[Description("Код"), Example("0001")]
		public string Code { get; set; }

		[Description("Наименование"), Example("Колбаса докторская")]
		public string Name { get; set; }

		[Description("Цена"), Example(12.01)]
		public decimal Price { get; set; }

		[Description("Precision")]
		public int Precision { get; set; }

		[Description("Количество")]
		public Double Quantity { get; set; }

		[Description("Наименование ставки налога")]
		public string TaxRateName { get; set; }

		[Description("Индес отдела")]
		public int DepartmentIndex { get; set; }

		[Description("Halo index")]
		public int HaloIndex { get; set; }

		[Description("Тип цены (0 - цена фиксированная, 1 - можно менять)")]
		public int PriceType { get; set; }

		[Description("Ссылка на номер скидки")]
		public int DiscountIndex { get; set; }

		[Description("Ссылка на номер описания")]
		public int DescriptionIndex { get; set; }

		/// <summary>
		/// Maps PriceType to the register's attribute code: 1 gives 1, and any other value gives 2.
		/// For example, 0 gives 2 and 5 also gives 2.
		/// </summary>
		public int Attributes
		{
			get { return PriceType == 1 ? 1 : 2; }
		}
	}
}
