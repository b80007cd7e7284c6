using System;
using System.Collections.Generic;
using System.Management;


namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// Reads drive sizes through WMI Win32_LogicalDisk and caches one ManagementObject per drive
    /// for reuse.
    /// </summary>
    public class DiskSpace : IDiskSpace
    {
        private readonly ILogger m_logger;
        private readonly Dictionary<string, ManagementObject> m_diskManagementObjects;
        /// <summary>
        /// Holds one free-space baseline per drive string; keys are case-sensitive, so "C:" and
        /// "c:" are separate entries.
        /// </summary>
        private readonly Dictionary<string, double> m_freeSpaceReference;

        public DiskSpace(ILogger logger)
        {
            m_logger = logger;
            m_diskManagementObjects = new Dictionary<string, ManagementObject>();
            m_freeSpaceReference = new Dictionary<string, double>();
        }

        /// <summary>
        /// Get the total disk space in the specified drive in bytes.
        /// </summary>
        /// <param name="driveLetter">A capital letter followed by a colon (e.g., C:)</param>
        /// <returns>The total space in bytes</returns>
        public double GetTotalSpace(string driveLetter)
        {
            double totalSpace = 0;

            try
            {
                // The WMI value is unboxed as UInt64 before widening to double; any failure,
                // including an invalid drive, is logged and returns 0.
                totalSpace = (UInt64)GetDisk(driveLetter)["Size"];
            }
            catch (Exception ex)
            {
                m_logger.LogInfo("Benign Exception caught:  " + ex.Message, LogCat.InstallManager);
            }

            return totalSpace;
        }

        /// <summary>
        /// Get the free disk space in the specified drive in bytes.
        /// </summary>
        /// <param name="driveLetter">A capital letter followed by a colon (e.g., C:)</param>
        /// <returns>The free space in bytes</returns>
        public double GetFreeSpace(string driveLetter)
        {
            double freeSpace = 0;

            try
            {
                // Any failure returns 0 free bytes, so callers cannot tell an error from a full
                // disk.
                freeSpace = (UInt64)GetDisk(driveLetter)["FreeSpace"];
            }
            catch (Exception ex)
            {
                m_logger.LogInfo("Benign Exception caught:  " + ex.Message, LogCat.InstallManager);
            }

            return freeSpace;
        }

        /// <summary>
        /// Get the free disk space in the specified drive in kilo bytes.
        /// </summary>
        /// <param name="driveLetter">A capital letter followed by a colon (e.g., C:)</param>
        /// <returns>The free space in KB (kilo bytes)</returns>
        public double GetFreeSpaceKB(string driveLetter)
        {
            // Divides by 1024 as a double; for example, 1,572,864 bytes gives 1536 KB.
            return GetFreeSpace(driveLetter) / 1024;
        }

        /// <summary>
        /// Get the free disk space in the specified drive in mega bytes.
        /// </summary>
        /// <param name="driveLetter">A capital letter followed by a colon (e.g., C:)</param>
        public double GetFreeSpaceMB(string driveLetter)
        {
            // Two divisions by 1024 turn bytes into MB; for example, 1,572,864 bytes gives 1.5 MB.
            return GetFreeSpaceKB(driveLetter) / 1024;
        }

        /// <summary>
        /// Get the drive space in the specified drive in bytes.
        /// </summary>
        /// <param name="driveLetter">A capital letter followed by a colon (e.g., C:)</param>
        /// <returns>The used space in bytes</returns>
        public double GetUsedSpace(string driveLetter)
        {
            // Makes two separate WMI queries, so the result can drift if free space changes
            // between them, and either failure counts as 0.
            return GetTotalSpace(driveLetter) - GetFreeSpace(driveLetter);
        }

        /// <summary>
        /// This method sets a reference for the free disk space.  Use this method along with GetFreeSpaceDecrease to track changes to free space.
        /// </summary>
        /// <param name="driveLetter">A capital letter followed by a colon (e.g., C:)</param>
        public void SetFreeSpaceReference(string driveLetter)
        {
            double freeSpace = GetFreeSpace(driveLetter);

            // The first reference for a drive is kept; later calls for the same drive do not move
            // the baseline.
            if (!m_freeSpaceReference.ContainsKey(driveLetter))
            {
                m_freeSpaceReference.Add(driveLetter, freeSpace);
            }
        }

        /// <summary>
        /// This method uses a reference for the free disk space and returns the difference between the free space and the reference.  Use SetFreeSpaceReference before calling this method. 
        /// </summary>
        /// <param name="driveLetter">A capital letter followed by a colon (e.g., C:)</param>
        /// <returns>The decreased free space in bytes</returns>
        public double GetFreeSpaceDecrease(string driveLetter)
        {
            double freeSpaceDecrease = 0;

            try
            {
                double freeSpaceReference = m_freeSpaceReference[driveLetter];
                double freeSpace = GetFreeSpace(driveLetter);

                // Free space that grew since the reference is reported as 0 and never as a
                // negative number.
                if (freeSpaceReference > freeSpace)
                {
                    freeSpaceDecrease = freeSpaceReference - freeSpace;
                }
            }
            catch (KeyNotFoundException ex)
            {
                m_logger.LogError("Attempted to measure free space change before setting a reference for this drive.  Call SetFreeSpaceReference before calling this method.", LogCat.InstallManager);
                m_logger.LogError("   Exception caught:  " + ex.Message, LogCat.InstallManager);
                throw;
            }

            return freeSpaceDecrease;
        }

        /// <summary>
        /// This method uses a reference for the free disk space and returns the difference between the free space and the reference in kilo bytes (KB).  Use SetFreeSpaceReference before calling this method.
        /// </summary>
        /// <param name="driveLetter">A capital letter followed by a colon (e.g., C:)</param>
        /// <returns>The decreased free space in KB (kilo bytes)</returns>
        public double GetFreeSpaceDecreaseKB(string driveLetter)
        {
            return GetFreeSpaceDecrease(driveLetter) / 1024;
        }

        /// <summary>
        /// This method uses a reference for the free disk space and returns the difference between the free space and the reference in mega bytes (MB).  Use SetFreeSpaceReference before calling this method.
        /// </summary>
        /// <param name="driveLetter">A capital letter followed by a colon (e.g., C:)</param>
        /// <returns>The decreased free space in MB (mega bytes)</returns>
        public double GetFreeSpaceDecreaseMB(string driveLetter)
        {
            return GetFreeSpaceDecreaseKB(driveLetter) / 1024;
        }

        /// <summary>
        /// This method gets the ManagementObject for the specified drive
        /// </summary>
        /// <param name="driveLetter">A capital letter followed by a colon (e.g., C:)</param>
        /// <returns>The ManagementObject for the specified drive</returns>
        private ManagementObject GetDisk(string driveLetter)
        {
            if (driveLetter != null)
            {
                // Only a two-character value ending in a colon, such as "C:", is accepted; "C:\"
                // is rejected.
                if (driveLetter.EndsWith(":") && driveLetter.Length.Equals(2))
                {
                    // The drive is lowercased, so "C:" and "c:" share one cached object.
                    string keyString = "win32_logicaldisk.deviceid='" + driveLetter.ToLowerInvariant() + "'";

                    ManagementObject disk;

                    if (m_diskManagementObjects.ContainsKey(keyString))
                    {
                        disk = m_diskManagementObjects[keyString];
                    }
                    else
                    {
                        disk = new ManagementObject(keyString);
                        m_diskManagementObjects[keyString] = disk;
                    }

                    // Get() is called every time so cached objects return current values rather
                    // than the values from their first read.
                    disk.Get();

                    return disk;
                }

                throw new ApplicationException("Drive Letter is invalid.");
            }

            throw new ApplicationException("Drive Letter is null.");
        }
    }
}
