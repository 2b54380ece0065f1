/*
 * Builds in-memory copies of the four bolt-related tables for export. ReadTable hands each Fill
 * method an open SQLiteDataReader and an empty DataTable named after the table. The method first
 * defines typed columns, then walks the reader forward once, copying each field by name into a new
 * row. Column names come from BoltsTableColumns members via ToString (plus
 * TableColumns.USER_DEFINED for types), so one string names both the database column and the
 * DataTable column. ReadBolts calls these in the order classes, types, bolts, pads, and adds each
 * non-null result to one DataSet.
 */
using System.Data;
using System.Data.SQLite;
using System;
using System.Text;

namespace DBUpdater
{
    public partial class Updater
    {

        /// <summary>
        /// Copies bolt rows into five columns: Int32 BL_ID, string BL_SYMBOL, doubles BL_DIAMETER
        /// and BL_SECTION_EFF, and string BL_UID. All columns are added before the loop so that
        /// every name used in the row assignments exists, because indexing a DataRow by an unknown
        /// column name throws.
        /// </summary>
        private void FillBolts(SQLiteDataReader drBolts, DataTable dtBolts)
        {
            DataRow newRow;
            {
                // The braces only scope newCol. Each column must be a fresh DataColumn, because
                // Add rejects a column that already belongs to a table.
                DataColumn newCol = new DataColumn();
                // Type.GetType with the full type name gives the same runtime type as typeof(int);
                // FillMaterials reaches the same result through CreateColumn and typeof.
                newCol.DataType = System.Type.GetType("System.Int32");
                newCol.ColumnName = BoltsTableColumns.BL_ID.ToString();
                dtBolts.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.String");
                newCol.ColumnName = BoltsTableColumns.BL_SYMBOL.ToString();
                dtBolts.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.Double");
                newCol.ColumnName = BoltsTableColumns.BL_DIAMETER.ToString();
                dtBolts.Columns.Add(newCol);
                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.Double"); ;
                newCol.ColumnName = BoltsTableColumns.BL_SECTION_EFF.ToString();
                dtBolts.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.String");
                newCol.ColumnName = BoltsTableColumns.BL_UID.ToString();
                dtBolts.Columns.Add(newCol);
            }

            // Read advances one row and returns false once the results are exhausted, so the loop
            // adds exactly one DataRow per result row. The reader is forward-only and cannot be
            // replayed afterwards.
            while (drBolts.Read())
            {
                newRow = dtBolts.NewRow();
                // GetOrdinal finds each field by name, so the SELECT result may list its columns
                // in any order but must contain every name used here. The typed getter, for
                // example GetInt32 for BL_ID, matches the DataType given to that column above.
                newRow[BoltsTableColumns.BL_ID.ToString()] = drBolts.GetInt32(drBolts.GetOrdinal(BoltsTableColumns.BL_ID.ToString()));
                newRow[BoltsTableColumns.BL_SYMBOL.ToString()] = drBolts.GetString(drBolts.GetOrdinal(BoltsTableColumns.BL_SYMBOL.ToString()));
                newRow[BoltsTableColumns.BL_DIAMETER.ToString()] = drBolts.GetDouble(drBolts.GetOrdinal(BoltsTableColumns.BL_DIAMETER.ToString()));
                newRow[BoltsTableColumns.BL_SECTION_EFF.ToString()] = drBolts.GetDouble(drBolts.GetOrdinal(BoltsTableColumns.BL_SECTION_EFF.ToString()));
                newRow[BoltsTableColumns.BL_UID.ToString()] = drBolts.GetString(drBolts.GetOrdinal(BoltsTableColumns.BL_UID.ToString()));
                // NewRow only creates a detached row with this table's schema. Rows.Add is what
                // puts it into the table; without it the row would be dropped at the next
                // iteration.
                dtBolts.Rows.Add(newRow);
            }
        }


        /// <summary>
        /// Copies pad rows into six columns: Int32 BP_ID and BP_BL_ID, strings BP_TYP and BP_OPIS,
        /// double BP_POLE, and string BP_UID. BP_BL_ID has the same Int32 type as BL_ID in
        /// FillBolts. ReadBolts adds this table last, after bolts.
        /// </summary>
        private void FillBoltPads(SQLiteDataReader drPads, DataTable dtPads)
        {
            DataRow newRow;

            DataColumn newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Int32");
            newCol.ColumnName = BoltsTableColumns.BP_ID.ToString();
            dtPads.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Int32");
            newCol.ColumnName = BoltsTableColumns.BP_BL_ID.ToString();
            dtPads.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = BoltsTableColumns.BP_TYP.ToString();
            dtPads.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = BoltsTableColumns.BP_OPIS.ToString();
            dtPads.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double");
            newCol.ColumnName = BoltsTableColumns.BP_POLE.ToString();
            dtPads.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = BoltsTableColumns.BP_UID.ToString();
            dtPads.Columns.Add(newCol);

            // One DataRow per reader row. The order of the assignments below does not affect
            // column order, which the Add calls above fix.
            while (drPads.Read())
            {
                newRow = dtPads.NewRow();
                newRow[BoltsTableColumns.BP_ID.ToString()] = drPads.GetInt32
                                (drPads.GetOrdinal(BoltsTableColumns.BP_ID.ToString()));
                newRow[BoltsTableColumns.BP_BL_ID.ToString()] = drPads.GetInt32
                                (drPads.GetOrdinal(BoltsTableColumns.BP_BL_ID.ToString()));
                newRow[BoltsTableColumns.BP_TYP.ToString()] = drPads.GetString
                                (drPads.GetOrdinal(BoltsTableColumns.BP_TYP.ToString()));
                newRow[BoltsTableColumns.BP_OPIS.ToString()] = drPads.GetString
                                (drPads.GetOrdinal(BoltsTableColumns.BP_OPIS.ToString()));
                newRow[BoltsTableColumns.BP_POLE.ToString()] = drPads.GetDouble
                                (drPads.GetOrdinal(BoltsTableColumns.BP_POLE.ToString()));
                newRow[BoltsTableColumns.BP_UID.ToString()] = drPads.GetString
                                (drPads.GetOrdinal(BoltsTableColumns.BP_UID.ToString()));


                dtPads.Rows.Add(newRow);
            }

        }


