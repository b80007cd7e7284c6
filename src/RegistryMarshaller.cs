using Microsoft.Win32;

namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// Holds at most one open registry key; every member except OpenHKEY, IsRegKeyOpen and
    /// CloseHKEY assumes a key is open.
    /// </summary>
    public class RegistryMarshaller : IRegistryMarshaller
    {
        public enum Hive
        {
            CurrentUser,
            LocalMachine
        }


        /// <summary>
        /// Open a given hive and subkey of the registry in either read or write mode.
        /// </summary>
        /// <param name="subKey">The subkey, please start path with a \.</param>
        public bool OpenHKEY(Hive openHive, string subKey, bool writeable)
        {
            // Only one key may be open at a time; a second open is refused, so callers must call
            // CloseHKEY first.
            if (m_registryKey.IsNotNull())
            {
                return false;
            }

            m_writeable = writeable;

            switch (openHive)
            {
                case Hive.CurrentUser:
                    m_registryKey = Registry.CurrentUser;
                    break;
                case Hive.LocalMachine:
                    m_registryKey = Registry.LocalMachine;
                    break;
                default:
                    m_registryKey = Registry.LocalMachine;
                    break;
            }
                
            // OpenSubKey returns null when the path does not exist, which leaves no key open so a
            // later OpenHKEY can try again; on failure the writeable flag stays set until
            // CloseHKEY.
            m_registryKey = m_registryKey.OpenSubKey(subKey, m_writeable);

            if (m_registryKey == null)
            {
                return false;
            }

            return true;
        }

        public bool IsRegKeyOpen()
        {
            return m_registryKey.IsNotNull();
        }

        public bool CloseHKEY()
        {
            if (m_registryKey != null)
            {
                m_registryKey.Close();
            }

            // Safe to call repeatedly or with no key open; it always resets to the unopened state
            // and reports true.
            m_registryKey = null;
            m_writeable = false;
            
            return true;
        }

        /// <summary>
        /// flushes out the current key's contents to disk which guarantees all reads and writes to that key have 
        /// been committed.  a close will also flush the results to disk		
        /// </summary>
        public void Flush()
        {
            m_registryKey.Flush();
        }

        /// <summary>
        /// creates a new subkey relative to the CURRENTLY OPEN key.
        /// the handle of the new subkey is closed right away, so after 
        /// this call, you can then use MoveToSubKey to go down the 
        /// tree to access anything.
        /// </summary>
        public void CreateSubKey(string subKey)
        {
            // CreateSubKey needs the current key to have been opened writeable.
            RegistryKey newRegKey = m_registryKey.CreateSubKey(subKey);

            if (newRegKey != null)
            {
                newRegKey.Close();
            }
        }

        /// <summary>
        /// accesses a subkey of the current key, relative.  so if the current
        /// key was there, this would just move \d1\d2\d3, not \\a1\a2\a3\d1\d2\d3
        /// </summary>
        public void MoveToSubKey(string subKey)
        {
            // Closes the current handle and replaces it; if the subkey is missing the handle
            // becomes null and every later call except CloseHKEY will throw.
            RegistryKey parentKey = m_registryKey;
            m_registryKey = m_registryKey.OpenSubKey(subKey, m_writeable);
            parentKey.Close();
        }

        /// <summary>
        /// return an array of all subkeys stored under the CURRENTLY OPEN KEY
        /// </summary>
        public string[] GetSubKeyNames()
        {
            return m_registryKey.GetSubKeyNames();
        }

        /// <summary>
        /// return an array of all value names stored under the CURRENTLY OPEN KEY
        /// </summary>
        public string[] GetValueNames()
        {
            return m_registryKey.GetValueNames();
        }

        /// <summary>
        /// return the value (as a string) for the CURRENTLY OPEN KEY with name name, 
        /// assumes key value was a string value type
        /// </summary>
        public string GetValueString(string name)
        {
            // Throws if the value is absent, since GetValue returns null before ToString is
            // called.
            return m_registryKey.GetValue(name).ToString();
        }

        /// <summary>
        /// return the value (as a type object) for the CURRENTLY OPEN KEY with name name
        /// the caller MUST know the type and use the right cast.
        /// </summary>
        public object GetValueObject(string name)
        {
            return m_registryKey.GetValue(name);
        }

        public RegistryValueKind GetValueKind(string name)
        {
            return m_registryKey.GetValueKind(name);
        }

        public void SetStringValue(string name, string value)
        {
            m_registryKey.SetValue(name, value, RegistryValueKind.String);
        }

        public void SetExpandStringValue(string name, string value)
        {
            m_registryKey.SetValue(name, value, RegistryValueKind.ExpandString);
        }
        
        public bool DeleteValue(string name)
        {
            // Deletes are refused with false on a key opened read-only rather than letting the
            // registry throw.
            if (m_writeable)
            {
                m_registryKey.DeleteValue(name);
                return true;
            }

            return false;
        }

        public bool DeleteSubKey(string subKey)
        {
            if (m_writeable)
            {
                m_registryKey.DeleteSubKey(subKey);
                return true;
            }

            return false;
        }

        public bool DeleteSubKeyTree(string subKey)
        {
            if (m_writeable)
            {
                m_registryKey.DeleteSubKeyTree(subKey);
                return true;
            }

            return false;
        }


        // a handle to the key opened when OpenHKEY was called
        private RegistryKey m_registryKey = null;

        private bool m_writeable = false;
    }
}
