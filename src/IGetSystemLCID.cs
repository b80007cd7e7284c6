/*
 * Contract for reading the system locale identifier as an integer.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security;

using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface IGetSystemLCID
    {
        // GetSystemLCID
        int GetSysLCID();
    }
}
