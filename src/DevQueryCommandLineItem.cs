/*
 * Describes how one device query item maps to a command-line parameter, with quoting and
 * prepended-text options.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    public class DevQueryCommandLineItem
    {
        public string DeviceQueryItemName { get; set; }

        public string CommandLineParameter { get; set; }

        public bool ValueRequiresQuotes { get; set; }

        public string PrependTextValue { get; set; }
    }
}
