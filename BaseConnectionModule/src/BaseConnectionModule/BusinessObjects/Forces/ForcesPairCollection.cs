using System;
using System.Collections.ObjectModel;

namespace BaseConnectionModule.BusinessObjects.Forces
{
    /// <summary>
    /// Load cases of a connection: pairs of the forces along and across the member.
    /// </summary>
    [Serializable]
    public class ForcesPairCollection : ObservableCollection<ForcesPair>
    {
    }
}
