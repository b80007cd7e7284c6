using System;
using System.Runtime.InteropServices;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public class DeviceSwitchMarshaller : IDeviceSwitchMarshaller
    {
        private readonly ILogger m_logger;

        /// <summary>
        /// The model list is marshalled as an ANSI string whatever CharSet says, because the
        /// parameter carries an explicit LPStr.
        /// </summary>
        [DllImport("hpbsiswitch.dll", EntryPoint = "SI_CheckConnectedDevices", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern SIReturnCode SI_CheckConnectedDevices([MarshalAs(UnmanagedType.LPStr)] string modelList);

        [DllImport("hpbsiswitch.dll", EntryPoint = "SI_SwitchDevice", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern SIReturnCode SI_SwitchDevice([MarshalAs(UnmanagedType.LPStr)] string modelList);
        
        [DllImport("hpbsiswitch.dll", EntryPoint = "SI_SwitchDevicePermanent", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern SIReturnCode SI_SwitchDevicePermanent([MarshalAs(UnmanagedType.LPStr)] string modelList);

        public DeviceSwitchMarshaller(ILogger logger)
        {
            m_logger = logger;
        }

        /// <summary>
        /// checks if a device running in SmartInstall defined in the modelList parameter is connected
        /// </summary>
        /// <param name="modelList">List of devices to check (comma separated list of model/serial numbers: 'K5A68A,CN1234567GK,C4H67A,AB123456C, or simply Z7Y96A)</param>
        /// <returns>True if Success, false otherwise</returns>
        public bool IsSmartInstallDeviceConnected(string modelList)
        {
            m_logger.LogInfo("IsSmartInstallDeviceConnected modelList: " + modelList, LogCat.Unknown);

            // Starts as Failure so that any path not assigning a native result reports false.
            SIReturnCode deviceConnectedReturnCode = SIReturnCode.Failure;
            try
            {
                // A missing DLL or entry point throws here and is turned into false by the catch
                // below, so callers never see it.
                deviceConnectedReturnCode = SI_CheckConnectedDevices(modelList);
            }
            catch (Exception ex)
            {
                m_logger.LogError("Returning false since SI_CheckConnectedDevices() in hpbsiswitch.dll threw an exception: " + ex.Message, LogCat.Unknown);
                return false;
            }

            m_logger.LogInfo("SI_CheckConnectedDevices() in hpbsiswitch.dll returned: " + deviceConnectedReturnCode, LogCat.Unknown);

            return MapSICodeToBool(deviceConnectedReturnCode);
            
        }

        /// <summary>
        /// Switches an already connected device running in SmartInstall
        /// </summary>
        /// <param name="modelList">List of devices to switch (comma separated list of model/serial numbers: 'K5A68A,CN1234567GK,C4H67A,AB123456C, or simply Z7Y96A)</param>
        /// <returns>True if Success, false otherwise</returns>
        public bool SwitchConnectedSmartInstallDevice(string modelList)
        {
            m_logger.LogInfo("SwitchConnectedSmartInstallDevice modelList: " + modelList, LogCat.Unknown);

            // Same pattern as the connection check, except the return code is not logged before
            // mapping.
            SIReturnCode switchReturnCode = SIReturnCode.Failure;
            try
            {
                switchReturnCode = SI_SwitchDevice(modelList);
            }
            catch (Exception ex)
            {
                m_logger.LogError("Returning false since SI_SwitchDevice() in hpbsiswitch.dll threw an exception: " + ex.Message, LogCat.Unknown);
                return false;
            }

            return MapSICodeToBool(switchReturnCode);

        }

        /// <summary>
        /// Only Success maps to true; every other return code, including ones added later, reads as
        /// false.
        /// </summary>
        private bool MapSICodeToBool(SIReturnCode siCode)
        {
            if(siCode == SIReturnCode.Success)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
