/*
 * Logging contract for debug, info and trace messages, plus errors given as exceptions or text.
 */
using System;

namespace Lorrerio.Core.Logger
{
    public interface ILogger
    {
        void Debug(string message);
        void Info(string message);
        void Trace(string message);

        void Error(Exception exception);
        void Error(string message);
    }
}
