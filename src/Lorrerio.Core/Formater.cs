namespace Lorrerio.Core
{

    /// <summary>
    /// Date to string formater
    /// </summary>
    public static class DateFormater
    {
        /// <summary>
        /// Format date as the list=pririrex library support
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string AsString(this System.DateTime value)
        {
            return value.ToString("yyyyMMddHHmm");
        }
    }
}
