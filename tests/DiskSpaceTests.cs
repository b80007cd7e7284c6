/*
 * Checks that DiskSpace maps the letter C: to the root file system and returns 0 for drives it
 * cannot map. It also checks that the loss of free space is measured from a stored reference.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace IXVEVO.CommonTools.ZENLELIX.Tests
{
    public class DiskSpaceTests
    {
        /// <summary>
        /// 64 MiB of tolerance, because other processes change free space between the two reads.
        /// </summary>
        private const double Slack = 64 * 1024 * 1024;

        private readonly DiskSpace m_diskSpace = new DiskSpace(TestLog.Logger);

        [Fact]
        public void DriveCIsTheRootFileSystem()
        {
            var root = new DriveInfo("/");

            // The total size does not change, so it must match exactly; the next line uses "c:",
            // so the letter matches case-insensitively.
            Assert.Equal(root.TotalSize, m_diskSpace.GetTotalSpace("C:"));
            Assert.InRange(m_diskSpace.GetFreeSpace("c:"), root.AvailableFreeSpace - Slack, root.AvailableFreeSpace + Slack);
            Assert.InRange(m_diskSpace.GetUsedSpace("C:"), root.TotalSize - root.AvailableFreeSpace - Slack, root.TotalSize - root.AvailableFreeSpace + Slack);
            Assert.InRange(m_diskSpace.GetFreeSpaceMB("C:"), (root.AvailableFreeSpace - Slack) / 1048576, (root.AvailableFreeSpace + Slack) / 1048576);
        }

        [Fact]
        public void MissingOrMalformedDrivesGiveZero()
        {
            Assert.Equal(0, m_diskSpace.GetTotalSpace("Q:"));
            // "C:\\" with a trailing backslash is not taken as a drive and gives 0, as an unknown
            // letter or null does.
            Assert.Equal(0, m_diskSpace.GetFreeSpace("C:\\"));
            Assert.Equal(0, m_diskSpace.GetFreeSpace(null));
        }

        [Fact]
        public void TheDecreaseIsMeasuredFromTheReference()
        {
            // Asking for a decrease before SetFreeSpaceReference throws KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => m_diskSpace.GetFreeSpaceDecrease("C:"));

            m_diskSpace.SetFreeSpaceReference("C:");
            string file = Path.Combine(Directory.GetCurrentDirectory(), Path.GetRandomFileName());
            try
            {
                using (var stream = new FileStream(file, FileMode.CreateNew))
                {
                    stream.Write(new byte[96 * 1024 * 1024], 0, 96 * 1024 * 1024);
                    // Flush(true) forces the bytes to disk so the free space read afterwards
                    // reflects them.
                    stream.Flush(true);
                }

                // The file is 96 MiB, and the decrease is accepted within 32 MB either side.
                Assert.InRange(m_diskSpace.GetFreeSpaceDecreaseMB("C:"), 96 - 32, 96 + 32);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
