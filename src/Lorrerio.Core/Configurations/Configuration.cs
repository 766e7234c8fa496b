/*
 * Exposes application settings read from the appSettings section on each property access, with
 * nothing cached in this class. Missing keys give null for folders and fixed defaults for the
 * other settings.
 */
namespace Lorrerio.Core.Configurations
{

    using Lorrerio.Core;
    using Lorrerio.Core.Logger;
    using System;
    using System.Configuration;
    /// <summary>
    /// Configuration for application
    /// </summary>
    public class Configuration : IConfiguration
    {
        private const int DefaultInterval = 10;
        /// <summary>
        /// Folder that Loader scans for command files.
        /// </summary>
        public string CommandFolder
        {
            get
            {
                return ConfigurationManager.AppSettings["command folder"];
            }
        }

        /// <summary>
        /// Base folder for data files, and the parent of the default reports folder.
        /// </summary>
        public string DataFolder
        {
            get
            {
                return ConfigurationManager.AppSettings["data folder"];
            }
        }

        /// <summary>
        /// Action on complete execute command
        /// </summary>
        public CompleteStrategy CompleteStrategy
        {
            get
            {
                CompleteStrategy result;
                // The parse ignores case. A missing or unknown value falls back to Move, while
                // numeric text such as "0" also parses and gives Delete.
                if (Enum.TryParse(ConfigurationManager.AppSettings["on-complete"], true, out result))
                {
                    return result;
                }

                return CompleteStrategy.Move;
                
            }
        }

        /// <summary>
        /// Where processed files is moved
        /// </summary>
        public string MoveProcessedFilesFolder
        {
            get
            {
                return ConfigurationManager.AppSettings["complete folder"];
            }
        }

        /// <summary>
        /// Interval for execute when app is Windows Service
        /// </summary>
        public int ReccuringInterval
        {
            get
            {
               string interval = ConfigurationManager.AppSettings["reccuring-interval-min"];
                // A missing or empty setting gives 10, but any other non-numeric text makes
                // int.Parse throw.
                if (!string.IsNullOrEmpty(interval))
                {
                    return int.Parse(interval);
                }

                return DefaultInterval;
            }
        }

        /// <summary>
        /// The place where is kept the reports from ecr terminal
        /// </summary>
        public string ResultFolder
        {
            // When this is empty, Loader uses a reports folder under DataFolder.
            get
            {
                return ConfigurationManager.AppSettings["result folder"];
            }
        }

        public bool PutReportToOwnFolder
        {
            get
            {
                bool result;
                // Only text that bool.TryParse accepts ("true" or "false" in any case) is used.
                // Anything else, including a missing key, gives true.
                if (bool.TryParse(ConfigurationManager.AppSettings["put-report-own-folder"], out result))
                {
                    return result;
                }

                return true;
            }
        }
    }
}
