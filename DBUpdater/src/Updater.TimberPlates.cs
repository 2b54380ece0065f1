/*
 * Copies the two timber plate tables, plate materials and plate thicknesses, into DataTables for
 * export. ReadTimberPlates calls FillTimberPlateMaterials and then FillTimberPlateThickness, each
 * via ReadTable with userDefinedFilter, and adds every non-null table to one DataSet in that
 * order. Both methods first fix the schema with typed columns named from TimberPlateTableColumns,
 * then loop over the reader, looking up each field by name and adding one DataRow per result row.
 * With thirteen columns, the thickness table is the widest in these files.
 */
using System.Data;
using System.Data.SQLite;
namespace DBUpdater
{
    public partial class Updater
    {

        /// <summary>
        /// Copies material rows into six columns: Int32 PM_ID, strings PM_NAME, PM_CATEGORY and
        /// PM_TYPE, Int32 PM_CLASS, and string PM_UID. PM_CLASS is read with GetInt32, so it is
        /// held as a number rather than as text.
        /// </summary>
        private void FillTimberPlateMaterials(SQLiteDataReader drPlates, DataTable dtPlates)
        {
            DataRow newRow;

            DataColumn newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Int32");
            newCol.ColumnName = TimberPlateTableColumns.PM_ID.ToString();
            dtPlates.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = TimberPlateTableColumns.PM_NAME.ToString();
            dtPlates.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = TimberPlateTableColumns.PM_CATEGORY.ToString();
            dtPlates.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = TimberPlateTableColumns.PM_TYPE.ToString();
            dtPlates.Columns.Add(newCol);

            // PM_CLASS is the fifth column in the schema even though the loop fills it third.
            // Column order comes only from the order of these Add calls.
            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Int32");
            newCol.ColumnName = TimberPlateTableColumns.PM_CLASS.ToString();
            dtPlates.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = TimberPlateTableColumns.PM_UID.ToString();
            dtPlates.Columns.Add(newCol);

            // One DataRow per result row. ReadTable calls this method only when the reader has
            // rows, so at least one row is added whenever it runs.
            while (drPlates.Read())
            {
                newRow = dtPlates.NewRow();
                {
                    newRow[TimberPlateTableColumns.PM_ID.ToString()] = drPlates.GetInt32
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PM_ID.ToString()));
                    newRow[TimberPlateTableColumns.PM_NAME.ToString()] = drPlates.GetString
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PM_NAME.ToString()));
                    newRow[TimberPlateTableColumns.PM_CLASS.ToString()] = drPlates.GetInt32
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PM_CLASS.ToString()));
                    newRow[TimberPlateTableColumns.PM_CATEGORY.ToString()] = drPlates.GetString
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PM_CATEGORY.ToString()));
                    newRow[TimberPlateTableColumns.PM_TYPE.ToString()] = drPlates.GetString
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PM_TYPE.ToString()));
                    newRow[TimberPlateTableColumns.PM_UID.ToString()] = drPlates.GetString
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PM_UID.ToString()));
                    dtPlates.Rows.Add(newRow);
                }
            }

        }

        /// <summary>
        /// Copies thickness rows into thirteen columns: Int32 PT_ID, PT_PM_ID and PT_NO_PLIES,
        /// strings PT_DESCRIPTION and PT_UID, and eight doubles from PT_THICKNESS to PT_S. With
        /// both plate tables present this is Tables[1] of the ReadTimberPlates DataSet. If the
        /// materials query returned no rows, it becomes Tables[0].
        /// </summary>
        private void FillTimberPlateThickness(SQLiteDataReader drPlates, DataTable dtPlates)
        {
            DataRow newRow;

            DataColumn newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Int32");
            newCol.ColumnName = TimberPlateTableColumns.PT_ID.ToString();
            dtPlates.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Int32");
            newCol.ColumnName = TimberPlateTableColumns.PT_PM_ID.ToString();
            dtPlates.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = TimberPlateTableColumns.PT_DESCRIPTION.ToString();
            dtPlates.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double");
            newCol.ColumnName = TimberPlateTableColumns.PT_THICKNESS.ToString();
            dtPlates.Columns.Add(newCol);

            // Apart from the two id columns, PT_NO_PLIES is the only Int32 column here; every
            // other numeric field is Double. The GetInt32 call below must stay paired with this
            // column type.
            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Int32");
            newCol.ColumnName = TimberPlateTableColumns.PT_NO_PLIES.ToString();
            dtPlates.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double");
            newCol.ColumnName = TimberPlateTableColumns.PT_DENSITY.ToString();
            dtPlates.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double");
            newCol.ColumnName = TimberPlateTableColumns.PT_FC0K.ToString();
            dtPlates.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double");
            newCol.ColumnName = TimberPlateTableColumns.PT_FC90K.ToString();
            dtPlates.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double");
            newCol.ColumnName = TimberPlateTableColumns.PT_FT0K.ToString();
            dtPlates.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double");
            newCol.ColumnName = TimberPlateTableColumns.PT_FT90K.ToString();
            dtPlates.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double");
            newCol.ColumnName = TimberPlateTableColumns.PT_FVK.ToString();
            dtPlates.Columns.Add(newCol);

            // PT_S is the last double in the schema, after PT_FVK. The loop fills it straight
            // after PT_DENSITY, which does not change its position in the table.
            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double");
            newCol.ColumnName = TimberPlateTableColumns.PT_S.ToString();
            dtPlates.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = TimberPlateTableColumns.PT_UID.ToString();
            dtPlates.Columns.Add(newCol);

            // Each pass makes one DataRow and sets all thirteen fields by name. Any field left
            // unset would keep the column default, DBNull, since none of these columns has a
            // DefaultValue.
            while (drPlates.Read())
            {
                newRow = dtPlates.NewRow();
                {
                    newRow[TimberPlateTableColumns.PT_ID.ToString()] = drPlates.GetInt32
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PT_ID.ToString()));
                    newRow[TimberPlateTableColumns.PT_PM_ID.ToString()] = drPlates.GetInt32
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PT_PM_ID.ToString()));
                    newRow[TimberPlateTableColumns.PT_DESCRIPTION.ToString()] = drPlates.GetString
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PT_DESCRIPTION.ToString()));
                    newRow[TimberPlateTableColumns.PT_THICKNESS.ToString()] = drPlates.GetDouble
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PT_THICKNESS.ToString()));
                    newRow[TimberPlateTableColumns.PT_NO_PLIES.ToString()] = drPlates.GetInt32
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PT_NO_PLIES.ToString()));
                    newRow[TimberPlateTableColumns.PT_DENSITY.ToString()] = drPlates.GetDouble
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PT_DENSITY.ToString()));
                    newRow[TimberPlateTableColumns.PT_S.ToString()] = drPlates.GetDouble
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PT_S.ToString()));
                    newRow[TimberPlateTableColumns.PT_FC0K.ToString()] = drPlates.GetDouble
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PT_FC0K.ToString()));
                    newRow[TimberPlateTableColumns.PT_FC90K.ToString()] = drPlates.GetDouble
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PT_FC90K.ToString()));
                    newRow[TimberPlateTableColumns.PT_FT0K.ToString()] = drPlates.GetDouble
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PT_FT0K.ToString()));
                    newRow[TimberPlateTableColumns.PT_FT90K.ToString()] = drPlates.GetDouble
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PT_FT90K.ToString()));
                    newRow[TimberPlateTableColumns.PT_FVK.ToString()] = drPlates.GetDouble
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PT_FVK.ToString()));
                    newRow[TimberPlateTableColumns.PT_UID.ToString()] = drPlates.GetString
                        (drPlates.GetOrdinal(TimberPlateTableColumns.PT_UID.ToString()));
                    dtPlates.Rows.Add(newRow);
                }
            }
        }
    }
}
