/*
 * Raises Inserted or Removed when WMI reports a modification to a logical disk of DriveType 5, the
 * optical drive type in Win32_LogicalDisk. Start builds a ManagementEventWatcher on root\CIMV2
 * that polls every PollingInterval seconds. Each event goes to OnWatcherEventArrived, which picks
 * the event to raise by whether the disk now reports a VolumeName. Subscribers are kept in two
 * delegate fields that are updated without locks, because handlers can be added or removed while
 * events arrive on the WMI thread. Stop only halts polling, Dispose releases the watcher, and a
 * second Start replaces the current watcher.
 */
using System;
using System.Management;
using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX
{

    public class CDWatcher : ICDWatcher, IDisposable
    {
        #region Fields

        /// <summary>
        /// Null until Start runs and null again after Dispose; a second Start call stops, unhooks
        /// and disposes the old watcher before assigning a new one.
        /// </summary>
        private ManagementEventWatcher m_watcher;
        private ILogger m_logger;
        /// <summary>
        /// Backing delegate list for Inserted, read directly when the event is raised.
        /// </summary>
        private EventHandler m_insertedHandlers;
        private EventHandler m_removedHandlers;
        /// <summary>
        /// Whole seconds, turned into the WQL WITHIN clause by Start, so a disc change can be
        /// reported up to this many seconds after it happens.
        /// </summary>
        private int m_pollingInterval;

        #endregion

        #region Constructor

        public CDWatcher(ILogger logger)
        {
            // With the default of one second, WMI checks the logical disks once per second after
            // Start.
            PollingInterval = 1;
            m_logger = logger;
        }
        #endregion

        #region Events
        /// <summary>
        /// Custom accessors use a compare-and-swap loop: read the current list, build a combined
        /// copy, and publish it only if no other thread changed the field in the meantime.
        /// </summary>
        public event EventHandler Inserted
        {
            add
            {
                EventHandler initialvalue;
                EventHandler original = m_insertedHandlers;
                do
                {
                    initialvalue = original;
                    EventHandler changedvalue = (EventHandler)Delegate.Combine(initialvalue, value);
                    // CompareExchange returns the value it found in the field; if that differs
                    // from initialvalue, another thread changed the list first, so the loop
                    // retries with the newer list instead of overwriting that change.
                    original = System.Threading.Interlocked.CompareExchange<EventHandler>(ref m_insertedHandlers, changedvalue, initialvalue);
                }
                while (original != initialvalue);
            }
            remove
            {
                EventHandler initialvalue;
                EventHandler original = m_insertedHandlers;
                do
                {
                    initialvalue = original;
                    // Delegate.Remove drops the last matching handler and returns null when none
                    // remain; removing a handler that was never added leaves the list as it was.
                    EventHandler changedvalue = (EventHandler)Delegate.Remove(initialvalue, value);
                    original = System.Threading.Interlocked.CompareExchange<EventHandler>(ref m_insertedHandlers, changedvalue, initialvalue);
                }
                while (original != initialvalue);
            }
        }

        public event EventHandler Removed
        {
            add
            {
                EventHandler initialvalue;
                EventHandler original = m_removedHandlers;
                do
                {
                    initialvalue = original;
                    EventHandler changedvalue = (EventHandler)Delegate.Combine(initialvalue, value);
                    original = System.Threading.Interlocked.CompareExchange<EventHandler>(ref m_removedHandlers, changedvalue, initialvalue);
                }
                while (original != initialvalue);
            }
            remove
            {
                EventHandler initialvalue;
                EventHandler original = m_removedHandlers;
                do
                {
                    initialvalue = original;
                    EventHandler changedvalue = (EventHandler)Delegate.Remove(initialvalue, value);
                    original = System.Threading.Interlocked.CompareExchange<EventHandler>(ref m_removedHandlers, changedvalue, initialvalue);
                }
                while (original != initialvalue);
            }
        }
        #endregion

        #region Implement ICDWatcher
        public int PollingInterval
        {
            get { return m_pollingInterval; }
            set { m_pollingInterval = value; }
        }

        public void Start()
        {
            m_logger.LogInfo("CDWatcher starting", LogCat.InstallTools);
            // Calling Start again stops and releases the running watcher before a new one is created.
            if (m_watcher != null)
            {
                Stop();
                m_watcher.EventArrived -= OnWatcherEventArrived;
                m_watcher.Dispose();
            }

            // The scope is the local root\CIMV2 namespace, with privileges enabled on the
            // connection.
            var connection = new ConnectionOptions { EnablePrivileges = true };
            var scope = new ManagementScope("root\\CIMV2", connection);

            WqlEventQuery wqlEventQuery;
            try
            {
                // With PollingInterval 1, WithinInterval is TimeSpan(0,0,1), so the query reports
                // modification events within one second, keeping only those whose TargetInstance
                // is a Win32_LogicalDisk with DriveType 5.
                wqlEventQuery = new WqlEventQuery
                    {
                        EventClassName = "__InstanceModificationEvent",
                        WithinInterval = new TimeSpan(0, 0, PollingInterval),
                        Condition = "TargetInstance ISA 'Win32_LogicalDisk' and TargetInstance.DriveType = 5"
                    };
                m_watcher = new ManagementEventWatcher(scope, wqlEventQuery);
                m_watcher.EventArrived += OnWatcherEventArrived;
                // Start returns at once; events are delivered later on a thread owned by WMI, not
                // the caller's thread.
                m_watcher.Start();
                m_logger.LogInfo("CDWatcher started", LogCat.InstallTools);
            }
            catch (Exception e)
            {
                // The error is logged and then rethrown, so the caller still sees the failure; if
                // m_watcher.Start was the call that threw, m_watcher already holds the new
                // watcher.
                m_logger.LogError(e, LogCat.InstallTools);
                throw;
            }
        }

        private void OnWatcherEventArrived(object sender, EventArrivedEventArgs e)
        {
            // TargetInstance holds the disk's properties after the modification.
            PropertyData ev = e.NewEvent.Properties["TargetInstance"];
            if (ev != null)
            {
                var mbo = ev.Value as ManagementBaseObject;
                if (mbo != null)
                {
                    // A non-null VolumeName on the modified disk is raised as Inserted, and a null
                    // one as Removed; every modification event is sorted by this single test.
                    if (mbo.Properties["VolumeName"].Value != null)
                    {
                        // The null-conditional invoke skips the call when nobody is subscribed;
                        // handlers run on the WMI event thread.
                        m_insertedHandlers?.Invoke(this, EventArgs.Empty);
                    }
                    else
                    {
                        m_removedHandlers?.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }

        public void Stop()
        {
            // Does nothing before Start; the watcher object is kept, so Start can later release it
            // and build a new one.
            if (m_watcher != null) m_watcher.Stop();
        }
        #endregion

        #region Disposable

        /// <summary>
        /// Destructor
        /// </summary>
        ~CDWatcher()
        {
            // The finalizer passes false, so the managed watcher is not touched from the finalizer
            // thread.
            Dispose(false);
        }

        /// <summary>
        /// Performs the tasks associated with freeing, releasing, or resetting resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Allows objects to attempt to free resources and perform other cleanup operations before the object is
        /// reclaimed by garbage collection.
        /// </summary>
        /// <param name="disposing">true if this method is being called by Dispose</param>
        /// <remarks>This method frees this object's resources and calls Dispose on all of the object's owned objects.</remarks>
        private void Dispose(Boolean disposing)
        {
            // The watcher is released only on the Dispose path; clearing the field turns a second
            // Dispose into a no-op and lets a later Start create a fresh watcher.
            if (disposing && m_watcher != null)
            {
                m_watcher.Dispose();
                m_watcher = null;
            }
        }
        #endregion
    }

}
