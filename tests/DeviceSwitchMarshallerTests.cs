/*
 * Checks how device ids are matched against the comma-separated list in SI_CONNECTED_DEVICES,
 * which is set before the marshaller is built.
 */
using System;
using Xunit;

namespace IXVEVO.CommonTools.ZENLELIX.Tests
{
    public class DeviceSwitchMarshallerTests
    {
        [Fact]
        public void OnlyAConnectedDeviceIsReportedAndSwitched()
        {
            Environment.SetEnvironmentVariable("SI_CONNECTED_DEVICES", "K5A68A,CN1234567GK");
            var marshaller = new DeviceSwitchMarshaller(TestLog.Logger);

            // One matching entry in the queried list is enough.
            Assert.True(marshaller.IsSmartInstallDeviceConnected("Z7Y96A,CN1234567GK"));
            Assert.True(marshaller.SwitchConnectedSmartInstallDevice("K5A68A"));
            // "K5A68" does not match "K5A68A", so entries must match whole.
            Assert.False(marshaller.IsSmartInstallDeviceConnected("Z7Y96A,K5A68"));
            Assert.False(marshaller.SwitchConnectedSmartInstallDevice("Z7Y96A"));
            // An empty query reports no device.
            Assert.False(marshaller.IsSmartInstallDeviceConnected(""));
        }
    }
}
