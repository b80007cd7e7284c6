/*
 * Logging contract in which every entry carries a LogCat category. Its levels are assertion,
 * error, warning, info and verbose graded by LogVerb, plus performance marks and elapsed-time
 * entries measured from a given start time.
 */
using System;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface ILogger
    {
        void Assert(bool condition, string message, LogCat category);
        void LogError(string message, LogCat category);
        void LogError(Exception ex, LogCat category);
        void LogWarning(string message, LogCat category);
        void LogWarning(Exception ex, LogCat category);
        void LogInfo(string message, LogCat category);
        void LogVerbose(string message, LogCat category, LogVerb verbosity);
        void LogPerfMark(string message, LogCat category);
        void LogPerfTime(string message, string measurementTitle, DateTime measureFromDateTime, LogCat category);
    }
}
