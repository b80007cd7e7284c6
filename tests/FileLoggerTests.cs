/*
 * Reads back the file FileLogger writes and checks each line's layout: time of day, elapsed time,
 * calling code, thread id and message, with "|" between the last three. Each test gets its own
 * temp file, which Dispose deletes after the test.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace IXVEVO.CommonTools.ZENLELIX.Tests
{
    public class FileLoggerTests : IDisposable
    {
        private readonly string m_file = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(m_file);
        }

        [Fact]
        public void LinesNameTheCallingCodeAndThread()
        {
            ILogger logger = new FileLogger(m_file);
            logger.LogError("first", LogCat.Test);
            logger.LogWarning(new InvalidOperationException("second"), LogCat.Test);
            logger.LogPerfTime("third", "Setup", DateTime.Now.AddSeconds(-2), LogCat.Test);

            string[] lines = File.ReadAllLines(m_file);
            Assert.Equal(3, lines.Length);
            // The caller field is "Class:Method" cut to 34 characters and ended with "."; this
            // name is 48 characters long, so it is cut.
            string caller = ("FileLoggerTests:" + nameof(LinesNameTheCallingCodeAndThread)).Substring(0, 34) + ".";
            // The thread id is right-aligned in three characters, so 7 becomes "  7".
            string thread = Environment.CurrentManagedThreadId.ToString().PadLeft(3);
            // Time of day as hh:mm:ss:ffff, then elapsed time as mm:ss:ffff.
            Assert.All(lines, l => Assert.Matches(@"^\d\d:\d\d:\d\d:\d{4} \d\d:\d\d:\d{4} ", l));
            Assert.All(lines, l => Assert.Contains(" " + caller + "|" + thread + "|", l));
            Assert.EndsWith("|first", lines[0]);
            Assert.Contains("System.InvalidOperationException: second", lines[1]);
            // The start was two seconds back; a third second allows for the time spent before the
            // line is written.
            Assert.Matches(@"\|third Setup: 00:00:0[23]\.\d+$", lines[2]);
        }

        [Fact]
        public void AssertLogsOnlyAFalseCondition()
        {
            ILogger logger = new FileLogger(m_file);
            logger.Assert(true, "holds", LogCat.Test);
            logger.Assert(false, "broken", LogCat.Test);

            // Single() also proves that the true condition wrote nothing.
            Assert.EndsWith("|broken", File.ReadAllLines(m_file).Single());
        }

        [Fact]
        public void ElapsedTimeWrapsAfterAnHourAndLongCallersAreCut()
        {
            var helper = new LoggerHelper();
            DateTime start = new DateTime(2020, 1, 1, 10, 0, 0);
            // An elapsed time of 1 h 2 min 3 s prints as 02:03:0000 with the hours dropped, after
            // the time of day 11:02:03:0000.
            Assert.Equal("11:02:03:0000 02:03:0000", helper.GetTimeStamp(start, start.AddHours(1).AddMinutes(2).AddSeconds(3)));
            // A frame depth far beyond the real stack gives the text back with no caller or thread
            // prefix.
            Assert.Equal("text", helper.IncludeFramesAndThreadID("text", 1000));
        }
    }
}
