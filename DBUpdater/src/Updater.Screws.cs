/*
 * Copies the two screw tables, screw categories and screws, into DataTables for export. ReadScrews
 * runs categories first and then screws against the same database path, each through ReadTable.
 * ReadTable opens the cached connection, runs the formatted SELECT with userDefinedFilter, and
 * hands the reader here. Each method defines typed columns named from ScrewsTableColumns before
 * reading, then copies every reader row by column name into a new DataRow. ExportUserDefinedRows
 * returns both tables whether the caller asked for ScrewCategories or Screws.
 */
using System.Data;
using System.Data.SQLite;
namespace DBUpdater
{
    public partial class Updater
    {
        /// <summary>
        /// Copies category rows into five columns: Int32 SG_ID, strings SG_NAME and SG_DESCRIPTION,
        /// Boolean SG_GWINT_NA_CALOSCI, and string SG_UID. It is the only column in these files
        /// typed Boolean, and the only one read with GetBoolean.
        /// </summary>
        private void FillScrewCategories(SQLiteDataReader drScrews, DataTable dtScrews)
        {
            DataColumn newCol;
            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Int32");
            newCol.ColumnName = ScrewsTableColumns.SG_ID.ToString();
            dtScrews.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = ScrewsTableColumns.SG_NAME.ToString();
            dtScrews.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = ScrewsTableColumns.SG_DESCRIPTION.ToString();
            dtScrews.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Boolean");
            newCol.ColumnName = ScrewsTableColumns.SG_GWINT_NA_CALOSCI.ToString();
            dtScrews.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = ScrewsTableColumns.SG_UID.ToString();
            dtScrews.Columns.Add(newCol);

            while (drScrews.Read())
            {
                // Each pass creates a fresh detached row. It only becomes part of dtScrews through
                // the Rows.Add at the end of the block.
                DataRow newRow = dtScrews.NewRow();
                {
                    newRow[ScrewsTableColumns.SG_ID.ToString()] = drScrews.GetInt32
                        (drScrews.GetOrdinal(ScrewsTableColumns.SG_ID.ToString()));
                    newRow[ScrewsTableColumns.SG_NAME.ToString()] = drScrews.GetString
                        (drScrews.GetOrdinal(ScrewsTableColumns.SG_NAME.ToString()));
                    newRow[ScrewsTableColumns.SG_DESCRIPTION.ToString()] = drScrews.GetString
                        (drScrews.GetOrdinal(ScrewsTableColumns.SG_DESCRIPTION.ToString()));
                    // GetBoolean yields a bool that matches the System.Boolean DataType set above.
                    // Changing either the column type or this getter alone would put them out of
                    // step.
                    newRow[ScrewsTableColumns.SG_GWINT_NA_CALOSCI.ToString()] = drScrews.GetBoolean
                        (drScrews.GetOrdinal(ScrewsTableColumns.SG_GWINT_NA_CALOSCI.ToString()));
                    newRow[ScrewsTableColumns.SG_UID.ToString()] = drScrews.GetString
                        (drScrews.GetOrdinal(ScrewsTableColumns.SG_UID.ToString()));
                    dtScrews.Rows.Add(newRow);
                }

            }


        }

        /// <summary>
        /// Copies screw rows into eight columns: Int32 SC_ID and SC_SG_ID, string SC_OZNACZENIE,
        /// four doubles (SC_DLUGOSC, SC_SREDNICA, SC_SREDNICA_RDZENIA, SC_SREDNICA_LBA), and string
        /// SC_UID. SC_SG_ID has the same Int32 type as SG_ID. With both tables present, screws are
        /// Tables[1] of the ReadScrews DataSet.
        /// </summary>
        private void FillScrews(SQLiteDataReader drScrews, DataTable dtScrews)
        {
            DataColumn newCol;
            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Int32");
            newCol.ColumnName = ScrewsTableColumns.SC_ID.ToString();
            dtScrews.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Int32");
            newCol.ColumnName = ScrewsTableColumns.SC_SG_ID.ToString();
            dtScrews.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = ScrewsTableColumns.SC_OZNACZENIE.ToString();
            dtScrews.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double");
            newCol.ColumnName = ScrewsTableColumns.SC_DLUGOSC.ToString();
            dtScrews.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double");
            newCol.ColumnName = ScrewsTableColumns.SC_SREDNICA.ToString();
            dtScrews.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double"); ;
            newCol.ColumnName = ScrewsTableColumns.SC_SREDNICA_RDZENIA.ToString();
            dtScrews.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double");
            newCol.ColumnName = ScrewsTableColumns.SC_SREDNICA_LBA.ToString();
            dtScrews.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = ScrewsTableColumns.SC_UID.ToString();
            dtScrews.Columns.Add(newCol);

            // Read moves to the next result row and returns false at the end. When the filter
            // selects nothing, ReadTable never calls this method, because it skips fill when the
            // reader has no rows and returns null instead.
            while (drScrews.Read())
            {
                DataRow newRow = dtScrews.NewRow();
                {
                    newRow[ScrewsTableColumns.SC_ID.ToString()] = drScrews.GetInt32
                        (drScrews.GetOrdinal(ScrewsTableColumns.SC_ID.ToString()));
                    newRow[ScrewsTableColumns.SC_SG_ID.ToString()] = drScrews.GetInt32
                        (drScrews.GetOrdinal(ScrewsTableColumns.SC_SG_ID.ToString()));
                    // The diameters are filled before SC_OZNACZENIE and SC_DLUGOSC, unlike the
                    // schema order. Name-based indexing makes that order irrelevant.
                    newRow[ScrewsTableColumns.SC_SREDNICA.ToString()] = drScrews.GetDouble
                        (drScrews.GetOrdinal(ScrewsTableColumns.SC_SREDNICA.ToString()));
                    newRow[ScrewsTableColumns.SC_SREDNICA_RDZENIA.ToString()] = drScrews.GetDouble
                        (drScrews.GetOrdinal(ScrewsTableColumns.SC_SREDNICA_RDZENIA.ToString()));
                    newRow[ScrewsTableColumns.SC_SREDNICA_LBA.ToString()] = drScrews.GetDouble
                        (drScrews.GetOrdinal(ScrewsTableColumns.SC_SREDNICA_LBA.ToString()));
                    newRow[ScrewsTableColumns.SC_OZNACZENIE.ToString()] = drScrews.GetString
                        (drScrews.GetOrdinal(ScrewsTableColumns.SC_OZNACZENIE.ToString()));
                    newRow[ScrewsTableColumns.SC_DLUGOSC.ToString()] = drScrews.GetDouble
                        (drScrews.GetOrdinal(ScrewsTableColumns.SC_DLUGOSC.ToString()));
                    newRow[ScrewsTableColumns.SC_UID.ToString()] = drScrews.GetString
                        (drScrews.GetOrdinal(ScrewsTableColumns.SC_UID.ToString()));
                    dtScrews.Rows.Add(newRow);
                }

            }
        }


    }
}
