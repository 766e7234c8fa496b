/*
 * Checks that help, built from the program's full container, prints the name and description of
 * every command together with the first columns of its data-file layout.
 */
using System;
using System.IO;
using Lorrerio.Core;
using Xunit;

namespace Lorrerio.Tests
{
    public class HelpTests
    {
        [Fact]
        public void HelpPrintsEveryCommandWithDescriptionAndFileExample()
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            // Help writes to Console.Out, so its output is captured in a StringWriter. The finally
            // block restores the original writer even if Execute throws, because the console is
            // shared by the whole process and other tests write to it.
            Console.SetOut(output);
            try
            {
                new HelpCommand(BootStrapper.BuildContainer()).Execute();
            }
            finally
            {
                Console.SetOut(console);
            }

            string text = output.ToString();
            // Only substrings are checked. Each example is the start of a layout, and the ones
            // ending in '|' leave the later columns unchecked.
            foreach (var (command, example) in new[]
            {
                ("PLU - Запись товара в кассу", "Код|Наименование|Цена|Precision|Количество|"),
                ("Desc - Описание товара", "№ описания товара|Заголовок описания товара|Текст описания товара"),
                ("Discounts - Скидки\\надбавки на товар", "Индекс|Тип скидки|Значение|Наименование|Информация"),
                ("DiscountCard - Запись скидочной карты в кассу", "позиция идентификатора дисконтной карты|"),
                ("Text - Запись заголовка и нижнего колонтитула в чеке", "Заголовок чека|Нижний колонтитул чека"),
                ("PluReport - Отчет о прадажах товара", "Код товара|Наименование товара|Количество|"),
                ("ReceiptReport - Отчет о чеках", "Дата и время|№ printout|№ чека|"),
            })
            {
                Assert.Contains(command, text);
                Assert.Contains(example, text);
            }
        }
    }
}
