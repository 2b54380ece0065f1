using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DALite;
using Xunit;

namespace WoodConnections.Tests
{
    /// <summary>
    /// A test that opens a database: the native SQLite library of the package exists for x64 only.
    /// </summary>
    public sealed class DatabaseFactAttribute : FactAttribute
    {
        public DatabaseFactAttribute()
        {
            // Skip is set in the constructor, so every test with this attribute is skipped on
            // other architectures.
            if (RuntimeInformation.ProcessArchitecture != Architecture.X64)
                Skip = "The native SQLite library (SQLite.Interop.dll) is served for x64 only, not for " + RuntimeInformation.ProcessArchitecture + ".";
        }
    }

    public class DatabaseTests
    {
        /// <summary>
        /// A copy of the database shipped beside the assemblies, so that each test writes its own.
        /// </summary>
        private static string CopyShippedDatabase()
        {
            // Each test gets its own copy, so inserts never reach the shipped file or another
            // test's database.
            string path = Path.Combine(Path.GetTempPath(), "wc-" + Guid.NewGuid().ToString("N") + ".sdf");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(DatabaseTests).Assembly.Location), "WoodConnectionsDataBase.sdf"), path);
            return path;
        }

        [DatabaseFact]
        public void UserProfileInsertedUnderTheNextIdIsReadBack()
        {
            string path = CopyShippedDatabase();
            var entities = (WoodConnectionsDataContext)ContextProvider.GetInstance(path, "");
            DataBase userProfiles = ContextProvider.First(entities.DataBases
                .Where(c => c.USER_DEFINED == true && c.DataBaseType.DT_TYPE == "WOOD_PROFILES"));
            // The id is taken before the insert. After the submit, the next id must be one higher.
            long id = entities.WoodProfiles.GetNextId();

            userProfiles.WoodProfiles.Add(new WoodProfile { WP_ID = id, WP_NAME = "90x90", WP_B = 90, WP_H = 90, USER_DEFINED = true, WP_UID = "{90}" });
            entities.SubmitChanges();

            // A new context on a new connection, so the row is read from the file and not from the
            // first context's cache.
            var reopened = new WoodConnectionsDataContext(new SQLiteConnection("Data Source=" + path));
            WoodProfile back = ContextProvider.First(reopened.WoodProfiles.Where(p => p.WP_UID == "{90}"));
            Assert.Equal(id, back.WP_ID);
            Assert.Equal(userProfiles.DB_ID, back.DataBase.DB_ID);
            Assert.Equal(id + 1, reopened.WoodProfiles.GetNextId());
        }
    }
}
