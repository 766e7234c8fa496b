namespace Lorrerio.Core.DataFile
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Command file line 
    /// </summary>
    public class CommandData
    {
        /// <summary>
        /// Cash id
        /// </summary>
        public string CashId { get; set; }

        /// <summary>
        /// Ip ecr terminal
        /// </summary>
        public string Ip { get; set; }

        /// <summary>
        /// Port ecr terminal
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// Command name
        /// </summary>
        public string Command { get; set; }

        /// <summary>
        /// From date
        /// </summary>
        public string From { get; set; }

        /// <summary>
        /// To date
        /// </summary>
        public string To { get; set; }

        /// <summary>
        /// Filename
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Where it from
        /// </summary>
        public string CommandFilename { get; set; }

        /// <summary>
        /// From date value
        /// </summary>
        public DateTime? FromDate { get { return FromString(From); } }

        /// <summary>
        /// To date value
        /// </summary>
        public DateTime? ToDate { get { return FromString(To); } }


        private DateTime? FromString(string value)
        {
            // A missing or empty value means no bound. A value that fails to parse also means no
            // bound, and the two cases look the same to callers.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            DateTime date;
            // Exactly twelve digits: four of year, then two each of month, day, hour and minute.
            const string formatDateTime = "yyyyMMddHHmm";
            if (DateTime.TryParseExact(value, formatDateTime, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out date))
            {
                return date;
            }

            return null;
        }
    }
}
