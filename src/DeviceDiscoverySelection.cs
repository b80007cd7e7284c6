/*
 * Pairs a DeviceDiscoveryType with four settable address strings; nothing here checks which of
 * them are filled in for a given type.
 */
using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// passed to the discovery engine
    /// </summary>
    public class DeviceDiscoverySelection
    {
        #region Public Properties

        public DeviceDiscoveryType DiscoverySelectionType { get; set; }

        public string IPv4Address { get; set; }
        public string IPv6Address { get; set; }
        public string HostName { get; set; }
        public string HardwareAddress { get; set; }

        #endregion
    }
}
