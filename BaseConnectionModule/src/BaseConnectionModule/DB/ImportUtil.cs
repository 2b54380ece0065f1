/*
 * Imports catalogue records (nails, screws, bolts, wood profiles, wood materials and timber plate
 * materials) from the DataSet tables of an ExportImportPackage into the user databases, updating
 * records matched by UID (bolt classes by symbol) and adding the rest. Import calls one importer
 * per listed kind, and each importer calls GetEntities and works on its own. Each importer takes a
 * starting id once per table from ContextProvider.GetNextId and counts up locally for new records.
 * Parent rows (categories, bolts, materials) are saved first. Child rows are then tied to them
 * through a dictionary from the package's own id to the entity, so package ids only link rows and
 * are never stored. Most written records are marked USER_DEFINED.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using BaseConnectionModule.Enums;
using DALite;
using DBUpdater;

namespace BaseConnectionModule.DB
{
    public partial class ImportUtil : Storage
    {
        /// <summary>
        /// Runs the importers in a fixed order (nails, screws, bolts, profiles, materials, timber
        /// plates), whatever the order of the list. Kinds missing from the list are skipped. Each
        /// check is Contains, so a kind listed twice still runs once. Each importer calls
        /// SubmitChanges itself, so nothing here groups them into one save. NoInlining keeps the
        /// JIT from inlining the method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Import(List<DataTypes> types, ExportImportPackage package)
        {
            if (types.Contains(DataTypes.Nails))
            {
                ImportNails(package.Nails);
            }
            if (types.Contains(DataTypes.Screws))
            {
                ImportScrews(package.Screws);
            }
            if (types.Contains(DataTypes.Bolts))
            {
                ImportBolts(package.Bolts);
            }
            if (types.Contains(DataTypes.WoodProfiles))
            {
                ImportProfiles(package.WoodProfiles);
            }
            if (types.Contains(DataTypes.Materials))
            {
                ImportMaterials(package.Materials);
            }
            if (types.Contains(DataTypes.TimberPlateMaterials))
            {
                ImportTimberPlateMaterials(package.TimberPlateMaterials);
            }


        }

        /// <summary>
        /// Imports in two passes. Nail categories are matched by UID in the user nail database,
        /// then nails are matched by UID among the nails of their category. The package's NG_ID
        /// only links nail rows to category rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ImportNails(DataSet d)
        {
            var entities = GetEntities();
            DataTable categoriesDt = d.Tables[((TableNames)(TableNames.NailCategories)).ToString()],
                    nailsDt = d.Tables[((TableNames)(TableNames.Nails)).ToString()];
            // The DataSet indexer gives null for a table name it lacks. Without both tables the
            // method returns before changing anything.
            if (categoriesDt == null || nailsDt == null)
            {
                return;
            }
            // Maps each category entity, found or new, to its package NG_ID, which nail rows name
            // in NA_NG_ID.
            var dictionary = new Dictionary<NailCategoryies, int>();
            DataBase database = GetUserDatabase(DBTypesEnum.NAILS);
            // New categories take ids counted up from this value. If it is 10 and three rows are
            // new, they get 10, 11 and 12; matched categories keep their ids and use none.
            long categoryId = ContextProvider.GetNextId(entities.NailCategoryies);
            foreach (DataRow dataRow in categoriesDt.Rows)
            {
                // An unboxing cast: the column must hold an Int32, and DBNull or any other type
                // throws InvalidCastException. The (double) and (string) casts below behave the
                // same.
                int nailCategoryId = (int)dataRow[NailsTableColumns.NG_ID.ToString()];
                string nailCategoriesUid = dataRow[NailsTableColumns.NG_UID.ToString()].ToString();
                NailCategoryies nailCategory;
                var existingNailCategories =
                    database.NailCategoryies.Where(nk => nk.NG_UID == nailCategoriesUid);
                // A matched category gets only its name and description from the row. Its id and
                // UID stay, and USER_DEFINED is not touched.
                if (existingNailCategories.Count() > 0)
                {
                    nailCategory = existingNailCategories.First();
                    nailCategory.NG_NAME = dataRow[NailsTableColumns.NG_NAME.ToString()].ToString();
                    nailCategory.NG_DESCRIPTION = dataRow[NailsTableColumns.NG_DESCRIPTION.ToString()].ToString();
                }
                else
                {
                    nailCategory = new NailCategoryies();
                    nailCategory.NG_ID = categoryId++;
                    nailCategory.NG_NAME = dataRow[NailsTableColumns.NG_NAME.ToString()].ToString();
                    nailCategory.NG_DESCRIPTION = dataRow[NailsTableColumns.NG_DESCRIPTION.ToString()].ToString();
                    // A new record keeps the UID from the package, so importing the same row again
                    // finds this record by UID.
                    nailCategory.NG_UID = nailCategoriesUid;
                    database.NailCategoryies.Add(nailCategory);
                }
                // The entity, not the package id, is the key, so the nail pass below can walk the
                // categories and look up which package id each one came from.
                dictionary.Add(nailCategory, nailCategoryId);
            }
            // This writes the categories before the nail pass, so an exception among the nail rows
            // leaves the categories already saved.
            entities.SubmitChanges();
            long nailId = ContextProvider.GetNextId(entities.Nails);
            // Every nail row is scanned once per category and taken only by the category whose
            // package id it names. A nail row whose NA_NG_ID matches no category row is never
            // imported.
            foreach (var onn in dictionary.Keys)
            {
                foreach (DataRow dataRow in nailsDt.Rows)
                {
                    var catId = (int)dataRow[NailsTableColumns.NA_NG_ID.ToString()];
                    if (dictionary[onn] != catId) continue;
                    // Loads the category's nails from the database so the UID search below can
                    // find nails saved earlier.
                    onn.Nails.Load();
                    string uid = dataRow[NailsTableColumns.NA_UID.ToString()].ToString();
                    // The search covers only this category's nails, so a UID present under another
                    // category leads to a new nail here.
                    var existingNails = onn.Nails.Where(na => na.NA_UID.ToString() == uid);
                    Nail nail;
                    if (existingNails.Count() > 0)
                    {
                        nail = existingNails.First();
                        // A matched nail has all four data columns overwritten from the row and is
                        // marked USER_DEFINED. Its NA_ID and UID are kept.
                        nail.USER_DEFINED = true;
                        nail.NA_OZNACZENIE = (string)dataRow[NailsTableColumns.NA_OZNACZENIE.ToString()];
                        nail.NA_DLUGOSC = (double)dataRow[NailsTableColumns.NA_DLUGOSC.ToString()];
                        nail.NA_SREDNICA = (double)dataRow[NailsTableColumns.NA_SREDNICA.ToString()];
                        nail.NA_SRED_GLOWKI = (double)dataRow[NailsTableColumns.NA_SRED_GLOWKI.ToString()];
                    }
                    else
                    {
                        nail = new Nail();
                        // A new nail gets the next local id and keeps the package UID, so a later
                        // import of the same row updates it instead of adding another.
                        nail.NA_ID = nailId++;
                        nail.USER_DEFINED = true;
                        nail.NA_OZNACZENIE = (string)dataRow[NailsTableColumns.NA_OZNACZENIE.ToString()];
                        nail.NA_DLUGOSC = (double)dataRow[NailsTableColumns.NA_DLUGOSC.ToString()];
                        nail.NA_SREDNICA = (double)dataRow[NailsTableColumns.NA_SREDNICA.ToString()];
                        nail.NA_SRED_GLOWKI = (double)dataRow[NailsTableColumns.NA_SRED_GLOWKI.ToString()];
                        nail.NA_UID = uid;
                        // Adding through the category's collection is what ties the new nail to
                        // that category.
                        onn.Nails.Add(nail);
                    }
                }
            }
            entities.SubmitChanges();
        }

        /// <summary>
        /// Screws come in with their categories, as nails do: categories are matched by UID in the
        /// user screw catalogue, and screws by UID among the screws of their category.
        /// </summary>
        private void ImportScrews(DataSet d)
        {
            var entities = GetEntities();
            DataTable categoriesDt = d.Tables[TableNames.ScrewCategories.ToString()],
                    screwsDt = d.Tables[TableNames.Screws.ToString()];
            if (categoriesDt == null || screwsDt == null)
            {
                return;
            }
            var dictionary = new Dictionary<ScrewCategories, int>();
            DataBase database = GetUserDatabase(DBTypesEnum.SCREWS);
            long categoryId = ContextProvider.GetNextId(entities.ScrewCategories);
            foreach (DataRow dataRow in categoriesDt.Rows)
            {
                int screwCategoryId = (int)dataRow[ScrewsTableColumns.SG_ID.ToString()];
                string screwCategoryUid = dataRow[ScrewsTableColumns.SG_UID.ToString()].ToString();
                // The search is limited to categories of the user screw database through SG_DB_ID.
                // A null from ContextProvider.First is taken as no match, and a new category is
                // attached to that database and queued for insert.
                ScrewCategories screwCategory = ContextProvider.First(
                    entities.ScrewCategories.Where(sg => sg.SG_UID == screwCategoryUid && sg.SG_DB_ID == database.DB_ID));
                if (screwCategory == null)
                {
                    screwCategory = new ScrewCategories();
                    screwCategory.SG_ID = categoryId++;
                    screwCategory.SG_UID = screwCategoryUid;
                    screwCategory.DataBase = database;
                    entities.ScrewCategories.InsertOnSubmit(screwCategory);
                }
                // Unlike nail categories, found and new screw categories alike get every field
                // from the row, USER_DEFINED included.
                screwCategory.USER_DEFINED = true;
                screwCategory.SG_NAME = dataRow[ScrewsTableColumns.SG_NAME.ToString()].ToString();
                screwCategory.SG_DESCRIPTION = dataRow[ScrewsTableColumns.SG_DESCRIPTION.ToString()].ToString();
                screwCategory.SG_GWINT_NA_CALOSCI = (bool)dataRow[ScrewsTableColumns.SG_GWINT_NA_CALOSCI.ToString()];
                // Keyed by entity with the package SG_ID as value; screw rows name that id in
                // SC_SG_ID.
                dictionary.Add(screwCategory, screwCategoryId);
            }
            // Categories are submitted before screws are attached to them.
            entities.SubmitChanges();
            // New screws take ids counted up from here, in the order their rows are met across all
            // categories.
            long screwId = ContextProvider.GetNextId(entities.Screws);
            foreach (var category in dictionary.Keys)
            {
                foreach (DataRow dataRow in screwsDt.Rows)
                {
                    // Rows of other categories are skipped. A screw row naming no imported
                    // category is never read.
                    if (dictionary[category] != (int)dataRow[ScrewsTableColumns.SC_SG_ID.ToString()]) continue;
                    string uid = dataRow[ScrewsTableColumns.SC_UID.ToString()].ToString();
                    // The UID is matched only within this category's screws.
                    Screws screw = category.Screws.FirstOrDefault(sc => sc.SC_UID == uid);
                    if (screw == null)
                    {
                        screw = new Screws();
                        screw.SC_ID = screwId++;
                        screw.SC_UID = uid;
                        category.Screws.Add(screw);
                    }
                    // Every value column is written for found and new screws alike, so a re-import
                    // replaces the stored values.
                    screw.USER_DEFINED = true;
                    screw.SC_OZNACZENIE = (string)dataRow[ScrewsTableColumns.SC_OZNACZENIE.ToString()];
                    screw.SC_SREDNICA = (double)dataRow[ScrewsTableColumns.SC_SREDNICA.ToString()];
                    screw.SC_DLUGOSC = (double)dataRow[ScrewsTableColumns.SC_DLUGOSC.ToString()];
                    screw.SC_SREDNICA_LBA = (double)dataRow[ScrewsTableColumns.SC_SREDNICA_LBA.ToString()];
                    screw.SC_SREDNICA_RDZENIA = (double)dataRow[ScrewsTableColumns.SC_SREDNICA_RDZENIA.ToString()];
                }
            }
            entities.SubmitChanges();
        }

        /// <summary>
        /// Bolts are matched by UID in the user bolt database and bolt classes by symbol. The types
        /// of each imported bolt are rebuilt from the package, and pads are matched by UID within
        /// their bolt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ImportBolts(DataSet d)
        {
            var entities = GetEntities();
            DataTable classesDt = d.Tables[((TableNames)(TableNames.BoltsClasses)).ToString()],
                    boltsDt = d.Tables[((TableNames)(TableNames.Bolts)).ToString()],
                    typesDt = d.Tables[((TableNames)(TableNames.BoltsTypes)).ToString()],
                    padsDt = d.Tables[((TableNames)(TableNames.BoltsPads)).ToString()];

            // The classes table is not required. Without it, type rows can still resolve through
            // the database classes added below under their own CL_ID.
            if (boltsDt == null || typesDt == null || padsDt == null)
            {
                return;
            }

            // boltClassesFormerBd maps a package CL_ID to the class used for it, and bolts maps a
            // package BL_ID to the found or new bolt.
            var boltClassesFormerBd = new Dictionary<int, BoltClass>();
            var bolts = new Dictionary<int, Bolt>();
            // Existing classes for the symbol match are read through a separate BoltStorage, not
            // through entities.
            var boltStorage = new BoltStorage();
            IQueryable<BoltClass> existingClasses = boltStorage.GetBoltsClasses();
            // Three local counters give new bolts, classes and types their ids, each starting from
            // its table's GetNextId value.
            long boltId = ContextProvider.GetNextId(entities.Bolts);
            long klasaId = ContextProvider.GetNextId(entities.BoltClasses);
            long boltTypeId = ContextProvider.GetNextId(entities.BoltTypes);
            if (classesDt != null)
            {
                foreach (DataRow dataRow in classesDt.Rows)
                {
                    int klasaOryginId = (int)dataRow[BoltsTableColumns.CL_ID.ToString()];
                    string symbol = dataRow[BoltsTableColumns.CL_SYMBOL.ToString()].ToString();
                    var classesWithSymbol = existingClasses.Where(kl => kl.CL_SYMBOL == symbol);

                    // A class is reused only when exactly one existing class has the symbol. With
                    // none, or with two classes named 8.8, a new class is made with a fresh GUID
                    // UID, the next id and CL_RM from the row.
                    if (classesWithSymbol.Count() == 1)
                    {
                        boltClassesFormerBd.Add(klasaOryginId, ContextProvider.First(classesWithSymbol));
                    }
                    else
                    {
                        var bklass = new BoltClass();
                        bklass.USER_DEFINED = true;
                        bklass.CL_SYMBOL = symbol;
                        bklass.CL_UID = Guid.NewGuid().ToString();
                        bklass.CL_ID = klasaId++;
                        bklass.CL_RM = (double)dataRow[BoltsTableColumns.CL_RM.ToString()];
                        entities.BoltClasses.InsertOnSubmit(bklass);
                        // Dictionary.Add throws ArgumentException if the package repeats a CL_ID.
                        boltClassesFormerBd.Add(klasaOryginId, bklass);
                    }
                }
            }

            // Database classes are added under their own CL_ID, so type rows can refer to them
            // directly; an id that a package class already has stays with the package class.
            foreach (BoltClass boltClass in entities.BoltClasses)
            {
                // If package classes have ids 1 and 2 and the database holds classes 1, 2 and 3,
                // key 3 maps to database class 3. Keys 1 and 2 keep their package classes.
                if (!boltClassesFormerBd.ContainsKey((int)boltClass.CL_ID))
                    boltClassesFormerBd.Add((int)boltClass.CL_ID, boltClass);
            }

            // Bolts are looked up by UID only among the bolts of the user bolt database.
            DataBase bd = GetUserDatabase(DBTypesEnum.BOLTS);
            foreach (DataRow dataRow in boltsDt.Rows)
            {
                Bolt existing;
                string uid = dataRow[BoltsTableColumns.BL_UID.ToString()].ToString();
                var existingBolts =
                    bd.Bolts.Where(bl => bl.BL_UID == uid);
                // A matched bolt gets symbol, diameter and BL_SECTION_EFF from the row and is
                // marked USER_DEFINED. Its id and UID are kept.
                if (existingBolts.Count() > 0)
                {
                    existing = existingBolts.First();
                    existing.BL_SYMBOL = dataRow[BoltsTableColumns.BL_SYMBOL.ToString()].ToString();
                    existing.BL_DIAMETER = (double)dataRow[BoltsTableColumns.BL_DIAMETER.ToString()];
                    existing.BL_SECTION_EFF = (double)dataRow[BoltsTableColumns.BL_SECTION_EFF.ToString()];
                    existing.USER_DEFINED = true;
                }
                else
                {
                    existing = new Bolt();
                    existing.BL_SYMBOL = dataRow[BoltsTableColumns.BL_SYMBOL.ToString()].ToString();
                    existing.BL_DIAMETER = (double)dataRow[BoltsTableColumns.BL_DIAMETER.ToString()];
                    existing.BL_SECTION_EFF = (double)dataRow[BoltsTableColumns.BL_SECTION_EFF.ToString()];
                    existing.BL_ID = boltId++;
                    existing.USER_DEFINED = true;
                    existing.BL_UID = uid;
                    bd.Bolts.Add(existing);
                }
                // Keyed by the package BL_ID, which type and pad rows name. A repeated BL_ID
                // throws ArgumentException.
                bolts.Add((int)dataRow[BoltsTableColumns.BL_ID.ToString()], existing);

                // Queues every stored type of this bolt for deletion, so after the import the
                // bolt's types are exactly those in the package's types table. A new bolt has a
                // fresh BL_ID, so this normally finds none.
                var existingBoltTypes = entities.BoltTypes.Where(bt => bt.BT_BL_ID == existing.BL_ID);
                if (existingBoltTypes.Count() > 0)
                {
                    entities.BoltTypes.DeleteAllOnSubmit(existingBoltTypes);
                }
            }
            ((DataContext)entities).SubmitChanges();

            // Runs after the submit above, so the deletions are done and new bolts and classes are
            // saved before types refer to them.
            foreach (DataRow dataRow in typesDt.Rows)
            {
                int oryginBoltId = (int)dataRow[BoltsTableColumns.BT_BL_ID.ToString()];
                int oryginClassId = (int)dataRow[BoltsTableColumns.BT_CL_ID.ToString()];
                Bolt addedBolt = bolts.ContainsKey(oryginBoltId) ? bolts[oryginBoltId] : null;
                BoltClass @class = boltClassesFormerBd.ContainsKey(oryginClassId) ? boltClassesFormerBd[oryginClassId] : null;
                // A type row is dropped when its bolt is not in this package or its class id
                // resolves to no class.
                if (addedBolt == null || @class == null)
                {
                    continue;
                }

                // Every type is created anew, with a fresh GUID UID and the next local id. Types
                // are never matched, because the old ones were deleted.
                var typeOfBolt = new BoltType();
                typeOfBolt.Bolt = addedBolt;
                typeOfBolt.BoltClass = @class;
                typeOfBolt.USER_DEFINED = true;
                typeOfBolt.BT_UID = Guid.NewGuid().ToString();
                typeOfBolt.BT_ID = boltTypeId++;
                entities.BoltTypes.InsertOnSubmit(typeOfBolt);
            }
            entities.SubmitChanges();

            // New pads take ids counted up from here, in the order of bolts in the dictionary and
            // then of pad rows.
            long boltPadId = ContextProvider.GetNextId(entities.BoltPads);
            // For each imported bolt, all pad rows are scanned and only those naming its package
            // BL_ID are taken. Pad rows for other bolts are skipped.
            foreach (KeyValuePair<int, Bolt> importedBolt in bolts)
            {
                Bolt addedBolt = importedBolt.Value;
                foreach (DataRow dataRow in padsDt.Rows)
                {
                    int oryginBoltId = (int)dataRow[BoltsTableColumns.BP_BL_ID.ToString()];
                    if (oryginBoltId != importedBolt.Key) continue;
                    string uid = dataRow[BoltsTableColumns.BP_UID.ToString()].ToString();
                    // Pads are matched by UID and by the bolt's current BL_ID. Unlike types,
                    // stored pads that the package lacks are kept.
                    var existingPads = entities.BoltPads.Where(
                        bp => bp.BP_UID.ToString() == uid &&
                            bp.BP_BL_ID == addedBolt.BL_ID);
                    BoltPad pad;
                    if (existingPads.Count() > 0)
                    {
                        // A matched pad gets type, description and BP_POLE from the row. Its id,
                        // UID and bolt stay.
                        pad = ContextProvider.First(existingPads);
                        pad.USER_DEFINED = true;
                        pad.BP_TYP = (string)dataRow[BoltsTableColumns.BP_TYP.ToString()];
                        pad.BP_OPIS = (string)dataRow[BoltsTableColumns.BP_OPIS.ToString()];
                        pad.BP_POLE = (double)dataRow[BoltsTableColumns.BP_POLE.ToString()];
                    }
                    else
                    {
                        pad = new BoltPad();
                        // Setting Bolt ties the new pad to the imported bolt; it is then queued
                        // for insert with the package UID and the next id.
                        pad.Bolt = addedBolt;
                        pad.USER_DEFINED = true;
                        pad.BP_TYP = (string)dataRow[BoltsTableColumns.BP_TYP.ToString()];
                        pad.BP_OPIS = (string)dataRow[BoltsTableColumns.BP_OPIS.ToString()];
                        pad.BP_POLE = (double)dataRow[BoltsTableColumns.BP_POLE.ToString()];
                        pad.BP_UID = uid;
                        pad.BP_ID = boltPadId++;
                        entities.BoltPads.InsertOnSubmit(pad);
                    }
                }
            }
            entities.SubmitChanges();
        }

        /// <summary>
        /// Wood profiles are matched by UID in the user profile catalogue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ImportProfiles(DataSet d)
        {
            var entities = GetEntities();
            DataTable profilesDt = d.Tables[TableNames.WoodProfile.ToString()];
            // Without the profiles table the method returns before any change.
            if (profilesDt == null)
            {
                return;
            }
            DataBase database = GetUserDatabase(DBTypesEnum.WOOD_PROFILES);
            // New profiles take ids counted up from this value, one per unmatched row.
            long profileId = ContextProvider.GetNextId(entities.WoodProfiles);
            foreach (DataRow dataRow in profilesDt.Rows)
            {
                string uid = dataRow[WoodProfilesTableColumns.WP_UID.ToString()].ToString();
                // A profile with this UID in the user profile database is updated; otherwise a new
                // one is added to it with the next id.
                WoodProfile profile = database.WoodProfiles.FirstOrDefault(wp => wp.WP_UID == uid);
                if (profile == null)
                {
                    profile = new WoodProfile();
                    profile.WP_ID = profileId++;
                    profile.WP_UID = uid;
                    database.WoodProfiles.Add(profile);
                }
                // Every value column is written for found and new profiles alike, so a re-import
                // replaces names and the WP_B and WP_H values.
                profile.USER_DEFINED = true;
                profile.WP_NAME = dataRow[WoodProfilesTableColumns.WP_NAME.ToString()].ToString();
                profile.WP_NAME_REVIT = dataRow[WoodProfilesTableColumns.WP_NAME_REVIT.ToString()].ToString();
                profile.WP_NAME1 = dataRow[WoodProfilesTableColumns.WP_NAME1.ToString()].ToString();
                profile.WP_NAME2 = dataRow[WoodProfilesTableColumns.WP_NAME2.ToString()].ToString();
                profile.WP_B = (double)dataRow[WoodProfilesTableColumns.WP_B.ToString()];
                profile.WP_H = (double)dataRow[WoodProfilesTableColumns.WP_H.ToString()];
            }
            entities.SubmitChanges();
        }

        /// <summary>
        /// Wood materials are matched by UID in the user material catalogue. The package holds no
        /// WM_NAME and no WM_TYPE: a new material is named after WM_SECOND_NAME and typed as wood,
        /// as the material editor saves it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ImportMaterials(DataSet d)
        {
            var entities = GetEntities();
            DataTable materialsDt = d.Tables[TableNames.Materials.ToString()];
            // Without the materials table the method returns before any change.
            if (materialsDt == null)
            {
                return;
            }
            DataBase database = GetUserDatabase(DBTypesEnum.WOOD_MATERIALS);
            long materialId = ContextProvider.GetNextId(entities.Materials);
            foreach (DataRow dataRow in materialsDt.Rows)
            {
                string uid = dataRow[MaterialsTableColumns.WM_UID.ToString()].ToString();
                Material material = database.Materials.FirstOrDefault(wm => wm.WM_UID == uid);
                if (material == null)
                {
                    material = new Material();
                    material.WM_ID = materialId++;
                    material.WM_UID = uid;
                    // WM_TYPE is set only when the material is created, so a matched material
                    // keeps its stored type.
                    material.WM_TYPE = (long)MaterialEnum.DREWNO;
                    database.Materials.Add(material);
                }
                material.USER_DEFINED = true;
                material.WM_SECOND_NAME = dataRow[MaterialsTableColumns.WM_SECOND_NAME.ToString()].ToString();
                // This runs for matched materials too, so their WM_NAME is replaced by the
                // imported WM_SECOND_NAME.
                material.WM_NAME = material.WM_SECOND_NAME;
                material.WM_DESCRIPTION = dataRow[MaterialsTableColumns.WM_DESCRIPTION.ToString()].ToString();
                material.WM_THERM = dataRow[MaterialsTableColumns.WM_THERM.ToString()].ToString();
                // The five numeric columns are unboxed as double, so each must hold a Double in
                // the package.
                material.WM_DENSITY = (double)dataRow[MaterialsTableColumns.WM_DENSITY.ToString()];
                material.WM_RE_AXTENS = (double)dataRow[MaterialsTableColumns.WM_RE_AXTENS.ToString()];
                material.WM_RE_TRCOMPR = (double)dataRow[MaterialsTableColumns.WM_RE_TRCOMPR.ToString()];
                material.WM_RE_SHEAR = (double)dataRow[MaterialsTableColumns.WM_RE_SHEAR.ToString()];
                material.WM_LVL_S = (double)dataRow[MaterialsTableColumns.WM_LVL_S.ToString()];
            }
            entities.SubmitChanges();
        }

        /// <summary>
        /// Timber plate materials are matched by UID in the user catalogue, and their thicknesses by
        /// UID among the thicknesses of their material, as bolts and their pads are.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ImportTimberPlateMaterials(DataSet d)
        {
            var entities = GetEntities();
            DataTable materialsDt = d.Tables[TableNames.TimberPlateMaterials.ToString()],
                    thicknessDt = d.Tables[TableNames.TimberPlateThickness.ToString()];
            // The thickness table is optional: materials can be imported without it.
            if (materialsDt == null)
            {
                return;
            }
            // Materials are keyed by their PM_ID in the package, which thickness rows refer to.
            var materials = new Dictionary<int, TimberPlateMaterial>();
            DataBase database = GetUserDatabase(DBTypesEnum.TIMBER_PLATES);
            long materialId = ContextProvider.GetNextId(entities.TimberPlateMaterials);
            foreach (DataRow dataRow in materialsDt.Rows)
            {
                string uid = dataRow[TimberPlateTableColumns.PM_UID.ToString()].ToString();
                // A material with this UID in the user timber plate database is updated; otherwise
                // a new one is added with the next id.
                TimberPlateMaterial material = database.TimberPlateMaterials.FirstOrDefault(pm => pm.PM_UID == uid);
                if (material == null)
                {
                    material = new TimberPlateMaterial();
                    material.PM_ID = materialId++;
                    material.PM_UID = uid;
                    database.TimberPlateMaterials.Add(material);
                }
                material.USER_DEFINED = true;
                material.PM_NAME = dataRow[TimberPlateTableColumns.PM_NAME.ToString()].ToString();
                material.PM_CATEGORY = dataRow[TimberPlateTableColumns.PM_CATEGORY.ToString()].ToString();
                material.PM_TYPE = dataRow[TimberPlateTableColumns.PM_TYPE.ToString()].ToString();
                material.PM_CLASS = (int)dataRow[TimberPlateTableColumns.PM_CLASS.ToString()];
                // Dictionary.Add throws ArgumentException if the package repeats a PM_ID.
                materials.Add((int)dataRow[TimberPlateTableColumns.PM_ID.ToString()], material);
            }
            // Materials are submitted before thicknesses are attached to them.
            entities.SubmitChanges();
            // Without a thickness table the method stops here. The materials submitted above stay
            // saved.
            if (thicknessDt == null)
            {
                return;
            }

            // New thicknesses take ids counted up from here, in the order of materials in the
            // dictionary and then of thickness rows.
            long thicknessId = ContextProvider.GetNextId(entities.TimberPlateThicknesses);
            foreach (KeyValuePair<int, TimberPlateMaterial> importedMaterial in materials)
            {
                TimberPlateMaterial material = importedMaterial.Value;
                foreach (DataRow dataRow in thicknessDt.Rows)
                {
                    // Thickness rows of other materials are skipped. A row naming a PM_ID that no
                    // material row has is never imported.
                    if ((int)dataRow[TimberPlateTableColumns.PT_PM_ID.ToString()] != importedMaterial.Key) continue;
                    string uid = dataRow[TimberPlateTableColumns.PT_UID.ToString()].ToString();
                    // The UID is matched only among this material's thicknesses. A match is
                    // updated in place; otherwise a new thickness is added to the material's
                    // collection.
                    TimberPlateThickness thickness = material.TimberPlateThicknesses.FirstOrDefault(pt => pt.PT_UID == uid);
                    if (thickness == null)
                    {
                        thickness = new TimberPlateThickness();
                        thickness.PT_ID = thicknessId++;
                        thickness.PT_UID = uid;
                        material.TimberPlateThicknesses.Add(thickness);
                    }
                    // Every value column is written for found and new thicknesses alike.
                    // PT_NO_PLIES must hold an Int32 and the rest Double values.
                    thickness.USER_DEFINED = true;
                    thickness.PT_DESCRIPTION = dataRow[TimberPlateTableColumns.PT_DESCRIPTION.ToString()].ToString();
                    thickness.PT_THICKNESS = (double)dataRow[TimberPlateTableColumns.PT_THICKNESS.ToString()];
                    thickness.PT_NO_PLIES = (int)dataRow[TimberPlateTableColumns.PT_NO_PLIES.ToString()];
                    thickness.PT_DENSITY = (double)dataRow[TimberPlateTableColumns.PT_DENSITY.ToString()];
                    thickness.PT_FC90K = (double)dataRow[TimberPlateTableColumns.PT_FC90K.ToString()];
                    thickness.PT_FT0K = (double)dataRow[TimberPlateTableColumns.PT_FT0K.ToString()];
                    thickness.PT_FVK = (double)dataRow[TimberPlateTableColumns.PT_FVK.ToString()];
                    thickness.PT_S = (double)dataRow[TimberPlateTableColumns.PT_S.ToString()];
                }
            }
            entities.SubmitChanges();
        }
    }
}
