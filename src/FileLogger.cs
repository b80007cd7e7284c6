/*
 * Adapts ILogger onto FileLoggerHelper, which writes each line to stdout and the log file. Error
 * and warning calls keep their level, while info, verbose and perf calls all go out at info level.
 * The exception overloads log ex.ToString(), so the exception type, message and stack trace all
 * appear.
 */
using System;

namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// ILogger that writes through FileLoggerHelper to stdout and the log file. Each member makes
    /// one call into the helper, so the helper's stack depth names the code that called this class.
    /// </summary>
    public class FileLogger : ILogger
    {
        /// <summary>
        /// Created once per logger for the file named at construction and used by every member.
        /// </summary>
        private readonly FileLoggerHelper m_helper;

        public FileLogger(string logFileName)
        {
            m_helper = new FileLoggerHelper(logFileName);
        }

        public void Assert(bool condition, string message, LogCat category)
        {
            if (!condition)
            {
                // Calling the helper directly, not this.LogError, keeps the stack the same depth,
                // so the caller shown is the code that called Assert.
                m_helper.LogError(message, category);
            }
        }

        public void LogError(string message, LogCat category)
        {
            m_helper.LogError(message, category);
        }

        public void LogError(Exception ex, LogCat category)
        {
            // A null ex throws NullReferenceException here before anything is written.
            m_helper.LogError(ex.ToString(), category);
        }

        public void LogWarning(string message, LogCat category)
        {
            m_helper.LogWarning(message, category);
        }

        public void LogWarning(Exception ex, LogCat category)
        {
            m_helper.LogWarning(ex.ToString(), category);
        }

        public void LogInfo(string message, LogCat category)
        {
            m_helper.LogInfo(message, category);
        }

        public void LogVerbose(string message, LogCat category, LogVerb verbosity)
        {
            // The verbosity is not consulted, so every verbose message is written.
            m_helper.LogInfo(message, category);
        }

        public void LogPerfMark(string message, LogCat category)
        {
            m_helper.LogInfo(message, category);
        }

        public void LogPerfTime(string message, string measurementTitle, DateTime measureFromDateTime, LogCat category)
        {
            // Elapsed time is DateTime.Now minus the start, printed as a TimeSpan: a start two
            // seconds back gives "msg Setup: 00:00:02.0031250".
            m_helper.LogInfo(message + " " + measurementTitle + ": " + (DateTime.Now - measureFromDateTime), category);
        }
    }
}
