/*
 * Contract for creating and deleting shortcut links inside a folder.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface IShortcut
    {
        bool CreateShortcut(string folderPath, string linkName, string targetPath, string arguments, string desc);
        bool DeleteShortcut(string folderPath, string linkName, int folderLevels);
    }
}
