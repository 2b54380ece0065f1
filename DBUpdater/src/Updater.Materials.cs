/*
 * Copies the materials table into a DataTable for export. The schema is built with the
 * CreateColumn helper from Updater.cs rather than inline DataColumn setup; then each reader row is
 * copied field by field by name. ExportUserDefinedRows uses this for TableNames.Materials and
 * returns the result as the only table of a DataSet, or an empty DataSet when ReadTable gives
 * null.
 */
using System.Data;
using System.Data.SQLite;

namespace DBUpdater
{
    public partial class Updater
    {


        /// <summary>
        /// Builds nine columns with no Int32 among them: four strings (WM_SECOND_NAME,
        /// WM_DESCRIPTION, WM_THERM, WM_UID) and five doubles.
        /// </summary>
        private void FillMaterials(SQLiteDataReader drMats, DataTable dtMats)
        {
            DataRow newRow;
            // The order of these Add calls fixes the table's column order, so WM_SECOND_NAME is
            // column 0 and WM_UID is column 8.
            dtMats.Columns.Add(CreateColumn(MaterialsTableColumns.WM_SECOND_NAME.ToString(), 
                typeof(string)));
            dtMats.Columns.Add(CreateColumn(MaterialsTableColumns.WM_DESCRIPTION.ToString(),
                typeof(string)));
            dtMats.Columns.Add(CreateColumn(MaterialsTableColumns.WM_THERM.ToString(), 
                typeof(string)));
            dtMats.Columns.Add(CreateColumn(MaterialsTableColumns.WM_DENSITY.ToString(), 
                typeof(double)));
            dtMats.Columns.Add(CreateColumn(MaterialsTableColumns.WM_RE_AXTENS.ToString(), 
                typeof(double)));
            dtMats.Columns.Add(CreateColumn(MaterialsTableColumns.WM_RE_TRCOMPR.ToString(), 
                typeof(double)));
            dtMats.Columns.Add(CreateColumn(MaterialsTableColumns.WM_RE_SHEAR.ToString(), 
                typeof(double)));
            dtMats.Columns.Add(CreateColumn(MaterialsTableColumns.WM_LVL_S.ToString(), 
                typeof(double)));
            dtMats.Columns.Add(CreateColumn(MaterialsTableColumns.WM_UID.ToString(), 
                typeof(string)));
            // The assignments below follow a different order from the schema (WM_DENSITY comes
            // second). Each one targets its column by name, so only the presence of every name in
            // the query result matters.
            while (drMats.Read())
            {
                newRow = dtMats.NewRow();
                newRow[MaterialsTableColumns.WM_SECOND_NAME.ToString()] = drMats.GetString
                    (drMats.GetOrdinal(MaterialsTableColumns.WM_SECOND_NAME.ToString()));
                newRow[MaterialsTableColumns.WM_DENSITY.ToString()] = drMats.GetDouble
                                (drMats.GetOrdinal(MaterialsTableColumns.WM_DENSITY.ToString()));
                newRow[MaterialsTableColumns.WM_DESCRIPTION.ToString()] = drMats.GetString
                                (drMats.GetOrdinal(MaterialsTableColumns.WM_DESCRIPTION.ToString()));
                newRow[MaterialsTableColumns.WM_RE_AXTENS.ToString()] = drMats.GetDouble
                                (drMats.GetOrdinal(MaterialsTableColumns.WM_RE_AXTENS.ToString()));
                newRow[MaterialsTableColumns.WM_RE_TRCOMPR.ToString()] = drMats.GetDouble
                                (drMats.GetOrdinal(MaterialsTableColumns.WM_RE_TRCOMPR.ToString()));
                newRow[MaterialsTableColumns.WM_RE_SHEAR.ToString()] = drMats.GetDouble
                                (drMats.GetOrdinal(MaterialsTableColumns.WM_RE_SHEAR.ToString()));
                newRow[MaterialsTableColumns.WM_LVL_S.ToString()] = drMats.GetDouble
                                (drMats.GetOrdinal(MaterialsTableColumns.WM_LVL_S.ToString()));
                newRow[MaterialsTableColumns.WM_THERM.ToString()] = drMats.GetString
                                (drMats.GetOrdinal(MaterialsTableColumns.WM_THERM.ToString()));
                newRow[MaterialsTableColumns.WM_UID.ToString()] = drMats.GetString
                                (drMats.GetOrdinal(MaterialsTableColumns.WM_UID.ToString()));
                dtMats.Rows.Add(newRow);
            }
        }
    }
}
