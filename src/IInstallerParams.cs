using System.Collections.Generic;

namespace IXVEVO.CommonTools.ZENLELIX
{
    // A class to get the command line parameters passed to this application and separate them
    //  in to key value pairs.
    public interface IInstallerParams
    {
        void Initialize();
        string GetUsage { get; }
        bool IsInitialized { get; }
        /// <summary>
        /// Command-line pairs passed here are applied over the current options.
        /// </summary>
        void OverRideFromCmdLine(Dictionary<string, string> commandParams);

        /// <summary>
        /// Options come back as key-value pairs after Initialize has run.
        /// </summary>
        Dictionary<string, string> GetInstallOptions();
    }
}
