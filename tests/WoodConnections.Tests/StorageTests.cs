/*
 * These tests exercise the storage classes against a copy of the shipped SQLite database, which
 * the static constructor places in a temporary data folder. StorageFactAttribute skips each test
 * unless the process is x64 and runs under Mono. The tests read catalogue defaults, check how
 * catalogue ids fall back, and add and delete user materials and profiles inside storage
 * transactions. They also import ExportImportPackage data sets built by Exported, usually twice,
 * to show that the second import matches rows by UID instead of adding duplicates. All tests share
 * one database copy per run, so rows one test leaves behind are visible to the tests that follow.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
            // Setting Skip to a non-null reason makes xUnit skip the test. The architecture is
            // checked first, so on a non-x64 process that is the reason shown even when Mono is
            // also missing.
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
            // Without Mono the data folder is not redirected and every StorageFact test is
            // skipped, so no copy is made.
            if (Type.GetType("Mono.Runtime") == null)
                return;
            // A new GUID-named folder is used for each run, so no two runs share a database. The
            // variable is set before the copy so that the data-folder path used as the copy target
            // lies under the temporary folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "wc-storage-" + Guid.NewGuid().ToString("N")));
            // The source is the database file next to the test assembly, copied under the same
            // name Storage uses.
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(StorageTests).Assembly.Location), Storage.DBName),
                Path.Combine(FileUtil.GetApplicationDataBasesFolder(), Storage.DBName));
        }

        [StorageFact]
        public void TimberElementTakesTheDefaultMaterialAndProfileOfTheCatalogues()
        {
            var element = new TimberElement("1");

            // The expected values below are those of the shipped catalogues' default entries:
            // material C24 and profile 100x200, whose width and height are 100 and 200.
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

            // The default bolt is looked up in the bolt catalogue whose id the settings hold.
            Bolt bolt = storage.GetDefaultBolt(new Settings().BoltsDb.Value);

            Assert.Equal("M12", bolt.BL_SYMBOL);
            Assert.Equal("4.6", storage.GetDefaultBoltClass().CL_SYMBOL);
            BoltPad washer = storage.GetDefaultBoltPad(bolt);
            Assert.Equal(1377.4, washer.BP_POLE);
            // The bolt has exactly one washer, and it is the default washer.
            Assert.Equal(new[] { washer.BP_UID }, storage.GetBoltPads(bolt).Cast<BoltPad>().Select(p => p.BP_UID));
        }

        [StorageFact]
        public void UnknownCatalogueIdFallsBackToTheStandardCatalogueOfItsKind()
        {
            var storage = new Storage();
            // A null id yields the id of the standard wood-profile catalogue. The next two asserts
            // compare other ids against this value.
            long profiles = storage.VerifyDataBaseId(null, DBUpdater.DBTypesEnum.WOOD_PROFILES);

            // An unknown id, 4242, falls back to the standard catalogue of the requested kind.
            Assert.Equal(profiles, storage.VerifyDataBaseId(4242, DBUpdater.DBTypesEnum.WOOD_PROFILES));
            // An existing id of a bolt catalogue also falls back, because it is not a wood-profile
            // catalogue.
            Assert.Equal(profiles, storage.VerifyDataBaseId(storage.VerifyDataBaseId(null, DBUpdater.DBTypesEnum.BOLTS), DBUpdater.DBTypesEnum.WOOD_PROFILES));
        }

        [StorageFact]
        public void UserTimberIsListedAfterTheCatalogueAndOnlyWhenAskedFor()
        {
            var storage = new MaterialStorage();
            long catalogue = new Settings().WoodMaterialDb.Value;
            storage.StartTransaction();
            // The first user-defined database in the list that includes user databases receives
            // the new material.
            DataBase userTimber = ContextProvider.First(storage.GetMaterialDatabases(true).Where(d => d.USER_DEFINED));
            userTimber.Materials.Add(new Material
            {
                WM_ID = storage.GetNextMaterialId(), WM_NAME = "C20", WM_SECOND_NAME = "C20", WM_TYPE = (long)MaterialEnum.DREWNO,
                WM_THERM = "C", WM_DENSITY = 330, WM_UID = "{C20-USER}", USER_DEFINED = true
            });
            storage.Commit();

            // With the third argument true, user materials follow the catalogue's six entries in
            // catalogue order.
            Assert.Equal(new[] { "C16", "C24", "C30", "GL24h", "GL28h", "GL32h", "C20" },
                storage.GetWoodMaterials((int)catalogue, false, true).Select(m => m.WM_SECOND_NAME));
            // With it false, the user material C20 is left out.
            Assert.DoesNotContain("C20", storage.GetWoodMaterials((int)catalogue, false, false).Select(m => m.WM_SECOND_NAME));
            Assert.Equal("C24", storage.GetDefaultWoodMaterial(catalogue).WM_NAME);
        }

        [StorageFact]
        public void ImportedUserProfileAndMaterialAreUpdatedByUidOnTheNextImport()
        {
            var package = new ExportImportPackage
            {
                WoodProfiles = Exported("WoodProfile", "WP_NAME", "75x225", "WP_NAME_REVIT", "75x225", "WP_NAME1", "75x225", "WP_NAME2", "75x225",
                    "WP_B", 75.0, "WP_H", 225.0, "WP_UID", "{75x225-EXPORTED}"),
                Materials = Exported("Materials", "WM_SECOND_NAME", "C18", "WM_DESCRIPTION", "", "WM_THERM", "C", "WM_DENSITY", 320.0,
                    "WM_RE_AXTENS", 11e6, "WM_RE_TRCOMPR", 2.2e6, "WM_RE_SHEAR", 3.4e6, "WM_LVL_S", 0.0, "WM_UID", "{C18-EXPORTED}")
            };
            var types = new List<DataTypes> { DataTypes.WoodProfiles, DataTypes.Materials };
            var profiles = new ProfileStorage();
            var materials = new MaterialStorage();
            // These lambdas query the database again on each call, so each assert sees the current
            // state. Single() also proves that repeated imports made no duplicate.
            Func<WoodProfile> profile = () => profiles.GetWoodProfiles((int)new Settings().WoodProfileDb.Value).ToList().Single(p => p.WP_NAME == "75x225");
            Func<Material> material = () => materials.GetWoodMaterials((int)new Settings().WoodMaterialDb.Value).ToList().Single(m => m.WM_SECOND_NAME == "C18");

            new ImportUtil().Import(types, package);
            // The imported profile is stored as user-defined, and the material's WM_NAME is taken
            // from its WM_SECOND_NAME.
            Assert.True(profile().USER_DEFINED);
            Assert.Equal("C18", material().WM_NAME);
            package.WoodProfiles.Tables[0].Rows[0]["WP_B"] = 80.0;
            // The package is imported twice after WP_B is changed, so both re-imports must update
            // the same rows found by WP_UID.
            new ImportUtil().Import(types, package);
            new ImportUtil().Import(types, package);

            // The width change was applied, and the material density stayed 320 because its row in
            // the package did not change.
            Assert.Equal(80, profile().WP_B);
            Assert.Equal(320, material().WM_DENSITY);
            // The imported profile and material are deleted at the end, so they do not stay in the
            // shared database.
            profiles.StartTransaction();
            profiles.DeleteProfile(profile());
            materials.DeleteMaterial(material());
            profiles.Commit();
        }

        /// <summary>
        /// A one-row package table as the database export writes it: the table and its columns
        /// under the DBUpdater enum member names.
        /// </summary>
        private static DataSet Exported(string table, params object[] columnsAndValues)
        {
            // Arguments come in name and value pairs. Each column takes the runtime type of its
            // value, so ("WP_B", 75.0) gives a double column and ("NG_ID", 1) an int column.
            var dataTable = new DataTable(table);
            for (int i = 0; i < columnsAndValues.Length; i += 2)
                dataTable.Columns.Add((string)columnsAndValues[i], columnsAndValues[i + 1].GetType());
            DataRow row = dataTable.NewRow();
            // The single row is filled in the same pair order as the columns were added.
            for (int i = 0; i < columnsAndValues.Length; i += 2)
                row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
            dataTable.Rows.Add(row);
            // The DataSet starts with one table. Callers merge further Exported sets into it to
            // build packages of several related tables.
            var dataSet = new DataSet();
            dataSet.Tables.Add(dataTable);
            return dataSet;
        }

        [StorageFact]
        public void UserSteelIsSavedAfterAUserTimberIsDeleted()
        {
            var storage = new MaterialStorage();
            storage.StartTransaction();
            // The user material C35 is added to the first user-defined timber database and
            // committed.
            ContextProvider.First(storage.GetMaterialDatabases(true).Where(d => d.USER_DEFINED)).Materials.Add(new Material
                { WM_ID = storage.GetNextMaterialId(), WM_NAME = "C35", WM_SECOND_NAME = "C35", WM_TYPE = (long)MaterialEnum.DREWNO, WM_UID = "{C35}", USER_DEFINED = true });
            storage.Commit();

            // C35 is deleted and committed before the steel material is added, so the steel save
            // runs after a deletion.
            storage.DeleteMaterial(storage.GetMaterial("{C35}"));
            storage.Commit();
            // The steel material goes into the first user-defined steel database.
            ContextProvider.First(storage.GetSteelMaterialDatabases(true).Where(d => d.USER_DEFINED)).Materials.Add(new Material
                { WM_ID = storage.GetNextMaterialId(), WM_NAME = "S460M", WM_SECOND_NAME = "S460M", WM_TYPE = (long)MaterialEnum.STAL, WM_UID = "{S460M}", USER_DEFINED = true });
            storage.Commit();

            Assert.Null(storage.GetMaterial("{C35}"));
            Assert.Equal("S460M", storage.GetMaterial("{S460M}").WM_NAME);
        }

        [StorageFact]
        public void ImportedNailsAndScrewsAreListedUnderTheirCategories()
        {
            var package = new ExportImportPackage
            {
                Nails = Exported("NailCategories", "NG_ID", 1, "NG_UID", "{RING}", "NG_NAME", "ring nails", "NG_DESCRIPTION", ""),
                Screws = Exported("ScrewCategories", "SG_ID", 1, "SG_UID", "{FULL}", "SG_NAME", "full thread", "SG_DESCRIPTION", "", "SG_GWINT_NA_CALOSCI", true)
            };
            package.Nails.Merge(Exported("Nails", "NA_NG_ID", 1, "NA_UID", "{4.0x60}", "NA_OZNACZENIE", "4.0x60", "NA_SREDNICA", 4.0, "NA_DLUGOSC", 60.0, "NA_SRED_GLOWKI", 8.0));
            package.Screws.Merge(Exported("Screws", "SC_SG_ID", 1, "SC_UID", "{8x200}", "SC_OZNACZENIE", "8x200", "SC_SREDNICA", 8.0, "SC_DLUGOSC", 200.0,
                "SC_SREDNICA_LBA", 5.8, "SC_SREDNICA_RDZENIA", 5.3));

            // Imported twice, the package's categories and fasteners are found again by their UIDs.
            new ImportUtil().Import(new List<DataTypes> { DataTypes.Nails, DataTypes.Screws }, package);
            // After the second import each category must still hold exactly one fastener.
            new ImportUtil().Import(new List<DataTypes> { DataTypes.Nails, DataTypes.Screws }, package);

            var nails = new NailsStorage();
            var screws = new ScrewStorage();
            Assert.Equal(new[] { "4.0x60" }, nails.GetNails(nails.GetNailCategories(0).AsEnumerable().Single(c => c.NG_NAME == "ring nails"), false, false).Select(n => n.NA_OZNACZENIE));
            Assert.Equal(new[] { "8x200" }, screws.GetScrews(screws.GetScrewCategories(0).AsEnumerable().Single(c => c.SG_NAME == "full thread"), false, false).Select(s => s.SC_OZNACZENIE));
        }

        [StorageFact]
        public void LeavingTheScrewEditorUndoesTheUnsavedEditsOfACategory()
        {
            var storage = new ScrewStorage();
            // The category and its default screw are edited in memory only, and nothing is
            // committed.
            ScrewCategories category = storage.GetDefaultScrewCategories(0);
            category.SG_NAME = "edited";
            category.Screws.Single(s => s.SC_DEFAULT).SC_OZNACZENIE = "edited";

            // UndoChanges must restore both the category and the screw inside it, giving the
            // shipped values Wood screws and 6x100.
            storage.UndoChanges(category);

            Assert.Equal("Wood screws", category.SG_NAME);
            Assert.Equal("6x100", category.Screws.Single(s => s.SC_DEFAULT).SC_OZNACZENIE);
        }

        [StorageFact]
        public void ReimportedBoltExportKeepsTheClassOfItsBolts()
        {
            // The export links bolt 1 to class 5 through the BoltsTypes row, and bolt 1 to its
            // washer through BP_BL_ID.
            DataSet bolts = Exported("BoltsClasses", "CL_ID", 5, "CL_SYMBOL", "6.8", "CL_RM", 600e6);
            bolts.Merge(Exported("Bolts", "BL_ID", 1, "BL_UID", "{M18}", "BL_SYMBOL", "M18", "BL_DIAMETER", 18.0, "BL_SECTION_EFF", 192.0));
            bolts.Merge(Exported("BoltsTypes", "BT_BL_ID", 1, "BT_CL_ID", 5));
            bolts.Merge(Exported("BoltsPads", "BP_BL_ID", 1, "BP_UID", "{M18-A}", "BP_TYP", "A", "BP_OPIS", "", "BP_POLE", 2200.0));
            var types = new List<DataTypes> { DataTypes.Bolts };
            var storage = new BoltStorage();
            Func<Bolt> bolt = () => storage.GetBolts(0, false, true).AsEnumerable().Single(b => b.BL_SYMBOL == "M18");

            new ImportUtil().Import(types, new ExportImportPackage { Bolts = bolts });
            // Imported again, the bolt and its washer, with a changed area, are found by their
            // UIDs, and class 6.8 stands under an id that the database's own classes (1-4 and
            // the new one) share.
            bolts.Tables["BoltsPads"].Rows[0]["BP_POLE"] = 2300.0;
            new ImportUtil().Import(types, new ExportImportPackage { Bolts = bolts });

            // The bolt has exactly one class after both imports, and it is 6.8.
            Assert.Equal(new[] { "6.8" }, storage.GetBoltsClasses(bolt()).Select(c => c.CL_SYMBOL));
            // The washer is updated in place to the new area, 2300, and no second washer is added.
            Assert.Equal(new[] { 2300.0 }, storage.GetBoltPads(bolt()).Cast<BoltPad>().Select(p => p.BP_POLE));
        }

        [StorageFact]
        public void DeletingAProfileThatWasNeverSavedKeepsTheCatalogue()
        {
            var storage = new ProfileStorage();
            storage.StartTransaction();

            // GetProfile(null) is passed to DeleteProfile, and the delete and Commit leave the
            // catalogue intact.
            storage.DeleteProfile(storage.GetProfile(null));
            storage.Commit();

            // The standard profile catalogue still lists its eight profiles when user profiles are
            // left out.
            Assert.Equal(8, storage.GetWoodProfiles((int)new Settings().WoodProfileDb.Value, false, false).Count());
        }
    }
}
