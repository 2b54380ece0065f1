using System;
using System.Linq;
using DALite;

namespace BaseConnectionModule.DB
{
    /// <summary>
    /// Работа с базой данных и сущностью БД
    /// </summary>
    public class DataBaseStorage : Storage
    {
        /// <summary>
        /// Метод возовращает Идентификатор Базы данных по коду языка
        /// </summary>
        /// <param name="languageCode">Код запрашиваемого языка</param>
        /// <param name="type">Тип базы данных</param>
        /// <param name="defaultLanguageCode">Код языка по умолчанию</param>
        /// <returns>Идентификтор запрашиваемой базы, или же Базы языка по умолчанию, или -1</returns>
        public long GetDataBaseId(string languageCode, string type, string defaultLanguageCode)
        {
            WoodConnectionsDataContext db = GetEntities();
            // Lookup order is fixed: exact language first, then the default language; the first
            // query's match always wins even when both languages have a database of this type.
            var collection = from dbase in db.DataBases
                             where dbase.DB_LANGUAGE == languageCode
                             && dbase.DataBaseType.DT_TYPE == type
                             select dbase;
            // Count() runs a separate query before First(); an empty result falls through to the
            // default-language lookup instead of failing.
            if (collection.Count() > 0)
            {
                var dataBase = ContextProvider.First(collection);
                return dataBase.DB_ID;
            }

            collection = from dbase in db.DataBases
                         where dbase.DB_LANGUAGE == defaultLanguageCode
                         && dbase.DataBaseType.DT_TYPE == type
                         select dbase;
            if (collection.Count() > 0)
            {
                var dataBase = ContextProvider.First(collection);
                return dataBase.DB_ID;
            }
            // -1 means neither language has a database of the requested type; callers must check
            // for it.
            return -1;
        }
    }
}
