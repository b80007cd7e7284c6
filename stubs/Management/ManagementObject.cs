// Stand-in for WMI's System.Management objects (Windows Management Instrumentation), which Mono
// does not implement. Only the members that DiskSpace and CDWatcher use: a Win32_LogicalDisk
// instance for drive c:, read from the root file system, and the property bags of events.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// Thrown where WMI reports an error, such as an instance that does not exist.
    /// </summary>
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class PropertyData
    {
        internal PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    /// <summary>
    /// Properties by name, without regard to case as in WMI; an unknown name throws.
    /// </summary>
    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> m_properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        public PropertyData this[string propertyName]
        {
            get
            {
                PropertyData property;
                if (!m_properties.TryGetValue(propertyName, out property))
                {
                    throw new ManagementException("Not found");
                }
                return property;
            }
        }

        internal void Set(string propertyName, object value)
        {
            m_properties[propertyName] = new PropertyData(value);
        }
    }

    public class ManagementBaseObject
    {
        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();

        public object this[string propertyName] => Properties[propertyName].Value;
    }

    /// <summary>
    /// An instance named by its WMI path. Only win32_logicaldisk.deviceid='c:' exists: the root
    /// file system stands for drive C:.
    /// </summary>
    public class ManagementObject : ManagementBaseObject
    {
        private static readonly Regex LogicalDiskPath = new Regex(@"^win32_logicaldisk\.deviceid='([a-z]:)'$", RegexOptions.IgnoreCase);

        private readonly string m_path;

        public ManagementObject(string path)
        {
            m_path = path;
        }

        /// <summary>
        /// Reads the instance's properties now: Size and FreeSpace in bytes, as UInt64.
        /// </summary>
        public void Get()
        {
            Match match = LogicalDiskPath.Match(m_path);
            if (!match.Success || !match.Groups[1].Value.Equals("c:", StringComparison.OrdinalIgnoreCase))
            {
                throw new ManagementException("Not found");
            }

            var root = new DriveInfo("/");
            Properties.Set("Size", (UInt64)root.TotalSize);
            Properties.Set("FreeSpace", (UInt64)root.AvailableFreeSpace);
        }
    }
}
