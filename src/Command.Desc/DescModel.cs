/*
 * Holds one description record's number, title and text, with a Russian caption attached to each
 * property by its Description attribute.
 */
using System.ComponentModel;

namespace Command.Desc
{
    public class DescModel
    {
        [Description("№ описания товара")]
        public int Index { get; set; }
        [Description("Заголовок описания товара")]
        public string Title { get; set; }
        [Description("Текст описания товара")]
        public string Text { get; set; }
    }
}
