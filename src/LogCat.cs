/*
 * Category tags attached to every log entry. Unknown is 0 and the install categories start at 50,
 * with each later member one higher, so InstallTools is 51 and DeviceQuery is 70.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    // This enum creates our logging category set.
    public enum LogCat
    {
        // Default category
        Unknown = 0,

        // Install Categories
        InstallManager = 50,
        /// <summary>
        /// These members take implicit values, so inserting a member here renumbers every member
        /// after it.
        /// </summary>
        InstallTools,
        InstallerConfig,
        UserInterface,
        PDUManager,
        PDUEngine,
        ConnectionManager,
        USBConnection,
        NetworkConnection,
        WirelessConnection,
        InstallerParams,
        AppStart,
        ProcessStart,
        FileManipulator,
        RegistryManipulator,
        SilentUI,
        Test,
        DeviceCommunication,
        Localization,
        WirelessMarshaller,
        DeviceQuery
    };
}
