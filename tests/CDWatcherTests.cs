/*
 * Checks that CDWatcher raises Inserted and then Removed as a file appears at, and is deleted
 * from, the path named by WMI_STANDIN_CDROM.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace IXVEVO.CommonTools.ZENLELIX.Tests
{
    public class CDWatcherTests
    {
        [Fact]
        public void ADiscPutInAndTakenOutIsReported()
        {
            // A random name under the temp folder keeps separate runs from seeing each other's
            // file.
            string drive = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("WMI_STANDIN_CDROM", drive);
            var inserted = new ManualResetEventSlim();
            var removed = new ManualResetEventSlim();

            // Events may arrive after the file call returns, so each one sets a reset event that
            // is waited on for up to five seconds; leaving the using block disposes the watcher.
            using (var watcher = new CDWatcher(TestLog.Logger))
            {
                watcher.Inserted += (s, e) => inserted.Set();
                watcher.Removed += (s, e) => removed.Set();
                watcher.Start();

                File.WriteAllText(drive, "INSTALL_DISC\n");
                Assert.True(inserted.Wait(TimeSpan.FromSeconds(5)));
                // Insertion alone must not raise Removed.
                Assert.False(removed.IsSet);

                File.Delete(drive);
                Assert.True(removed.Wait(TimeSpan.FromSeconds(5)));
            }
        }
    }
}
