/*
 * Contract for running an msiexec action on a path and reducing its outcome to Success, Error or
 * RebootRequired.
 */
using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public enum MSIReturnStatusType
    {
        Success = 0,
        Error = 1,
        RebootRequired = 2
    };

    public interface IMSIExecWrapper
    {
        MSIReturnStatusType MSIExecAction(string path, string command, int testReturnErrorCodeValue, bool retryOn1638Error);
    }
}
