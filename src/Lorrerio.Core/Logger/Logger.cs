/*
 * Forwards each log call at the same level to one NLog logger named "lorrerio", whose targets and
 * levels come from NLog's configuration.
 */
namespace Lorrerio.Core.Logger
{
    using System;

    /// <summary>
    /// NLog appender
    /// </summary>
    public class Logger : ILogger
    {

        /// <summary>
        /// Static, so every Logger instance writes through this same NLog logger.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("lorrerio");
        
        /// <inheritDoc/>
        public void Debug(string message)
        {
            logger.Debug(message);
        }

        /// <inheritDoc/>
        public void Trace(string message)
        {
            logger.Trace(message);
        }

        /// <inheritDoc/>
        public void Info(string message)
        {
            logger.Info(message);
        }

        /// <inheritDoc/>
        public void Error(Exception exception)
        {
            logger.Error(exception);
        }

        /// <inheritDoc/>
        public void Error(string message)
        {
            logger.Error(message);
        }
    }
}
