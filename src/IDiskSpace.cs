/*
 * Contract for drive space figures in several units. SetFreeSpaceReference records a baseline that
 * the GetFreeSpaceDecrease methods compare against, so it must be called before them.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface IDiskSpace
    {
        double GetFreeSpace(string driveLetter);
        double GetFreeSpaceKB(string driveLetter);
        double GetFreeSpaceMB(string driveLetter);
        double GetTotalSpace(string driveLetter);
        double GetUsedSpace(string driveLetter);
        void SetFreeSpaceReference(string driveLetter);
        double GetFreeSpaceDecrease(string driveLetter);
        double GetFreeSpaceDecreaseKB(string driveLetter);
        double GetFreeSpaceDecreaseMB(string driveLetter);
    }
}
