/*
 * Contract for getting DeviceQueryData for a printer given its friendly name.
 */
using System.Management;
using IXVEVO.CommonTypes;


namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface IDeviceQuery 
    {
        DeviceQueryData GetDeviceQueryData(string printerFriendlyName);
    }
}
