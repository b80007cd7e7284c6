/*
 * Contract for polling a CD drive at an interval and raising Inserted or Removed events.
 */
using System;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface ICDWatcher
    {
        int PollingInterval { get; set; }
        void Start();
        void Stop();
        event EventHandler Inserted;
        event EventHandler Removed;
    }
}
