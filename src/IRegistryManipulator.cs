using System.Collections.Generic;
using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// Writes Add/Remove Programs, RunOnce and RunOnceEx entries. Windows runs a RunOnce entry once
    /// after the next restart and then removes it, so a task that must repeat has to be written
    /// again. As noted below, check permissions and the key before CreateRunOnceEntry.
    /// </summary>
    public interface IRegistryManipulator
    {
        // Create or update an ADD/Remove programs entry (ARP)
        ReturnStatusType CreateARP(string key, string displayName, string uninstallExe, string uninstallArgs, string publisher);

        // Delete the registry item for the ADD/Remove program entry
        ReturnStatusType DeleteARP(string key);

        // Create or update a key in the RunOnce key
        // This can be used to launch an application, delete a file, or delete a directory on the next system reboot.
        // returns true on success, false if unable to create the entry.
        // Test both Permissions and getting the RegistryKey before calling this method.
        bool CreateRunOnceEntry(string keyName, string keyValue);

        /// <summary>
        /// This method will create an entry to the RunOnceEx key in the registry. This will allow to run programs after reboot.
        /// This method does not need to know the Operating System in order to select the correct key as that has already been taken care of.
        /// The only information it needs is a title for the RunOnceEx key, and a dictionary that contains programs as key, and arguments as value.
        /// 
        /// It will return true if it succeeded, false if it failed.
        /// </summary>
        /// <param name="title">A title for the RunOnceEx key, if this key already exists, it will be overwritten.</param>
        /// <param name="entries">A dictionary with programs as keys, and arguments as values</param>
        /// <returns>True if it succeeded, false if it failed.</returns>
        bool CreateRunOnceExEntry(string title, Dictionary<string, string> entries);
    }
}
