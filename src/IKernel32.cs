/*
 * Contract over operating-system calls for delayed file deletion, disk capacity, OS version
 * details, physical memory, and WOW64 file-system redirection.
 */
using System;
using System.Runtime.CompilerServices;
using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface IKernel32
    {
        bool MoveFileEx_DelayUntilReboot(string fileName);
        ulong DiskBytes(string directoryName);
        ulong DiskBytesAvailable(string directoryName);
        ushort OSArchitecture();
        byte OSProductType();
        string OSServicePackValue();
        short OSSuiteMask();
        ulong TotalPhysicalMemory();

        /// <summary>
        /// The pointer filled in here is the one to pass to RevertWow64FSRedirect to restore
        /// redirection afterwards.
        /// </summary>
        bool DisableWow64FSRedirect( ref IntPtr ptr );
        bool RevertWow64FSRedirect( IntPtr ptr );
    }
}
