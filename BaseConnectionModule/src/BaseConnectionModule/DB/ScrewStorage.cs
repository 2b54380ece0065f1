/*
 * Reads and updates screw categories and screws through LINQ to SQL queries on a
 * WoodConnectionsDataContext that the Storage base class supplies. The category methods pass the
 * database id through VerifyDataBaseId and use the id it returns. Screws are then filtered by
 * their category. The list methods return deferred IQueryable results, built on either the shared
 * transactionEntities context or one from GetEntities. Default flags are changed only on the
 * loaded entities and are never submitted here.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Runtime.CompilerServices;
using DALite;
using DBUpdater;

namespace BaseConnectionModule.DB
{
    public class ScrewStorage : Storage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<DataBase> GetScrewDatabases(bool addUserDef)
        {
            // Limits the base class database listing to the SCREWS type and passes addUserDef
            // through unchanged.
            return this.GetDataBases(addUserDef, DBTypesEnum.SCREWS);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScrewCategories GetDefaultScrewCategories(long databaseId)
        {
            WoodConnectionsDataContext screwEntities = this.GetEntities();
            // The verified id replaces the caller's id, so the query filters on whatever
            // VerifyDataBaseId returns.
            databaseId = this.VerifyDataBaseId(databaseId,DBTypesEnum.SCREWS);

            var result = ContextProvider.First(from c in screwEntities.ScrewCategories
                                               where c.DataBase.DB_ID == databaseId && c.SG_DEFAULT
                                               select c);

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDefaultScrewCategories(long databaseId, ScrewCategories screwCategories)
        {
            WoodConnectionsDataContext screwEntities = this.GetEntities();
            databaseId = this.VerifyDataBaseId(databaseId, DBTypesEnum.SCREWS);

            // Each category of the database gets SG_DEFAULT set, true only for the one equal to
            // screwCategories. For example, with A, B and C loaded and B passed, A and C end false
            // and B ends true. If the passed category is not among them, all of them end false.
            foreach (ScrewCategories c1 in from c in screwEntities.ScrewCategories
                                         where c.DataBase.DB_ID == databaseId
                                         select c)
                c1.SG_DEFAULT = (c1 == screwCategories);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<ScrewCategories> GetScrewCategories(int dbId)
        {
            // Equivalent to GetScrewCategories(dbId, false, true), which uses a context from
            // GetEntities and includes user-defined categories.
            return this.GetScrewCategories(dbId, false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<ScrewCategories> GetScrewCategories(int dbId, bool transaction)
        {
            return this.GetScrewCategories(dbId, transaction, true);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<ScrewCategories> GetScrewCategories(long dbId,bool transaction,bool addUserDef)
        {
            IQueryable<ScrewCategories> result = null;
            try
            {
                WoodConnectionsDataContext screwEntities = null;
                // Choosing transactionEntities ties the returned entities to that shared context,
                // so any edits to them belong to it.
                if (transaction)
                {
                    screwEntities = this.transactionEntities;
                }
                else
                {
                    screwEntities = this.GetEntities();
                }
                dbId = this.VerifyDataBaseId(dbId, DBTypesEnum.SCREWS);

                if (addUserDef)
                {
                    // User-defined categories are included from every database, whatever dbId is.
                    result = from c in screwEntities.ScrewCategories
                             where c.DataBase.DB_ID == dbId || c.DataBase.USER_DEFINED == true
                             orderby c.SG_NAME, c.SG_DESCRIPTION, c.SG_GWINT_NA_CALOSCI
                             select c;
                }
                else
                {
                    result = from c in screwEntities.ScrewCategories
                             where c.DataBase.DB_ID == dbId
                             orderby c.SG_NAME, c.SG_DESCRIPTION, c.SG_GWINT_NA_CALOSCI
                             select c;
                }

            }
            catch (Exception)
            {
                throw;
            }
            // The query is deferred, so it runs, and can fail, only when the caller enumerates it.
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<Screws> GetScrews(ScrewCategories screwCategories, bool transaction)
        {
            return this.GetScrews(screwCategories, transaction, true);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IQueryable<Screws> GetScrews(ScrewCategories screwCategories, bool transaction, bool addUserDef)
        {
            IQueryable<Screws> result = null;
            try
            {
                WoodConnectionsDataContext screwEntities = null;
                if (transaction)
                {
                    screwEntities = this.transactionEntities;
                }
                else
                {
                    screwEntities = this.GetEntities();
                }

                if (addUserDef)
                {
                    // Here the category is matched by SG_ID, and user-defined screws from every
                    // category are added to it.
                    result = from c in screwEntities.Screws
                             where c.ScrewCategories.SG_ID == screwCategories.SG_ID ||
                             c.USER_DEFINED == true
                             orderby c.SC_DLUGOSC, c.SC_OZNACZENIE, c.SC_SREDNICA, c.SC_SREDNICA_LBA, c.SC_SREDNICA_RDZENIA
                             select c;
                }
                else
                {
                    result = from c in screwEntities.Screws
                             where c.ScrewCategories == screwCategories
                             orderby c.SC_DLUGOSC, c.SC_OZNACZENIE, c.SC_SREDNICA, c.SC_SREDNICA_LBA, c.SC_SREDNICA_RDZENIA
                             select c;
                }

            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Screws GetDefaultScrews(ScrewCategories screwCategories)
        {
            WoodConnectionsDataContext screwEntities = this.GetEntities();

            // No database id is checked here, so only the category's SG_ID and SC_DEFAULT decide
            // the match.
            var result = from c in screwEntities.Screws
                         where c.ScrewCategories.SG_ID == screwCategories.SG_ID && c.SC_DEFAULT == true
                         select c;
            // Count() runs one query and First() a second one. When the category has no default
            // screw, null is returned instead of calling First() on an empty result.
            if (result.Count() > 0)
            {               
                return ContextProvider.First(result);;
            }

            return null;
        }

        /// <summary>
        /// Dla nieopublikowanych zmian zmiennej klasowe odtwarzane sa ze zmiennych contextu.
        /// W celu przywrócenia poprzedniego stanu obiektów należy użyć Refresh().
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UndoChanges(ScrewCategories screwCategories)
        {
            // Refresh with OverwriteCurrentValues replaces the current values with those read from
            // the database, which discards edits that have not been submitted.
            WoodConnectionsDataContext additionsEntities = this.GetEntities();

            // A category with SG_ID 0 has not been stored yet, so there is no row to reload it
            // from and nothing is refreshed.
            if (screwCategories.SG_ID == 0)
                return;

            //cofnięcie zmian w zmiennej children
            additionsEntities.Refresh(RefreshMode.OverwriteCurrentValues, screwCategories.Screws);

            //cofnięci zmian w zmiennej screwCategories
            additionsEntities.Refresh(RefreshMode.OverwriteCurrentValues, screwCategories);

        }
    }
}
