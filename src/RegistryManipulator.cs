/*
 * Creates and deletes entries under the Windows Uninstall key and writes RunOnce and RunOnceEx
 * entries, all under HKEY_LOCAL_MACHINE, through an IRegistryMarshaller that works on one open key
 * at a time. Each public method follows the same order: open a base key, optionally create a
 * subkey and move into it, write values, flush where needed, then close. The catch blocks close
 * the key as well. Failures come back as status codes or false instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using IXVEVO.CommonTypes.ZENLELIX;


namespace IXVEVO.CommonTools.ZENLELIX
{
    public class RegistryManipulator : IRegistryManipulator
    {
        #region Constants

        /// <summary>
        /// The Windows Uninstall key, relative to HKLM, that holds one subkey per installed
        /// program.
        /// </summary>
        private const string m_uninstallLocation = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        
        private const string m_softwareRunoncePath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnce";
        private const string m_softwareRunonceExPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnceEx";
        /// <summary>
        /// Parent of both RunOnce keys; it is opened when either key cannot be opened, so that the
        /// missing key can be created beneath it.
        /// </summary>
        private const string m_softwareRunonceParentPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion";

        #endregion

        #region Fields

        private ILogger m_logger;
        private IRegistryMarshaller m_registryMarshaller;

        /// <summary>
        /// Subkey names under the parent path; they must match the last part of the two RunOnce
        /// paths above.
        /// </summary>
        private readonly string m_runOnceKeyName = "RunOnce";
        private readonly string m_runOnceExKeyName = "RunOnceEx";
        #endregion

        #region Constructor

        public RegistryManipulator(ILogger logger, IRegistryMarshaller registryMarshaller)
        {
            m_logger = logger;
            m_registryMarshaller = registryMarshaller;
        }
        #endregion

        #region Implement IRegistryManipulator

        public ReturnStatusType CreateARP(string key, string displayName, string uninstallExe, string uninstallArgs, string publisher)
        {
            // Starts as RC_ERROR, but the try and catch below overwrite it on every path that
            // reaches the return.
            ReturnStatusType rc = ReturnStatusType.RC_ERROR;

            m_logger.LogInfo(@"Creating ARP entry: " + m_uninstallLocation, LogCat.RegistryManipulator);
            m_logger.LogInfo("\tkey: " + key, LogCat.RegistryManipulator);
            m_logger.LogInfo("\tUninstallExe: " + uninstallExe, LogCat.RegistryManipulator);
            m_logger.LogInfo("\tUninstallArgs: " + uninstallArgs, LogCat.RegistryManipulator);
            m_logger.LogInfo("\tDisplayName: " + displayName, LogCat.RegistryManipulator);
            m_logger.LogInfo("\tPublisher: " + publisher, LogCat.RegistryManipulator);

            // The exe and its arguments are joined by one space, so "u.exe" and "/x" give "u.exe
            // /x".
            string uninstallString = uninstallExe + " " + uninstallArgs;
            m_logger.LogInfo("\tUninstallString: " + uninstallString, LogCat.RegistryManipulator);

            try
            {
                // Opened for writing; CreateSubKey followed by MoveToSubKey makes the new key the
                // current one, so the values below go into it instead of the Uninstall root.
                m_registryMarshaller.OpenHKEY(RegistryMarshaller.Hive.LocalMachine, m_uninstallLocation, true);
                m_registryMarshaller.CreateSubKey(key);
                m_registryMarshaller.MoveToSubKey(key);
                // Stored as an expandable string so that environment variables in the path are
                // expanded when the value is read; DisplayIcon reuses the exe path.
                m_registryMarshaller.SetExpandStringValue(@"UninstallString", uninstallString);
                m_registryMarshaller.SetStringValue(@"DisplayName", displayName);
                m_registryMarshaller.SetStringValue(@"Publisher", publisher);
                m_registryMarshaller.SetStringValue(@"HelpLink", @"http://www.vendor.example");
                m_registryMarshaller.SetStringValue(@"DisplayIcon", uninstallExe);
                m_registryMarshaller.CloseHKEY();
                rc = ReturnStatusType.RC_SUCCESS;
            }
            catch (Exception e)
            {
                // Closing here as well stops the marshaller from holding the key open after a
                // partial write; values already written stay in the registry.
                m_registryMarshaller.CloseHKEY();
                m_logger.LogError(e, LogCat.RegistryManipulator);
                rc = ReturnStatusType.RC_GENERAL_REGISTRY_FAIL;
            }

            return rc;
        }

        public ReturnStatusType DeleteARP(string key)
        {
            ReturnStatusType rc = ReturnStatusType.RC_ERROR;

            m_logger.LogInfo(@"Removing ARP entry: " + m_uninstallLocation, LogCat.RegistryManipulator);
            m_logger.LogInfo("\tkey: " + key, LogCat.RegistryManipulator);

            try
            {
                m_registryMarshaller.OpenHKEY(RegistryMarshaller.Hive.LocalMachine, m_uninstallLocation, true);
                string[] subKeys = m_registryMarshaller.GetSubKeyNames();

                // Subkey names are compared ignoring case, as registry names are; a key that does
                // not exist gives RC_REGISTRY_KEY_NOT_FOUND, not RC_GENERAL_REGISTRY_FAIL.
                if (subKeys.Contains(key, StringComparer.OrdinalIgnoreCase))
                {
                    // DeleteSubKeyTree removes the key together with all of its values and
                    // subkeys.
                    m_registryMarshaller.DeleteSubKeyTree(key);
                    rc = ReturnStatusType.RC_SUCCESS;
                }
                else
                {
                    rc = ReturnStatusType.RC_REGISTRY_KEY_NOT_FOUND;
                    m_logger.LogInfo("ARP Key not found in Registry: " + key, LogCat.RegistryManipulator);
                }

                m_registryMarshaller.CloseHKEY();
            }
            catch (Exception e)
            {
                m_registryMarshaller.CloseHKEY();
                m_logger.LogError(e, LogCat.RegistryManipulator);
                rc = ReturnStatusType.RC_GENERAL_REGISTRY_FAIL;
            }


            return rc;
        }

        public bool CreateRunOnceEntry(string keyName, string keyValue)
        {
            bool success = false;

            try
            {
                // When RunOnce cannot be opened, the fallback creates it from its parent, but only
                // if the marshaller reports that no key is left open.
                if (!m_registryMarshaller.OpenHKEY(RegistryMarshaller.Hive.LocalMachine, m_softwareRunoncePath, true))
                {
                    //if the runonce key wasn't found, and we didn't get the open hkey flag back as not open, we should try to create
                    //the sub key FROM its parent
                    if (!m_registryMarshaller.IsRegKeyOpen() && m_registryMarshaller.OpenHKEY(RegistryMarshaller.Hive.LocalMachine, m_softwareRunonceParentPath, true))
                    {
                        m_logger.LogInfo("Could Not Open RunOnce Key - opened parent and attempting to create subkey: " + m_runOnceKeyName, LogCat.RegistryManipulator);
                        // After this call the marshaller points at the new RunOnce key, so the
                        // shared write below lands in the same place as it does on the normal
                        // path.
                        CreateAndMoveToSubKey(m_runOnceKeyName);
                    }
                    else //otherwise, close the key and return from this method
                    {
                        m_logger.LogInfo("Could Not Open RunOnce Key. Returning False", LogCat.RegistryManipulator);
                        m_registryMarshaller.CloseHKEY();
                        return false;
                    }
                }

                // keyName becomes the value name and keyValue its data; Flush commits the change
                // before the key is closed.
                m_registryMarshaller.SetStringValue(keyName, keyValue);
                m_registryMarshaller.Flush();
                success = true;
                m_registryMarshaller.CloseHKEY();
            }
            catch (Exception e)
            {
                m_logger.LogError("exception trying to create RunOnce Entry", LogCat.RegistryManipulator);
                m_logger.LogError(e, LogCat.RegistryManipulator);
                m_registryMarshaller.CloseHKEY();
            }

            return success;
        }

        public bool CreateRunOnceExEntry(string title, Dictionary<string, string> entries)
        {
            bool success = false;

            // With no entries, the method returns false before any registry key is opened.
            if (entries.IsNull() || entries.Count < 1)
            {
                m_logger.LogInfo("no entries to add to RunOnceEx", LogCat.RegistryManipulator);
                return false;
            }

            try
            {
                if (!m_registryMarshaller.OpenHKEY(RegistryMarshaller.Hive.LocalMachine, m_softwareRunonceExPath, true))
                {
                    //if the runonceex key wasn't found, and we didn't get the open hkey flag back as not open, we should try to create
                    //the sub key FROM its parent
                    if (!m_registryMarshaller.IsRegKeyOpen() && m_registryMarshaller.OpenHKEY(RegistryMarshaller.Hive.LocalMachine, m_softwareRunonceParentPath, true))
                    {
                        m_logger.LogInfo("Could Not Open RunOnceEx Key - opened parent and attempting to create subkey: " + m_runOnceExKeyName, LogCat.RegistryManipulator);
                        CreateAndMoveToSubKey(m_runOnceExKeyName);
                    }
                    else //otherwise, close the key and return from this method
                    {
                        m_logger.LogInfo("Could Not Open RunOnceEx Key. Returning False", LogCat.RegistryManipulator);
                        m_registryMarshaller.CloseHKEY();
                        return false;
                    }
                }

                // Title is written on the RunOnceEx key itself, and then a subkey with the same
                // name becomes current, so every entry goes into that subkey: title "Setup" with
                // {"1": "a.exe"} gives RunOnceEx\Title = Setup and RunOnceEx\Setup\1 = a.exe.
                m_registryMarshaller.SetStringValue("Title", title);
                m_logger.LogInfo("Set RunOnceEntry Title: " + title, LogCat.RegistryManipulator);
                CreateAndMoveToSubKey(title);

                // Entries are written in the dictionary's enumeration order, each key becoming a
                // value name in the title subkey.
                foreach (KeyValuePair<string, string> entry in entries)
                {
                    m_registryMarshaller.SetStringValue(entry.Key, entry.Value);
                    m_logger.LogInfo(string.Format("added RunOnceExEntry: {0}, key: {1}, value: {2}", title, entry.Key, entry.Value), LogCat.RegistryManipulator);
                }

                m_registryMarshaller.Flush();
                success = true;
                m_registryMarshaller.CloseHKEY();
            }
            catch (Exception e)
            {
                m_logger.LogError("exception trying to create RunOnceEx Entry", LogCat.RegistryManipulator);
                m_logger.LogError(e, LogCat.RegistryManipulator);
                m_registryMarshaller.CloseHKEY();
            }

            return success;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// A key must already be open on the marshaller; afterwards the subkey is the current key,
        /// so later writes and CloseHKEY act on it.
        /// </summary>
        private void CreateAndMoveToSubKey(string subKeyName)
        {
            m_registryMarshaller.CreateSubKey(subKeyName);
            m_registryMarshaller.MoveToSubKey(subKeyName);
        }
        #endregion
    }
}
