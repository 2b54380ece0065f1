using System.Linq;
using System;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;

using DBUpdater;

namespace BaseConnectionModule.DB
{
    /// <summary>
    /// A package for export and import.
    /// </summary>
    [Serializable]
    public class ExportImportPackage
    {
        /// <summary>
        /// Nail data.
        /// </summary>
        public DataSet Nails;

        /// <summary>
        /// Screw data.
        /// </summary>
        public DataSet Screws;

        /// <summary>
        /// Bolt data.
        /// </summary>
        public DataSet Bolts;

        /// <summary>
        /// WoodProfile data.
        /// </summary>
        public DataSet WoodProfiles;

        /// <summary>
        /// WoodMaterial data.
        /// </summary>
        public DataSet Materials;

        /// <summary>
        /// TimberPlateMaterial data.
        /// </summary>
        public DataSet TimberPlateMaterials;

        /// <summary>
        /// SteelMaterial data.
        /// </summary>
        public DataSet SteelMaterials;
    }

    /// <summary>
    /// A facade class for ExportUtil.
    /// </summary>
    public class ExportUtilFacade : Updater
    {
        private string dbPath = string.Empty;

        public ExportUtilFacade(string dbPath)
        {
            this.dbPath = dbPath;
        }

        /// <summary>
        /// Export user defined values for building business logic
        /// </summary>
        /// <returns>
        /// A set of user defined values.
        /// </returns>
        public ExportImportPackage GetExportContent(List<DataTypes> types)
        {
            // Any type not in the list leaves its package field null, so importers must treat null
            // as "not exported" rather than as empty data.
            ExportImportPackage package = new ExportImportPackage();
            // Each requested type opens the database at dbPath separately; a duplicate entry in
            // types has no extra effect.
            if (types.Contains(DataTypes.Nails))
                package.Nails = ExportUserDefinedRows(TableNames.Nails, dbPath);
            if (types.Contains(DataTypes.Screws))
                package.Screws = ExportUserDefinedRows(TableNames.Screws, dbPath);
            if (types.Contains(DataTypes.Bolts))
                package.Bolts = ExportUserDefinedRows(TableNames.Bolts, dbPath);
            // Wood profiles are exported from the thicknesses table, not a separate profiles
            // table.
            if (types.Contains(DataTypes.WoodProfiles))
                package.WoodProfiles = ExportUserDefinedRows(TableNames.WoodProfile, dbPath);
            // SteelMaterials is never filled here, so that field of the package stays null
            // whatever types are requested.
            if (types.Contains(DataTypes.Materials))
                package.Materials = ExportUserDefinedRows(TableNames.Materials, dbPath);
            if (types.Contains(DataTypes.TimberPlateMaterials))
                package.TimberPlateMaterials = ExportUserDefinedRows(TableNames.TimberPlateMaterials, dbPath);

            // An empty types list yields a package with every field null.
            return package;
        }
    }
}
