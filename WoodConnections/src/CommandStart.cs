using System.Collections.Generic;
using BaseConnectionModule.BusinessObjects;
using WoodConnections.BusinessObjects;
using WoodConnections.Catalog;

namespace WoodConnectionsUtils
{
    /// <summary>
    /// What the dashboard offers at start: the connection groups of the catalogue of the norm.
    /// </summary>
    public class CommandStart
    {
        /// <summary>
        /// Builds the catalogue of the norm; progress is the splash progress, which the catalogue
        /// advances.
        /// </summary>
        public CommandStart(Norm norm, ref int progress)
        {
            // A catalogue refused by the licence check has no groups: the dashboard then lists none.
            AvailableConnectionGroups = new ComponentCatalog(norm, ref progress).Groups ?? new List<ComponentGroup>();
        }

        public List<ComponentGroup> AvailableConnectionGroups { get; private set; }
    }
}
