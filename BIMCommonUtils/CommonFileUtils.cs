using System;
using System.IO;

namespace BIMCommonUtils
{
    /// <summary>
    /// Folders of an application: under the user's application data and under My Documents.
    /// </summary>
    public class CommonFileUtils
    {
        public static string GetApplicationFolder(string appFolderName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appFolderName);
        }

        public static string GetApplicationDocumentsFolder(string appFolderName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), appFolderName);
        }

        /// <summary>
        /// Creates the folder (and its parents) when it does not exist.
        /// </summary>
        public static void CreateFolder(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
    }
}
