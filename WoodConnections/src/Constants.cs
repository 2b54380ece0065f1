using System.IO;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.DB;

namespace WoodConnections
{
    /// <summary>
    /// Where the program keeps its database: the database shipped beside the program is copied
    /// into the user's data folder, the folder the storage classes open it from.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The database file shipped beside the program.
        /// </summary>
        public const string DefaultDatabaseFileName = Storage.DBName;

        /// <summary>
        /// The database file in the user's data folder.
        /// </summary>
        public const string UserDatabaseFileName = Storage.DBName;

        /// <summary>
        /// The user's data folder (created on first use).
        /// </summary>
        public static string UserDataFolder
        {
            get { return FileUtil.GetApplicationDataBasesFolder(); }
        }

        /// <summary>
        /// The database the program works on.
        /// </summary>
        public static string SelectedDatabaseFile
        {
            get { return Path.Combine(UserDataFolder, UserDatabaseFileName); }
        }
    }
}
