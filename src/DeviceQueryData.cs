/*
 * Holds the progress flags and identification fields gathered by a device query; every property is
 * settable and starts as null or false.
 */
using System;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public class DeviceQueryData
    {
        public bool IsQueryComplete { get; set; }

        public bool WasQuerySuccessful { get; set; }

        public string MakeAndModelBase { get; set; }

        public string MakeAndModel { get; set; }

        public string MakeAndModelFirmwareDownload { get; set; }

        public string SerialNumber { get; set; }

        public string ProductNumber { get; set; }

        public string ServiceID { get; set; }
            
        /// <summary>
        /// Nullable, so the revision can stay unset as null instead of taking a default DateTime.
        /// </summary>
        public DateTime? FwRevision { get; set; }

        public string DeviceState { get; set; }
    }
}
