namespace Lorrerio.Core
{
    /// <summary>
    /// Extension for date
    /// </summary>
    public static class DateExtension
    {
        /// <summary>
        /// Check date is between
        /// </summary>
        /// <param name="input"></param>
        /// <param name="date1"></param>
        /// <param name="date2"></param>
        /// <returns></returns>
        public static bool Between(this System.DateTime input, System.DateTime? date1, System.DateTime? date2)
        {
            if (!date1.HasValue)
            {
                date1 = System.DateTime.MinValue;
            }

            if (!date2.HasValue)
            {
                date2 = System.DateTime.MaxValue;
            }

            // Both ends are exclusive, so an input equal to either bound returns false. An open
            // bound becomes MinValue or MaxValue, which still excludes those exact values.
            return (input > date1) && (input < date2);
        }
    }
}
