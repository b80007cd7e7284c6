/*
 * Holds one product's installer settings as plain settable properties with no logic, so every
 * value, including the lists and the regex, starts null or false until a caller assigns it.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public class ProductInformationData
    {
        public string Title { get; set; }

        public string TitleLoc { get; set; }

        public string InstanceBuildName { get; set; }

        public string InstanceID { get; set; }

        public string ParentInstanceID { get; set; }

        public string InstanceVersion { get; set; }

        public string InstanceDateCode { get; set; }

        public string ProgramGroupTitle { get; set; }

        public bool ShowSkipPnPCheckbox { get; set; }

        public bool ShowEPrintText { get; set; }

        public bool SupportsSmartInstall { get; set; }

        public string FinishScreenCommentString { get; set; }

        public string CoInstallerFinishEventName { get; set; }

        public string ModelSeriesName { get; set; }

        /// <summary>
        /// Stored as a Regex object rather than a pattern string, so callers match against it
        /// directly and must construct it themselves.
        /// </summary>
        public Regex XpUsbDeviceIdRegex  { get; set; }

        /// <summary>
        /// Not initialized here, so code that adds to or iterates this list must first assign it.
        /// </summary>
        public List<ModelInfoData> Models { get; set; }

        public List<LaunchActionItem> ProductLaunchActionItems { get; set; }

        public string AdditionalSWConfigFileName { get; set; }

        public string Comments { get; set; }

        public bool DocumentationOnlyInstall { get; set; }

        public bool SupportsPostInstallManager { get; set; }

        /// <summary>
        /// Each of the three Pim lists is assigned independently and may stay null while the others
        /// are populated.
        /// </summary>
        public List<LaunchActionItem> PimAutomaticLaunchActionItems { get; set; }

        public List<LaunchActionItem> PimButtonLaunchActionItems { get; set; }

        public List<LaunchActionItem> PimCheckBoxLaunchActionItems { get; set; }

        public bool ShowUnReachableActionItems { get; set; }
    }

}
