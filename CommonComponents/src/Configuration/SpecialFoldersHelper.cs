using System;
using System.IO;

namespace CommonComponents.Configuration
{
    /// <summary>
    /// The folders in which the application keeps its settings and user files.
    /// </summary>
    public static class SpecialFoldersHelper
    {
        /// <summary>
        /// The user's application data folder, shared by all applications.
        /// </summary>
        public static string CommonFolderPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); }
        }

        /// <summary>
        /// The name of this application's folder inside the common folder.
        /// </summary>
        public static string WorkingFolderName
        {
            get { return "WoodConnections"; }
        }

        public static string WorkingFolderPath(string workingFolderName)
        {
            return Path.Combine(CommonFolderPath, workingFolderName);
        }

        public static string GetPathInRelationToCommonFolder(string path)
        {
            return Path.Combine(CommonFolderPath, path);
        }

        public static string GetPathInRelationToWorkingFolder(string workingFolderName, string path)
        {
            return Path.Combine(WorkingFolderPath(workingFolderName), path);
        }
    }
}
