/*
 * Contract for detecting and switching a connected device against a model list.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface IDeviceSwitchMarshaller
    {
        bool IsSmartInstallDeviceConnected(string modelList);
        bool SwitchConnectedSmartInstallDevice(string modelList);
    }
}
