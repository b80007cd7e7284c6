/*
 * Cursor-style registry contract. OpenHKEY opens a key in a hive and MoveToSubKey moves to a
 * subkey. The value and subkey calls then act on that current key until CloseHKEY, and
 * IsRegKeyOpen reports whether a key is open.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface IRegistryMarshaller
    {
        bool CloseHKEY();
        void CreateSubKey(string subKey);
        bool DeleteSubKey(string subKey);
        bool DeleteSubKeyTree(string subKey);
        bool DeleteValue(string name);
        void Flush();
        string[] GetSubKeyNames();
        string[] GetValueNames();
        object GetValueObject(string name);
        string GetValueString(string name);
        void MoveToSubKey(string subKey);
        bool OpenHKEY(RegistryMarshaller.Hive openHive, string subKey, bool writeable);
        void SetExpandStringValue(string name, string value);
        void SetStringValue(string name, string value);
        bool IsRegKeyOpen();

    }
}
