namespace Lorrerio.Core
{

    /// <summary>
    /// Date to string formater
    /// </summary>
    public static class DateFormater
    {
        /// <summary>
        /// Format date as command files give it (yyyyMMddHHmm)
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string AsString(this System.DateTime value)
        {
            // Minute precision with no separators: year, month, day, hour, minute. Seconds are
            // dropped.
            return value.ToString("yyyyMMddHHmm");
        }
    }
}
