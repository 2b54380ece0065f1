using System;
using System.Data.Linq;
using System.Linq;
using DALite;
using DBUpdater;

namespace BaseConnectionModule.DB
{
    /// <summary>
    /// Repository for the nail catalogue: databases of type NAILS, their nail categories and
    /// the nails in each category.
    /// </summary>
    public class NailsStorage : Storage
    {
        #region GetNailCategoryies

        /// <summary>
        /// Get a database list
        /// </summary>
        public IQueryable<DataBase> GetNailCategoriesDatabases(bool addUserDef)
        {
            return GetDataBases(addUserDef, DBTypesEnum.NAILS);
        }

        /// <summary>
        /// get default nail categories for specified database
        /// </summary>
        /// <param name="databaseId">database id</param>
        public NailCategoryies GetDefaultNailCategories(long databaseId)
        {
            WoodConnectionsDataContext _entities;

            _entities = GetEntities();

            // The id is passed through VerifyDataBaseId before filtering, so the query may run
            // against a different id than the caller gave.
            databaseId = VerifyDataBaseId(databaseId, DBTypesEnum.NAILS);

            var dbQuery = from database in _entities.NailCategoryies
                          where database.DataBase.DB_ID == databaseId &&
                          database.NG_DEFAULT == true
                          select database;

            // If several categories are flagged default, only the first one returned is used.
            return ContextProvider.First(dbQuery);
        }

        /// <summary>
        /// sets a new default nail categories for specified database
        /// </summary>
        /// <param name="databaseId">database id</param>
        public void SetDefaultNailCategories(long databaseId, NailCategoryies nailCategories)
        {
            WoodConnectionsDataContext _entities;

            _entities = GetEntities();

            databaseId = VerifyDataBaseId(databaseId, DBTypesEnum.NAILS);

            var dbQuery = from database in _entities.NailCategoryies
                          where database.DataBase.DB_ID == databaseId
                          select database;

            foreach (var nailCat in dbQuery)
            {
                // Every category of the database is visited, so afterwards at most the passed
                // instance keeps NG_DEFAULT true. The comparison is by reference, so a category
                // loaded from a different context clears all defaults. Changes are only tracked
                // here and are not submitted by this method.
                nailCat.NG_DEFAULT = (nailCat == nailCategories);
            }
        }

        /// <summary>
        /// Get a list of nail categories.
        /// </summary>
        public IQueryable<NailCategoryies> GetNailCategories(int dbId)
        {
            return GetNailCategories(dbId, false);
        }

        /// <summary>
        /// get nail categories for specified database
        /// </summary>
        /// <param name="dbId">database id</param>
        /// <param name="transaction">determines if transaction update mode will be used. The user will have to call SaveChanges</param>
        public IQueryable<NailCategoryies> GetNailCategories(int dbId, bool transaction)
        {
            return GetNailCategories(dbId, transaction, true);
        }

        /// <summary>
        /// get nail categories for specified database
        /// </summary>
        /// <param name="dbId">database id</param>
        /// <param name="transaction">determines if transaction update mode will be used. The user will have to call SaveChanges</param>
        /// <param name="addUserDef">determines if user-defined categories will also be fetched</param>
        public IQueryable<NailCategoryies> GetNailCategories(long dbId, bool transaction, bool addUserDef)
        {
            IQueryable<NailCategoryies> lst = null;
            WoodConnectionsDataContext dataContext;

            try
            {
                dataContext = null;
                // In transaction mode the query is bound to transactionEntities, so entities
                // loaded through it share that context and its pending changes until they are
                // submitted.
                if (transaction)
                {
                    dataContext = transactionEntities;
                }
                else
                {
                    dataContext = GetEntities();
                }

                dbId = VerifyDataBaseId(dbId, DBTypesEnum.NAILS);

                if (addUserDef)
                {
                    // User-defined categories from any database are added to the requested one,
                    // and the result is ordered by name and then description.
                    var dbQuery = from database in dataContext.NailCategoryies
                                  where
                              database.DataBase.DB_ID == dbId
                              || database.DataBase.USER_DEFINED == true
                                  orderby database.NG_NAME, database.NG_DESCRIPTION
                                  select database;
                    lst = dbQuery;
                }
                else
                {
                    var dbQuery = from database in dataContext.NailCategoryies
                                  where database.DataBase.DB_ID == dbId
                                  orderby database.NG_NAME, database.NG_DESCRIPTION
                                  select database;
                    lst = dbQuery;
                }
            }
            catch (Exception)
            {
                throw;
            }

            // If an exception is raised while the query is built, it is passed on to the caller.
            // The query itself runs later, during enumeration, outside
            // this try block.
            return lst;
        }

        /// <summary>
        /// get nails for specified nail categories
        /// </summary>
        public IQueryable<Nail> GetNails(NailCategoryies nailCategories, bool transaction)
        {
            return GetNails(nailCategories, transaction, true);
        }

        /// <summary>
        /// get nails for specified nail categories
        /// </summary>
        public IQueryable<Nail> GetNails(NailCategoryies nailCategories, bool transaction, bool addUserDef)
        {
            IQueryable<Nail> lst = null;
            WoodConnectionsDataContext dataContext;

            try
            {
                dataContext = null;
                if (transaction)
                {
                    dataContext = transactionEntities;
                }
                else
                {
                    dataContext = GetEntities();
                }

                if (addUserDef)
                {
                    var dbQuery = from nails in dataContext.Nails
                                  where
                                  nails.NailCategoryies.NG_ID == nailCategories.NG_ID
                              || nails.USER_DEFINED == true
                                  orderby nails.NA_OZNACZENIE, nails.NA_SREDNICA, nails.NA_DLUGOSC, nails.NA_SRED_GLOWKI
                                  select nails;
                    lst = dbQuery;
                }
                else
                {
                    var dbQuery = from nails in dataContext.Nails
                                  where
                                  nails.NailCategoryies == nailCategories
                                  orderby nails.NA_OZNACZENIE, nails.NA_SREDNICA, nails.NA_DLUGOSC, nails.NA_SRED_GLOWKI
                                  select nails;
                    lst = dbQuery;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return lst;
        }

        /// <summary>
        /// gets the default nails in specified category.
        /// </summary>
        public Nail GetDefaultNails(NailCategoryies nailCategories)
        {
            WoodConnectionsDataContext _entities;

            _entities = GetEntities();

            // nailCategories must not be null, because its NG_ID is read when the query is built.
            var dbQuery = from nails in _entities.Nails
                          where
                          nails.NailCategoryies.NG_ID == nailCategories.NG_ID
                          && nails.NA_DEFAULT == true
                          select nails;

            // Count() sends a separate query before First(), so no category means null rather than
            // an exception.
            if (dbQuery.Count() > 0)
            {
                return ContextProvider.First(dbQuery);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Undo changes.
        /// </summary>
        public void UndoChanges(NailCategoryies nailCat)
        {
            WoodConnectionsDataContext _entities;

            _entities = GetEntities();

            if (nailCat.NG_ID != 0)
            {
                // Nails are refreshed before the category so edits to its nails are discarded
                // along with edits to the category itself. A category with NG_ID 0 is skipped.
                _entities.Refresh(RefreshMode.OverwriteCurrentValues, nailCat.Nails);
                _entities.Refresh(RefreshMode.OverwriteCurrentValues, nailCat);
            }
        }
        #endregion
    }
}
