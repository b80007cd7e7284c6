using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using IXVEVO.CommonTypes.ZENLELIX;
using MSjogren.Samples.ShellLink;

namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// Creates and removes shortcut files. Both methods catch every exception, log it and report
    /// the outcome as a bool.
    /// </summary>
    public class Shortcut : IShortcut
    {
        private readonly ILogger m_logger;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public Shortcut(ILogger logger)
        {
            m_logger = logger;
        }

        /// <summary>
        /// Creates a shortcut
        /// </summary>
        /// <param name="folderPath">Path of new shortcut location</param>
        /// <param name="linkName">The name of the shortcut files</param>
        /// <param name="targetPath">The target of the shortcut</param>
        /// <param name="arguments">The arguments for the shortcut</param>
        /// <param name="desc">Short text description</param>
        /// <returns>true if shortcut created, else false</returns>
        public bool CreateShortcut(string folderPath, string linkName, string targetPath,
            string arguments, string desc)
        {
            try
            {
                m_logger.LogInfo("Creating Shortcut: "
                                    + folderPath + " \\ "
                                    + linkName, LogCat.Unknown);

                DirectoryInfo di = new DirectoryInfo(folderPath);
                m_logger.LogInfo("We were able to create the DirectoryInfo object", LogCat.Unknown);

                // Create also builds any missing parent folders and does nothing if the folder
                // already exists, so an existing folder is reused.
                di.Create();
                m_logger.LogInfo("We were able to call create on the the DirectoryInfo object", LogCat.Unknown);
                
                // FullName is absolute, so a relative folderPath is resolved against the current
                // directory.
                string linkpath = Path.Combine(di.FullName, linkName);
                m_logger.LogInfo("linkpath = " + linkpath, LogCat.Unknown);

                ShellShortcut link = new ShellShortcut(linkpath);

                m_logger.LogInfo("Setting up target path = " + targetPath + "", LogCat.Unknown);
                link.Path = targetPath;
                m_logger.LogInfo("Setting up arguments = " + arguments + "", LogCat.Unknown);
                link.Arguments = arguments;
                m_logger.LogInfo("Setting up description = " + desc + "", LogCat.Unknown);
                // Only a non-empty description is applied. A null desc is not equal to
                // string.Empty and is still assigned.
                if (string.Empty != desc)
                {
                    link.Description = desc;
                }

                m_logger.LogInfo("Saving Link", LogCat.Unknown);
                // No file exists until Save. If an earlier step throws, the folder created above
                // stays behind.
                link.Save();

                m_logger.LogInfo("In CreateShortcut (), no exceptions ", LogCat.Unknown);
                m_logger.LogInfo("Saved the link successfully.", LogCat.Unknown);
            }
            catch (Exception e)
            {
                m_logger.LogError("Caught an exception in Shortcut.CreateShortcut: " + e, LogCat.Unknown);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes a shortcut file by name
        /// </summary>
        /// <param name="folderPath">Path of shortcut location</param>
        /// <param name="linkName">The name of the shortcut file to delete</param>
        /// <param name="folderLevels"> Controls whether folder up to this many levels should be
        /// deleted if empty. 0 = do not delete folder, 1 = delete folder the shortcut was in if emtpy,
        /// 2 = delete folder the shortcut was in if empty AND delete parent of that folder if empty.
        /// </param>
        /// <returns>True if the shortcut deleted else false</returns>
        public bool DeleteShortcut(string folderPath, string linkName, int folderLevels)
        {
            // A folder that does not exist counts as success, and nothing is deleted.
            bool succeeded = true;

            try
            {
                m_logger.LogInfo("Deleting Shortcut: " + folderPath + "\\" + linkName, LogCat.Unknown);

                DirectoryInfo di = new DirectoryInfo(folderPath);

                if (di.Exists == true)
                {
                    // linkName is a search pattern, so wildcards can delete several files. No
                    // match deletes nothing and still logs success.
                    List<FileInfo> targetFiles = di.GetFiles(linkName).ToList();
                    targetFiles.ForEach(fi => fi.Delete());
                    m_logger.LogInfo("Successfully deleted Shortcut: "
                                     + folderPath + " \\"
                                     + linkName, LogCat.PDUEngine);
                    if (folderLevels > 0)
                    {
                        // A folder is removed only when it holds no files and no subfolders, since
                        // a non-recursive Delete would throw otherwise.
                        if (di.GetFiles().Length == 0 && di.GetDirectories().Length == 0)
                        {
                            DirectoryInfo parent = di.Parent;
                            m_logger.LogInfo("Deleting folder: " + di.FullName, LogCat.PDUEngine);
                            di.Delete();
                            m_logger.LogInfo("Successfully deleted  folder: " + di.FullName, LogCat.PDUEngine);

                            // Values above 2 act like 2. The parent is considered only after the
                            // shortcut's own folder was removed.
                            if (folderLevels > 1)
                            {
                                // Parent is null when the folder is a drive root.
                                if (parent != null && parent.GetFiles().Length == 0 && parent.GetDirectories().Length == 0)
                                {
                                    m_logger.LogInfo("Deleting folder" + parent.FullName, LogCat.PDUEngine);
                                    parent.Delete();
                                    m_logger.LogInfo("Successfully deleted  folder: " + parent.FullName, LogCat.PDUEngine);
                                }
                                else
                                {
                                    m_logger.LogInfo("Unable to delete the *parent* folder b/c it is not empty: " +
                                                     (parent != null ? parent.FullName : di.FullName), LogCat.PDUEngine);
                                }
                            }
                        }
                        else
                        {
                            m_logger.LogInfo("Unable to delete folder b/c it is not empty: " + di.FullName, LogCat.PDUEngine);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_logger.LogError("Deleting shortcut failed:  LinkName = " + linkName, LogCat.PDUEngine);
                m_logger.LogError("Caught an exception in Shortcut.DeleteShortcut: " + e, LogCat.Unknown);
                // Any exception gives false. Files or folders removed before the exception stay
                // removed.
                succeeded = false;
            }

            return (succeeded);
        }
    }
}
