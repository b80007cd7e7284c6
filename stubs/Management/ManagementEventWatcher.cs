// Stand-in for WMI's System.Management event watching, which Mono does not implement. The CD
// drive is a file that the environment variable WMI_STANDIN_CDROM names: while it exists a disc is
// in the drive, and its first line is the volume name. The watcher polls it every WithinInterval
// and raises EventArrived when that changes, with a TargetInstance whose VolumeName is the name,
// or null when the drive is empty.
using System.IO;
using System.Linq;
using System.Threading;

namespace System.Management
{
    public class ConnectionOptions
    {
        public bool EnablePrivileges { get; set; }
    }

    public class ManagementScope
    {
        public ManagementScope(string path, ConnectionOptions options)
        {
        }
    }

    public class WqlEventQuery
    {
        public string EventClassName { get; set; }

        public TimeSpan WithinInterval { get; set; }

        public string Condition { get; set; }
    }

    public class EventArrivedEventArgs : EventArgs
    {
        internal EventArrivedEventArgs(ManagementBaseObject newEvent)
        {
            NewEvent = newEvent;
        }

        public ManagementBaseObject NewEvent { get; }
    }

    public class ManagementEventWatcher : IDisposable
    {
        private const string CdromVariable = "WMI_STANDIN_CDROM";

        private readonly WqlEventQuery m_query;
        private readonly object m_lock = new object();
        private Timer m_timer;
        private string m_volumeName;

        public ManagementEventWatcher(ManagementScope scope, WqlEventQuery query)
        {
            m_query = query;
        }

        public event EventHandler<EventArrivedEventArgs> EventArrived;

        public void Start()
        {
            lock (m_lock)
            {
                m_volumeName = ReadVolumeName();
                m_timer?.Dispose();
                m_timer = new Timer(Poll, null, m_query.WithinInterval, m_query.WithinInterval);
            }
        }

        public void Stop()
        {
            lock (m_lock)
            {
                m_timer?.Dispose();
                m_timer = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void Poll(object state)
        {
            ManagementBaseObject targetInstance;
            lock (m_lock)
            {
                string volumeName = ReadVolumeName();
                if (m_timer == null || volumeName == m_volumeName)
                {
                    return;
                }
                m_volumeName = volumeName;
                targetInstance = new ManagementBaseObject();
                targetInstance.Properties.Set("VolumeName", volumeName);
            }

            var newEvent = new ManagementBaseObject();
            newEvent.Properties.Set("TargetInstance", targetInstance);
            EventArrived?.Invoke(this, new EventArrivedEventArgs(newEvent));
        }

        private static string ReadVolumeName()
        {
            string drive = Environment.GetEnvironmentVariable(CdromVariable);
            try
            {
                return string.IsNullOrEmpty(drive) || !File.Exists(drive) ? null : File.ReadLines(drive).FirstOrDefault() ?? string.Empty;
            }
            catch (IOException)
            {
                // Taken out while it was read.
                return null;
            }
        }
    }
}
