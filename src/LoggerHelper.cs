using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public class LoggerHelper
    {
        /// <summary>
        /// Get a time stamp in the format now.ToString("HH:mm:ss:ffff") DeltaTime.ToString("mm:ss:ffff"), where
        /// now means the current time, and Delta is now - startTime.
        /// </summary>
        /// <param name="startTime">The start time to compare against.</param>
        /// <param name="now">The current time.</param>
        /// <returns>The time stamp.</returns>
        public string GetTimeStamp(DateTime startTime, DateTime now)
        {
            // The elapsed span is turned into a DateTime only for formatting, so "mm" wraps after
            // an hour; for example, 1h 2m 3s shows as 02:03.
            DateTime timeDelta = new DateTime(now.Subtract(startTime).Ticks);
            return String.Format("{0} {1}", now.ToString("HH:mm:ss:ffff"), timeDelta.ToString("mm:ss:ffff"));
        }

        /// <summary>
        /// Get a string prepended with class:method|ThreadID. Frames up the stack are captured at the given stackDepth.
        /// </summary>
        /// <param name="s">The string to append.</param>
        /// <param name="stackDepth"></param>
        /// <returns>The full string.</returns>
        public string IncludeFramesAndThreadID(string s, int stackDepth)
        {
            var st = new StackTrace();
            StackFrame[] frames = st.GetFrames();
            // With a stack shallower than stackDepth, the message is returned without caller or
            // thread tags.
            if (frames != null && frames.Count() >= stackDepth)
            {
                var method = frames[stackDepth - 1].GetMethod();
                var type = method.ReflectedType;
                // For nested types such as lambda closures, the outer class name is used.
                var className = (type.DeclaringType != null ? type.DeclaringType.Name : type.Name);
                return String.Format("{0}|{1}|{2}", Truncate(className + ":" + method.Name, 35).PadRight(35), GetThreadId().PadLeft(3), s);
            }
            return s;
        }

        private String GetThreadId()
        {
            return Thread.CurrentThread.ManagedThreadId.ToString();
        }

        /// <summary>
        /// Truncates a string to a given length.
        /// </summary>
        /// <param name="source">The source string.</param>
        /// <param name="length">The length.</param>
        /// <returns>The truncated string.</returns>
        private string Truncate(string source, int length)
        {
            // Overlong text keeps length-1 characters plus a dot; for example, a 40-character name
            // becomes 34 characters and ".".
            return source.Length > length ? source.Substring(0, length - 1) + "." : source;
        }
    }
}
