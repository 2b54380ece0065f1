/*
 * Supplies three fill routines that ReadTable invokes through the TableReader delegate: nail
 * categories, nails, and the one-column database info table. The two nail methods follow the
 * pattern of the other Updater parts: add typed columns named from NailsTableColumns, then copy
 * every reader row by column name. ReadNails calls them categories first, then nails. FillDbInfo
 * is separate from the nail tables; it reads the DateTime column that CompareDataBases uses to
 * decide whether two database files carry the same date.
 */
using System.Data;
using System.Data.SQLite;
namespace DBUpdater
{
    public partial class Updater
    {


        /// <summary>
        /// Creates Int32 NG_ID and three string columns (NG_NAME, NG_DESCRIPTION, NG_UID), then
        /// copies each result row. With rows present, ReadNails places this table at Tables[0].
        /// </summary>
        private void FillNailCategories(SQLiteDataReader sqlDataReader, DataTable dt)
        {
                DataColumn newCol;
                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.Int32");
                newCol.ColumnName = NailsTableColumns.NG_ID.ToString();
                dt.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.String");
                newCol.ColumnName = NailsTableColumns.NG_NAME.ToString();
                dt.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.String");
                newCol.ColumnName = NailsTableColumns.NG_DESCRIPTION.ToString();
                dt.Columns.Add(newCol);

                newCol = new DataColumn();
                newCol.DataType = System.Type.GetType("System.String");
                newCol.ColumnName = NailsTableColumns.NG_UID.ToString();
                dt.Columns.Add(newCol);

                while (sqlDataReader.Read())
                {
                    // A new DataRow is made on every pass. Reusing one instance would make the
                    // second Rows.Add throw, since that row would already belong to the table.
                    DataRow newRow = dt.NewRow();
                    {
                        newRow[NailsTableColumns.NG_ID.ToString()] = sqlDataReader.GetInt32
                            (sqlDataReader.GetOrdinal(NailsTableColumns.NG_ID.ToString()));
                        newRow[NailsTableColumns.NG_NAME.ToString()] = sqlDataReader.GetString
                            (sqlDataReader.GetOrdinal(NailsTableColumns.NG_NAME.ToString()));
                        newRow[NailsTableColumns.NG_DESCRIPTION.ToString()] = sqlDataReader.GetString
                            (sqlDataReader.GetOrdinal(NailsTableColumns.NG_DESCRIPTION.ToString()));
                        newRow[NailsTableColumns.NG_UID.ToString()] = sqlDataReader.GetString
                            (sqlDataReader.GetOrdinal(NailsTableColumns.NG_UID.ToString()));

                    dt.Rows.Add(newRow);
                    }
                }
                return;
        }

        /// <summary>
        /// Builds a single DateTime column, IN_VALUE, for TableNames.DBINFO, which CompareDataBases
        /// reads with dbInfoFilter. Every returned row is copied, so CompareDataBases can compare
        /// the row counts of the two databases as well as the first date.
        /// </summary>
        private void FillDbInfo(SQLiteDataReader sqlDataReader, DataTable dt)
        {

            DataColumn newCol;
            newCol = new DataColumn();
            {
                // The column is typed DateTime so the boxed value can later be taken out with as
                // DateTime? in CompareDataBases.
                newCol.DataType = System.Type.GetType("System.DateTime");
                newCol.ColumnName = TableColumns.IN_VALUE.ToString();
                dt.Columns.Add(newCol);
            }

            while (sqlDataReader.Read())
            {
                DataRow newRow = dt.NewRow();
                {
                    // GetDateTime returns the stored value as a DateTime, which matches the
                    // column's DataType.
                    newRow[TableColumns.IN_VALUE.ToString()] = sqlDataReader.GetDateTime
                        (sqlDataReader.GetOrdinal(TableColumns.IN_VALUE.ToString()));
                    dt.Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Copies nail rows into seven columns: Int32 NA_ID and NA_NG_ID, string NA_OZNACZENIE,
        /// doubles NA_DLUGOSC, NA_SREDNICA and NA_SRED_GLOWKI, and string NA_UID. NA_NG_ID has the
        /// same Int32 type as NG_ID. With both tables present, nails are Tables[1] of the ReadNails
        /// DataSet.
        /// </summary>
        private void FillNails(SQLiteDataReader drNails, DataTable dtNails)
        {
            DataColumn newCol;
            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Int32");
            newCol.ColumnName = NailsTableColumns.NA_ID.ToString();
            dtNails.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Int32");
            newCol.ColumnName = NailsTableColumns.NA_NG_ID.ToString();
            dtNails.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = NailsTableColumns.NA_OZNACZENIE.ToString();
            dtNails.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double");
            newCol.ColumnName = NailsTableColumns.NA_DLUGOSC.ToString();
            dtNails.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double"); ;
            newCol.ColumnName = NailsTableColumns.NA_SREDNICA.ToString();
            dtNails.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.Double");
            newCol.ColumnName = NailsTableColumns.NA_SRED_GLOWKI.ToString();
            dtNails.Columns.Add(newCol);

            newCol = new DataColumn();
            newCol.DataType = System.Type.GetType("System.String");
            newCol.ColumnName = NailsTableColumns.NA_UID.ToString();
            dtNails.Columns.Add(newCol);

            // The assignments run in a different order from the schema (NA_DLUGOSC before
            // NA_OZNACZENIE). That is harmless because each column is addressed by name, but every
            // name must appear in the query result for GetOrdinal to resolve it.
            while (drNails.Read())
            {
                DataRow newRow = dtNails.NewRow();
                {
                    newRow[NailsTableColumns.NA_ID.ToString()] = drNails.GetInt32
                        (drNails.GetOrdinal(NailsTableColumns.NA_ID.ToString()));
                    newRow[NailsTableColumns.NA_NG_ID.ToString()] = drNails.GetInt32
                        (drNails.GetOrdinal(NailsTableColumns.NA_NG_ID.ToString()));
                    newRow[NailsTableColumns.NA_DLUGOSC.ToString()] = drNails.GetDouble
                        (drNails.GetOrdinal(NailsTableColumns.NA_DLUGOSC.ToString()));
                    newRow[NailsTableColumns.NA_SREDNICA.ToString()] = drNails.GetDouble
                        (drNails.GetOrdinal(NailsTableColumns.NA_SREDNICA.ToString()));
                    newRow[NailsTableColumns.NA_OZNACZENIE.ToString()] = drNails.GetString
                        (drNails.GetOrdinal(NailsTableColumns.NA_OZNACZENIE.ToString()));
                    newRow[NailsTableColumns.NA_SRED_GLOWKI.ToString()] = drNails.GetDouble
                        (drNails.GetOrdinal(NailsTableColumns.NA_SRED_GLOWKI.ToString()));
                    newRow[NailsTableColumns.NA_UID.ToString()] = drNails.GetString
                        (drNails.GetOrdinal(NailsTableColumns.NA_UID.ToString()));
                    dtNails.Rows.Add(newRow);
             }

            }
            
        }
        
    }
}
