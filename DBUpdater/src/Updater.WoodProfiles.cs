/*
 * Copies the wood profile table into a DataTable for export. ExportUserDefinedRows returns it, via
 * ReadTable with userDefinedFilter, as the only table of the DataSet. The schema has five string
 * columns and two doubles named from WoodProfilesTableColumns, and each reader row is copied field
 * by field by name.
 */
using System.Data;
using System.Data.SQLite;

namespace DBUpdater
{
    public partial class Updater
    {
        /// <summary>
        /// The schema order is WP_NAME, WP_NAME_REVIT, WP_NAME1, WP_NAME2, WP_B, WP_H, WP_UID, so
        /// WP_B is column 4. Like FillMaterials, this table has no Int32 column.
        /// </summary>
        private void FillWoodProfiles(SQLiteDataReader sqlDr, DataTable dt)
        {
                DataRow newRow;

            {
                DataColumn newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.String");
                newCol.ColumnName = WoodProfilesTableColumns.WP_NAME.ToString();
                dt.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.String");
                newCol.ColumnName = WoodProfilesTableColumns.WP_NAME_REVIT.ToString();
                dt.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.String");
                newCol.ColumnName = WoodProfilesTableColumns.WP_NAME1.ToString();
                dt.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.String");
                newCol.ColumnName = WoodProfilesTableColumns.WP_NAME2.ToString();
                dt.Columns.Add(newCol);

                // WP_B and WP_H are the only numeric columns, both Double, and are read with
                // GetDouble below.
                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.Double"); ;
                newCol.ColumnName = WoodProfilesTableColumns.WP_B.ToString();
                dt.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.Double");
                newCol.ColumnName = WoodProfilesTableColumns.WP_H.ToString();
                dt.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.String");
                newCol.ColumnName = WoodProfilesTableColumns.WP_UID.ToString();
                dt.Columns.Add(newCol);
            }

                // The loop fills WP_NAME1 and WP_NAME2 before WP_NAME, and WP_H before WP_B. That
                // is harmless because each column is addressed by name; every name must still be
                // present in the query result for GetOrdinal to find it.
                while (sqlDr.Read())
                {

                    newRow = dt.NewRow();
                    {
                        newRow[WoodProfilesTableColumns.WP_NAME1.ToString()] = sqlDr.GetString
                            (sqlDr.GetOrdinal(WoodProfilesTableColumns.WP_NAME1.ToString()));
                    newRow[WoodProfilesTableColumns.WP_NAME2.ToString()] = sqlDr.GetString
                        (sqlDr.GetOrdinal(WoodProfilesTableColumns.WP_NAME2.ToString()));
                    newRow[WoodProfilesTableColumns.WP_NAME.ToString()] = sqlDr.GetString
                        (sqlDr.GetOrdinal(WoodProfilesTableColumns.WP_NAME.ToString()));
                    newRow[WoodProfilesTableColumns.WP_NAME_REVIT.ToString()] = sqlDr.GetString
                        (sqlDr.GetOrdinal(WoodProfilesTableColumns.WP_NAME_REVIT.ToString()));
                    newRow[WoodProfilesTableColumns.WP_H.ToString()] = sqlDr.GetDouble
                        (sqlDr.GetOrdinal(WoodProfilesTableColumns.WP_H.ToString()));
                    newRow[WoodProfilesTableColumns.WP_B.ToString()] = sqlDr.GetDouble
                        (sqlDr.GetOrdinal(WoodProfilesTableColumns.WP_B.ToString()));
                        newRow[WoodProfilesTableColumns.WP_UID.ToString()] = sqlDr.GetString
                            (sqlDr.GetOrdinal(WoodProfilesTableColumns.WP_UID.ToString()));
                        dt.Rows.Add(newRow);
                    }
                }
        }

    }
}
