/*
 * Contract for querying installed printers. It finds printer instances by driver name, optionally
 * filtered by port or sub-port, reads a printer's port and print jobs, and cancels all of its
 * jobs.
 */
using System.Collections.Generic;
using System.Management;
using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface ISystemPrinterProperties
    {
        ReturnStatusType CancelAllPrintJobs(string printerFriendlyName);

        List<string> GetPrinterInstances(string printDriverName);
        List<string> GetPrinterInstancesByPort(string printDriverName, string portName);

        List<string> GetPrinterInstancesBySubPort(string printDriverName, string portName);

        List<string> GetPrintJobsCollection(string printerFriendlyName);

        string PortName(string printerFriendlyName);

        List<string> InstalledPrinters { get; }
    }
}
