/*
 * Contract for copying, checking and deleting files and directories. OverWrite is a shared setting
 * for copies, and the RunOnce methods defer directory removal to the next reboot.
 */
using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface IFileManipulator
    {
        bool Copy(string sourceFile, string targetFile);
        bool Copy(string source, string target, string include);
        bool DeleteDir(string directory, bool alwaysDeleteOnReboot);
        bool DeleteFile(string sourceFile);

        bool OverWrite { get; set; }

        bool Exists(string sourceFile);

        bool DeleteDirIfEmpty(string directoryName);
        bool RunOnceRmDirOnReboot(string directoryToRemove);
        bool RunOnceExRmDirOnReboot(string directoryToRemove);
    }
}
