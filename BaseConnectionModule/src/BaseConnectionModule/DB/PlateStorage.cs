using System;
using System.Linq;
using DALite;

namespace BaseConnectionModule.DB
{
    public class PlateStorage : Storage
    {
        #region API

        /// <summary>
        /// Gets a list of available and predcefined steel plates
        /// </summary>
        public IQueryable<Plate> GetSteelPlates()
        {
            return GetPlates(true);
        }

        /// <summary>
        /// Gets a list of available and predcefined plates
        /// </summary>
        public IQueryable<Plate> GetPlates()
        {
            return GetPlates(false);
        }

        /// <summary>
        /// Gets the default steel plate
        /// </summary>
        public Plate GetDefaultSteelPlate()
        {
            return GetDefaultPlate(true);
        }

        /// <summary>
        /// Gets the default plate
        /// </summary>
        public Plate GetDefaultPlate()
        {
            return GetDefaultPlate(false);
        }

        #endregion
        
#region PRIVATE_METHOD

        /// <summary>
        /// The flag selects steel plates when true and all non-steel plates when false.
        /// </summary>
        IQueryable<Plate> GetPlates(bool getSteelPlates)
        {
            // Stays null if getting the context or building the query throws; the catch
            // block passes the exception on to the caller.
            IQueryable<Plate> results = null;
            WoodConnectionsDataContext context = null;
            try
            {
                context = GetEntities();
                // The query is deferred, so the catalog is read only when the caller enumerates
                // it. Errors raised then are not caught here. Thinnest plates come first.
                results = context.Plates.Where(p => p.PL_STEEL == getSteelPlates).OrderBy(p => p.PL_THICKNESS);
            }
            catch (Exception)
            {
                throw;
            }
            return results;
        }

        Plate GetDefaultPlate(bool getSteel)
        {
            WoodConnectionsDataContext context;
            IQueryable<Plate> results;
            context = GetEntities();

            // Filters to plates flagged default within the requested kind. If several are flagged,
            // the choice between them is left to ContextProvider.First.
            results = context.Plates.Where(p => p.PL_STEEL == getSteel && p.PL_DEFAULT == true);
            return ContextProvider.First(results);
        }

#endregion
    }
}
