namespace IXVEVO.CommonTypes.ZENLELIX
{
    /// <summary>
    /// Which address of a DeviceDiscoverySelection the discovery engine searches by.
    /// </summary>
    public enum DeviceDiscoveryType
    {
        IPv4Address,
        IPv6Address,
        HostName,
        HardwareAddress
    }
}
