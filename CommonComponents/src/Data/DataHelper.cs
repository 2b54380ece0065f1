using CommonControls.SpecialFolders;
using CommonComponents.Configuration;

namespace CommonComponents.Data
{
    /// <summary>
    /// A data helper, to be used to create some common paths
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// The folder where all applications shared files are stored
        /// </summary>
        public static string CommonFolderPath
        {
            // Each read goes to SpecialFoldersHelper, so nothing is cached here.
            get { return SpecialFoldersHelper.CommonFolderPath; }
        }
        /// <summary>
        /// The working folder name
        /// </summary>
        public static string WorkingFolderName
        {
            get { return SpecialFoldersHelper.WorkingFolderName; }
        }
        /// <summary>
        /// The default working folder of the application
        /// </summary>
        public static string WorkingFolderPath
        {
            // Derived from the working folder name on every read, so a change in the name takes
            // effect on the next call.
            get { return SpecialFoldersHelper.WorkingFolderPath(WorkingFolderName); }
        }

        /// <summary>
        /// Returns the path in relation to the common folder
        /// </summary>
        /// <param name="path">The path part</param>
        /// <returns>The full path</returns>
        public static string GetPathInRelationToCommonFolder(string path)
        {
            // Only delegates; the combining and any checks on the path part are done by
            // SpecialFoldersHelper.
            return SpecialFoldersHelper.GetPathInRelationToCommonFolder(path);
        }
        /// <summary>
        /// Returns the path in relation to the working folder
        /// <param name="path">The path part</param>
        /// <returns>The full path</returns>
        /// </summary>
        public static string GetPathInRelationToWorkingFolder(string path)
        {
            // The working folder name is read on every call, so the result follows the current
            // value of WorkingFolderName.
            return SpecialFoldersHelper.GetPathInRelationToWorkingFolder(WorkingFolderName, path);
        }
    }
}
