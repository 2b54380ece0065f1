using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.DB;
using BaseConnectionModule.Enums;
using DALite;
using Xunit;

namespace WoodConnections.Tests
{
    /// <summary>
    /// A test of the storage classes, which open the database in the program's data folder. That
    /// folder is moved to a temporary one (XDG_CONFIG_HOME, as Mono reads it), so the tests run
    /// only under Mono and never touch a real installation.
    /// </summary>
    public sealed class StorageFactAttribute : FactAttribute
    {
        public StorageFactAttribute()
        {
            if (RuntimeInformation.ProcessArchitecture != Architecture.X64)
                Skip = "The native SQLite library (SQLite.Interop.dll) is served for x64 only, not for " + RuntimeInformation.ProcessArchitecture + ".";
            else if (Type.GetType("Mono.Runtime") == null)
                Skip = "The program's data folder is moved to a temporary folder only under Mono.";
        }
    }

    /// <summary>
    /// The storage classes share one LINQ to SQL context per database file, which is not safe to
    /// use from parallel tests, so the tests that open a database run one after another.
    /// </summary>
    [Collection("Database")]
    public class StorageTests
    {
        /// <summary>
        /// The data folder holds a copy of the shipped database; all storage tests share it.
        /// </summary>
        static StorageTests()
        {
            if (Type.GetType("Mono.Runtime") == null)
                return;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "wc-storage-" + Guid.NewGuid().ToString("N")));
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(StorageTests).Assembly.Location), Storage.DBName),
                Path.Combine(FileUtil.GetApplicationDataBasesFolder(), Storage.DBName));
        }

        [StorageFact]
        public void TimberElementTakesTheDefaultMaterialAndProfileOfTheCatalogues()
        {
            var element = new TimberElement("1");

            element.SetDefaultValues();

            Assert.Equal("C24", element.Wood.WM_NAME);
            Assert.Equal(350, element.Rok);
            Assert.Equal(14.5e6, element.Ftk);
            Assert.Equal(4e6, element.Fvk);
            Assert.Equal(WoodMaterialThermEnum.C, element.WoodType);
            Assert.Equal(1.3, element.Ym);
            Assert.Equal("100x200", element.Profile.WP_NAME);
            Assert.Equal(100, element.B);
            Assert.Equal(200, element.H);
        }

        [StorageFact]
        public void DefaultBoltComesWithItsClassAndWasher()
        {
            var storage = new BoltStorage();

            Bolt bolt = storage.GetDefaultBolt(new Settings().BoltsDb.Value);

            Assert.Equal("M12", bolt.BL_SYMBOL);
            Assert.Equal("4.6", storage.GetDefaultBoltClass().CL_SYMBOL);
            BoltPad washer = storage.GetDefaultBoltPad(bolt);
            Assert.Equal(1377.4, washer.BP_POLE);
            Assert.Equal(new[] { washer.BP_UID }, storage.GetBoltPads(bolt).Cast<BoltPad>().Select(p => p.BP_UID));
        }

        [StorageFact]
        public void UnknownCatalogueIdFallsBackToTheStandardCatalogueOfItsKind()
        {
            var storage = new Storage();
            long profiles = storage.VerifyDataBaseId(null, DBUpdater.DBTypesEnum.WOOD_PROFILES);

            Assert.Equal(profiles, storage.VerifyDataBaseId(4242, DBUpdater.DBTypesEnum.WOOD_PROFILES));
            Assert.Equal(profiles, storage.VerifyDataBaseId(storage.VerifyDataBaseId(null, DBUpdater.DBTypesEnum.BOLTS), DBUpdater.DBTypesEnum.WOOD_PROFILES));
        }

        [StorageFact]
        public void UserTimberIsListedAfterTheCatalogueAndOnlyWhenAskedFor()
        {
            var storage = new MaterialStorage();
            long catalogue = new Settings().WoodMaterialDb.Value;
            storage.StartTransaction();
            DataBase userTimber = ContextProvider.First(storage.GetMaterialDatabases(true).Where(d => d.USER_DEFINED));
            userTimber.Materials.Add(new Material
            {
                WM_ID = storage.GetNextMaterialId(), WM_NAME = "C20", WM_SECOND_NAME = "C20", WM_TYPE = (long)MaterialEnum.DREWNO,
                WM_THERM = "C", WM_DENSITY = 330, WM_UID = "{C20-USER}", USER_DEFINED = true
            });
            storage.Commit();

            Assert.Equal(new[] { "C16", "C24", "C30", "GL24h", "GL28h", "GL32h", "C20" },
                storage.GetWoodMaterials((int)catalogue, false, true).Select(m => m.WM_SECOND_NAME));
            Assert.DoesNotContain("C20", storage.GetWoodMaterials((int)catalogue, false, false).Select(m => m.WM_SECOND_NAME));
            Assert.Equal("C24", storage.GetDefaultWoodMaterial(catalogue).WM_NAME);
        }
    }
}
