namespace Lorrerio.Core
{
    /// <summary>
    /// Attribute for property of example
    /// </summary>
    public class ExampleAttribute : System.Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">example value for string</param>
        public ExampleAttribute(object value)
        {
            // The example can be of any type; nothing here checks it against the property it
            // describes.
            Value = value;
        }

        /// <summary>
        /// Value 
        /// </summary>
        public object Value { get; set; }
    }
}
