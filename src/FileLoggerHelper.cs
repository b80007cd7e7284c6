/*
 * Writes log lines to stdout and appends them to a file, with each line prefixed by the wall-clock
 * time, the time since the first message, the calling class:method and the thread ID.
 */
using System;
using System.IO;
using System.Text;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public class FileLoggerHelper
    {
        /// <summary>
        /// LoggerHelper reads frame index 4 of its own stack trace, past itself, WriteLog and the
        /// Log method, which is the caller of whoever called LogInfo, LogWarning or LogError.
        /// </summary>
        private const int m_StackDepth = 5;
        private readonly string m_logFileName;
        private readonly bool m_logToStdOut;
        private readonly LoggerHelper m_loggerHelper = new LoggerHelper();
        /// <summary>
        /// WriteLog sets this on its first call, so the second timestamp column measures the time
        /// elapsed since this logger's first message.
        /// </summary>
        private DateTime? m_startTime = null;
        private readonly object m_streamWriterLock = new object();

        public FileLoggerHelper(string logFileName)
        {
            m_logFileName = logFileName;
            m_logToStdOut = true;
        }

        public void LogError(string message, LogCat category)
        {
            WriteLog(message, m_StackDepth);
        }

        public void LogWarning(string message, LogCat category)
        {
            WriteLog(message, m_StackDepth);
        }

        public void LogInfo(string message, LogCat category)
        {
            WriteLog(message, m_StackDepth);
        }

        private void WriteLog(string s, int stackDepth)
        {
            DateTime now = DateTime.Now;
            if (m_startTime == null)
            {
                m_startTime = now;
            }
            // If the first message comes at 10:00:00, it shows a delta of 00:00:0000, and a
            // message 90 seconds later shows 01:30:0000.
            s = m_loggerHelper.GetTimeStamp((DateTime)m_startTime, now) + " " + m_loggerHelper.IncludeFramesAndThreadID(s, stackDepth);

            if (m_logToStdOut)
            {
                Console.WriteLine(s);
            }

            // The lock serializes file appends across threads, while the console write above
            // happens outside it.
            lock (m_streamWriterLock)
            {
                try
                {
                    // Append mode creates the file if it is missing, and the stream closes after
                    // every message, so the file is not held open between writes.
                    using (FileStream stream = new FileStream(m_logFileName, FileMode.Append, FileAccess.Write))
                    {
                        byte[] buf = new UTF8Encoding(true).GetBytes(s + Environment.NewLine);
                        stream.Write(buf, 0, buf.Length);
                        stream.Flush();
                    }
                }
                catch (IOException e)
                {
                    // Ignore IOExceptions, because stdout still captures data
                    Console.WriteLine("FileLogger exception caught and ignored.\n" + e);
                    Console.WriteLine("Offender " + s);
                }
                catch (Exception e)
                {
                    // Ignore other Exceptions, because stdout still captures data
                    Console.WriteLine("FileLogger unexpected exception caught and ignored.\n" + e);
                    Console.WriteLine("Offender " + s);
                }
            }
        }
    }
}
