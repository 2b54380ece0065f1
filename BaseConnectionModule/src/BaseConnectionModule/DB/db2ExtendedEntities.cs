/*
 * Gives the partial db2ExtendedEntities class a parameterless constructor that builds a fixed
 * SQLite connection string.
 */
using System.Linq;

using DBUpdater;

namespace BaseConnectionModule.DB
{
    public partial class db2ExtendedEntities
    {
        /// <summary>
        /// Concat joins the parts with no separator, giving the relative file name
        /// "BIMConnectdb.sqlite3"; DateTimeFormat=ISO8601 stores dates as ISO 8601 text.
        /// </summary>
        public db2ExtendedEntities()
            : this(string.Format("Data Source={0};DateTimeFormat=ISO8601",
                                 string.Concat("BIMConnect"/*NOXLATE*/, "db.sqlite3"/*NOXLATE*/))) { }
    }
}
