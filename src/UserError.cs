/*
 * Catalogue of user-facing errors. Each UserError value carries a UserErrorAttr with English
 * fallback text, a string-lookup key and a Warning or Error classification, which UserErrors uses
 * to pick the message and the title.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// UserErrors.GetErrorTitleString handles only these two values; any other value gives an empty
    /// title.
    /// </summary>
    public enum ErrorClassificationType
    {
        Warning = 0,
        Error = 1
    }

    /// <summary>
    /// Members are numbered explicitly from 0 to 17, so adding or reordering members does not
    /// change the value of existing ones.
    /// </summary>
    public enum UserError
    {
        [UserErrorAttr("The system does not meet installation requirements.", "strErrorUnsupportedSystem", ErrorClassificationType.Error)]
        UnsupportedSystem = 0,

        [UserErrorAttr("Fatal Error while initializing PDU engines.", "strErrorInitErrorPDUEngines", ErrorClassificationType.Error)]
        InitErrorPDUEngines = 1,

        /// <summary>
        /// Classified as a Warning, so setting it selects the warning title rather than the error
        /// title.
        /// </summary>
        [UserErrorAttr("No PDUs were available to initialize.", "strWarningInitErrorPDUEngines", ErrorClassificationType.Warning)]
        InitWarningPDUEngines = 2,

        [UserErrorAttr("Fatal Error while initializing connection engines.", "strErrorInitErrorConnEngines", ErrorClassificationType.Error)]
        InitErrorConnEngines = 3,

        [UserErrorAttr("Fatal Error while starting up network connection engine.", "strErrorStartupErrorNetConnEngines", ErrorClassificationType.Error)]
        StartupErrorNetConnEngines = 4,

        [UserErrorAttr("No Connections were available to initialize.", "strWarningInitErrorConnEngines", ErrorClassificationType.Warning)]
        InitWarningConnEngines = 5,

        [UserErrorAttr("An install operation took too long to execute.  This is a fatal error preventing product use.", "strErrorThreadTimeout", ErrorClassificationType.Error)]
        ThreadTimeOut = 6,

        /// <summary>
        /// Shares its English text with InstallError. UserErrors skips a message already in its
        /// list, so setting both with no localized text stored adds that text once.
        /// </summary>
        [UserErrorAttr("A fatal error occured preventing product use.", "strErrorPrepareToInstall", ErrorClassificationType.Error)]
        PrepareToInstallError = 7,

        /// <summary>
        /// Because the title follows the most recent SetError, setting this Warning after an Error
        /// switches the title to the warning title.
        /// </summary>
        [UserErrorAttr("An error occured attempting to discover devices on the network.", "strErrorStartDeviceDiscovery", ErrorClassificationType.Warning)]
        StartDeviceDiscoveryError = 8,

        [UserErrorAttr("An error occured stopping network device discovery.", "strErrorStopDeviceDiscovery", ErrorClassificationType.Warning)]
        StopDeviceDiscoveryError = 9,

        [UserErrorAttr("A fatal error occured preventing product use.", "strErrorInstall", ErrorClassificationType.Error)]
        InstallError = 10,

        [UserErrorAttr("Essential software installed successfully.  Some software did not install, but it does not impact product use.", "strWarningInstall", ErrorClassificationType.Warning)]
        InstallWarning = 11,

        [UserErrorAttr("An error occured while connecting your device.  This is a fatal error preventing product use.", "strErrorPlugAndPlay", ErrorClassificationType.Error)]
        PnPError = 12,

        [UserErrorAttr("A problem occurred while preparing to install software to your system.", "strProblemPrepareToInstall", ErrorClassificationType.Error)]
        PrepareToInstallRebootNeededError = 13,

        [UserErrorAttr("Administrator privileges are required to install software to your system.", "strErrorNoAdminPrivileges", ErrorClassificationType.Error)]
        NoAdminPrivileges = 14,

        [UserErrorAttr("Driver installation failure.  Attempted to install a non-certified driver, or without proper certificates installed.", "strErrorNonCertifiedDriver", ErrorClassificationType.Error)]
        NonCertifiedDriverError = 15,

        [UserErrorAttr("Invalid Installer Configuration specified in InstallerConfig.xml file.", "strErrorInvalidInstallerConfig", ErrorClassificationType.Error)]
        InvalidInstallerConfigurationError = 16,

        /// <summary>
        /// The longest message in the list; UserErrors stores it as a single list entry.
        /// </summary>
        [UserErrorAttr("A service required for installation cannot be started. Please restart your PC and verify that the Print Spooler and Windows Image Acquisition (WIA) services are enabled and started.", "strErrorServiceNotStarted", ErrorClassificationType.Error)]
        ServiceNotStartedError = 17,
    }
}
