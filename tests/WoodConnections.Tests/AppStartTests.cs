using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using BaseConnectionModule.DB;
using DALite;
using WoodConnections;
using WoodConnections.BusinessObjects;
using Xunit;

namespace WoodConnections.Tests
{
    /// <summary>
    /// The start of the program (its database set-up) and the storage path of the bolt editor, on
    /// the user's database. The user data folder is a temporary one (Mono reads it from
    /// XDG_CONFIG_HOME).
    /// </summary>
    [Collection("Database")]
    public class AppStartTests
    {
        private static readonly string DataHome = Path.Combine(Path.GetTempPath(), "wc-start-" + Guid.NewGuid().ToString("N"));

        public AppStartTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataHome);
        }

        /// <summary>
        /// The start as the program runs it when the user has no database yet.
        /// </summary>
        private static void StartWithoutUserDatabase()
        {
            File.Delete(Constants.SelectedDatabaseFile);
            WoodConnections.Properties.Settings.Default.Language = "fr";
            DataBaseStart.InitBusinessModule();
        }

        [StorageFact]
        public void StartPlacesTheShippedDatabaseAndChoosesItsCatalogues()
        {
            StartWithoutUserDatabase();

            string shipped = Path.Combine(Path.GetDirectoryName(typeof(DataBaseStart).Assembly.Location), Constants.DefaultDatabaseFileName);
            Assert.StartsWith(DataHome, Constants.SelectedDatabaseFile);
            Assert.Equal(File.ReadAllBytes(shipped), File.ReadAllBytes(Constants.SelectedDatabaseFile));
            // No French catalogues: the English ones (standard bolts 2, timber 3, steel 4) are chosen.
            Assert.Equal(2, WoodConnections.Properties.Settings.Default.BoltsDB);
            Assert.Equal(3, WoodConnections.Properties.Settings.Default.WoodMaterialDB);
            Assert.Equal(4, WoodConnections.Properties.Settings.Default.SteelMaterialDB);
        }

        [StorageFact]
        public void UserBoltIsAddedEditedAndDeletedThroughTheEditorStorage()
        {
            StartWithoutUserDatabase();
            BoltStorage storage = new BoltStorage();
            DataBase userBolts = storage.GetBoltsDatabases(true).AsEnumerable().Single(d => d.USER_DEFINED);

            // Save of a new row: the next id, added to the user catalogue.
            storage.StartTransaction();
            userBolts.Bolts.Add(new Bolt { BL_ID = storage.GetNewBoltId(), BL_UID = "{M14}", BL_SYMBOL = "M14", BL_DIAMETER = 14, BL_SECTION_EFF = 115, USER_DEFINED = true });
            storage.Commit();
            storage.StartTransaction();
            Assert.Equal("M14", storage.GetBolts((int)userBolts.DB_ID, true, false).AsEnumerable().Single().BL_SYMBOL);

            // Save of an edited row.
            storage.GetBolt("{M14}").BL_SYMBOL = "M14 8.8";
            storage.Commit();
            storage.StartTransaction();
            Assert.Equal("M14 8.8", storage.GetBolt("{M14}").BL_SYMBOL);

            // Save of a deleted row.
            storage.DeleteBolt(storage.GetBolt("{M14}"));
            storage.Commit();
            storage.StartTransaction();
            Assert.Empty(storage.GetBolts((int)userBolts.DB_ID, true, false).AsEnumerable());
            Assert.Null(storage.GetBolt("{M14}"));
        }

        [LicensingTests.DisplayFact]
        public void HelpOpensTheCompiledHelpFileBesideTheProgram()
        {
            // The help viewer that Mono starts is a script that writes down the file it is given.
            string viewer = Path.Combine(DataHome, "viewer.sh"), opened = Path.Combine(DataHome, "opened");
            Directory.CreateDirectory(DataHome);
            File.WriteAllText(viewer, "#!/bin/sh\nprintf %s \"$1\" > " + opened + ".part && mv " + opened + ".part " + opened + "\n");
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);

            HelpHelper.ShowHelp();

            for (int i = 0; i < 100 && !File.Exists(opened); i++) Thread.Sleep(100);
            string helpFile = File.ReadAllText(opened).Replace("mk:@MSITStore:", "");
            Assert.Equal(Path.Combine(Path.GetDirectoryName(typeof(HelpHelper).Assembly.Location), "EC5.chm"), helpFile);
            Assert.Equal("ITSF", new string(File.ReadAllBytes(helpFile).Take(4).Select(b => (char)b).ToArray()));
        }
    }
}