        /// <summary>
        /// Copies class rows with Int32 CL_ID, string CL_SYMBOL, double CL_RM and string CL_UID.
        /// ReadBolts reads this table first, so when it has rows it is Tables[0] of the bolt
        /// DataSet. If it has none, types move to Tables[0] and the others shift down by one.
        /// </summary>
        private void FillBoltClasses(SQLiteDataReader drClasses, DataTable dtClasses)
        {
            DataRow newRow;

            DataColumn newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Int32");
            newCol.ColumnName = BoltsTableColumns.CL_ID.ToString();
            dtClasses.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = BoltsTableColumns.CL_SYMBOL.ToString();
            dtClasses.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double");
            newCol.ColumnName = BoltsTableColumns.CL_RM.ToString();
            dtClasses.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = BoltsTableColumns.CL_UID.ToString();
            dtClasses.Columns.Add(newCol);

            while (drClasses.Read())
            {
                newRow = dtClasses.NewRow();
                newRow[BoltsTableColumns.CL_ID.ToString()] = drClasses.GetInt32
                                (drClasses.GetOrdinal(BoltsTableColumns.CL_ID.ToString()));
                newRow[BoltsTableColumns.CL_SYMBOL.ToString()] = drClasses.GetString
                                (drClasses.GetOrdinal(BoltsTableColumns.CL_SYMBOL.ToString()));
                newRow[BoltsTableColumns.CL_RM.ToString()] = drClasses.GetDouble
                                (drClasses.GetOrdinal(BoltsTableColumns.CL_RM.ToString()));

                // The uid is set last here. DataRow indexing by name makes assignment order
                // irrelevant, as long as every column name exists in the schema.
                newRow[BoltsTableColumns.CL_UID.ToString()] = drClasses.GetString
                                    (drClasses.GetOrdinal(BoltsTableColumns.CL_UID.ToString()));
                dtClasses.Rows.Add(newRow);
            }
        }


        /// <summary>
        /// Copies type rows: Int32 BT_ID, BT_BL_ID, BT_CL_ID and BT_DEFAULT, the Int32 USER_DEFINED
        /// column, and string BT_UID. This is the only fill method in these files that copies
        /// USER_DEFINED into its DataTable, so among the exported tables only BoltsTypes carries
        /// it.
        /// </summary>
        private void FillBoltTypes(SQLiteDataReader drTypes, DataTable dtTypes)
        {
            DataRow newRow;
            {
                DataColumn newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.Int32");
                newCol.ColumnName = BoltsTableColumns.BT_ID.ToString();
                dtTypes.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = Type.GetType("System.Int32");
                newCol.ColumnName = BoltsTableColumns.BT_BL_ID.ToString();
                dtTypes.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = Type.GetType("System.Int32");
                newCol.ColumnName = BoltsTableColumns.BT_CL_ID.ToString();
                dtTypes.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = Type.GetType("System.Int32");
                newCol.ColumnName = BoltsTableColumns.BT_DEFAULT.ToString();
                dtTypes.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.Int32");
                // USER_DEFINED takes its name from TableColumns, not BoltsTableColumns. The same
                // member supplies both the schema name here and the reader lookup below, so the
                // two stay in step.
                newCol.ColumnName = TableColumns.USER_DEFINED.ToString();
                dtTypes.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.String");
                newCol.ColumnName = BoltsTableColumns.BT_UID.ToString();
                dtTypes.Columns.Add(newCol);
            }

            while (drTypes.Read())
            {
                newRow = dtTypes.NewRow();
                newRow[BoltsTableColumns.BT_ID.ToString()] = drTypes.GetInt32
                                (drTypes.GetOrdinal(BoltsTableColumns.BT_ID.ToString()));
                newRow[BoltsTableColumns.BT_BL_ID.ToString()] = drTypes.GetInt32
                                (drTypes.GetOrdinal(BoltsTableColumns.BT_BL_ID.ToString()));
                newRow[BoltsTableColumns.BT_CL_ID.ToString()] = drTypes.GetInt32
                                (drTypes.GetOrdinal(BoltsTableColumns.BT_CL_ID.ToString()));
                newRow[BoltsTableColumns.BT_DEFAULT.ToString()] = drTypes.GetInt32
                                (drTypes.GetOrdinal(BoltsTableColumns.BT_DEFAULT.ToString()));
                newRow[BoltsTableColumns.BT_UID.ToString()] = drTypes.GetString
                                (drTypes.GetOrdinal(BoltsTableColumns.BT_UID.ToString()));
                // USER_DEFINED sits fifth in the schema but is filled last, which is harmless
                // because each value is stored by column name. It is read as an integer with
                // GetInt32, matching its Int32 column type.
                newRow[TableColumns.USER_DEFINED.ToString()] = drTypes.GetInt32
                    (drTypes.GetOrdinal(TableColumns.USER_DEFINED.ToString()));
                dtTypes.Rows.Add(newRow);
            }
        }




    }
}
