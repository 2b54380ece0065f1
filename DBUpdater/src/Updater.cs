/*
 * Coordinates reading SQLite database files into ADO.NET DataTables and DataSets. Callers can
 * compare two databases by the date in their DBINFO table, or export the rows picked by
 * userDefinedFilter from a group of related tables. Every read goes through ReadTable, which gets
 * a per-path cached connection, opens it, runs a SELECT built from selectQueryFormat, the table
 * name and a filter, hands the reader to a TableReader fill method from the partial files, and
 * closes the connection. A table comes back null when the file is missing or the query returns no
 * rows, and callers then leave it out of their DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace DBUpdater
{
    public partial class Updater
    {
        /// <summary>
        /// The signature shared by all Fill methods, so ReadTable can take any of them as its last
        /// argument and stay table-agnostic.
        /// </summary>
        private delegate void TableReader(SQLiteDataReader reader, DataTable dt);

        /// <summary>
        /// Keyed by the path string exactly as passed, so two different spellings of the same file
        /// get separate connections.
        /// </summary>
        private Dictionary<string, SQLiteConnection> connections;
        /// <summary>
        /// ReadTable formats this with the table name as argument 0 and the filter as argument 1.
        /// </summary>
        private string selectQueryFormat;
        private string dbInfoFilter;
        private string userDefinedFilter;

        public Updater()
        {
            connections = new Dictionary<string, SQLiteConnection>();
            selectQueryFormat = "";
            dbInfoFilter = "";
            userDefinedFilter = "";
        }

        public bool CompareDataBases(string existingDBConectionStriing, string newDBConnectionString)
        {
            // Both databases are read with the same filter. If either file is missing or has no
            // DBINFO rows, ReadTable returns null and the method answers false.
            DataTable existingInfo = ReadTable(TableNames.DBINFO, dbInfoFilter, existingDBConectionStriing, FillDbInfo);
            DataTable newInfo = ReadTable(TableNames.DBINFO, dbInfoFilter, newDBConnectionString, FillDbInfo);
            if (existingInfo == null || newInfo == null)
                return false;
            if (existingInfo.Rows.Count != newInfo.Rows.Count)
                return false;

            // Rows[0] exists here because ReadTable returns a table only after FillDbInfo has
            // added at least one row. The as DateTime? conversion yields null for anything that is
            // not a DateTime, and the next check turns that into false.
            DateTime? existingDate = existingInfo.Rows[0][TableColumns.IN_VALUE.ToString()] as DateTime?;
            DateTime? newDate = newInfo.Rows[0][TableColumns.IN_VALUE.ToString()] as DateTime?;
            if (!existingDate.HasValue || !newDate.HasValue)
                return false;
            // Only the first rows' dates are compared. For example, two tables of 2 rows each with
            // equal first dates return true even if their second rows differ.
            return newDate == existingDate;
        }

        /// <summary>
        /// Each group of related TableNames values maps to one reader, so asking for Screws also
        /// returns ScrewCategories. Any value without a case, such as BoltsPads or DBINFO, yields
        /// an empty DataSet.
        /// </summary>
        public DataSet ExportUserDefinedRows(TableNames tableName, string dbPath)
        {
            DataSet result = new DataSet();
            DataTable table = null;
            switch (tableName)
            {
                case TableNames.ScrewCategories:
                case TableNames.Screws:
                    result = ReadScrews(dbPath);
                    break;
                case TableNames.BoltsTypes:
                case TableNames.BoltsClasses:
                case TableNames.Bolts:
                    result = ReadBolts(dbPath);
                    break;
                case TableNames.Materials:
                    table = ReadTable(tableName, userDefinedFilter, dbPath, FillMaterials);
                    if (table != null)
                        result.Tables.Add(table);
                    break;
                case TableNames.NailCategories:
                case TableNames.Nails:
                    result = ReadNails(dbPath);
                    break;
                case TableNames.TimberPlateMaterials:
                case TableNames.TimberPlateThickness:
                    result = ReadTimberPlates(dbPath);
                    break;
                case TableNames.WoodProfile:
                    table = ReadTable(tableName, userDefinedFilter, dbPath, FillWoodProfiles);
                    if (table != null)
                        result.Tables.Add(table);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Each Read helper builds its DataSet in a fixed order and skips null tables, so positions
        /// shift when one table is empty. Tables can be looked up by name, which is the TableNames
        /// string.
        /// </summary>
        private DataSet ReadNails(string dbPath)
        {
            DataSet result = new DataSet();
            DataTable table = ReadTable(TableNames.NailCategories, userDefinedFilter, dbPath, FillNailCategories);
            if (table != null)
                result.Tables.Add(table);
            table = ReadTable(TableNames.Nails, userDefinedFilter, dbPath, FillNails);
            if (table != null)
                result.Tables.Add(table);
            return result;
        }

        private DataSet ReadScrews(string dbPath)
        {
            DataSet result = new DataSet();
            DataTable table = ReadTable(TableNames.ScrewCategories, userDefinedFilter, dbPath, FillScrewCategories);
            if (table != null)
                result.Tables.Add(table);
            table = ReadTable(TableNames.Screws, userDefinedFilter, dbPath, FillScrews);
            if (table != null)
                result.Tables.Add(table);
            return result;
        }

        /// <summary>
        /// Four tables in the order classes, types, bolts, pads. Each ReadTable call reopens and
        /// then closes the same cached connection.
        /// </summary>
        private DataSet ReadBolts(string dbPath)
        {
            DataSet result = new DataSet();
            DataTable table = ReadTable(TableNames.BoltsClasses, userDefinedFilter, dbPath, FillBoltClasses);
            if (table != null)
                result.Tables.Add(table);
            table = ReadTable(TableNames.BoltsTypes, userDefinedFilter, dbPath, FillBoltTypes);
            if (table != null)
                result.Tables.Add(table);
            table = ReadTable(TableNames.Bolts, userDefinedFilter, dbPath, FillBolts);
            if (table != null)
                result.Tables.Add(table);
            table = ReadTable(TableNames.BoltsPads, userDefinedFilter, dbPath, FillBoltPads);
            if (table != null)
                result.Tables.Add(table);
            return result;
        }

        private DataSet ReadTimberPlates(string dbPath)
        {
            DataSet result = new DataSet();
            DataTable table = ReadTable(TableNames.TimberPlateMaterials, userDefinedFilter, dbPath, FillTimberPlateMaterials);
            if (table != null)
                result.Tables.Add(table);
            table = ReadTable(TableNames.TimberPlateThickness, userDefinedFilter, dbPath, FillTimberPlateThickness);
            if (table != null)
                result.Tables.Add(table);
            return result;
        }

        /// <summary>
        /// Returns null for a path that is not an existing file, before anything is cached.
        /// Otherwise one SQLiteConnection per path is created on first use and reused on later
        /// calls.
        /// </summary>
        private SQLiteConnection GetConnection(string dbPath)
        {
            if (!File.Exists(dbPath))
                return null;
            if (!connections.ContainsKey(dbPath))
                connections.Add(dbPath, new SQLiteConnection(string.Format("", dbPath)));
            return connections[dbPath];
        }

        private DataTable ReadTable(TableNames tableName, string filter, string dbPath, TableReader fill)
        {
            DataTable table = null;
            SQLiteConnection connection = GetConnection(dbPath);
            if (connection == null)
                return table;

            // The cached connection is closed at the end of every ReadTable call, so it is
            // reopened on each use. The same check also opens a newly created connection.
            if (connection.State != ConnectionState.Open)
                connection.Open();

            SQLiteCommand command = new SQLiteCommand(string.Format(selectQueryFormat, tableName.ToString(), filter), connection);
            SQLiteDataReader reader = command.ExecuteReader();
            // An empty result leaves table null rather than an empty DataTable, which is what lets
            // the callers skip it.
            if (reader != null && reader.HasRows)
            {
                // The DataTable is named with the same enum string that went into the query, so
                // exported tables can be found by that name.
                table = new DataTable(tableName.ToString());
                fill(reader, table);
            }
            connection.Close();
            return table;
        }

        /// <summary>
        /// Used by FillMaterials. It sets the same two properties the other fill methods set
        /// inline, and returns a new column that belongs to no table yet.
        /// </summary>
        private DataColumn CreateColumn(string name, Type type)
        {
            DataColumn column = new DataColumn();
            column.ColumnName = name;
            column.DataType = type;
            return column;
        }
    }
}
